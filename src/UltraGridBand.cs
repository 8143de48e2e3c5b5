using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid.Design;
namespace Infragistics.WebUI.UltraWebGrid
{
	#region UltraGridBand

	/// <summary>
	/// A band represents a level in the grid display. Each band has its own set of columns, styles and
	/// basic display characteristics. The grid's bands collection contains a number of band objects
	/// for displaying hierarchical data.
	/// </summary>
	public class UltraGridBand : KeyedObjectBase, IStateManager, ISupportRollback
	{
		#region Member Variables
		
		/// <summary>
		/// Band-level default indentation. IndentationResolved reads this exact value as "not set"
		/// and uses the layout's indentation instead.
		/// </summary>
		private const int indentationDefault = 22;
		/// <summary>
		/// Default group-by caption mask. GroupByRowDescriptionMaskResolved reads a mask equal to
		/// this text as "not set" and uses the layout's mask instead.
		/// </summary>
		private const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
		
		private RowEditItem rowEditItem;
		
		#region Template_CacheDeclaration
		/// <summary>
		/// Template set through the RowEditTemplate property. It is kept apart from the view state,
		/// so SaveViewState never persists it.
		/// </summary>
		private ITemplate rowEditTemplate = null;
		#endregion Template_CacheDeclaration
		
		private ExpandEffects rowExpandEffects = null;

		/// <summary>
		/// These two fields are separate from the AllowColSizing and RowSizing view-state entries.
		/// The properties read and write only the view state, never these fields.
		/// </summary>
		internal AllowSizing allowColSizing = AllowSizing.NotSet;
		internal AllowSizing rowSizing = AllowSizing.NotSet;
		internal PropertyDescriptor nextLevelPropDescriptor = null;
		#endregion

		#region constructors

		/// <summary>
		/// initializes a new <see cref="UltraGridBand"/> instance
		/// </summary>
		public UltraGridBand()
		{
			columns = new ColumnsCollection();
			columns.setBand(this);
		}

		/// <summary>
		/// Same as the default constructor. Passing true starts view-state tracking at once, so
		/// values set after construction are recorded as dirty and end up in the saved state.
		/// </summary>
		public UltraGridBand(bool bTrackViewState)
		{
			columns = new ColumnsCollection();
			// The column collection must know its owning band before any column is added, so the
			// band is attached here, before tracking starts.
			columns.setBand(this);
			if (bTrackViewState)
				((IStateManager)this).TrackViewState();
		}

		#endregion constructors

		// RowEditTemplate
		#region RowEditTemplate
		/// <summary>
		/// Sets or gets the UltraWebGrid RowEditTemplate, which specifies the content and layout of child controls 
		/// used in a row edit item of a UltraWebGrid. The RowEditTemplate controls appear in place 
		/// of edit cells when the row is activated.
		/// </summary>
		/// <remarks>
		/// <p><b>Note: </b> take into account that CellClick event is not fired on the server side after click on the controls
		/// in the RowEditTemplate of the row. Therefore the EventHandler for the outside (RowEditTemplate) controls should 
		/// be indicated in RowSelectorTemplate.
		/// </p>
		/// </remarks>
		[
		Browsable(false), 
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(RowEditItem))
		]
		public ITemplate RowEditTemplate 
		{
			get
			{
				return rowEditTemplate;
			}
			set
			{
				// Setting a template also creates the RowEditItem container when none exists, so a
				// band with a template always has an item to instantiate it into.
				if (RowEditItem == null)
					RowEditItem = new RowEditItem(this);
				rowEditTemplate = value;
			}
		}
		#endregion 

		#region RowEditItem

		/// <summary>
		/// gets/sets RowEditItem
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowEditItem RowEditItem
		{
			get { return rowEditItem; }
			set { rowEditItem = value; }
		}

		#endregion RowEditItem


		#region Key
		/// <summary>
		/// Returns/sets the key for the band.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), LocalizedCategory("LC_Data")]
		override public string Key 
		{
			get
			{
				// Properties backed by view state return a fixed fallback when the key was never
				// written. The fallback itself is never stored, so it never shows up as a dirty
				// entry.
				Object o = this.ViewState["Key"];
				if(o!=null)
					return (string)o;
				return "";
			}
			set
			{
				this.ViewState["Key"] = value;
			}

		}
		#endregion


		// RowStyle
		#region RowStyle
		/// <summary>
		///  A style object which defines the display of unselected data rows in the group.
		/// </summary>
		[DefaultValue((string)null), NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_RowStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle RowStyle
		{
			get 
			{
				if (rowStyle == null) 
				{
					rowStyle = new GridItemStyle(IsTrackingViewState);
				}
				return rowStyle;
			}
			set 
			{
				rowStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowStyleMerged
		{
			get 
			{
				
				// Merged styles are built once and cached. Later changes to the band style or the
				// layout style do not reach the cached copy unless the merged field is replaced
				// through its setter.
				if (rowStyleMerged == null) 
				{	
					rowStyleMerged = new GridItemStyle();
					
					// The band's own style is copied first, so its settings take priority.
					// MergeWith then fills in from the layout only what is still empty.
					if (HasRowStyle)
						rowStyleMerged.CopyFrom(this.RowStyle);

					if (Layout.MergeStyles)
					{
						// The second call merges only the "height" attribute. That attribute is
						// named separately so it is also taken from the layout's row style.
						rowStyleMerged.MergeWith(Layout.RowStyleMerged);
						rowStyleMerged.MergeWith(Layout.RowStyleMerged, "height" );
					}
				}
				return rowStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				rowStyleMerged = value;
			}
		}
		private GridItemStyle rowStyle = null;
		private GridItemStyle rowStyleMerged = null;
		#endregion
		
		// RowExpAreaStyle
		#region RowExpAreaStyle
		/// <summary>
		///  A style object which defines the display of unselected data rows in the group.
		/// </summary>
		[DefaultValue((string)null), PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_UltraGridBand_P_RowExpAreaStyle")]
		[NotifyParentProperty(true)]
		public GridItemStyle RowExpAreaStyle
		{
			get 
			{
				if (rowExpAreaStyle == null) 
				{
					rowExpAreaStyle = new GridItemStyle(IsTrackingViewState);
				}
				return rowExpAreaStyle;
			}
			set 
			{
				rowExpAreaStyle = value;
			}
		}
		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get 
			{
				
				if (rowExpAreaStyleMerged == null) 
				{
					rowExpAreaStyleMerged = new GridItemStyle();
					
					if (HasRowExpAreaStyle)
						rowExpAreaStyleMerged.CopyFrom(this.RowExpAreaStyle);
					if (Layout.MergeStyles)
					{
						// The expansion area takes only the background from the merged header
						// style, then takes the rest from the layout's default expansion-area
						// style.
						rowExpAreaStyleMerged.MergeWith(HeaderStyleMerged,"background");
						rowExpAreaStyleMerged.MergeWith(Layout.RowExpAreaStyleDefault);
					}
				}
				return rowExpAreaStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				rowExpAreaStyleMerged = value;
			}
		}
		private GridItemStyle rowExpAreaStyle = null;
		private GridItemStyle rowExpAreaStyleMerged = null;
		#endregion

		// SelectedRowStyle
		#region SelectedRowStyle
		/// <summary>
		///  A style object which defines the display of Selected Data Rows in the group.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_SelectedRowStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle SelectedRowStyle
		{
			get 
			{
				if (selectedRowStyle == null) 
				{
					selectedRowStyle = new GridItemStyle(IsTrackingViewState);
				}
				return selectedRowStyle;
			}
			set 
			{
				selectedRowStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get 
			{
				
				if (selectedRowStyleMerged == null) 
				{
					selectedRowStyleMerged = new GridItemStyle();
					
					if (HasSelectedRowStyle)
						selectedRowStyleMerged.CopyFrom(this.SelectedRowStyle);

					// This uses the lo field rather than the Layout property. Both refer to the
					// same layout object.
					if (lo.MergeStyles)
					{
						selectedRowStyleMerged.MergeWith(lo.SelectedRowStyleMerged);
					}
				}
				return selectedRowStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				selectedRowStyleMerged = value;
			}
		}
		internal GridItemStyle selectedRowStyle = null;
		private GridItemStyle selectedRowStyleMerged = null;
		#endregion

		// EditCellStyle
		#region EditCellStyle
		/// <summary>
		///  A style object which defines the display of edited cells in the group.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_EditCellStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle EditCellStyle {
			get {
				if (editCellStyle == null) 
				{
					editCellStyle = new GridItemStyle(IsTrackingViewState);
				}
				return editCellStyle;
			}
			set {
				editCellStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle EditCellStyleMerged
		{
			get 
			{
				
				if (editCellStyleMerged == null) 
				{
					editCellStyleMerged = new GridItemStyle();
					
					if (HasEditCellStyle)
						editCellStyleMerged.CopyFrom(this.EditCellStyle);

					if (Layout.MergeStyles)
					{
						editCellStyleMerged.MergeWith(Layout.EditCellStyleDefault);
					}
				}
				return editCellStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				editCellStyleMerged = value;
			}
		}
		internal GridItemStyle editCellStyle = null;
		private GridItemStyle editCellStyleMerged = null;
		#endregion
		#region GridID
		/// <summary>
		/// A read-only property that can be used to retrieve the ID property through the band collection
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string GridID
		{
			get
			{
				string oValue = string.Empty;
				try
				{
					oValue = Layout.Grid.ID;
				}
				catch (NullReferenceException)
				{}
				return oValue;				
			}
		}
		#endregion

		// GroupByRowStyle
		#region GroupByRowStyle
		/// <summary>
		///  A style object which defines the display of group by rows. A group
		///  by row is be the first row in each level grouping a set of rows by
		///  the value contained in some column. The column can be determined by
		///  the band's BaseTableName and DataKeyField properties.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		public GridItemStyle GroupByRowStyle {
			get {
				if (groupByRowStyle == null) 
				{
					groupByRowStyle = new GridItemStyle(IsTrackingViewState);
				}
				return groupByRowStyle;
			}
			set {
				groupByRowStyle = value;
			}
		}
		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get 
			{
				
				if (groupByRowStyleMerged == null) 
				{
					groupByRowStyleMerged = new GridItemStyle();
					
					if (HasGroupByRowStyle)
						groupByRowStyleMerged.CopyFrom(this.GroupByRowStyle);
					if (Layout.MergeStyles)
					{
						groupByRowStyleMerged.MergeWith(Layout.GroupByRowStyleMerged);
					}
				}
				return groupByRowStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				groupByRowStyleMerged = value;
			}
		}
		internal GridItemStyle groupByRowStyle = null;
		private GridItemStyle groupByRowStyleMerged = null;
		#endregion

		// SelectedGroupByRowStyle
		#region SelectedGroupByRowStyle
		/// <summary>
		///  A style object which defines the display of Selected Data Rows in the group.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedGroupByRowStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		public GridItemStyle SelectedGroupByRowStyle {
			get {
				if (selectedGroupByRowStyle == null) 
				{
					selectedGroupByRowStyle = new GridItemStyle(IsTrackingViewState);
				}
				return selectedGroupByRowStyle;
			}
			set {
				selectedGroupByRowStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get 
			{
				
				if (selectedGroupByRowStyleMerged == null) 
				{
					selectedGroupByRowStyleMerged = new GridItemStyle();
					
					if (HasSelectedGroupByRowStyle)
						selectedGroupByRowStyleMerged.CopyFrom(this.SelectedGroupByRowStyle);

					if (lo.MergeStyles)
					{
						// The selected group-by style is built in layers. Selected-row settings
						// are merged first, so they win over plain group-by settings where both
						// define the same attribute.
						selectedGroupByRowStyleMerged.MergeWith(SelectedRowStyleMerged);
						selectedGroupByRowStyleMerged.MergeWith(GroupByRowStyleMerged);
					}
				}
				return selectedGroupByRowStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				selectedGroupByRowStyleMerged = value;
			}
		}
		internal GridItemStyle selectedGroupByRowStyle = null;
		private GridItemStyle selectedGroupByRowStyleMerged = null;
		#endregion
		#region RowSelectors 

		/// <summary>
		/// Returns/sets a value that determines whether end users can
		/// select entire rows. If set to <b>no</b> users can only select individual cells.
		/// To row-select they have to click on the leftmost header
		/// in a band. If set to a value other than NotSet overrides the grid layout
		/// Default: <b>NotSet</b> (use layout value)
		/// </summary>	
		[DefaultValue(RowSelectors.NotSet), NotifyParentProperty(true)]
		public RowSelectors RowSelectors
		{
			get
			{
				Object o = this.ViewState["RowSelectors"];
				if(o!=null)
					return (RowSelectors)o;
				return RowSelectors.NotSet;
			}
			set
			{
				this.ViewState["RowSelectors"] = value;

			}
		}
		/// <summary>
		/// returns the Resolved RowSelectors
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowSelectors RowSelectorsResolved
		{
			get
			{
				// NotSet means "inherit". Any other value overrides the layout default.
				if (this.RowSelectors == RowSelectors.NotSet)
					return this.Layout.RowSelectorsDefault;
				else
					return this.RowSelectors;
			}
		}
		#endregion 
	
		// RowSelectorStyle
		#region RowSelectorStyle
		/// <summary>
		///  A style object which defines the display of row selectors for unselected data rows in the group.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridBand_P_RowSelectorStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle RowSelectorStyle
		{
			get 
			{
				if (rowSelectorStyle == null) 
				{
					rowSelectorStyle = new GridItemStyle(IsTrackingViewState);
				}
				return rowSelectorStyle;
			}
			set 
			{
				rowSelectorStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get 
			{
				
				if (rowSelectorStyleMerged == null) 
				{
					rowSelectorStyleMerged = new GridItemStyle();
					
					if (HasRowSelectorStyle)
						rowSelectorStyleMerged.CopyFrom(this.RowSelectorStyle);
					if (Layout.MergeStyles)
					{
						// The row selector takes its defaults from the layout, its width from the
						// layout's merged row selector style, and only the listed visual
						// attributes from the merged header style. Attributes not in that list,
						// such as font, are never inherited from the header.
						rowSelectorStyleMerged.MergeWith(Layout.RowSelectorStyleDefault);
						rowSelectorStyleMerged.MergeWith(Layout.RowSelectorStyleMerged, "width" );
						rowSelectorStyleMerged.MergeWith(HeaderStyleMerged, "background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;");
					}
				}
				return rowSelectorStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				rowSelectorStyleMerged = value;
			}
		}
		internal GridItemStyle rowSelectorStyle = null;
		private GridItemStyle rowSelectorStyleMerged = null;
		#endregion

		#region DataKeyField
		/// <summary>
		/// The name of the field that uniquely identifies the rows of the band.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_DataKeyField")]
		[Editor(typeof(DataKeyFieldEditor),typeof(UITypeEditor))]
		public string DataKeyField
		{
			get
			{
				Object o = this.ViewState["DataKeyField"];
				if (o != null)
					return (string)o;
				// An unset key field reads as null, not "", which differs from Key.
				return null;
			}
			set
			{
				this.ViewState["DataKeyField"]= value;
			}
		}
		#endregion

		// RowAlternateStyle
		#region RowAlternateStyle
		/// <summary>
		///  A style object which defines the display of alternating unselected data rows in the group.
		/// </summary>
		[DefaultValue((string)null), PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_UltraGridBand_P_RowAlternateStyle")]
		[NotifyParentProperty(true)]
		public GridItemStyle RowAlternateStyle
		{
			get 
			{
				if (rowAlternateStyle == null) 
				{
					rowAlternateStyle = new GridItemStyle(IsTrackingViewState);
				}
				return rowAlternateStyle;
			}
			set 
			{
				rowAlternateStyle = value;
			}
		}

		/// <summary>
		///  A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get 
			{
				
				if (rowAlternateStyleMerged == null) 
				{
					rowAlternateStyleMerged = new GridItemStyle();
					if (HasRowAlternateStyle)
						rowAlternateStyleMerged.CopyFrom(this.RowAlternateStyle);
					if (Layout.MergeStyles)
					{
						rowAlternateStyleMerged.MergeWith(Layout.RowAlternateStyleMerged);
						rowAlternateStyleMerged.MergeWith(Layout.RowAlternateStyleMerged,"height");
					}
				}
				return rowAlternateStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				rowAlternateStyleMerged = value;
			}
		}
		private GridItemStyle rowAlternateStyle = null;
		private GridItemStyle rowAlternateStyleMerged = null;
		#endregion
		
		// Columns
		#region Columns
		/// <summary>
		/// A collection of UltraGridColumn objects which control the display of
		/// item columns in the grid.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_Columns")]
		[Editor(typeof(ColumnsEditor),typeof(UITypeEditor))]
		public ColumnsCollection Columns 
		{
			get 
			{
				// Columns is created by both constructors, so this lazy path only runs if the
				// field was cleared through setColumns(null).
				if (columns == null) 
				{
					columns = new ColumnsCollection();
					columns.setBand(this);
				}
				return columns;
			}
		}
		/// <summary>
		/// Replaces the collection without calling setBand. The caller is responsible for the new
		/// collection's band link.
		/// </summary>
		internal void setColumns(ColumnsCollection columns) 
		{
			this.columns = columns;
		}
		private ColumnsCollection columns = null;
		#endregion
		
		// DefaultColWidth
		#region DefaultColWidth
		/// <summary>
		///  A Unit specifying the default column width for the band. If blank,
		///  a default from the associated grid layout object will be used.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), LocalizedDescription("LD_UltraGridBand_P_DefaultColWidth")]
		[NotifyParentProperty(true)]
		public Unit DefaultColWidth
		{
			get
			{
				Object o = this.ViewState["DefaultColWidth"];
				if (o != null) 
					return (Unit)o;
				return Unit.Empty;
			}
			set
			{
				this.ViewState["DefaultColWidth"]= value;
			}
		}
		#endregion
		
		// DefaultRowHeight
		#region DefaultRowHeight
		/// <summary>
		///  A Unit specifying the default row height for the band. If blank,
		///  a default from the associated grid layout object will be used.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_DefaultRowHeight")]
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit DefaultRowHeight
		{
			get
			{
				Object o = this.ViewState["DefaultRowHeight"];
				if (o != null) 
					return (Unit)o;
				return Unit.Empty;
			}
			set
			{
				this.ViewState["DefaultRowHeight"]= value;
			}
		}

		internal Unit RowHeightResolved
		{
			get
			{
				// An empty Unit means "use the layout's default row height". Any explicit value,
				// even zero pixels, is kept.
				if (DefaultRowHeight.IsEmpty)
					return this.lo.RowHeightDefault;
				else
					return DefaultRowHeight;
			}
		}
		#endregion
		
		// Expandable
		#region Expandable
		/// <summary>
		/// Returns/sets a value indicating whether end-users can expand/collapse
		/// hierarchies in the grid. Such hierarchies are determined by
		/// child bands being linked to parent bands through the ChildBandColumn
		/// property.
		/// Default: <b>NotSet</b> (Yes for all bands).
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Expandable")]
		[DefaultValue(Expandable.NotSet), NotifyParentProperty(true)]
		public Expandable Expandable
		{
			get
			{
				Object o = this.ViewState["Expandable"];
				if(o!=null)
					return (Expandable)o;
				return Expandable.NotSet;
			}
			set
			{
				this.ViewState["Expandable"] = value;
			}
		}
		
		internal Expandable ExpandableResolved
		{
			get
			{
				if (this.Expandable == Expandable.NotSet)
					return this.Layout.ExpandableDefault;
				else
					return this.Expandable;
			}
		}
		#endregion
		
		// Index
		#region Index
		/// <summary>
		/// An index indicating where the band is located relative to its parent band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Index")]
		[DefaultValue(0), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  int Index
		{
			get 
			{
				// -1 means the band is not in a BandsCollection yet. Index returns the current
				// position each time, so it shifts when bands are inserted or removed before this
				// one.
				if (this.PrimaryCollection == null)
					return -1;				
				BandsCollection collection = (BandsCollection)this.PrimaryCollection;
				return collection.IndexOf(this);
			}
		}
		internal void setPrimaryCollection(BandsCollection bands)
		{
			this.PrimaryCollection = bands;
		}
		#endregion
		
		// Tag
		#region Tag
		/// <summary>
		/// A user-defined property, which can be used as needed
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get
			{
				Object o = this.ViewState["Tag"];
				if (o != null)
					return o;
				return null;
			}
			set
			{
				this.ViewState["Tag"]= value;
			}
		}
		#endregion 
		

		// AddButtonCaption
		#region AddButtonCaption
		/// <summary>
		///  Sets/gets a value used to hide or display the add new button in a band.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_AddButtonCaption")]
		public string AddButtonCaption
		{
			get
			{
				Object o = this.ViewState["AddButtonCaption"];
				if (o != null) 
					return (string)o;
				return null;
			}
			set
			{
				this.ViewState["AddButtonCaption"]= value;
			}
		}
		#endregion
		

		// AddButtonToolTipText
		#region AddButtonToolTipText
		/// <summary>
		///  Sets/gets a value used to display a tool tip text for theh add new button in a band.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_AddButtonToolTipText")]
		public string AddButtonToolTipText
		{
			get
			{
				Object o = this.ViewState["AddButtonToolTipText"];
				if (o != null)
					return (string)o;
				return null;
			}
			set
			{
				this.ViewState["AddButtonToolTipText"]= value;
			}
		}
		#endregion
		#region AllowAdd
		/// <summary>
		/// Sets/gets a value used to indicate if end users are allowed to
		/// add new rows to a grid. Overrides AllowAdd property specified for the Layout object.
		/// The property is applicable only to bands that are associated with database tables (not
		/// virtual bands).<br><br></br>
		/// In order to positiion newly added row you can use <b>AddNew</b> method.  
		/// </summary>
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_AllowAdd")]
		[DefaultValue(AllowAddNew.NotSet)]
		public AllowAddNew AllowAdd
		{
			get
			{
				Object o = this.ViewState["AllowAdd"];
				if (o != null)
					return (AllowAddNew)o;
				return AllowAddNew.NotSet;
			}
			set
			{
				this.ViewState["AllowAdd"]= value;
			}
		}
		#endregion

		#region AllowDelete
		/// <summary>
		/// Returns/sets a value that determines whether end-users can delete
		/// rows.
		/// Default: <b>NotSet</b> (use layout's setting)
		/// </summary>
		 [LocalizedDescription("LD_UltraGridBand_P_AllowDelete")]
		[DefaultValue(AllowDelete.NotSet), NotifyParentProperty(true)]
		public AllowDelete AllowDelete
		{
			get
			{
				Object o = this.ViewState["AllowDelete"];
				if(o!=null)
					return (AllowDelete)o;
				return AllowDelete.NotSet;
			}
			set
			{
				this.ViewState["AllowDelete"] = value;
			}
		}
		/// <summary>
		/// gets the Resolved AllowDelete setting
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowDelete AllowDeleteResolved
		{
			get
			{
				if (this.AllowDelete != AllowDelete.NotSet)
					return this.AllowDelete;
				else
					return this.lo.AllowDeleteDefault;
			}
		}
		#endregion

		#region HeaderClickAction
		/// <summary>
		/// Returns/sets a value which determines how column headers are
		/// treated when clicked on by end users. If the property is set to
		/// NotSet, the click behavior is determined by <see cref="Layout"/>.<see cref="UltraGridLayout.HeaderClickActionDefault"/>.
		/// Default: <b>NotSet</b> (use the layout's setting).
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(HeaderClickAction), "NotSet")]
		[LocalizedDescription("LD_UltraGridBand_P_HeaderClickAction")]
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				Object o = this.ViewState["HeaderClickAction"];
				if(o!=null)
					return (HeaderClickAction)o;
				return HeaderClickAction.NotSet;
			}
			set
			{
				this.ViewState["HeaderClickAction"] = value;
			}
		}
		#endregion 
	
		// HeaderStyle
		#region HeaderStyle
		/// <summary>
		/// A style object which defines the display of header cells in this group.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_HeaderStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		public GridItemStyle HeaderStyle
		{
			get 
			{
				if (headerStyle == null) 
				{
					headerStyle = new GridItemStyle(IsTrackingViewState);
				}
				return headerStyle;
			}
			set 
			{
				headerStyle = value;
			}
		}

		/// <summary>
		/// A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle HeaderStyleMerged
		{
			get 
			{
				
				if (headerStyleMerged == null) 
				{
					headerStyleMerged = new GridItemStyle();
					
					if (HasHeaderStyle)
						headerStyleMerged.CopyFrom(this.HeaderStyle);
					if (Layout.MergeStyles)
					{
						headerStyleMerged.MergeWith(Layout.HeaderStyleMerged);
					}
				}
				return headerStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				headerStyleMerged = value;
			}
		}
		internal GridItemStyle headerStyle = null;
		private GridItemStyle headerStyleMerged = null;
		#endregion
		
		// SelectedHeaderStyle
		#region SelectedHeaderStyle
		/// <summary>
		/// A style object which defines the display of Selected header cells in this group.
		/// </summary>
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_SelectedHeaderStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle SelectedHeaderStyle
		{
			get 
			{
				if (selectedHeaderStyle == null) 
				{
					selectedHeaderStyle = new GridItemStyle(IsTrackingViewState);
				}
				return selectedHeaderStyle;
			}
			set 
			{
				selectedHeaderStyle = value;
			}
		}
		/// <summary>
		/// A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get 
			{
				
				if (selectedHeaderStyleMerged == null) 
				{
					selectedHeaderStyleMerged = new GridItemStyle();
					
					if (HasSelectedHeaderStyle)
						selectedHeaderStyleMerged.CopyFrom(this.SelectedHeaderStyle);

					if (lo.MergeStyles)
					{
						selectedHeaderStyleMerged.MergeWith(SelectedRowStyleMerged);
						selectedHeaderStyleMerged.MergeWith(HeaderStyleMerged);
					}
				}
				return selectedHeaderStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				selectedHeaderStyleMerged = value;
			}
		}
		internal GridItemStyle selectedHeaderStyle = null;
		private GridItemStyle selectedHeaderStyleMerged = null;
		#endregion

		// Hidden
		#region Hidden
		/// <summary>
		///  A value indicating whether the band is visible.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(false), LocalizedDescription("LD_UltraGridBand_P_Hidden")]
		public bool Hidden
		{
			get
			{
				Object o = this.ViewState["Hidden"];
				// A missing entry reads as false, so a band is visible unless Hidden was
				// explicitly set.
				return (o != null) && ((bool)o);
			}
			set
			{
				this.ViewState["Hidden"]= value;
			}
		}
		#endregion
		
		// Indentation
		#region Indentation
		/// <summary>
		///  A Pixel value specifying the amount in pixels which subsequent
		///  levels in a hierarchical grid's layout should be indented from
		///  this level.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Indentation"), NotifyParentProperty(true)]
		[DefaultValue(indentationDefault)]
		public int Indentation
		{
			get
			{
				Object o = this.ViewState["Indentation"];
				if (o != null)
					return (int)o;
				return indentationDefault;
			}
			set
			{
				this.ViewState["Indentation"]= value;
			}
		}

		/// <summary>
		/// Contains resolved Indentation value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int IndentationResolved
		{
			get
			{
				// A band value equal to the default of 22 counts as "not set". For example,
				// explicitly setting 22 still yields the layout's indentation, while 20 yields 20.
				int iIndentationValue = Layout.IndentationDefault;
				if(Indentation != indentationDefault) 
					iIndentationValue = Indentation;
				return iIndentationValue;		
			}
		}
		#endregion

		#region SortedColumns
		/// <summary>
		///  A value indicating whether the band has sorted columns.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSortedColumns
		{
			get
			{
				// Checks the field rather than the property, so asking does not create an empty
				// collection.
				return sortedColumns != null && sortedColumns.Count != 0;
			}
		}
		/// <summary>
		/// A collection of UltraGridColumn objects which determine what columns each
		/// successive level of grouping is sorted by.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SortedColsCollection SortedColumns
		{
			get 
			{
				if (sortedColumns == null) 
				{
					sortedColumns = new SortedColsCollection();
					sortedColumns.setBand(this);
				}
				return sortedColumns;
			}
		}
		private SortedColsCollection sortedColumns = null;
		#endregion 
		
		#region ColFootersVisible
		/// <summary>
		/// A value indicating whether column footers are visible in the grid.
		/// Must be set to Yes to display summary row, see <see cref="UltraGridColumn.SummaryFooterCaption"/>.
		/// Default: <b>NotSet</b> (use layout's setting)
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(ShowMarginInfo), "NotSet")]
		[LocalizedDescription("LD_UltraGridBand_P_ColFootersVisible")]
		public ShowMarginInfo ColFootersVisible
		{
			get
			{
				Object o = this.ViewState["ColFootersVisible"];
				if(o!=null)
					return (ShowMarginInfo)o;
				return ShowMarginInfo.NotSet;
			}
			set
			{
				this.ViewState["ColFootersVisible"] = value;
			}
		}

		/// <summary>
		/// gets the resolved ColFooterVisible value
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShowMarginInfo ColFootersVisibleResolved
		{
			get
			{
				if (this.ColFootersVisible == ShowMarginInfo.NotSet)
					return this.lo.ColFootersVisibleDefault;
				else
					return this.ColFootersVisible;
			}
		}
		#endregion

		#region ColHeadersVisible
		/// <summary>
		/// Returns/sets a value indicating whether column headers are visible.
		///Default: <b>NotSet</b> (use the layout's setting)
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(ShowMarginInfo), "NotSet")]
		[LocalizedDescription("LD_UltraGridBand_P_ColHeadersVisible")]
		public ShowMarginInfo ColHeadersVisible
		{
			get
			{
				Object o = this.ViewState["ColHeadersVisible"];
				if(o!=null)
					return (ShowMarginInfo)o;
				return ShowMarginInfo.NotSet;
			}
			set
			{
				this.ViewState["ColHeadersVisible"] = value;
			}
		}

		/// <summary>
		/// returns the resolved ColHeadersVisible value
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShowMarginInfo ColHeadersVisibleResolved
		{
			get
			{
				if (this.ColHeadersVisible == ShowMarginInfo.NotSet)
					return this.lo.ColHeadersVisibleDefault;
				else
					return this.ColHeadersVisible;
			}
		}
		#endregion
		
		// CurrentRowImage
		#region CurrentRowImage
		/// <summary>
		/// Returns/sets the relative path to the 'current row' image, i.e. the small image
		/// appearing at the right of the row selector for the last row that 
		/// was selected.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_CurrentRowImage")]
		[NotifyParentProperty(true)]
		public string CurrentRowImage
		{
			get
			{
				Object o = this.ViewState["CurrentRowImage"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				string strValue = value;
				// Backslashes are turned into forward slashes when the value is stored. For
				// example, "images\cur.gif" becomes "images/cur.gif", so the value can be used in
				// a URL. A null value throws here.
				strValue = strValue.Replace('\\', '/');
				this.ViewState["CurrentRowImage"]= strValue;
			}
		}
		internal string CurrentRowImageResolved
		{
			get
			{
				return LocalImgPath(CurrentRowImage);
			}
		}
		#endregion

		// CurrentEditRowImage
		#region CurrentEditRowImage
		/// <summary>
		/// Returns/sets the relative path to the 'current edit row' image, i.e. the small image
		/// appearing at the right of the row selector for the row that is in edit mode.
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_CurrentEditRowImage"), NotifyParentProperty(true)]
		public string CurrentEditRowImage
		{
			get
			{
				Object o = this.ViewState["CurrentEditRowImage"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				string strValue = value;
				strValue = strValue.Replace('\\', '/');
				this.ViewState["CurrentEditRowImage"]= strValue;
			}
		}
		internal string CurrentEditRowImageResolved
		{
			get
			{
				return LocalImgPath(CurrentEditRowImage);
			}
		}
		#endregion

		// CollapseImage
		#region CollapseImage
		/// <summary>
		/// Returns/sets the relative path to the image indicating the 'collapse' state of a row.
		/// When the user clicks the image the display of a row is toggled
		/// between its expanded and collapsed states.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CollapseImage"), DefaultValue(""), NotifyParentProperty(true)]
		public string CollapseImage
		{
			get
			{
				Object o = this.ViewState["CollapseImage"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				string strValue = value;
				strValue = strValue.Replace('\\', '/');
				this.ViewState["CollapseImage"]= strValue;
			}
		}
		
		/// <summary>
		/// Resolves an image path for rendering. Empty input gives "". A path that starts with "/",
		/// "./" or "../" is used as is. Any other path gets the layout's image directory prepended.
		/// For example, with directory "ig/" the value "plus.gif" becomes "ig/plus.gif".
		/// </summary>
		private string LocalImgPath(string img)
		{
			if (img == null || img.Length==0)
				return "";
				
			// The directory is joined with plain concatenation, so it must end with a separator.
			if (Layout.ImageUrls.ImageDirectory != null && !img.StartsWith("/") && !img.StartsWith("./") && !img.StartsWith("../"))
				return this.Layout.ImageUrls.ImageDirectory + img;
			
			return img;
		}
		internal string CollapseImageResolved
		{
			get
			{
				return LocalImgPath(CollapseImage);
			}
		}
		#endregion

		// ExpandImage
		#region ExpandImage
		/// <summary>
		/// Returns/sets the relative path to the image indicating the 'expand' state of a row.
		///  When the user clicks the image the display of a row is toggled
		/// between its expanded and collapsed states.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_ExpandImage")]
		public string ExpandImage
		{
			get
			{
				Object o = this.ViewState["ExpandImage"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				string strValue = value;
				strValue = strValue.Replace('\\', '/');
				this.ViewState["ExpandImage"]= strValue;
			}
		}
		internal string ExpandImageResolved
		{
			get
			{
				return LocalImgPath(ExpandImage);
			}
		}
		#endregion
		
		// Layout
		#region Layout
		/// <summary>
		/// Holds a reference to the UltaGridLayout object that determines the overall layout.
		/// </summary>
		[DefaultValue((string)null)]
		internal UltraGridLayout Layout 
		{
			get { return lo; }
			// The layout is assigned from outside. Most Resolved and Merged members dereference
			// it, so they must not be read before a layout is set.
			set { lo = value; }
		}
		private UltraGridLayout lo = null;
		#endregion
		
		#region SelectTypeCell
		/// <summary>
		/// Returns/sets a value which determines how users can select cells, rows, and columns.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(SelectType), "NotSet")]
		public SelectType SelectTypeCell
		{
			get
			{
				Object o = this.ViewState["SelectTypeCell"];
				if(o!=null)
					return (SelectType)o;
				return SelectType.NotSet;
			}
			set
			{
				this.ViewState["SelectTypeCell"] = value;
			}
		}
		#endregion

		#region SelectTypeRow
		/// <summary>
		/// Returns/sets a value which determines how users can select cells, rows, and columns.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(SelectType), "NotSet")]
		public SelectType SelectTypeRow
		{
			get
			{
				Object o = this.ViewState["SelectTypeRow"];
				if(o!=null)
					return (SelectType)o;
				return SelectType.NotSet;
			}
			set
			{
				this.ViewState["SelectTypeRow"] = value;
			}
		}
		#endregion
		
		#region SelectTypeCol
		/// <summary>
		/// Returns/sets a value which determines how users can select cells, rows, and columns.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(SelectType), "NotSet")]
		public SelectType SelectTypeCol
		{
			get
			{
				Object o = this.ViewState["SelectTypeCol"];
				if(o!=null)
					return (SelectType)o;
				return SelectType.NotSet;
			}
			set
			{
				this.ViewState["SelectTypeCol"] = value;
			}
		}
		#endregion

		#region CellClickAction
		/// <summary>
		/// Returns/sets a value which determines how users can activate cells.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(typeof(CellClickAction), "NotSet")]
		public CellClickAction CellClickAction
		{
			get
			{
				Object o = this.ViewState["CellClickAction"];
				if(o!=null)
					return (CellClickAction)o;
				return CellClickAction.NotSet;
			}
			set
			{
				this.ViewState["CellClickAction"] = value;
			}
		}
		#endregion

		// CellPadding
		#region CellPadding
		/// <summary>
		/// Returns/sets the cell padding to be used in each cell in the grid.
		/// </summary>
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_CellPadding")]
		[DefaultValue(0)]
		public int CellPadding
		{
			get
			{
				Object o = this.ViewState["CellPadding"];
				if (o != null)
					return (int)o;
				return 0;
			}
			set
			{
				this.ViewState["CellPadding"]= value;
			}
		}

		/// <summary>
		/// gets the resolved <see cref="CellPadding"/> value as the <see cref="CellPadding"/> of the band's <see cref="UltraGridLayout"/>
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CellPaddingResolved
		{
			get
			{
				// Zero is treated as "not set". An explicit padding of 0 therefore cannot override
				// a non-zero layout default.
				if (this.CellPadding != 0)
					return this.CellPadding;
				else
					return this.lo.CellPaddingDefault;
			}
		}
		#endregion
		
		// CellSpacing
		#region CellSpacing
		/// <summary>
		/// Returns/sets the cell spacing to be used in each cell in the grid.
		/// Default: <b>0</b>
		/// </summary>
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_CellSpacing")]
		[DefaultValue(0)]
		public int CellSpacing
		{
			get
			{
				Object o = this.ViewState["CellSpacing"];
				if (o != null)
					return (int)o;
				return 0;
			}
			set
			{
				this.ViewState["CellSpacing"]= value;
			}
		}

		/// <summary>
		/// gets the resolved CellSpacing value as the CellSpacing of the band's UltraGridLayout
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CellSpacingResolved
		{
			get
			{
				// As with padding, a spacing of 0 falls back to the layout's spacing.
				if (this.CellSpacing != 0)
					return this.CellSpacing;
				else
					return this.lo.CellSpacingDefault;
			}
		}
		#endregion

		#region AllowUpdate
		/// <summary>
		/// Returns/sets a value that determines whether end-users can update
		/// the cells.
		/// Default: <b>NotSet</b> (use layout's setting)
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(AllowUpdate.NotSet), LocalizedDescription("LD_UltraGridBand_P_AllowUpdate")]
		public AllowUpdate AllowUpdate
		{
			get
			{
				Object o = this.ViewState["AllowUpdate"];
				if(o!=null)
					return (AllowUpdate)o;
				return AllowUpdate.NotSet;
			}
			set
			{
				// While the layout is not ReadOnly.NotSet, enabling updates is silently ignored: Yes
				// and RowTemplateOnly are dropped without error, and the previous value stays.
				// Other values are stored normally.
				if (this.lo != null && this.lo.ReadOnly != ReadOnly.NotSet)
				{
					switch(value)
					{
						case AllowUpdate.Yes:
						case AllowUpdate.RowTemplateOnly:
							return;
					}
				}
			
				this.ViewState["AllowUpdate"] = value;
			}
		}

		/// <summary>
		/// gets the Resolved AllowUpdate setting
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				if (this.AllowUpdate != AllowUpdate.NotSet)
					return this.AllowUpdate;
				else
					return this.lo.AllowUpdateDefault;
			}
		}
		#endregion

		#region AllowSorting
		/// <summary>
		/// Returns/sets a value that determines whether end-users can sort
		/// rows by their cells' values. This is achieved by clicking on the
		/// respective header.
		/// Default: <b>NotSet</b> (use layout's setting)
		/// </summary>
		[NotifyParentProperty( true)]
		[DefaultValue(AllowSorting.NotSet), LocalizedDescription("LD_UltraGridBand_P_AllowSorting")]
		public AllowSorting AllowSorting
		{
			get
			{
				Object o = this.ViewState["AllowSorting"];
				if(o!=null)
					return (AllowSorting)o;
				return AllowSorting.NotSet;
			}
			set
			{
				this.ViewState["AllowSorting"] = value;
			}
		}

		/// <summary>
		/// gets the Resolved AllowSorting setting
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSorting AllowSortingResolved
		{
			get
			{
				if (this.AllowSorting != AllowSorting.NotSet)
					return this.AllowSorting;
				else
					return this.lo.AllowSortingDefault;
			}
		}
		#endregion
		
		#region AllowColSizing
		/// <summary>
		/// Returns/sets whether columns can be resized by the end user.
		/// Default: <b>NotSet</b> (use layout's setting)
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(AllowSizing.NotSet), LocalizedDescription("LD_UltraGridBand_P_AllowColSizing")]
		public AllowSizing AllowColSizing
		{
			get
			{
				Object o = this.ViewState["AllowColSizing"];
				if(o!=null)
					return (AllowSizing)o;
				return AllowSizing.NotSet;
			}
			set
			{
				this.ViewState["AllowColSizing"] = value;
			}
		}

		/// <summary>
		/// returns the resolved AllowColSizing value
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSizing AllowColSizingResolved
		{
			get
			{
				if (this.AllowColSizing != AllowSizing.NotSet)
					return this.AllowColSizing;
				else
					return this.lo.AllowColSizingDefault;
			}
		}
		#endregion

		#region RowSizing
		/// <summary>
		/// Returns/sets whether rows can be resized by the end user.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(AllowSizing.NotSet), LocalizedDescription("LD_UltraGridBand_P_RowSizing")]
		public AllowSizing RowSizing
		{
			get
			{
				Object o = this.ViewState["RowSizing"];
				if(o!=null)
					return (AllowSizing)o;
				return AllowSizing.NotSet;
			}
			set
			{
				this.ViewState["RowSizing"]= value;
			}
		}

		/// <summary>
		/// returns the resolved RowSizing value
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSizing RowSizingResolved
		{
			get
			{
				if (this.RowSizing != AllowSizing.NotSet)
					return this.RowSizing;
				else
					return this.lo.RowSizingDefault;
			}
		}
		#endregion
		
		// FooterStyle
		#region FooterStyle
		/// <summary>
		/// A style object which defines the display of the footer cells in the grid.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_FooterStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		public GridItemStyle FooterStyle
		{
			get 
			{
				if (footerStyle == null) 
				{
					footerStyle = new GridItemStyle(IsTrackingViewState);
				}
				return footerStyle;
			}
			set 
			{
				footerStyle = value;
			}
		}

		/// <summary>
		/// A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FooterStyleMerged
		{
			get 
			{
				
				if (footerStyleMerged == null) 
				{
					footerStyleMerged = new GridItemStyle();
					if (HasFooterStyle)
						footerStyleMerged.CopyFrom(this.FooterStyle);
					if (Layout.MergeStyles)
					{
						// The footer style is layered: the band footer first, then the merged band
						// header, then the layout footer. Height is merged explicitly at each
						// step, so it is inherited as well.
						footerStyleMerged.MergeWith(HeaderStyleMerged);
						footerStyleMerged.MergeWith(HeaderStyleMerged, "height");
						footerStyleMerged.MergeWith(Layout.FooterStyleMerged);
						footerStyleMerged.MergeWith(Layout.FooterStyleMerged,"height");
					}
				}
				return footerStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				footerStyleMerged = value;
			}
		}
		/// <summary>
		/// A value indicating whether the a FooterStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFooterStyle
		{
			get
			{
				return this.footerStyle != null;
			}
		}
		internal GridItemStyle footerStyle = null;
		private GridItemStyle footerStyleMerged = null;

		/// <summary>
		/// Checks whether a band is grouped.
		/// </summary>
		/// <returns>True if band is grouped.</returns>
		internal bool IsGrouped()
		{
			// A band counts as grouped only in OutlookGroupBy view, and only when its first sorted
			// column is a group-by column. Sorting alone does not group a band.
			return Layout.ViewType == ViewType.OutlookGroupBy && 
					SortedColumns.Count > 0 && 
					SortedColumns[0].IsGroupByColumn;
		}
		#endregion
		
		#region GridLines

		/// <summary>
		/// Returns/sets a value indicating how cells are separated in a band,
		/// as TableFrame.GridLines distinguishes horizontal from vertical separators.
		/// Default: <b>NotSet</b> (use the Layout's setting).
		/// </summary>
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraGridBand_P_GridLines")]
		[DefaultValue(UltraGridLines.NotSet)]
		public UltraGridLines GridLines
		{
			get
			{
				Object o = this.ViewState["GridLines"];
				if(o!=null)
					return (UltraGridLines)o;
				return UltraGridLines.NotSet;
			}
			set
			{
				this.ViewState["GridLines"] = value;
			}
		}

		/// <summary>
		/// gets the appropriate GridLines value as the GridLines of the band's Layout
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridLines GridLinesResolved
		{
			get
			{
				if (this.GridLines == UltraGridLines.NotSet)
					return this.lo.GridLinesDefault;
				else
					return this.GridLines;
			}
		}
		#endregion

		#region GroupByRowDescriptionMask
		/// <summary>
		/// Returns/sets the template for the group by row's descriptions. For
		/// example, "[caption]: [value] ([count])" shows the value preceded by
		/// the header's caption and followed by the number of rows in the group.
		///  Default value is "[caption] : [value] ([count])".
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowDescriptionMask")]
		[DefaultValue(groupByRowDescriptionMaskDefault), NotifyParentProperty(true)]
		public string GroupByRowDescriptionMask
		{
			get
			{
				Object o = this.ViewState["GroupByRowDescriptionMask"];
				if(o!=null)
					return (string)o;
				return groupByRowDescriptionMaskDefault;
			}
			set
			{
				this.ViewState["GroupByRowDescriptionMask"] = value;
			}
		}
		
		/// <summary>
		/// returns the resolved GroupByRowDescriptionMask, meaning the band's GroupByRowDescriptionMask if 
		/// specified, the Layout's if not.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GroupByRowDescriptionMaskResolved
		{
			get
			{
				// A band mask equal to the built-in default is treated as unset, so the layout's
				// mask is used even if the default text was assigned explicitly.
				if (this.GroupByRowDescriptionMask.Equals(groupByRowDescriptionMaskDefault))
					return this.lo.GroupByRowDescriptionMaskDefault;
				else
					return this.GroupByRowDescriptionMask;
			}
		}
		#endregion

		#region NullText
		/// <summary>
		/// Returns/sets value for a column display when the value of the cell is null
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(""), LocalizedDescription("LD_UltraGridBand_P_NullText")]
		public string NullText
		{
			get
			{
				Object o = this.ViewState["NullText"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				this.ViewState["NullText"]= value;
			}
		}

		/// <summary>
		/// returns the resolved NullText value, meaning the band's NullText if 
		/// specified, the Layout's if not.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NullTextResolved
		{
			get
			{
				string oValue = Layout.NullTextDefault;
				// An empty band NullText falls back to the layout's text. An empty string
				// therefore cannot override a non-empty layout value.
				if (this.NullText != null && this.NullText.Length > 0)
					oValue = this.NullText;
				return oValue;
			}
		}
		#endregion

		#region ParentBand
		/// <summary>
		/// Bands are collected in a BandsCollection object. This property returns a band
		/// relative to the one with which it is accessed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand ParentBand
		{
			get 
			{
				// This assumes bands form a single chain, where the parent is the band one
				// position earlier in the layout's collection. Band 0 has no parent.
				if ( Index == 0 )
					return null;
				return Layout.Bands[Index-1];
			}
		}
		#endregion

		#region BaseTableName
		/// <summary>
		/// A value of the column in the parent band that should be used as a Key
		/// for expansion of the row. Values in the column should match values in <see cref="DataKeyField"/>
		/// of the parent band.
		/// </summary>
		[NotifyParentProperty(true), ReadOnly(true), LocalizedDescription("LD_UltraGridBand_P_BaseTableName"), DefaultValue("")]
		public string BaseTableName
		{
			get
			{
				Object o = this.ViewState["BaseTableName"];
				if (o != null)
					return (string)o;
				return null;
			}
			set
			{
				this.ViewState["BaseTableName"]= value;
			}
		}
		#endregion
		
		// HasRowStyle
		#region HasRowStyle
		/// <summary>
		/// A value indicating whether a RowStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowStyle
		{
			get
			{
				return this.rowStyle != null;
			}
		}
		#endregion
		
		// HasRowExpAreaStyle
		#region HasRowExpAreaStyle
		/// <summary>
		/// A value indicating whether a RowExpAreaStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpAreaStyle
		{
			get
			{
				return this.rowExpAreaStyle != null;
			}
		}
		#endregion

		// HasSelectedRowStyle
		#region HasSelectedRowStyle
		/// <summary>
		/// A value indicating whether a SelectedRowStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedRowStyle
		{
			get
			{
				return this.selectedRowStyle != null;
			}
		}
		#endregion
		
		// HasEditCellStyle
		#region HasEditCellStyle
		/// <summary>
		/// A value indicating whether a EditCellStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditCellStyle
		{
			get
			{
				return this.editCellStyle != null;
			}
		}
		#endregion
		
		// HasGroupByRowStyle
		#region HasGroupByRowStyle
		/// <summary>
		/// A value indicating whether a GroupByRowStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupByRowStyle
		{
			get
			{
				return this.groupByRowStyle != null;
			}
		}
		#endregion
		
		// HasSelectedGroupByRowStyle
		#region HasSelectedGroupByRowStyle
		/// <summary>
		/// A value indicating whether a SelectedGroupByRowStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedGroupByRowStyle
		{
			get
			{
				return this.selectedGroupByRowStyle != null;
			}
		}
		#endregion
		
		// HasRowSelectorStyle
		#region HasRowSelectorStyle
		/// <summary>
		/// A value indicating whether a RowSelectorStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowSelectorStyle
		{
			get
			{
				return this.rowSelectorStyle != null;
			}
		}
		#endregion

		// HasRowAlternateStyle
		#region HasRowAlternateStyle
		/// <summary>
		/// A value indicating whether a RowAlternateStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowAlternateStyle
		{
			get
			{
				return this.rowAlternateStyle != null;
			}
		}
		#endregion

		// HasHeaderStyle
		#region HasHeaderStyle
		/// <summary>
		/// A value indicating whether a HeaderStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderStyle
		{
			get
			{
				return this.headerStyle != null;
			}
		}
		#endregion
		
		// HasSelectedHeaderStyle
		#region HasSelectedHeaderStyle
		/// <summary>
		/// A value indicating whether a SelectedHeaderStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedHeaderStyle
		{
			get
			{
				return this.selectedHeaderStyle != null;
			}
		}
		#endregion

		#region ChildBandColumn
		/// <summary>
		/// Column that identifies relationship between a parent and a child.
		/// </summary>
		[LocalizedCategory("LC_Data"), Browsable(false)]
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ChildBandColumn
		{
			get
			{
				Object o = this.ViewState["ChildBandColumn"];
				if (o != null)
					return (string)o;
				return string.Empty;
			}
			set
			{
				this.ViewState["ChildBandColumn"]= value;
			}
		}
		#endregion

		#region HasStationaryHeader
		/// <summary>
		/// returns Tre if Grid has StaionaryHeader
		/// </summary>
		internal bool HasStationaryHeader 
		{
			get
			{
				// A stationary header is possible only on the top band, only for IE5 or IE6
				// targets, only when the band is not grouped, and only when headers are not
				// hidden. All of these must hold before the layout's StationaryMargins setting is
				// consulted.
				if (Index == 0)
				{
					if (this.lo.Browser == BrowserTarget.IE6 || this.lo.Browser == BrowserTarget.IE5)
					{
						if (! IsGrouped())
						{
							if (this.ColHeadersVisibleResolved != ShowMarginInfo.No)
							{
								return (Layout.StationaryMargins == StationaryMargins.Header || Layout.StationaryMargins == StationaryMargins.HeaderAndFooter);
							}
						}
					}
				}
				return false;
			}
		}
		#endregion
		
		#region HasStationaryFooter
		/// <summary>
		/// Returns True if grid has Stationary Footer.
		/// </summary>
		internal bool HasStationaryFooter 
		{
			get
			{
				if (Index == 0)
				{ 
					if(this.lo.Browser == BrowserTarget.IE6 || this.lo.Browser == BrowserTarget.IE5)
					{
						if(!IsGrouped())
						{
							// Footers need an explicit Yes here, while headers above only need
							// "not No". A NotSet resolved footer therefore never gets a stationary
							// footer.
							if( (ColFootersVisibleResolved == ShowMarginInfo.Yes))
							{
								return (Layout.StationaryMargins == StationaryMargins.Footer || Layout.StationaryMargins == StationaryMargins.HeaderAndFooter);
							}
						}
					}
				}	
				return false;
			}
		}
		#endregion

		#region RowExpandEffects
		/// <summary>
		/// Specifies the effect to be used when expanding or rows
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowExpandEffects")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public ExpandEffects RowExpandEffects
		{
			get 
			{
				if (rowExpandEffects == null) 
				{
					rowExpandEffects = new ExpandEffects();
				}
				return rowExpandEffects;
			}
			set 
			{
				rowExpandEffects = value;
			}
		}
		/// <summary>
		/// A value indicating whether a RowExpandEffects object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpandEffects
		{
			get
			{
				return (this.rowExpandEffects != null);
			}
		}					
		#endregion

		// RowTemplateStyle
		#region RowTemplateStyle 
		/// <summary>
		/// A style object which defines the display of row template in the grid.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_RowTemplateStyle")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor),typeof(UITypeEditor))]
		public GridItemStyle RowTemplateStyle
		{
			get 
			{
				if (rowTemplateStyle == null) 
				{
					rowTemplateStyle = new GridItemStyle(IsTrackingViewState);
				}
				return rowTemplateStyle;
			}
			set 
			{
				rowTemplateStyle = value;
			}
		}

		/// <summary>
		/// A style object which is the consolidation of various style settings.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowTemplateStyleMerged
		{
			get 
			{
				
				if (rowTemplateStyleMerged == null) 
				{
					rowTemplateStyleMerged = new GridItemStyle();
					
					if (HasRowTemplateStyle)
						rowTemplateStyleMerged.CopyFrom(this.RowTemplateStyle);
					if (Layout.MergeStyles)
					{
						// The row template style inherits from the band's merged row style, which
						// in turn already carries the layout row settings.
						rowTemplateStyleMerged.MergeWith(this.RowStyleMerged);
					}
				}
				return rowTemplateStyleMerged;
			}
			set //Hack to make VSDesigner happy which loads the style before anything else like the layout
			{
				rowTemplateStyleMerged = value;
			}
		}

		/// <summary>
		/// A value indicating whether a RowTemplateStyle object has been set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowTemplateStyle
		{
			get
			{
				return this.rowTemplateStyle != null;
			}
		}
		internal GridItemStyle rowTemplateStyle = null;
		private GridItemStyle rowTemplateStyleMerged = null;
		#endregion
		
		#region BorderCollapse
		/// <summary>
		/// Specifies default border collapse property of the grid table.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(BorderCollapse.NotSet)]
		[LocalizedDescription("LD_UltraGridBand_P_BorderCollapse")]
		public BorderCollapse BorderCollapse
		{
			get
			{
				Object o = this.ViewState["BorderCollapse"];
				if (o != null)
					return (BorderCollapse)o;
				return BorderCollapse.NotSet;
			}
			set
			{
				this.ViewState["BorderCollapse"]= value;
			}
		}
		/// <summary>
		/// Resolved BorderCollapse
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderCollapse BorderCollapseResolved
		{
			get
			{
				if (this.BorderCollapse == BorderCollapse.NotSet)
					return this.lo.BorderCollapseDefault;
				else
					return this.BorderCollapse;
			}
		}
		#endregion 

		#region AllowColumnMoving
		/// <summary>
		/// Indicates whether the user is allowed to move column headers.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(AllowColumnMoving.NotSet)]
		[LocalizedDescription("LD_UltraGridBand_P_AllowColumnMoving")]
		public AllowColumnMoving AllowColumnMoving
		{
			get
			{
				Object o = this.ViewState["AllowColumnMoving"];
				if (o != null)
					return (AllowColumnMoving)o;
				return AllowColumnMoving.NotSet;
			}
			set
			{
				this.ViewState["AllowColumnMoving"]= value;
			}
		}
		/// <summary>
		/// Resolved AllowColumnMoving
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowColumnMoving AllowColumnMovingResolved
		{
			get
			{
				if (this.AllowColumnMoving == AllowColumnMoving.NotSet)
					return this.lo.AllowColumnMovingDefault;
				else
					return this.AllowColumnMoving;
			}
		}
		#endregion 

		#region ToString override
		/// <summary>
		/// Returns a string representation of the <see cref="UltraGridBand"/> object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (Key == null || Key.Length == 0)
			{
				// A band without a key is shown by its position, for example "Band (2)" with the
				// localized word for Band. The text is -1 when the band is not in a collection.
				string id = this.Index.ToString();
				return SR.GetString("Band") + " (" + id + ")";
			}
			return Key;
		}
		#endregion

		#region AddNew
		/// <summary>
		/// Inserts new row and points the focus to first cell of the row. New row is added after current activeRow.
		/// In order to add a new row test for <strong>AllowAdd</strong> first.
		/// </summary>
		/// <returns>Returns newly added row.</returns>
		public UltraGridRow AddNew()
		{
			// Operation allowed only of AllowAdd set to Yes
			if ( (this.AllowAdd == AllowAddNew.NotSet ? this.Layout.AllowAddNewDefault : this.AllowAdd) != AllowAddNew.Yes)
				return null;

			// Obtain currently active UltraGridRow
			UltraGridRow activeRow = Layout.ActiveRow;
			// An active cell takes priority over the active row when deciding where to insert.
			if ( Layout.ActiveCell != null )
				activeRow = Layout.ActiveCell.Row;
				
			if ( activeRow == null )
				return null;

			// The new row is added only to the band that owns the active row. Calling AddNew on
			// another band returns null.
			if ( activeRow.Band != this )
				return null;

			// Inserting among group-by rows is refused. The first item of the sibling collection
			// is checked, on the assumption that a collection holds either all group-by rows or
			// none.
			if ( activeRow.ParentCollection[0] is GroupByRow )
				return null;

			// Add a new row
			addNewRow = new UltraGridRow( IsTrackingViewState );

			// populate the new row with default values
			for ( int i = 0; i < this.Columns.Count; i ++ )
			{
				// create a cell for each column
				UltraGridCell addedCell = new UltraGridCell();
				addNewRow.Cells.Add( addedCell );

				// if we have default values defined then set the value to the cell
				if ( this.Columns[ i ].DefaultValue != null )
					addedCell.Value = this.Columns[ i ].DefaultValue;
			}

			// add the new row to the collection of rows of the parent
			addNewRow.setParentCollection( activeRow.ParentCollection );
			// The row is appended to the end of the sibling collection, not placed directly after
			// the active row.
			activeRow.ParentCollection.Add( addNewRow );
			
			// call OnInitializeRow for the new added row
			Layout.Grid.OnInitializeRow( addNewRow );

			// activate the new row
			addNewRow.Activate();
		    
			return addNewRow;
		}

		internal UltraGridRow addNewRow = null;
		#endregion AddNew
		
		#region Reset
		/// <summary>
		/// after reset - band will be in the initial state
		/// </summary>
		public void Reset()
		{
			// Dropping the bag clears every view-state-backed property back to its fallback. Style
			// objects are reset in place instead, so references callers already hold stay valid.
			_viewState = null;
			if (this.HasEditCellStyle)
				this.EditCellStyle.Reset();
			if (this.HasFooterStyle)
				this.FooterStyle.Reset();
			// The Has checks avoid creating style objects just to reset them.
			if (this.HasGroupByRowStyle)
				this.GroupByRowStyle.Reset();
			if (this.HasRowTemplateStyle)
				this.RowTemplateStyle.Reset();
			if (this.HasHeaderStyle)
				this.HeaderStyle.Reset();
			if (this.HasRowAlternateStyle)
				this.RowAlternateStyle.Reset();
			if (this.HasRowSelectorStyle)
				this.RowSelectorStyle.Reset();
			if (this.HasRowStyle)
				this.RowStyle.Reset();
			if (this.HasRowExpAreaStyle)
				this.RowExpAreaStyle.Reset();
			if (this.HasSelectedGroupByRowStyle)
				this.SelectedGroupByRowStyle.Reset();
			if (this.HasSelectedHeaderStyle)
				this.SelectedHeaderStyle.Reset();
			if (this.HasSelectedRowStyle)
				this.SelectedRowStyle.Reset();
			if (this.HasRowExpandEffects)
				this.RowExpandEffects.Reset();
		}
		#endregion Reset

		#region GrouppedColumnsCount
		/// <summary>
		/// Returns count of grouped columns in the band.
		/// </summary>
		/// <returns>count of grouped columns</returns>
		internal int GrouppedColumnsCount()
		{
			int count = 0;
			foreach ( UltraGridColumn column in this.Columns )
				if ( column.IsGroupByColumn )
					count ++;
			return count;
		}
		#endregion GrouppedColumnsCount
		
		// GroupByMask
		#region GroupByMask
		internal string GroupByFormat(string caption, string value, int count, RowsCollection rows)
		{
			string str = "";
			str = this.GroupByRowDescriptionMaskResolved;
			// Replace changes every occurrence, so a token used twice is filled twice. Replacement
			// values are inserted literally, so a caption that itself contains "[value]" is
			// expanded by the next step.
			if( str.IndexOf("[caption]") >= 0 )
				str = str.Replace("[caption]", caption);
			if( str.IndexOf("[value]") >= 0 )
				str = str.Replace("[value]", value);
			if( str.IndexOf("[count]") >= 0 )
				str = str.Replace("[count]", count.ToString());

			// summaries are only applied when the rows belong to a group by row
			if (rows.Owner is GroupByRow)
			{
				// The plain [sum] token summarizes the group-by column itself. [sum:Key] is tried
				// only when plain [sum] is absent, and only its first occurrence is replaced.
				if( str.IndexOf("[sum]") >= 0 )
					str = str.Replace("[sum]", 
						RenderDHTMLGrid.ColumnFooterSummary(rows, 
						((GroupByRow)rows.Owner).Column, SummaryInfo.Sum));
				else
				{
					int indStart = str.IndexOf("[sum:");
					if( indStart >= 0 )
					{
						// indStart now points at the first character of the column key.
						indStart += "[sum:".Length;
						int indEnd = str.IndexOf("]", indStart);
						if(indEnd < 0)
							indEnd = str.Length;
						// takes specific column key if set like "[sum:Score]"
						UltraGridColumn keyColumn = rows.Band.
							Columns.FromKey(str.Substring(indStart, indEnd-indStart));
						// An unknown column key leaves the token in the text unchanged.
						if(keyColumn != null)
							str = str.Replace(str.Substring(indStart-"[sum:".Length, 
								indEnd - indStart+6), RenderDHTMLGrid.ColumnFooterSummary(rows, 
								keyColumn, SummaryInfo.Sum));
					}
				}
				// Average, minimum and maximum follow the same rules as sum, each with its own
				// plain and keyed form.
				if( str.IndexOf("[avg]") >= 0 )
					str = str.Replace("[avg]", 
						RenderDHTMLGrid.ColumnFooterSummary(rows, 
						((GroupByRow)rows.Owner).Column, SummaryInfo.Avg));
				else
				{
					int indStart = str.IndexOf("[avg:");
					if( indStart >= 0 )
					{
						indStart += "[avg:".Length;
						int indEnd = str.IndexOf("]", indStart);
						if(indEnd < 0)
							indEnd = str.Length;
						// takes specific column key if set like "[avg:Score]"
						UltraGridColumn keyColumn = rows.Band.
							Columns.FromKey(str.Substring(indStart, indEnd-indStart));
						if(keyColumn != null)
							str = str.Replace(str.Substring(indStart-
								"[avg:".Length, indEnd-indStart+6), RenderDHTMLGrid.ColumnFooterSummary(rows, 
								keyColumn, SummaryInfo.Avg));
					}
				}
				if( str.IndexOf("[min]") >= 0 )
					str = str.Replace("[min]", 
						RenderDHTMLGrid.ColumnFooterSummary(rows, 
						((GroupByRow)rows.Owner).Column, SummaryInfo.Min));
				else
				{
					int indStart = str.IndexOf("[min:");
					if( indStart >= 0 )
					{
						indStart += "[min:".Length;
						int indEnd = str.IndexOf("]", indStart);
						if(indEnd < 0)
							indEnd = str.Length;
						// takes specific column key if set like "[min:Score]"
						UltraGridColumn keyColumn = rows.Band.
							Columns.FromKey(str.Substring(indStart, indEnd-indStart));
						if(keyColumn != null)
							str = str.Replace(str.Substring(indStart-"[min:".Length, 
								indEnd-indStart+6), RenderDHTMLGrid.ColumnFooterSummary(rows, 
								keyColumn, SummaryInfo.Min));
					}
				}
				if( str.IndexOf("[max]") >= 0 )
					str = str.Replace("[max]", 
						RenderDHTMLGrid.ColumnFooterSummary(rows, 
						((GroupByRow)rows.Owner).Column, SummaryInfo.Max));
				else
				{
					int indStart = str.IndexOf("[max:");
					if( indStart >= 0 )
					{
						indStart += "[max:".Length;
						int indEnd = str.IndexOf("]", indStart);
						if(indEnd < 0)
							indEnd = str.Length;
						// takes specific column key if set like "[max:Score]"
						UltraGridColumn keyColumn = rows.Band.
							Columns.FromKey(str.Substring(indStart, indEnd-indStart));
						if(keyColumn != null)
							str = str.Replace(str.Substring(indStart-"[max:".Length, 
								indEnd-indStart+6), RenderDHTMLGrid.ColumnFooterSummary(rows, 
								keyColumn, SummaryInfo.Max));
					}
				}
			}
			// Handles the plural form "[count,opt0,opt1,...]", which picks the option whose
			// position equals the count. A plain "[count]" was already replaced above. For
			// example, with "[count,no rows,one row,many]", a count of 0 gives "no rows", 1 gives
			// "one row" and 2 gives "many". A count of 3 runs past the last option, which gives an
			// empty pick, so the number "3" is shown.
			int indCount = str.IndexOf("[count");
			int countStart = indCount;
			if (indCount>=0)
			{
				string option="";
				indCount = str.IndexOf(",",indCount);
				int optionEnd,i;
				// Each pass moves indCount to the next separator and takes the text up to the
				// following comma or closing bracket. The loop stops after count+1 passes, or when
				// no separator is left.
				for (i=0; i<=count && indCount>0; indCount = optionEnd,i++)
				{
					optionEnd = str.IndexOf(",", indCount + 1);
					if (optionEnd == -1)
						optionEnd = str.IndexOf("]", indCount+1);
					if (optionEnd != -1)
						option = str.Substring(indCount+1,optionEnd-indCount-1);
					else
						option = "";
				}
				// Everything from "[count" to the first "]" after it is replaced by the chosen
				// option, or by the number when the pick is empty.
				indCount = str.IndexOf("]",countStart);
				string head = str.Substring(0,countStart);
				string tail = str.Substring(indCount+1,str.Length-indCount-1);
				str = head + ((option.Length==0)?count.ToString():option) + tail;
			}
			return str;
		}

		#endregion

		#region CopyFrom
		/// <summary>
		/// clones the band's properties from the specified source
		/// </summary>
		/// <param name="source">The source</param>
		/// <returns>fast reference to this band</returns>
		public UltraGridBand CopyFrom(UltraGridBand source)
		{
			// Copying a band onto itself is a no-op. Without this check, the resets below would
			// wipe the source before it is read.
			if (source == this)
				return this;

			this.Key = source.Key;

			// Each target style is reset before copying, so attributes the source leaves unset do
			// not survive from the target's earlier state.
			if(this.HasEditCellStyle) 
				this.EditCellStyle.Reset();
			if ( source.HasEditCellStyle)
				this.EditCellStyle.CopyFrom(source.EditCellStyle);

			if(this.HasRowStyle)
				this.RowStyle.Reset();
			if ( source.HasRowStyle )
				this.RowStyle.CopyFrom( source.RowStyle );
		
			if(this.HasRowExpAreaStyle)
				this.RowExpAreaStyle.Reset();
			if ( source.HasRowExpAreaStyle )
				this.RowExpAreaStyle.CopyFrom( source.RowExpAreaStyle );

			if(this.HasRowTemplateStyle)
				this.RowTemplateStyle.Reset();
			if ( source.HasRowTemplateStyle )
				this.RowTemplateStyle.CopyFrom( source.RowTemplateStyle );

			if(this.HasSelectedRowStyle)
				this.SelectedRowStyle.Reset();
			if ( source.HasSelectedRowStyle )
				this.SelectedRowStyle.CopyFrom( source.SelectedRowStyle );

			if(this.HasRowAlternateStyle)
				this.RowAlternateStyle.Reset();
			if ( source.HasRowAlternateStyle )
				this.RowAlternateStyle.CopyFrom( source.RowAlternateStyle );

			if(this.HasGroupByRowStyle)
				this.GroupByRowStyle.Reset();
			if ( source.HasGroupByRowStyle )
				this.GroupByRowStyle.CopyFrom( source.GroupByRowStyle );
			
			if(this.HasSelectedGroupByRowStyle)
				this.SelectedGroupByRowStyle.Reset();
			if ( source.HasSelectedGroupByRowStyle )
				this.SelectedGroupByRowStyle.CopyFrom( source.SelectedGroupByRowStyle );

			if(this.HasHeaderStyle)
				this.HeaderStyle.Reset();
			if ( source.HasHeaderStyle )
				this.HeaderStyle.CopyFrom( source.HeaderStyle );

			if(this.HasSelectedHeaderStyle)
				this.SelectedHeaderStyle.Reset();
			if ( source.HasSelectedHeaderStyle )
				this.SelectedHeaderStyle.CopyFrom( source.SelectedHeaderStyle );
			// The target shares the source's layout object; the layout is not cloned.
			this.Layout = source.Layout;

			// Columns are rebuilt from scratch. Templated columns keep their subtype, so
			// template-specific settings survive the copy.
			this.Columns.Clear();
			// clone each column depending on its type
			for (int i = 0; i < source.Columns.Count; i++)
			{
				UltraGridColumn col;

				if (source.Columns[i] is TemplatedColumn)
					col = new TemplatedColumn(this.IsTrackingViewState);
				else
					col = new UltraGridColumn(this.IsTrackingViewState);

				// The column is added before CopyFrom runs, so it already belongs to this band
				// while its settings are copied.
				this.Columns.Add(col);

				col.CopyFrom(source.Columns[i]);
			}
			
			this.BaseTableName = source.BaseTableName;
			this.DataKeyField = source.DataKeyField;
			this.DefaultColWidth = source.DefaultColWidth;
			this.DefaultRowHeight = source.DefaultRowHeight;
			this.Expandable = source.Expandable;
			this.GroupByRowDescriptionMask = source.GroupByRowDescriptionMask;
			this.GridLines = source.GridLines;
			this.Tag = source.Tag;
			this.AddButtonCaption = source.AddButtonCaption;
			this.AddButtonToolTipText = source.AddButtonToolTipText;
			this.AllowAdd = source.AllowAdd;
			this.AllowDelete = source.AllowDelete;
			this.HeaderClickAction = source.HeaderClickAction;
			this.Hidden = source.Hidden;
			this.Indentation = source.Indentation;
			this.NullText = source.NullText;

			// Sorted columns are mapped by position. Each source sorted column is looked up in the
			// source column list, and the column at the same index in the new list is used. This
			// relies on the column copy above having kept the source order.
			this.SortedColumns.Clear();
			for (int i=0; i < source.SortedColumns.Count; i++)
			{
				this.SortedColumns.Add(this.Columns[source.Columns.IndexOf(source.SortedColumns[i] as IKeyedObject)]);
				this.Columns[source.Columns.IndexOf(source.SortedColumns[i] as IKeyedObject)].setPrimaryCollection(this.Columns);
			}
			this.ColFootersVisible = source.ColFootersVisible;
			this.ColHeadersVisible = source.ColHeadersVisible;
			this.CurrentRowImage = source.CurrentRowImage;
			this.CurrentEditRowImage = source.CurrentEditRowImage;
			this.CollapseImage = source.CollapseImage;
			this.ExpandImage = source.ExpandImage;
			this.SelectTypeCell = source.SelectTypeCell;
			this.SelectTypeRow = source.SelectTypeRow;
			this.SelectTypeCol = source.SelectTypeCol;
			this.CellClickAction = source.CellClickAction;
			
			// The AllowUpdate setter can drop Yes or RowTemplateOnly under a read-only layout.
			// Because the layout was assigned above, the copied value may not take effect.
			this.AllowUpdate = source.AllowUpdate;
			this.AllowSorting = source.AllowSorting;
			this.AllowColSizing = source.AllowColSizing;
			this.RowSizing = source.RowSizing; 
			this.CellPadding = source.CellPadding; //integer 
			this.CellSpacing = source.CellSpacing; //integer ;
			if(this.HasFooterStyle)
				this.FooterStyle.Reset();
			if ( source.HasFooterStyle )
				this.FooterStyle.CopyFrom( source.FooterStyle );
			if(this.HasRowSelectorStyle)
				this.RowSelectorStyle.Reset();
			if ( source.HasRowSelectorStyle )
				this.RowSelectorStyle.CopyFrom( source.RowSelectorStyle );
			this.RowSelectors = source.RowSelectors;
			if (this.HasRowExpandEffects) this.RowExpandEffects.Reset();
			if (source.HasRowExpandEffects) this.RowExpandEffects.CopyFrom(source.RowExpandEffects);
			this.BorderCollapse = source.BorderCollapse;
			this.AllowColumnMoving = source.AllowColumnMoving;

			if (source.RowEditTemplate != null) 
				this.RowEditTemplate = source.RowEditTemplate;

			if (source.RowEditItem != null)
				this.RowEditItem = source.RowEditItem;

			return this;
		}
		#endregion CopyFrom

		#region GetBatchUpdates
		/// <summary>
		/// Enumerates all rows in grid with bat for update purposes.
		/// Enmuerator contains UltraGridRow objects.
		/// </summary>
		/// <returns></returns>
        public UltraGridRowsEnumerator GetBatchUpdates()
        {
			return new UltraGridRowsEnumerator(this, RowsEnumMode.ChangedRows);
        }
		#endregion GetBatchUpdates

		#region GetRowsEnumerator
		/// <summary>
		/// Returns rows enumerator.
		/// </summary>
		/// <returns></returns>
		public UltraGridRowsEnumerator GetRowsEnumerator()
		{
			return new UltraGridRowsEnumerator(this);
		}
		#endregion GetRowsEnumerator
		
		#region ExpandAll()
		public void ExpandAll()
		{
			// Expands or collapses the rows of this band across the whole grid, starting from the
			// top-level rows.
			this.Layout.Grid.ExpandRows(this, this.Layout.Grid.Rows, true);
		}		
		#endregion ExpandAll()

		#region ExpandAll(bool expand)
		public void ExpandAll(bool expand)
		{
			this.Layout.Grid.ExpandRows(this, this.Layout.Grid.Rows, expand);
		}
		#endregion ExpandAll(bool expand)

		#region Find(string lookingString, bool backward, bool findExact)
		/// <summary>
		/// Find cell with specified value in grid band.
		/// </summary>
		/// <param name="lookingString">
		/// Searched value.
		/// </param>
		/// <param name="backward">
		/// Direction of searching.
		/// </param>
		/// <param name="findExact">
		/// If true whole cell value should match the search value.
		/// </param>
		/// <returns>
		/// Returns founded cell or null if nothing found.
		/// </returns>
		public UltraGridCell Find(string lookingString, bool backward, bool findExact)
		{
			UltraWebGrid grid = this.Layout.Grid;
			if(lookingString != null)
				grid.lookingString = lookingString.ToLower(CultureInfo.CurrentCulture);
			if(grid.lookingString == null)
				return null;
			// Each Find restarts the search. The previous hit is cleared, so FindRowsBck starts
			// from the top of the enumeration.
			grid.lastSearchedCell = null;
			grid.backwardSearch = backward;
			grid.findExact = findExact;

			UltraGridRow row = null;
			if(!grid.backwardSearch)
			{
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();
				enumerator.MoveNext();
				row = enumerator.Current;
				// Rows are scanned in enumeration order. Hidden rows are skipped, and the first
				// row whose own Find returns a hit stops the loop. The row records the hit in
				// grid.lastSearchedCell, which is returned below.
				while(row != null && (row.Hidden || (row.Find() == null)))
				{
					enumerator.MoveNext();
					row = enumerator.Current;
				}
			}
			else // if backwards
			{
				// A backward search recurses to the end of the enumeration and tests rows while
				// unwinding, so the last matching row is found first.
				FindRowsBck(this.GetRowsEnumerator());
			}

			return grid.lastSearchedCell;
		} // Find(string lookingString, bool backward, bool findExact)
		#endregion

		#region Find(string lookingString, bool backward)
		public UltraGridCell Find(string lookingString, bool backward)
		{
			return this.Find(lookingString, backward, this.Layout.Grid.findExact );
		}
		#endregion // Find(string lookingString, bool backward)

		#region Find(string lookingString)
		/// <summary>
		/// Find cell with specified value in grid band.
		/// Uses current find direction and last specified findExact property.
		/// </summary>
		/// <param name="lookingString">
		/// Searched value.
		/// </param>
		/// <returns>
		/// Returns founded cell or null if nothing found.
		/// </returns>
		public UltraGridCell Find(string lookingString)
		{
			return this.Find(lookingString, this.Layout.Grid.backwardSearch);
		} // Find(string lookingString)
		#endregion

		#region Find
		public UltraGridCell Find()
		{
			return this.Find(this.Layout.Grid.lookingString, this.Layout.Grid.backwardSearch);
		} // Find()
		#endregion // Find()

		#region FindNext
		/// <summary>
		/// Searches next cell in grid band and returns found cell.
		/// Should be called after Find method.
		/// Search options are the same as in Find method.
		/// </summary>
		/// <returns>
		/// Searched cell or null if not found.
		/// </returns>
		public UltraGridCell FindNext()
		{
			UltraWebGrid grid = this.Layout.Grid;
			// The following clause handles the case when user scrolls rows changes search direction 
			// or perform some other actions and then want to continue search
			if (grid.lastSearchedCell == null || grid.lastSearchedCell.Row.Band != this)
				return this.Find(grid.lookingString, grid.backwardSearch, grid.findExact);
			
			if(grid.lookingString == null)
				return null;
			UltraGridRow row = null;
			if(!grid.backwardSearch)
			{
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();
				enumerator.MoveNext();
				row = enumerator.Current;
				// The enumerator is advanced to the row of the previous hit, so the search resumes
				// inside that row rather than at its start.
				while(row != grid.lastSearchedCell.Row)
				{
					enumerator.MoveNext();
					row = enumerator.Current;
				}
				while(row != null && (row.Hidden || (row.FindNext() == null)))
				{
					enumerator.MoveNext();
					row = enumerator.Current;
				}
			}
			else // if backwards
			{
				FindRowsBck(this.GetRowsEnumerator());
			}

			return grid.lastSearchedCell;
		}
		#endregion FindNext

		#region FindNext(string lookingString)
		public UltraGridCell FindNext(string lookingString)
		{
			Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			return this.FindNext();
		}
		#endregion // FindNext(string lookingString)

		#region FindNext(string lookingString, bool backward)
		public UltraGridCell FindNext(string lookingString, bool backward)
		{
			Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			Layout.Grid.backwardSearch = backward;
			return this.FindNext();
		}
		#endregion // FindNext(string lookingString, bool backward)

		#region FindNext(string lookingString, bool backward, bool findExact)
		public UltraGridCell FindNext(string lookingString, bool backward, bool findExact)
		{
			Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			Layout.Grid.backwardSearch = backward;
			Layout.Grid.findExact = findExact;
			return this.FindNext();
		}
		#endregion // FindNext(string lookingString, bool backward, bool findExact)

		#region FindRowsBck
		/// <summary>
		/// Recursive helper for backward search. Each call advances the shared enumerator one step
		/// before recursing, so rows are checked in reverse order as the calls return. Recursion
		/// depth grows with the number of rows enumerated.
		/// </summary>
		private bool FindRowsBck(UltraGridRowsEnumerator rowsEnum)
		{
			UltraGridRow row = null;
			bool foundPrev = false;

			// With no previous hit in this band, the whole enumeration is walked. When it runs
			// out, the hit is cleared and false is returned.
			if(Layout.Grid.lastSearchedCell == null ||  Layout.Grid.lastSearchedCell.Band != this)
			{
				rowsEnum.MoveNext();
				if(rowsEnum.Current == null)
				{
					Layout.Grid.lastSearchedCell = null;
					return false;
				}
				row = rowsEnum.Current;
				foundPrev = FindRowsBck(rowsEnum);
			}
			// For finding next it is easy to define
			// first row in the band: start finding form this row
			else if(rowsEnum.Current != Layout.Grid.lastSearchedCell.Row)
			{
				rowsEnum.MoveNext();
				row = rowsEnum.Current;
				if(rowsEnum.Current != Layout.Grid.lastSearchedCell.Row)
					foundPrev = FindRowsBck(rowsEnum);
			}

			// A row is tested only if no later row in the recursion has already matched.
			if(!foundPrev)
				return row != null && row.FindNext() != null;
			return foundPrev;
		}
		#endregion FindRowsBck

		#region HasChanges
		/// <summary>
		/// Returns true if UltraGridBand was changed through LoadViewState.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges
		{
			get
			{
				// Reports true as soon as any view-state entry is dirty. Style objects and columns
				// are not checked.
				foreach(string key in ViewState.Keys)
					if(this.ViewState.IsItemDirty(key))
						return true;
				return false;
			}
		}
		#endregion

		// ISupportRollback
		#region CreateBackup
		/// <summary>
		/// Creates backup of the object. Backup will be able to rollback to the current state
		/// after the object will be changed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			// Creating a backup swaps the bags. The current bag is kept as the backup, and a fresh
			// copy of its entries becomes the live view state. Later edits then go to the copy,
			// and Rollback can restore the original bag unchanged.
			backupCopy = new StateBag();

			// Save current ViewState
			foreach(string key in this.ViewState.Keys)
				backupCopy[key] = this.ViewState[key];

			StateBag savedViewState = this.ViewState;
			
			// Load saved view state
			_viewState = backupCopy;

			backupCopy = savedViewState;

			// Create backup copies for collections
			if(HasRowStyle)
				((ISupportRollback)RowStyle).CreateBackup();
			if(HasRowExpAreaStyle)
				((ISupportRollback)RowExpAreaStyle).CreateBackup();
			if(HasSelectedRowStyle)
				((ISupportRollback)SelectedRowStyle).CreateBackup();
			if(HasEditCellStyle)
				((ISupportRollback)EditCellStyle).CreateBackup();
			if(HasGroupByRowStyle)
				((ISupportRollback)GroupByRowStyle).CreateBackup();
			if(HasSelectedGroupByRowStyle)
				((ISupportRollback)SelectedGroupByRowStyle).CreateBackup();
			if(HasRowSelectorStyle)
				((ISupportRollback)RowSelectorStyle).CreateBackup();
			if(HasRowAlternateStyle)
				((ISupportRollback)RowAlternateStyle).CreateBackup();
			if(HasHeaderStyle)
				((ISupportRollback)HeaderStyle).CreateBackup();
			if(HasSelectedHeaderStyle)
				((ISupportRollback)SelectedHeaderStyle).CreateBackup();
			if(HasRowTemplateStyle)
				((ISupportRollback)RowTemplateStyle).CreateBackup();
			if(HasFooterStyle)
				((ISupportRollback)FooterStyle).CreateBackup();
			// Columns is never null after construction, so column backups are always taken.
			if(Columns != null)
				((ISupportRollback)Columns).CreateBackup();
			if(HasRowExpandEffects)
				((ISupportRollback)RowExpandEffects).CreateBackup();

			// Start tracking changes
			((IStateManager)ViewState).TrackViewState();
		}
		#endregion CreateBackup

		#region Commit
		/// <summary>
		/// Accepts all changes made to the object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			// Commit reinstates the backup bag as live and replays the edited bag's saved state
			// into it. Because SaveViewState on a bag keeps only dirty entries, only the changes
			// made since CreateBackup are applied.
			StateBag changedViewState = ViewState;
			// Load backup copy as current ViewState
			_viewState = this.backupCopy;

			// Accept changes in collections
			if (HasRowStyle)
				((ISupportRollback)RowStyle).Commit();
			if(HasRowExpAreaStyle)
				((ISupportRollback)RowExpAreaStyle).Commit();

			if(HasSelectedRowStyle)
				((ISupportRollback)SelectedRowStyle).Commit();
			if(HasEditCellStyle)
				((ISupportRollback)EditCellStyle).Commit();
			if(HasGroupByRowStyle)
				((ISupportRollback)GroupByRowStyle).Commit();
			if(HasSelectedGroupByRowStyle)
				((ISupportRollback)SelectedGroupByRowStyle).Commit();
			if(HasRowSelectorStyle)
				((ISupportRollback)RowSelectorStyle).Commit();
			if(HasRowAlternateStyle)
				((ISupportRollback)RowAlternateStyle).Commit();
			if(HasHeaderStyle)
				((ISupportRollback)HeaderStyle).Commit();
			if(HasSelectedHeaderStyle)
				((ISupportRollback)SelectedHeaderStyle).Commit();
			if(HasRowTemplateStyle)
				((ISupportRollback)RowTemplateStyle).Commit();
			if(HasFooterStyle)
				((ISupportRollback)FooterStyle).Commit();
			if(Columns != null)
				((ISupportRollback)Columns).Commit();
			if(HasRowExpandEffects)
				((ISupportRollback)RowExpandEffects).Commit();

		    ((IStateManager)ViewState).LoadViewState(((IStateManager)changedViewState).SaveViewState());
		}
		#endregion Commit

		#region Rollback
		/// <summary>
		/// Restore the object from backup
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			// The original bag becomes live again and the backup is released. A second Rollback
			// without a new CreateBackup sets the view state to null, which makes every property
			// read its fallback.
			_viewState = backupCopy;
			backupCopy = null;

			if(HasRowStyle)
				((ISupportRollback)RowStyle).Rollback();
			if(HasRowExpAreaStyle)
				((ISupportRollback)RowExpAreaStyle).Rollback();
			if(HasSelectedRowStyle)
				((ISupportRollback)SelectedRowStyle).Rollback();
			if(HasEditCellStyle)
				((ISupportRollback)EditCellStyle).Rollback();
			if(HasGroupByRowStyle)
				((ISupportRollback)GroupByRowStyle).Rollback();
			if(HasSelectedGroupByRowStyle)
				((ISupportRollback)SelectedGroupByRowStyle).Rollback();
			if(HasRowSelectorStyle)
				((ISupportRollback)RowSelectorStyle).Rollback();
			if(HasRowAlternateStyle)
				((ISupportRollback)RowAlternateStyle).Rollback();
			if(HasHeaderStyle)
				((ISupportRollback)HeaderStyle).Rollback();
			if(HasSelectedHeaderStyle)
				((ISupportRollback)SelectedHeaderStyle).Rollback();
			if(HasRowTemplateStyle)
				((ISupportRollback)RowTemplateStyle).Rollback();
			if(HasFooterStyle)
				((ISupportRollback)FooterStyle).Rollback();
			if(Columns != null)
				((ISupportRollback)Columns).Rollback();
			if(HasRowExpandEffects)
				((ISupportRollback)RowExpandEffects).Rollback();
		}
		#endregion Rollback

		// IStateManager
		#region IsTrackingViewState
		/// <summary>
		/// Returns true if object is tracking modifications.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get { return isTrackingViewState; }
			set { isTrackingViewState = value; }
		}
		#endregion
		
		#region ViewState
		/// <summary>
		/// Returns view state.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get 
			{
				// The bag is created lazily, with tracking turned on if the band is already
				// tracking. This way, values set after TrackViewState are always persisted.
				if(_viewState == null)
				{
					_viewState = new StateBag(false);
					if(IsTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}
		#endregion

		#region SetDirty
		/// <summary>
		/// Invoked when notifying parent property
		/// </summary>
		internal void SetDirty()
		{			
			//set styles to dirty state no matter if it params value
			//really changed 
			if(_viewState!= null)
			{
				// Every existing entry is marked dirty, so the whole bag is saved on the next
				// SaveViewState, whether or not values actually changed. Entries never written are
				// not affected.
				foreach(string key in _viewState.Keys)
					_viewState.SetItemDirty(key, true);
			}
		}
		#endregion SetDirty

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}

		#region LoadViewState
		void IStateManager.LoadViewState(object savedState)
		{
			object[] viewState = null;
			
			if (savedState == null)
				return;

			// Saved state must be a 16-slot array, in the order SaveViewState writes it. Slot 0 is
			// the bag. Slots 1 to 12 are the styles. Slot 13 is the columns, slot 14 the sorted
			// columns and slot 15 the expand effects. Any other length throws.
			viewState = (object[])savedState;
			if (viewState.Length != 16)
				throw new ArgumentException("Invalid ViewState");

			if (viewState[0] != null)
				((IStateManager)this.ViewState).LoadViewState(viewState[0]);

			if (viewState[1] != null)
				((IStateManager)this.RowStyle).LoadViewState(viewState[1]);

			if (viewState[2] != null)
				((IStateManager)this.RowExpAreaStyle).LoadViewState(viewState[2]);

			if (viewState[3] != null)
				((IStateManager)this.SelectedRowStyle).LoadViewState(viewState[3]);

			if (viewState[4] != null)
				((IStateManager)this.EditCellStyle).LoadViewState(viewState[4]);

			if (viewState[5] != null)
				((IStateManager)this.GroupByRowStyle).LoadViewState(viewState[5]);

			if (viewState[6] != null)
				((IStateManager)this.SelectedGroupByRowStyle).LoadViewState(viewState[6]);

			if (viewState[7] != null)
				((IStateManager)this.RowSelectorStyle).LoadViewState(viewState[7]);

			if (viewState[8] != null)
				((IStateManager)this.RowAlternateStyle).LoadViewState(viewState[8]);

			if (viewState[9] != null)
				((IStateManager)this.HeaderStyle).LoadViewState(viewState[9]);

			if (viewState[10] != null)
				((IStateManager)this.SelectedHeaderStyle).LoadViewState(viewState[10]);

			if (viewState[11] != null)
				((IStateManager)this.RowTemplateStyle).LoadViewState(viewState[11]);

			if (viewState[12] != null)
				((IStateManager)this.FooterStyle).LoadViewState(viewState[12]);

			// Columns are loaded before sorted columns, so sorted-column state can refer to
			// columns that already exist.
			if (viewState[13] != null)
				((IStateManager)this.Columns).LoadViewState(viewState[13]);

			if (viewState[14] != null)
				((IStateManager)this.SortedColumns).LoadViewState(viewState[14]);

			// A null slot skips that part. A non-null slot creates the style or collection on
			// demand before loading into it.
			if (viewState[15] != null)
				((IStateManager)this.RowExpandEffects).LoadViewState(viewState[15]);
		}
		#endregion
		
		#region SaveViewState
		object IStateManager.SaveViewState()
		{
			// Slots are filled only for parts that exist or have content, so unused styles are not
			// created and add nothing to page state.
			object[] viewState = new object[16];

			if (_viewState != null)
				viewState[0] = ((IStateManager)_viewState).SaveViewState();

			if (HasRowStyle)
				viewState[1] = ((IStateManager)this.RowStyle).SaveViewState();

			if (HasRowExpAreaStyle)
				viewState[2] = ((IStateManager)this.RowExpAreaStyle).SaveViewState();

			if (HasSelectedRowStyle)
				viewState[3] = ((IStateManager)this.SelectedRowStyle).SaveViewState();

			if (HasEditCellStyle)
				viewState[4] = ((IStateManager)this.EditCellStyle).SaveViewState();

			if (HasGroupByRowStyle)
				viewState[5] = ((IStateManager)this.GroupByRowStyle).SaveViewState();

			if (HasSelectedGroupByRowStyle)
				viewState[6] = ((IStateManager)this.SelectedGroupByRowStyle).SaveViewState();

			if (HasRowSelectorStyle)
				viewState[7] = ((IStateManager)this.RowSelectorStyle).SaveViewState();

			if (HasRowAlternateStyle)
				viewState[8] = ((IStateManager)this.RowAlternateStyle).SaveViewState();

			if (HasHeaderStyle)
				viewState[9] = ((IStateManager)this.HeaderStyle).SaveViewState();

			if (HasSelectedHeaderStyle)
				viewState[10] = ((IStateManager)this.SelectedHeaderStyle).SaveViewState();

			if (HasRowTemplateStyle)
				viewState[11] = ((IStateManager)this.RowTemplateStyle).SaveViewState();

			if (HasFooterStyle)
				viewState[12] = ((IStateManager)this.FooterStyle).SaveViewState();

			if (Columns.Count > 0)
				viewState[13] = ((IStateManager)this.Columns).SaveViewState();

			if (HasSortedColumns)
				viewState[14] = ((IStateManager)this.SortedColumns).SaveViewState();

			if (HasRowExpandEffects)
				viewState[15] = ((IStateManager)this.RowExpandEffects).SaveViewState();
			
			// When every slot is empty, null is returned instead of the array. LoadViewState then
			// returns at once on the next request.
			for(int i=0; i<viewState.Length; i++)
				if(viewState[i] != null)
					return viewState;

			return null;
		}
		#endregion

		#region TrackViewState
		void IStateManager.TrackViewState()
		{
			// The flag is set first, so styles and the bag created lazily later also start
			// tracking.
			IsTrackingViewState = true;

			if(_viewState != null)
				((IStateManager)_viewState).TrackViewState();

			if (HasRowStyle)
				((IStateManager)this.RowStyle).TrackViewState();

			if (HasRowExpAreaStyle)
				((IStateManager)this.RowExpAreaStyle).TrackViewState();

			if (HasSelectedRowStyle)
				((IStateManager)this.SelectedRowStyle).TrackViewState();

			if (HasEditCellStyle)
				((IStateManager)this.EditCellStyle).TrackViewState();

			if (HasGroupByRowStyle)
				((IStateManager)this.GroupByRowStyle).TrackViewState();

			if (HasSelectedGroupByRowStyle)
				((IStateManager)this.SelectedGroupByRowStyle).TrackViewState();

			if (HasRowSelectorStyle)
				((IStateManager)this.RowSelectorStyle).TrackViewState();
            
			if (HasRowAlternateStyle)
				((IStateManager)this.RowAlternateStyle).TrackViewState();

			if (HasHeaderStyle)
				((IStateManager)this.HeaderStyle).TrackViewState();

			if (HasSelectedHeaderStyle)
				((IStateManager)this.SelectedHeaderStyle).TrackViewState();

			if (HasRowTemplateStyle)
				((IStateManager)this.RowTemplateStyle).TrackViewState();

			if (HasFooterStyle)
				((IStateManager)this.FooterStyle).TrackViewState();

			if (Columns != null)
				((IStateManager)this.Columns).TrackViewState();

			if (HasSortedColumns)
				((IStateManager)this.SortedColumns).TrackViewState();

			if (HasRowExpandEffects)
				((IStateManager)this.RowExpandEffects).TrackViewState();
		}
		#endregion

		#endregion

		#region Fields
		private StateBag backupCopy; 
		private bool isTrackingViewState;
		private StateBag _viewState;
		#endregion
	}

	#endregion UltraGridBand
}
