/*
 * Represents one row of a hierarchical web grid. Scalar properties live in a lazily created
 * StateBag, while the two styles, the child rows and the cells are separate objects whose view
 * state is saved and restored in a fixed five-slot array next to it. The row reaches its band,
 * layout and grid through its parent RowsCollection, and sibling navigation, indexes and deletion
 * are delegated to that collection. Selection and activation are kept on the layout, not on the
 * row. CompareTo sorts rows by the band's sorted columns, typing each cell's text by its column's
 * data type. Find and FindNext keep their search text, flags and last hit on the grid object, so a
 * FindNext call continues from where the previous search in the same row stopped.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Contains all the relevant information that makes up a row in the
	/// grid.
	/// </summary>
	public class UltraGridRow : KeyedObjectBase, IComparable, IStateManager
	{
		/// <summary>
		/// Child rows. The Rows getter creates this on first read and assigns its band; setRows and
		/// CopyFrom replace it.
		/// </summary>
		internal RowsCollection			rows;
		/// <summary>
		/// Set by TrackViewState. The ViewState, RowSelectorStyle, Style and Rows getters read it
		/// when they create objects, so anything created after tracking starts is tracked from the
		/// beginning.
		/// </summary>
		private bool					isTrackingViewState;
		/// <summary>
		/// Created on first access through the ViewState property. SaveViewState and SetDirty test
		/// the field directly so that they do not create an empty bag.
		/// </summary>
		private StateBag				_viewState;
		/// <summary>
		/// Created eagerly, so Cells never returns null for a new row. CopyFrom and setCells
		/// replace the instance.
		/// </summary>
		private CellsCollection			cells = new CellsCollection();
		private Unit					height = Unit.Empty;
		/// <summary>
		/// Null until the RowSelectorStyle getter runs. HasRowSelectorStyle tests this field, so
		/// checks do not create a style.
		/// </summary>
		internal GridItemStyle			rowSelectorStyle = null;
		/// <summary>
		/// Cache for RowSelectorStyleMerged. It is built once on first read and rebuilt only after
		/// the setter clears it.
		/// </summary>
		private GridItemStyle			rowSelectorStyleMerged = null;
		/// <summary>
		/// Null until the Style getter runs. HasStyle tests this field, so save and track skip a
		/// style that was never touched.
		/// </summary>
		private GridItemStyle			style = null;

		/// <summary>
		/// Initializes a new instance of UltraGridRow.
		/// </summary>
		public UltraGridRow() 
		{
			// Gives the cell collection a back-reference to its row before any cells are added.
			this.Cells.Row = this;
		}

		#region Constructors
		
		/// <summary>
		/// Constructs an UltraGridRow that tracks it's view state.
		/// </summary>
		/// <param name="bTrack"></param>
		public UltraGridRow(bool bTrack) 
		{
			this.Cells.Row = this;

			// This runs after the back-reference is set. On a fresh row only the flag is set and
			// an empty child collection is created, because HasChildRows reads the Rows getter.
			if ( bTrack )
				this.TrackViewState();
		}
		
		/// <summary>
		/// Initialize a new UltraGridRow with cell entries
		/// initialized from an array of objects.
		/// </summary>
		/// <param name="values">Values of cells</param>
		public UltraGridRow(object[] values)
		{
			this.Cells.Row = this;

			// Cells are added in array order, so the value at array position n becomes cell n. A
			// null array throws from the foreach.
			foreach (object o in values)
				this.Cells.Add(new UltraGridCell(o));
		}

		#endregion Constructors


		#region Key

		/// <summary>
		/// User specified key to reference this specific row.  It cannot be the
		/// identical to that of another row in the collection that it is in.
		/// </summary>
		[System.ComponentModel.NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridRow_P_Key")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		public override string Key
		{
			get {
				// The key is stored in ViewState so it survives postback. An unset key reads as
				// null.
				object key = ViewState["Key"];
				return key != null ? (string)key : null;
			}
			set 
			{
				ViewState["Key"] = value;
			}
		}

		#endregion Key

		#region Activated

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Activated
		{
			get
			{
				// True only when this row is the layout's ActiveRow and no cell is active. An
				// active cell, even one in this row, makes this false. A detached row reads false.
				return ( this.Band != null && this.Band.Layout.ActiveCell == null && this.Band.Layout.ActiveRow == this );
			}
			set
			{
				// Setting true goes through Activate, which also deactivates any active cell.
				if ( value )
					this.Activate();
				else
				{
					// ActiveRow is cleared only when this row is the active one. Setting false on
					// another row leaves the current activation alone.
					if( this.Activated )
						this.Band.Layout.ActiveRow = null;
				}
			}
		}
		#endregion Activated

		#region Band

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			// A row that is not in a collection has no band. Members that dereference Band without
			// a null check throw for such a row.
			get { return ( ParentCollection != null ) ? ParentCollection.Band : null; }
		}

		#endregion Band
		
		
		#region newCells

		/// <summary>
		/// Collection of cell objects
		/// </summary>
		[LocalizedCategory("LC_Data")]
		public CellsCollection Cells
		{
			get 
			{ 
				return this.cells;
			}
		} 

        /// <summary>
        /// Replaces the cell collection as given. Unlike the constructors and CopyFrom, this does
        /// not set the collection's Row back-reference.
        /// </summary>
        internal void setCells(CellsCollection PassInCells)
        {
            cells = PassInCells;
        }

		#endregion newCells

		
		#region DataChanged

		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataChanged DataChanged
		{
			get 
			{
				// Reads Unchanged until a value is written.
				object dataChanged = ViewState["DataChanged"];
				return dataChanged != null ? (DataChanged)dataChanged :
					DataChanged.Unchanged;
			}
			set { ViewState["DataChanged"] = value; }
		}

		#endregion DataChanged

		#region Height

		[LocalizedDescription("LD_UltraGridRow_P_Height")]
		[DefaultValue((string)null)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		public Unit Height
		{
			get 
			{
				// Reads Unit.Empty when unset, which HeightResolved treats as not set.
				object height = ViewState["Height"];
				return ( height != null ? (Unit) height : Unit.Empty );
			}
			set  { ViewState["Height"] = value; }
		}
		#endregion Height

		#region HeightResolved

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		public Unit HeightResolved
		{
			get 
			{
				// Resolution order is the row's Height, then the band's DefaultRowHeight, then the
				// layout's RowHeightDefault. For example, if the row height is empty and the band
				// default is 20px, the result is 20px. This needs an attached row.
				Unit resolvedHeight = this.Band.Layout.RowHeightDefault;

				if ( this.Height != Unit.Empty )
					resolvedHeight = this.Height;
				else if ( this.Band.DefaultRowHeight != Unit.Empty )
					resolvedHeight = this.Band.DefaultRowHeight;

				return resolvedHeight; 
			}
		}

		#endregion HeightResolved

		#region RowSelectorStyle

		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Appearance")]
		[Editor (typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraGridRow_P_RowSelectorStyle")]
		public GridItemStyle RowSelectorStyle
		{
			get {
				// Created with the current tracking flag, so changes made after tracking starts
				// are recorded for SaveViewState.
				if (rowSelectorStyle == null) 
					rowSelectorStyle = new GridItemStyle(IsTrackingViewState);
				return rowSelectorStyle;
			}
			set {
				// Assigning null makes HasRowSelectorStyle false again. The next get then creates
				// a fresh style.
				rowSelectorStyle = value;
			}
		}

		#endregion RowSelectorStyle


		#region RowSelectorStyleMerged

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get 
			{
				
				// The merged style is computed once and cached. Later edits to RowSelectorStyle or
				// to the band's styles do not show until the setter clears the cache.
				if ( this.rowSelectorStyleMerged == null )
				{
					this.rowSelectorStyleMerged = new GridItemStyle();

					// HasRowSelectorStyle is checked so that merging does not create an empty
					// row-level style.
					if ( this.HasRowSelectorStyle )
						rowSelectorStyleMerged.CopyFrom( this.RowSelectorStyle );
					
					// Band-level values are merged in only when the layout's MergeStyles is on.
					// Otherwise the result holds just the row's own settings.
					if ( this.Band.Layout.MergeStyles == true )
					{
						this.rowSelectorStyleMerged.MergeWith( this.Band.RowSelectorStyleMerged );
						
						this.rowSelectorStyleMerged.MergeWith(this.Band.RowSelectorStyleMerged, "width");
					}
				}

				return this.rowSelectorStyleMerged; 
			}

			set { this.rowSelectorStyleMerged = value; }
		}

		#endregion RowSelectorStyleMerged

		#region Hidden

		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridRow_P_Hidden")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool Hidden
		{
			get 
			{
				object hidden = ViewState["Hidden"];
				return ( hidden != null ? (bool) hidden : false );
			}
			set  { ViewState["Hidden"] = value; }
		}

		#endregion Hidden

		#region Selected

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Selected
		{
			get
			{
				// Selection is membership in the layout's SelectedRows list. A detached row reads
				// false.
				return (this.Band != null && this.Band.Layout != null  && this.Band.Layout.SelectedRows.Contains(this));
			}
			set
			{
				// On a detached row, setting either value does nothing. Deselection below removes
				// the row whatever the select type is.
				if (this.Band != null && this.Band.Layout != null)
				{
					if (value) 
					{
						// propagate SelectType.NotSet through the object chain
						SelectType select = this.Band.SelectTypeRow;
						// SelectType.NotSet on the band defers to the layout-wide setting. If
						// that is also NotSet, selection is ignored.
						if (select == SelectType.NotSet)
							select = this.Band.Layout.SelectTypeRowDefault;

						// don't handle none or default
						if (select == SelectType.NotSet || select == SelectType.None)
							return;

						// if single-select, first clear the array
						if (select == SelectType.Single)
							this.Band.Layout.SelectedRows.Clear();

						// add to the array
						this.Band.Layout.SelectedRows.Add(this);
					}
					else
						this.Band.Layout.SelectedRows.Remove(this);
					
				}
			}
		}

		#endregion Selected

		#region Sizing

		[LocalizedDescription("LD_UltraGridRow_P_Sizing")]
		[DefaultValue(AllowSizing.NotSet)]
		[NotifyParentProperty(true)]
		public AllowSizing Sizing
		{
			get 
			{
				// Reads NotSet until a value is written. SizingResolved then defers to the band.
				object sizing = ViewState["Sizing"];
				return ( sizing != null ) ? (AllowSizing) sizing : 
					AllowSizing.NotSet;
			}
			set  { ViewState["Sizing"] = value; }
		}

		#endregion Sizing

		#region SizingResolved

		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ), Browsable ( false )]
		public AllowSizing SizingResolved
		{
			// A NotSet row value falls back to the band's RowSizingResolved. This needs an
			// attached row.
			get { return ( Sizing != AllowSizing.NotSet ) ? Sizing : Band.RowSizingResolved; }
		}

		#endregion SizingResolved

		#region ParentRow

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow ParentRow
		{
			get 
			{ 
				// The owner of the parent collection is cast to a row. A null owner gives null,
				// which ends the walks in Level, ExpandAncestors and the visibility navigation. An
				// owner of any other type makes the cast throw.
				return ( ParentCollection != null ) ?
					(UltraGridRow)ParentCollection.Owner : null;
			}
		}

		#endregion ParentRow

		#region Level
		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public int Level
		{
			get 
			{ 
				// Counts ancestor rows. A top-level row gives 0, its child gives 1 and a
				// grandchild gives 2.
				int level = 0;
				UltraGridRow parent = ParentRow; 

				while (parent != null)
				{
					level++;
					parent = parent.ParentRow;
				}

				return level;
			}
		}
		#endregion Level

		#region ParentCollection

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public RowsCollection ParentCollection
		{
			// The collection is the PrimaryCollection kept by the keyed base class, cast to
			// RowsCollection.
			get { return (RowsCollection)PrimaryCollection; }
		}

        internal void setParentCollection(RowsCollection rows)
        {
            // Sets the base-class PrimaryCollection directly. Band, Index, ParentRow and sibling
            // navigation all read from it.
            this.PrimaryCollection = rows;
        }

		#endregion ParentCollection

		#region Rows

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public RowsCollection Rows
		{
			get 
			{
				// The collection is owned by this row so that each child's ParentRow resolves back
				// here.
				if ( rows == null )
				{
					rows = new RowsCollection( IsTrackingViewState );
					rows.SetOwner( this );
				}
				
				// This is re-checked on every read, so a child collection created while the row
				// was detached gets its band once the row is attached. For example, a row in band
				// 0 of a three-band layout gets Bands[1]. A row in band 2 leaves the band null.
				if ( rows.Band == null && Band != null )
				{
					// If this particular row is a GroupByRow object, then
					// its band is the band that it represents - in this case
					// the current band that this row is in.
					//
					if (this is GroupByRow)
						rows.Band = Band;
					else
					{
						// Be sure the child band index is valid.
						//
						if (Band.Layout.Bands.Count > Band.Index + 1)
							rows.Band = Band.Layout.Bands[ Band.Index + 1 ];
					}
				}
				
				return rows; 
			}
		}

        /// <summary>
        /// Replaces the child collection as given, without calling SetOwner.
        /// </summary>
        internal void setRows(RowsCollection rows)
        {
            this.rows = rows;
        }

		#endregion Rows

		#region HasChilldRows

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasChildRows
		{
			// Reading this goes through the Rows getter, so it creates an empty child collection
			// on a row that had none.
			get { return ( this.Rows != null && this.Rows.Count > 0 ); }
		}

		#endregion HasChilldRows

		#region FirstRow

		internal UltraGridRow FirstRow
		{
			get { 
				// Null when there are no children. toggle, IsChild, IsDescendant and NextVisible
				// all start their child walks here and follow NextRow from it.
				if ( HasChildRows && Rows.Count > 0 )
					return this.Rows[0];
				return null;
			}
		}

		#endregion FirstRow

		#region Tag

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public object Tag
		{
			get 
			{ 
				// Arbitrary user data kept in ViewState. It reads null when unset.
				object tag = ViewState["Tag"];
				return ( tag != null ) ? tag : null;
			}
			set  { ViewState["Tag"] = value; }
		}

		#endregion Tag
		
		#region Expanded

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Expanded
		{
			get 
			{
				// Only the stored flag. IsExpanded additionally requires at least one child row.
				object expanded = ViewState["Expanded"];
				return ( expanded != null ? (bool) expanded : false );
			}
			set { ViewState["Expanded"] = value;}
		}

		#endregion Expanded

		#region DataSourceIndex

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DataSourceIndex
		{
			get 
			{
				object dataSourceIndex = ViewState["DataSourceIndex"];
				// When nothing is stored, this falls back to Index, the row's position in its
				// parent collection.
				return ( dataSourceIndex != null ) ? (int) dataSourceIndex : Index;
			}
			set 
			{
				// Writing -1 removes the stored value, so the getter falls back to Index again.
				// For example, a row at position 3 then reads 3.
				if (value == -1)
					ViewState["DataSourceIndex"] = null;
				else
					ViewState["DataSourceIndex"] = value;
			}
		}

		#endregion DataSourceIndex
		
		#region Style

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Appearance")]
		[Editor (typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		public GridItemStyle Style
		{
			get {
				// Same lazy pattern as RowSelectorStyle. HasStyle stays false until this getter or
				// the setter runs.
				if (style == null) 
					style = new GridItemStyle(IsTrackingViewState);
				return style;
			}
			set { 
				style = value; 
			}
		}

		#endregion Style

		#region DataKey

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public object DataKey
		{
			get 
			{ 
				// Reads null when unset.
				object dataKey = ViewState["DataKey"];
				return ( dataKey != null ) ? dataKey : null;
			}
			set  { ViewState["DataKey"] = value; }
		}

		#endregion DataKey


		#region ShowExpand

		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridRow_P_ShowExpand")]
		[DefaultValue(false)]
		public bool ShowExpand
		{
			get 
			{
				// Reads false until a value is written.
				object showExpand = ViewState["ShowExpand"];
				return ( showExpand != null ? (bool) showExpand : false );
			}
			set  { ViewState["ShowExpand"] = value; }
		}

		#endregion ShowExpand

	    #region ToString

		public override string ToString()
		{
			// Returns the same text for every row, whatever its cells contain.
			return "Row";
		}

		#endregion ToString

		#region Methods

		#region Collapse

		public void Collapse (bool all)
		{
			// Shares toggle with Expand and Toggle. With all true, every descendant is collapsed
			// too.
			toggle (false, all);
		}
		#endregion Collapse

		#region Expand

		public void Expand (bool all)
		{
			toggle (true, all);
		}
		#endregion Expand

		#region Toggle

		public void Toggle (bool all)
		{
			// The new value is taken from this row only. With all true it is pushed to every
			// descendant, so a collapsed parent with an expanded child leaves both expanded.
			toggle (!Expanded, all);	
		}
		#endregion Toggle

		#region toggle

		private void toggle (bool exp, bool all)
		{
			// This row's flag is set before recursing, so the walk is depth-first from parent to
			// descendants.
			Expanded = exp;			
			
			if (all)
			{
				// Visits each direct child through FirstRow and NextRow. Each child then recurses
				// into its own children.
				for (UltraGridRow row = FirstRow; row != null; row = row.NextRow)
					row.toggle (exp, all);
			}
		}
		#endregion toggle

		#region IsChild

		public bool IsChild(UltraGridRow row)
		{
			// Checks direct children only, using reference equality. A null argument or a row with
			// no children gives false.
			UltraGridRow firstRow = FirstRow;

			if (row == null || firstRow == null)
				return false;

			for (UltraGridRow childRow = FirstRow; childRow != null; childRow = childRow.NextRow)
			{
				if (childRow == row)
					return true;
			}

			return false;
		}
		#endregion IsChild

		#region HasNextSibling

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasNextSibling
		{
			get 
			{ 
				return (ParentCollection.nextSibling(this) != null);
			}
		}

		#endregion HasNextSibling

		#region HasPrevSibling

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasPrevSibling
		{
			get 
			{ 
				return (ParentCollection.prevSibling(this) != null);
			}
		}

		#endregion HasPrevSibling

		#region HasParent

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasParent
		{
			get { return (ParentRow != null); }
		}

		#endregion HasParent

		#region IsDescendant

		public bool IsDescendant(UltraGridRow row)
		{
			// A null argument or a row with no children gives false.
			UltraGridRow firstRow = FirstRow;

			if (row == null || firstRow == null)
				return false;

			// Each pass checks this row's direct children through IsChild and then recurses into
			// the current child. A direct child is therefore found on the first pass, and deeper
			// rows are found through the recursion.
			for (UltraGridRow childRow = firstRow; childRow != null; childRow = childRow.NextRow)
			{
				if (IsChild(row))
					return true;

				if (childRow.IsDescendant(row))
					return true;
			}

			return false;
		}

		#endregion IsDescendant

		#region AddSorted

		private void AddSorted(UltraGridRow row, bool caseS)
		{
		}
		#endregion

		#region NextVisible

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow NextVisible
		{
			get 
			{
				// The first candidate is the first child when this row is expanded and has
				// children. Otherwise it is the next sibling. With neither, the result is null.
				UltraGridRow nextRow = null;

				if (this.FirstRow != null && this.Expanded)
					nextRow = this.FirstRow;
				else if (this.NextRow != null)
					nextRow = this.NextRow;

				// While the candidate is hidden, the walk moves to its next sibling. When there is
				// none, it first climbs to the nearest ancestor that has a next sibling. For
				// example, a hidden last child of P, where P is followed by Q, gives Q. Climbing
				// past the top-level row yields null.
				while (nextRow != null && nextRow.Hidden)
				{
					if (nextRow.NextRow == null)
					{
						while (nextRow.ParentRow != null)
						{
							nextRow = nextRow.ParentRow;
							if (nextRow.NextRow != null)
								break;
						}
					}

					if (nextRow != null)
						nextRow = nextRow.NextRow;
				}

				return nextRow; 
			}
		}

		#endregion NextVisible

		#region NextRow

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow NextRow
		{
			// Delegates to the parent collection, so this needs an attached row.
			get { return ParentCollection.nextSibling( this ); }
		}

		#endregion NextRow

		#region PrevRow

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow PrevRow
		{
			get
			{ 
				// Delegates to the parent collection, so this needs an attached row.
				return ParentCollection.prevSibling(this);
			}
		}

		#endregion PrevRow		

		#region NextSiblingParent 
	
		/// <summary>
		/// Returns the next sibling with the same parent as this row
		/// </summary>
		/// <returns></returns>

		private UltraGridRow NextSiblingParent()
		{
			if (this.NextRow != null)
				return this.NextRow;

			if (this.ParentRow != null)
				return this.ParentRow.NextSiblingParent();

			return null;
		}

		#endregion NextSiblingParent

		#region PrevVisible

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow PrevVisible
		{
			get 
			{
				// The first candidate is the previous sibling, or the parent when there is none.
				// The hidden-skipping loop then moves only to earlier siblings or up to parents.
				UltraGridRow prevRow = null;

				if (this.PrevRow != null)
					prevRow = this.PrevRow;
				else if (this.ParentRow != null)
					prevRow = this.ParentRow;

				while (prevRow != null && prevRow.Hidden)
				{
					if (prevRow.PrevRow == null)
					{
						prevRow = prevRow.ParentRow;
					}
					else
						prevRow = prevRow.PrevRow;

				}
				return prevRow; 
			}
		}

		#endregion PrevVisible

		#region Index

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			// Gives -1 for a row that is not in a collection. IsAlternate and DataSourceIndex
			// build on this value.
			get { return ( ParentCollection != null ? ParentCollection.index( this ) : -1 ); }
		}

		#endregion Index

		#region BandIndex

		// We really have to determine the index as the rows are
		// rendered (best thought of as flat because input data can
		// come to anyplace in the input recordset) across all of 
		// the rows for the given band.
		//
		internal int BandIndex
		{
			get 
			{ 
				if (this.Band != null)
				{
					// Counts positions from 0 while enumerating every row of the band. The cost
					// grows with the band's row count. If the enumerator never yields this row,
					// the loop runs out and the result is the last position reached.
					int i = -1;
					UltraGridRowsEnumerator rowEnum = this.Band.GetRowsEnumerator();

					rowEnum.Reset();

					while (rowEnum.MoveNext())
					{
						i++;

						if (rowEnum.Current == this)
							break;
					}

					return i;
				}

				return -1;
			}
		}
		#endregion BandIndex

		#region ChildBands

		internal UltraGridBand[] ChildBands
		{
			get 
			{ 
				// Collects the layout's bands whose ParentBand is this row's band, in layout
				// order. When there are none, the result is an empty array.
				ArrayList list = new ArrayList();
				BandsCollection bands = this.Band.Layout.Bands;

				for (int i = 0; i < bands.Count; i++)
				{
					if (bands[i].ParentBand == this.Band)
						list.Add(bands[i]);
				}

				return list.ToArray(typeof(UltraGridBand)) as UltraGridBand[]; 
			}
		}
		#endregion ChildBands
		
		#region GetCellText

		public String GetCellText(UltraGridColumn column)
		{
			// The cell is looked up by the column's Index, so cell positions must match column
			// indexes.
			if (this.HasCells)
			{
				UltraGridCell cell = this.Cells[ column.Index ];
				if ( cell != null && cell.Text != null )
					return cell.Text;
			}

			// With no text set, this falls back to the cell value's ToString. With no value
			// either, the result is null.
			object cellValue = this.GetCellValue(column);

			if ( cellValue != null )
				return cellValue.ToString();

			return null;
		}

		#endregion GetCellText

		#region GetCellValue

		public object GetCellValue(UltraGridColumn column)
		{
			// Returns null when there are no cells, the cell is null or its value is null.
			if ( this.HasCells )
			{
				UltraGridCell cell = this.Cells[ column.Index ];
				if ( cell != null && cell.Value != null )
					return cell.Value;
			}

			return null;
		}

		#endregion GetCellValue

		#region Activate

		/// <summary>
		/// Method allows the row to be activated programmatically
		/// It also deactivates any active cell
		/// </summary>
		public void Activate()
		{
			// The active cell is cleared first, so that Activated and IsActiveRow, which both
			// require no active cell, report this row afterwards.
			if ( this.Band.Layout.ActiveCell != null )
				this.Band.Layout.ActiveCell.Activated = false;

			this.Band.Layout.ActiveRow = this;
		}
		#endregion Activate

		#region ExpandAncestors
		/// <summary>
		/// Method is used to ensure that all parents and ancestors are expanded so that this row can be displayed
		/// </summary>
		public void ExpandAncestors()
		{
			// Sets Expanded on every ancestor up to the top level. This row's own Expanded flag is
			// left as it is.
			UltraGridRow parentRow = this.ParentRow;

			while ( parentRow != null )
			{
				parentRow.Expanded = true;

				parentRow = parentRow.ParentRow;
			}
		}
		#endregion ExpandAncestors

		#region Delete

		/// <summary>
		/// Method is used to delete a row
		/// </summary>
		public void Delete()
		{
			// Removal goes through the parent collection, so a detached row throws here.
			this.ParentCollection.Remove( this );
		}
		#endregion Delete
		
		#region IComparable.CompareTo

		/// <summary>
		/// Method is used to compare this row with another one
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public int CompareTo(object row)
		{
			// cast to a row for ease of use
			UltraGridRow inRow = (UltraGridRow)row;

			// declare and populate an array list with this row's
			// sorted columns
			ArrayList sortedColumnsIndex = new ArrayList();

			// Collects this row's cell positions in the order of the band's SortedColumns. For
			// example, sorted columns [C2, C0] with cells in column order give [2, 0]. A sorted
			// column with no matching cell adds nothing.
			for (int i = 0, count = this.ParentCollection.Band.SortedColumns.Count; i < count; i++)
				for (int sortedCount = 0; sortedCount < this.Cells.Count; sortedCount++)
					if (this.Cells[sortedCount].Column == this.ParentCollection.Band.SortedColumns[i])
						sortedColumnsIndex.Add(sortedCount);

			// Level 0 pairs the first list entry with SortedColumns[0]. A non-row argument has
			// already failed the cast above.
			return this.MultiColCompare(this, inRow, sortedColumnsIndex, 0);
		}

		/// <summary>
		/// Returns a value indicating comparison result; Case-insensitive; recursively
		/// handles multi-column sorting based on the columns indexed in the sortedColumns
		/// collection.
		/// </summary>
		private int MultiColCompare(UltraGridRow rowA, UltraGridRow rowB, ArrayList sortedCol, int level)
		{
			// Stays 0 for a data type that none of the branches below handles. The next sorted
			// column then decides.
			int compareResult = 0;

			// exit condition - no sorted columns
			if (sortedCol.Count == 0)
				return 0;

			// get row A's cell text
			string firstStr = rowA.Cells[(int)sortedCol[0]].Text;
			if (firstStr == null)
				firstStr = string.Empty;

			// get row B's cell text
			string secondStr = rowB.Cells[(int)sortedCol[0]].Text;
			if (secondStr == null)
				secondStr = string.Empty;

			// check data type
			System.Type dataType = rowA.Cells[(int)sortedCol[0]].Column.internalDataType;

			// Text comparison is used when the type is unknown or string, and for drop-down
			// columns whose value list has items or a web combo and shows display text (Default or
			// DisplayText style).
			if (dataType == null || object.ReferenceEquals(dataType, typeof(string)) || 
				(rowA.Cells[(int)sortedCol[0]].Column.ValueList != null && (rowA.Cells[(int)sortedCol[0]].Column.ValueList.ValueListItems.Count > 0 ||
				rowA.Cells[(int)sortedCol[0]].Column.ValueList.WebCombo != null) && rowA.Cells[(int)sortedCol[0]].Column.Type == ColumnType.DropDownList && 
				( rowA.Cells[(int)sortedCol[0]].Column.ValueList.DisplayStyle == ValueListDisplayStyle.Default || 
				rowA.Cells[(int)sortedCol[0]].Column.ValueList.DisplayStyle == ValueListDisplayStyle.DisplayText)))
			{
				// The case choice comes from the parent collection's flag. Either way the result
				// is reduced to -1, 0 or 1.
				if (this.ParentCollection.bCaseSensitive)
				{
					if (string.Compare(firstStr, secondStr, false, CultureInfo.CurrentCulture) > 0)
						compareResult = 1;
					
					if (string.Compare(firstStr, secondStr, false, CultureInfo.CurrentCulture) < 0)
						compareResult = -1;
				}
				else
				{
					// Case-insensitive comparison upper-cases both strings with the current
					// culture before comparing them.
					if (string.Compare(firstStr.ToUpper(CultureInfo.CurrentCulture), secondStr.ToUpper(CultureInfo.CurrentCulture), false, CultureInfo.CurrentCulture) > 0)
						compareResult = 1;

					if (string.Compare(firstStr.ToUpper(CultureInfo.CurrentCulture), secondStr.ToUpper(CultureInfo.CurrentCulture), false, CultureInfo.CurrentCulture) < 0)                   
						compareResult = -1;					
				}
			}
			else if (object.ReferenceEquals(dataType, typeof(bool)))
			{
				// Each typed branch below follows the same pattern. A text that fails to parse
				// sorts before a parsed one. Two failures tie. The parsed values are compared only
				// when both parsed. Null text was already replaced by an empty string, which fails
				// to parse.
				bool valA = false;
				bool valB = false;

				try
				{
					valA = Convert.ToBoolean(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}

				try 
				{
					valB = Convert.ToBoolean(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				// For example, "true" against "false" gives 1. The compareResult == 0 test leaves
				// any result set by a parse failure in place.
				if (valA == true && valB == false && compareResult == 0)
					compareResult = 1;

				if (valA == false)
				{
					if (valB == true)
						if (compareResult == 0)
							compareResult = -1;
				}
			}
			else if (object.ReferenceEquals(dataType, typeof(int)))
			{
				int valA = int.MinValue;
				int valB = int.MinValue;

				try
				{
					// Convert.ToInt32 parses with the current culture. Overflow is treated like a
					// format failure.
					valA = Convert.ToInt32(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToInt32(secondStr);
				}
				catch (FormatException)
				{
					// If A also failed, both are unparseable and tie at 0. If only B failed, A
					// sorts after it.
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}


				// For example, "12" against "7" gives 1 here, whereas the text branch would order
				// "12" first.
				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(decimal)))
			{
				decimal valA = Decimal.MinValue;
				decimal valB = Decimal.MinValue;

				try
				{
					// Decimal parsing uses the current culture, so the accepted decimal separator
					// depends on it.
					valA = Convert.ToDecimal(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToDecimal(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(float)))
			{
				float valA = float.MinValue;
				float valB = float.MinValue;

				try
				{
					// float.Parse throws the same two exceptions handled here, so this branch
					// follows the integer pattern.
					valA = float.Parse(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = float.Parse(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(uint)))
			{
				// The unsigned branches start from 0, but those starting values are never compared
				// unless both texts parsed.
				uint valA = 0;
				uint valB = 0;

				try
				{
					valA = Convert.ToUInt32(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToUInt32(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(long)))
			{
				long valA = long.MinValue;
				long valB = long.MinValue;

				try
				{
					valA = Convert.ToInt64(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToInt64(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}

			else if (object.ReferenceEquals(dataType, typeof(ulong)))
			{
				ulong valA = 0;
				ulong valB = 0;

				try
				{
					valA = Convert.ToUInt64(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToUInt64(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;

			}
			else if (object.ReferenceEquals(dataType, typeof(short)))
			{
				short valA = short.MinValue;
				short valB = short.MinValue;

				try
				{
					valA = Convert.ToInt16(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToInt16(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(ushort)))
			{
				ushort valA = 0;
				ushort valB = 0;

				try
				{
					valA = Convert.ToUInt16(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToUInt16(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;

			}
			else if (object.ReferenceEquals(dataType, typeof(double)))
			{
				double valA = double.MinValue;
				double valB = double.MinValue;

				try
				{
					// Double parsing also uses the current culture. Text out of range is handled
					// like a format failure.
					valA = Convert.ToDouble(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToDouble(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(byte)))
			{
				byte valA = 0;
				byte valB = 0;

				try
				{
					valA = Convert.ToByte(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToByte(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;

			}
			else if (object.ReferenceEquals(dataType, typeof(sbyte)))
			{
				sbyte valA = sbyte.MinValue;
				sbyte valB = sbyte.MinValue;

				try
				{
					valA = Convert.ToSByte(firstStr);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}
				catch (OverflowException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToSByte(secondStr);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}
				catch (OverflowException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}
			else if (object.ReferenceEquals(dataType, typeof(System.DateTime)))
			{
				System.DateTime valA = System.DateTime.MinValue;
				System.DateTime valB = System.DateTime.MinValue;

				try
				{
					// Dates parse with the current culture. Only FormatException is handled in
					// this branch.
					valA = Convert.ToDateTime(firstStr, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
					compareResult = -1;
				}

				try
				{
					valB = Convert.ToDateTime(secondStr, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
					if (compareResult == -1)
						compareResult = 0;
					else
						compareResult = 1;
				}

				if (valA > valB && compareResult == 0)
					compareResult = 1;

				if (valA < valB && compareResult == 0)
					compareResult = -1;
			}

			if (compareResult != 0)
			{
				// A non-zero result is oriented by the current sorted column. Ascending keeps it,
				// Descending negates it, and Disabled or None return 0 without consulting later
				// columns.
				if (rowA.ParentCollection.Band.SortedColumns[level].SortIndicator == SortIndicator.Ascending)
					return compareResult;
				else if (rowA.ParentCollection.Band.SortedColumns[level].SortIndicator == SortIndicator.Descending)
					return compareResult * -1;
				else if( rowA.ParentCollection.Band.SortedColumns[level].SortIndicator == SortIndicator.Disabled )
					return 0;
				else if( rowA.ParentCollection.Band.SortedColumns[level].SortIndicator == SortIndicator.None )
					return 0;
			}

			// A tie on the last sorted column means the rows compare equal.
			if (sortedCol.Count == 1)
				return 0;

			// The head of the list is consumed and level advances with it. For example, [2, 0]
			// with equal values in cell 2 becomes [0] at level 1 and compares cell 0 under
			// SortedColumns[1]. Each CompareTo call builds a fresh list, so consuming it is local.
			sortedCol.RemoveAt(0);
			level++;
		
			return this.MultiColCompare(rowA, rowB, sortedCol, level);  
		}
		#endregion IComparable.CompareTo


		#region HasCells

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasCells
		{
			// True when at least one cell exists. SaveViewState and TrackViewState skip the cell
			// collection otherwise.
			get { return (Cells != null && Cells.Count > 0); }
		}

		#endregion HasCells

		#region HasStyle

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasStyle
        {
            // Tests the field, so asking does not create a style.
            get { return style != null; }
        }
		#endregion HasStyle

		#region HasRowSelectorStyle
		
		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public bool HasRowSelectorStyle
		{
			// Tests the field, so asking does not create a style.
			get { return rowSelectorStyle != null; }
		}

		#endregion HasRowSelectorStyle


		#region IsSelectable
		
		/// <summary>
		/// Method is used to determine if the row is selectable
		/// </summary>
		/// <returns></returns>
		public bool IsSelectable( )
		{
			// Band-level SelectTypeRow overrides the layout default unless it is NotSet. Only
			// Single and Extended count as selectable.
			if ( this.Band.SelectTypeRow != SelectType.NotSet )
				return ( this.Band.SelectTypeRow == SelectType.Single || this.Band.SelectTypeRow == SelectType.Extended );

			// Reached only when the band's setting is NotSet.
			return ( this.Band.Layout.SelectTypeRowDefault == SelectType.Single || this.Band.Layout.SelectTypeRowDefault == SelectType.Extended );
		}
		#endregion IsSelectable

		#region IsAlternate
		
		/// <summary>
		/// Method is used to determine if this row has the alternate style in effect
		/// </summary>
		public bool IsAlternate( )
		{
			// True for odd positions in the parent collection, so rows 1, 3 and 5 alternate. A
			// detached row has Index -1, and -1 % 2 is -1 in C#, so it reads false.
			return ( this.Index % 2 == 1 );
		}
		#endregion IsAlternate

		#region IsActiveRow
		
		/// <summary>
		/// Method is used to determine if this is the active row
		/// </summary>
		/// <returns></returns>
		public bool IsActiveRow()
		{
			// Same test as the Activated getter, but without its null check on Band, so a detached
			// row throws here.
			return ( this.Band.Layout.ActiveCell == null && this == this.Band.Layout.ActiveRow );
		}
		#endregion IsActiveRow

		#region IsExpanded

		/// <summary>
		/// Method is used to determine if the row is expanded to the next level
		/// </summary>
		/// <returns></returns>
		public bool IsExpanded()
		{
			// Requires both the flag and at least one child. Reading Rows creates an empty child
			// collection if none exists.
			return this.Expanded && this.Rows != null && this.Rows.Count > 0;
		}
		#endregion IsExpanded

		#region IsVisible

		/// <summary>
		/// Method is used to determine if the row is visible
		/// </summary>
		/// <returns></returns>
		internal bool IsVisible()
		{
			// A row hidden on its own is invisible regardless of its bands.
			if ( this.Hidden )
				return false;

			bool bVisible = true;
			// Checks this band and every band with a lower index in the layout. For example, a row
			// in band 2 checks Bands[2], Bands[1] and Bands[0]. Any hidden band makes the row
			// invisible.
			for( int i = this.Band.Index; i >= 0 && bVisible != false; i-- )
			{
				if ( this.Band.Layout.Bands[i].Hidden )
					bVisible = false;
			}

			return bVisible;
			
		}
		#endregion IsVisible


		#region OnAddedToCollection

		/// <summary>
		/// Virtual method that is called when this instance has been added
		/// to a collection.
		/// </summary>
		protected override void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
			// Only forwards to the base class.
			base.OnAddedToCollection( primaryCollection );
		}
		#endregion OnAddedToCollection
		
		#region CopyFrom

		public UltraGridRow CopyFrom(UltraGridRow passin)
		{
			// Copying a row onto itself returns at once.
			if (passin == this) 
				return this;

			// These assignments go through the ViewState-backed setters, so a tracking row records
			// them as changes.
			this.DataChanged	= passin.DataChanged;
			this.Expanded		= passin.Expanded;
			this.Height			= passin.Height;
			this.Hidden			= passin.Hidden;
			this.Key			= passin.Key;

			// The existing selector style is reset before copying. If the source has none, this
			// row keeps a reset style rather than none.
			if (this.HasRowSelectorStyle) this.RowSelectorStyle.Reset();
			if (passin.HasRowSelectorStyle) this.RowSelectorStyle.CopyFrom(passin.RowSelectorStyle);      
		
			// The child collection is replaced. Its band is looked up by index in this row's own
			// layout, so the two layouts must have matching band order.
			rows = new RowsCollection(IsTrackingViewState);
			rows.SetOwner( this );
			if ( this.Band != null && passin.Rows.Band != null ) 
				rows.Band = this.Band.Layout.Bands[ passin.Rows.Band.Index ];

			// Each source child is copied into a new row, recursively, so the whole subtree is
			// copied deeply rather than shared.
			for (int i = 0; i < passin.Rows.Count; i++) 
			{
				this.Rows.Add(new UltraGridRow(IsTrackingViewState), true, false);
				this.Rows[i].CopyFrom(passin.Rows[i]);
			}

			this.Sizing			= passin.Sizing;
			this.Tag			= passin.Tag;
			this.DataKey		= passin.DataKey;

			// The cells are rebuilt as new cell objects copied one by one, and the back-reference
			// is set for the new collection.
			this.cells = new CellsCollection( IsTrackingViewState );
			this.cells.Row = this;

			CellsCollection passinCells = passin.Cells;
			for ( int i = 0; i < passinCells.Count; i++ )
			{
				this.Cells.Add( new UltraGridCell( ) );
				this.Cells[ i ].CopyFrom( passinCells[ i ] );
			}

			// The source getter falls back to its position. For example, a source row at position
			// 4 with nothing stored makes this row store 4 explicitly.
			this.DataSourceIndex	= passin.DataSourceIndex;
			if ( this.HasStyle ) this.Style.Reset();
			if ( passin.HasStyle) this.Style.CopyFrom(passin.Style);
			this.ShowExpand			= passin.ShowExpand;

			return this;
		}
		#endregion CopyFrom

		#region Find

		/// <summary>
		/// Find's the next cell for the input string beginning at 
		/// the first cell.  
		/// </summary>
		/// <param name="lookingString"></param>
		public UltraGridCell Find( string lookingString, bool backward, bool findExact )
		{
			// Search state is stored on the grid object and shared by every row of that grid.
			UltraWebGrid grid = this.Band.Layout.Grid;

			// The text is lower-cased with the current culture and compared against lower-cased
			// cell values. A null argument reuses the text from the previous search.
			if ( lookingString != null )
				grid.lookingString = lookingString.ToLower( CultureInfo.CurrentCulture );

			if ( grid.lookingString == null )
				return null;

			// Cleared first, so a search that matches nothing leaves null behind.
			grid.lastSearchedCell = null;
			grid.backwardSearch = backward;
			grid.findExact = findExact;
			UltraGridCell returnCell = null;

			// There are four walks: prefix or exact match, each either forward or backward. Every
			// walk skips cells in hidden columns and cells with null values.
			if ( grid.findExact == false  )
			{
				if ( grid.backwardSearch == false )
				{
					returnCell = this.Cells[0];
					while ( returnCell != null &&  
						    ( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).StartsWith( grid.lookingString ) == false ) )
					{
						// The next cell is found by column index plus one, so cell positions must
						// match column indexes. The walk ends when the indexer yields null.
						returnCell = this.Cells[ returnCell.Column.Index + 1 ];
					}
				}
				else // grid.backwardSearch == true
				{
					// A backward search starts at the last cell and steps down by column index.
					returnCell = this.Cells[ this.Cells.Count - 1 ];
					while ( returnCell != null &&  
						( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).StartsWith( grid.lookingString ) == false ) )
					{
						returnCell = this.Cells[ returnCell.Column.Index - 1 ];
					}
				}
			}
			else // grid.findExact == true
			{
				if ( grid.backwardSearch == false )
				{
					returnCell = this.Cells[0];
					while ( returnCell != null &&  
						( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).Equals( grid.lookingString ) == false ) )
					{
						returnCell = this.Cells[ returnCell.Column.Index + 1 ];
					}
				}
				else // grid.backwardSearch == true
				{
					returnCell = this.Cells[ this.Cells.Count - 1 ];
					while ( returnCell != null &&  
						( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).Equals( grid.lookingString ) == false ) )
					{
						returnCell = this.Cells[ returnCell.Column.Index - 1 ];
					}
				}
			}

			// update the last searched variables
			grid.lastSearchedCell = returnCell;

			return returnCell;
		}

		public UltraGridCell Find( string lookingString, bool backward )
		{
			// The exact-match flag from the previous search is reused.
			return this.Find( lookingString, backward, this.Band.Layout.Grid.findExact );
		}

		public UltraGridCell Find( string lookingString )
		{
			return this.Find( lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact );
		}

		public UltraGridCell Find()
		{
			// Repeats the previous search from the row's first or last cell.
			return this.Find( this.Band.Layout.Grid.lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact );
		}

		#endregion Find

		#region FindNext

		/// <summary>
		/// Finds the next cell based on any stop conditions such as if the string is found or if 
		/// a match case and last exact criteria is set.
		/// </summary>
		/// <returns></returns>
		public UltraGridCell FindNext()
		{
			// if no lastSearchedCell, then we should call itself
			UltraWebGrid grid = this.Band.Layout.Grid;

			// With no previous hit, or a previous hit in another row, this starts a fresh Find in
			// this row.
			if ( grid.lastSearchedCell == null || grid.lastSearchedCell.Row != this )
				return this.Find( grid.lookingString, grid.backwardSearch, grid.findExact );
			else 
			{
				if ( grid.lookingString == null )
					return null;

				UltraGridCell returnCell = null;
				if ( grid.findExact == true )
				{
					if ( grid.backwardSearch == false )
					{
						// The walk continues one cell past the previous hit. For example, a
						// forward search that last hit column 2 starts at Cells[3].
						returnCell = this.Cells[ grid.lastSearchedCell.Column.Index + 1 ];
						while ( returnCell != null && 
							    ( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).Equals( grid.lookingString ) == false ) )
						{
							returnCell = this.Cells[ returnCell.Column.Index + 1 ];
						}
					}
					else
					{
						// A backward continuation starts one cell before the previous hit.
						returnCell = this.Cells[ grid.lastSearchedCell.Column.Index - 1 ];
						while ( returnCell != null && 
							    ( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).Equals( grid.lookingString ) == false ) )
						{
							returnCell = this.Cells[ returnCell.Column.Index - 1 ];
						}
					}
				}
				else // must not want an exact match
				{
					if ( grid.backwardSearch == false )
					{
						returnCell = this.Cells[ grid.lastSearchedCell.Column.Index + 1 ];
						while ( returnCell != null && 
							( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).StartsWith( grid.lookingString ) == false ) )
						{
							returnCell = this.Cells[ returnCell.Column.Index + 1 ];
						}
					}
					else
					{
						returnCell = this.Cells[ grid.lastSearchedCell.Column.Index - 1 ];
						while ( returnCell != null && 
							( returnCell.Column.Hidden == true || returnCell.Value == null || returnCell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).StartsWith( grid.lookingString ) == false ) )
						{
							returnCell = this.Cells[ returnCell.Column.Index - 1 ];
						}
					}
				}

				// update lastSearchedCell
				grid.lastSearchedCell = returnCell;

				return returnCell;
			}
		}

		public UltraGridCell FindNext( string lookingString )
		{
			// The search text is stored on the grid lower-cased, as Find stores it, before FindNext reads it.
			this.Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			return FindNext();
		}

		public UltraGridCell FindNext( string lookingString, bool backward )
		{
			// Sets the text and direction. The exact-match flag keeps its previous value.
			this.Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			this.Band.Layout.Grid.backwardSearch = backward;
			return FindNext();
		}

		public UltraGridCell FindNext( string lookingString, bool backward, bool findExact )
		{
			// Sets all three search settings on the grid before continuing.
			this.Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			this.Band.Layout.Grid.backwardSearch = backward;
			this.Band.Layout.Grid.findExact = findExact;
			return FindNext();
		}
		#endregion FindNext
		#endregion Methods

		#region IStateManager Members

		/// <summary>
		/// The setter changes only the flag and does not start tracking on existing objects.
		/// TrackViewState does that.
		/// </summary>
		internal bool IsTrackingViewState
		{
			get { return isTrackingViewState; }
			set { isTrackingViewState = value; }
		}

		[Browsable ( false ), DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		protected StateBag ViewState
		{
			// The bag is created with case-sensitive keys. It starts tracking at once if the row
			// already tracks, so values written from now on are marked dirty.
			get { 
				if (_viewState == null) {
					_viewState = new StateBag(false);
					if (IsTrackingViewState) 
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Marks every existing key dirty, so that values set before tracking began are still
		/// written by SaveViewState.
		/// </summary>
		internal void SetDirty()
		{
			if (_viewState != null)
			{
				foreach (string skey in _viewState.Keys)
				{
					_viewState.SetItemDirty(skey, true);
				}
			}
			// the cells' values were set before the row tracked, too
			foreach (UltraGridCell cell in this.Cells)
				cell.SetDirty();
		}

		bool IStateManager.IsTrackingViewState 
		{
			get { return IsTrackingViewState; }
		}

		/// <summary>
		/// The state has five slots in a fixed order: 0 for ViewState, 1 for the row selector
		/// style, 2 for child rows, 3 for the style and 4 for cells. SaveViewState must fill them
		/// in the same order.
		/// </summary>
		protected virtual void LoadViewState(object savedState)
		{
			object[] states = null;
 
			// Null means there was nothing to save, so the row keeps its current values.
			if (savedState == null) return;

			states = (object[])savedState;

			// Any array that is not exactly five slots long is rejected.
			if (states.Length != 5) throw new ArgumentException("Invalid ViewState");

			if (states[0] != null)
				((IStateManager)ViewState).LoadViewState(states[0]);

			// Reading the lazy getters creates each object as needed, so a style or child
			// collection exists whenever its slot has data.
			if (states[1] != null)
				((IStateManager)RowSelectorStyle).LoadViewState(states[1]);

			if (states[2] != null)
				((IStateManager)Rows).LoadViewState(states[2]);

			if (states[3] != null)
				((IStateManager)Style).LoadViewState(states[3]);

			if (states[4] != null)
				((IStateManager)Cells).LoadViewState(states[4]);
		}

		void IStateManager.LoadViewState(object savedState)
		{
			LoadViewState(savedState);
		}

		protected virtual object SaveViewState()		  
		{
			// Each slot is filled only when its object exists and has content, so untouched styles
			// are never created just to be saved.
			object[] states = new object[5];

			if (_viewState != null)
				states[0] = ((IStateManager)_viewState).SaveViewState();

			if (HasRowSelectorStyle) 
				states[1] = ((IStateManager)RowSelectorStyle).SaveViewState();

			// HasChildRows reads the Rows getter, so an empty child collection may be created
			// here. Its slot stays null.
			if (HasChildRows) 
				states[2] = ((IStateManager)Rows).SaveViewState();

			if (HasStyle) 
				states[3] = ((IStateManager)Style).SaveViewState();

			if (HasCells)
				states[4] = ((IStateManager)Cells).SaveViewState();

			// When every slot is null, null is returned, which LoadViewState treats as nothing to
			// load.
			for (int ii = 0; ii < states.Length; ii++)
				if (states[ii] != null)
					return states;

			return null;
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		protected virtual void TrackViewState()		  
		{
			// The flag is set first, so objects that lazy getters create later, including during
			// the checks below, start tracking at once.
			IsTrackingViewState = true;

			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();

			if (HasRowSelectorStyle) 
				((IStateManager)RowSelectorStyle).TrackViewState();

			// HasChildRows may create an empty child collection here, and it is created already
			// tracking.
			if (HasChildRows) 
				((IStateManager)Rows).TrackViewState();

			if (HasStyle) 
				((IStateManager)Style).TrackViewState();

			// Cells are tracked only when at least one exists. Cells added later are not covered
			// by this call.
			if ( this.HasCells )
				((IStateManager)this.Cells).TrackViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}

		#endregion IStateManager Members
	}
}
