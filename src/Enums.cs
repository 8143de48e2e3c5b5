namespace Infragistics.WebUI.UltraWebGrid
{
	// Many of these values are written as ints into the client script arrays (bands, columns,
	// grid properties) or read back from posted ints, so the member order is part of the
	// client contract: append new members, never reorder. Where a band or column setting
	// defers to the layout, NotSet is 0; Yes/No settings use Yes = 1 and No = 2 throughout.

	/// <summary>
	/// How the add-new box lays out its buttons.
	/// </summary>
	public enum AddNewBoxView
	{
		Full,
		Stacked
	}

	/// <summary>
	/// Whether the user can add new rows.
	/// </summary>
	public enum AllowAddNew
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// Whether and how columns can be dragged to a new position.
	/// </summary>
	public enum AllowColumnMoving
	{
		NotSet,
		None,
		/// <summary>Columns are moved by the user and the move is posted to the server.</summary>
		OnServer
	}

	/// <summary>
	/// Whether the user can delete rows.
	/// </summary>
	public enum AllowDelete
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// Whether a single cell can be edited; NotSet defers to the column.
	/// </summary>
	public enum AllowEditing
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// Whether a column can be dragged into the group-by box.
	/// </summary>
	public enum AllowGroupBy
	{
		// No NotSet here; Yes and No keep the numbers they have in the other Yes/No settings.
		Yes = 1,
		No
	}

	/// <summary>
	/// Whether rows or columns can be resized.
	/// </summary>
	public enum AllowSizing
	{
		NotSet,
		Fixed,
		Free
	}

	/// <summary>
	/// Whether and where the rows can be sorted by clicking a header.
	/// </summary>
	public enum AllowSorting
	{
		NotSet,
		Yes,
		No,
		/// <summary>Sorted by the client script, without a postback.</summary>
		OnClient
	}

	/// <summary>
	/// Whether the user can update cell values.
	/// </summary>
	public enum AllowUpdate
	{
		NotSet,
		Yes,
		No,
		/// <summary>Only through the band's row edit template.</summary>
		RowTemplateOnly
	}

	/// <summary>
	/// The CSS border-collapse model of a band's table.
	/// </summary>
	public enum BorderCollapse
	{
		NotSet,
		Collapse,
		Separate
	}

	/// <summary>
	/// Where the group-by box or the add-new box is placed.
	/// </summary>
	public enum BoxLocation
	{
		Top,
		Bottom
	}

	/// <summary>
	/// Which renderer the grid uses: chosen from the browser (Auto) or forced.
	/// </summary>
	public enum BrowserLevel
	{
		Auto,
		UpLevel,
		DownLevel
	}

	/// <summary>
	/// The browser the markup is rendered for, found from the request.
	/// </summary>
	internal enum BrowserTarget
	{
		DownLevel,
		IE4,
		IE5,
		IE6,
		Net4,
		Net6
	}

	/// <summary>
	/// The case a column's text is converted to.
	/// </summary>
	public enum Case
	{
		Unchanged,
		Lower,
		Upper
	}

	/// <summary>
	/// When the button of a button column is shown.
	/// </summary>
	public enum CellButtonDisplay
	{
		OnMouseEnter,
		Always,
		OnCellActivate
	}

	/// <summary>
	/// What a click on a cell does.
	/// </summary>
	public enum CellClickAction
	{
		NotSet,
		CellSelect
	}

	/// <summary>
	/// Whether a column's cells show and edit several lines of text.
	/// </summary>
	public enum CellMultiline
	{
		NotSet,
		Yes
	}

	/// <summary>
	/// How a column's cells are shown and edited.
	/// </summary>
	public enum ColumnType
	{
		NotSet,
		CheckBox,
		DropDownList,
		Button,
		HyperLink,
		/// <summary>Edited by another control: an embeddable editor or the value list's drop-down.</summary>
		Custom
	}

	/// <summary>
	/// How a row has changed since it was bound.
	/// </summary>
	public enum DataChanged
	{
		Unchanged,
		Added,
		Modified,
		Deleted
	}

	/// <summary>
	/// Whether rows show an expansion indicator for their child rows.
	/// </summary>
	public enum Expandable
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// What a click on a column header does.
	/// </summary>
	public enum HeaderClickAction
	{
		NotSet,
		Select,
		SortSingle,
		SortMulti
	}

	/// <summary>
	/// Whether child rows are loaded only when their parent row is expanded.
	/// </summary>
	public enum LoadOnDemand
	{
		NotSet,
		/// <summary>The DemandLoad event fills the rows.</summary>
		Manual,
		/// <summary>The grid binds the rows itself.</summary>
		Automatic
	}

	/// <summary>
	/// The horizontal alignment of the pager.
	/// </summary>
	public enum PagerAlignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// Where the pager is shown.
	/// </summary>
	public enum PagerAppearance
	{
		Top,
		Bottom,
		Both
	}

	/// <summary>
	/// How the pager offers the pages.
	/// </summary>
	public enum PagerStyleMode
	{
		Numeric,
		CustomLabels,
		PrevNext,
		QuickPages,
		ComboBox
	}

	/// <summary>
	/// How far the grid is read-only; NotSet is an editable grid.
	/// </summary>
	public enum ReadOnly
	{
		NotSet,
		LevelZero,
		LevelOne,
		LevelTwo
	}

	/// <summary>
	/// Whether rows show a row selector.
	/// </summary>
	public enum RowSelectors
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// Which rows an UltraGridRowsEnumerator returns.
	/// </summary>
	public enum RowsEnumMode
	{
		AllRows,
		ChangedRows
	}

	/// <summary>
	/// When the grid's scroll bars are shown.
	/// </summary>
	public enum ScrollBar
	{
		Auto,
		Always,
		Never
	}

	/// <summary>
	/// Which of the grid's scroll bars can be shown.
	/// </summary>
	public enum ScrollBarView
	{
		Both,
		Horizontal,
		Vertical
	}

	/// <summary>
	/// How many rows, cells or columns can be selected.
	/// </summary>
	public enum SelectType
	{
		NotSet,
		None,
		Single,
		Extended
	}

	/// <summary>
	/// Which band labels the group-by box shows.
	/// </summary>
	public enum ShowBandLabels
	{
		Default,
		All,
		AllWithGroupByColumnsOnly,
		IntermediateBandsOnly,
		None
	}

	/// <summary>
	/// Whether column headers or footers are shown.
	/// </summary>
	public enum ShowMarginInfo
	{
		NotSet,
		Yes,
		No
	}

	/// <summary>
	/// The sort state of a column.
	/// </summary>
	public enum SortIndicator
	{
		None,
		Ascending,
		Descending,
		/// <summary>The column is never sorted.</summary>
		Disabled
	}

	/// <summary>
	/// Which margins stay in place while the rows scroll.
	/// </summary>
	public enum StationaryMargins
	{
		// No must be 0: the grid properties write 0 for browsers without stationary margins.
		No,
		Header,
		Footer,
		HeaderAndFooter
	}

	/// <summary>
	/// The order in which the tab key moves through the cells.
	/// </summary>
	public enum TabDirection
	{
		LeftToRight
	}

	/// <summary>
	/// The CSS table-layout of the grid's tables.
	/// </summary>
	public enum TableLayout
	{
		Auto,
		Fixed
	}

	/// <summary>
	/// The CSS text-overflow of a style; the name, lower-cased, is the CSS value. Clip is also
	/// the unset value, so only Ellipsis is written.
	/// </summary>
	public enum TextOverflow
	{
		Clip,
		Ellipsis
	}

	/// <summary>
	/// Which borders separate the cells.
	/// </summary>
	public enum UltraGridLines
	{
		NotSet,
		None,
		Horizontal,
		Vertical,
		Both
	}

	/// <summary>
	/// Whether a value list shows its items' display texts or data values.
	/// </summary>
	public enum ValueListDisplayStyle
	{
		Default,
		DisplayText,
		DataValue
	}

	/// <summary>
	/// How the grid shows its bands.
	/// </summary>
	public enum ViewType
	{
		Flat,
		Hierarchical,
		OutlookGroupBy
	}

	/// <summary>
	/// The part of the grid an IResolveStyles resolves column styles for.
	/// </summary>
	public enum StyleContext
	{
		/// <summary>Column headers.</summary>
		Default,
		Footer
	}

	/// <summary>
	/// What a column footer shows: its text, or an aggregate of the column's values.
	/// </summary>
	public enum SummaryInfo
	{
		Text,
		Sum,
		Avg,
		Min,
		Max,
		Count
	}

	/// <summary>
	/// The operation part of a rows collection's view-state change triplet.
	/// </summary>
	internal enum ViewStateOperationType
	{
		Add,
		Remove
	}

	/// <summary>
	/// The object-type part of a rows collection's view-state change triplet.
	/// </summary>
	internal enum ViewStateObjectType
	{
		// 0 is left for "no object type", as the triplet helpers in UltraWebGrid describe.
		UltraGridRow = 1,
		GroupByRow
	}
}
