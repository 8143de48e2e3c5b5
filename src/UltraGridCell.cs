using System;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Web.UI.WebControls;
using System.Xml.Schema;
using System.Globalization;

using Infragistics.WebUI.Design;

// Properties look in the ViewState bag for storage.

namespace Infragistics.WebUI.UltraWebGrid
{	
	/// <summary>
	/// Represents a cell in an <see cref="UltraGridRow"/>.
	/// </summary>
	public class UltraGridCell : KeyedObjectBase, IStateManager
	{
		/// <summary>
		/// Creates a new instance of the <b>UltraGridCell</b> object.
		/// </summary>
		public UltraGridCell()
		{

		}

		/// <summary>
		/// Creates a new instance of the <b>UltraGridCell</b> object.
		/// </summary>
		public UltraGridCell(bool bTrackViewState)
		{
			// Tracking starts before any values are set, so everything assigned afterwards is
			// recorded as a change.
			if (bTrackViewState == true)
			{
				TrackViewState();
			}
		}

		/// <summary>
		/// Creates a new instance of the <b>UltraGridCell</b> object for a value.
		/// </summary>
		/// <param name="val">The value of the cell.</param>
		public UltraGridCell(Object val)
		{
			this.Value = val;
		}

		/// <summary>
		/// Returns or sets a value indicating whether the <b>UltraGridCell</b> is activated.
		/// </summary>
		[
		Browsable(false), 
		DefaultValue(false), 
		NotifyParentProperty(true), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public bool Activated
		{
			get
			{
				return 
					(this.Column != null 
					&& this.Column.Band.Layout.ActiveCell == this);
			}

			set
			{
				if (value)
					this.Activate();
				else
				{
					if (this.Activated && this.Column != null)
						this.Column.Band.Layout.ActiveCell = null;
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraGridBand"/> object containing the row containing this cell .
		/// </summary>
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public UltraGridBand Band
		{
			get
			{
				if (this.Row != null)
					return this.Row.Band;
				return null;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraGridColumn"/> object containing the cell.
		/// </summary>
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public UltraGridColumn Column
		{
			get
			{
                // return null if either CellsCollection.Row or its band 
                // is null to avoid NullReferenceExceptions 
				if((this.PrimaryCollection != null) && 
                    (((CellsCollection)this.PrimaryCollection).Row != null) && 
                    (((CellsCollection)this.PrimaryCollection).Row.Band != null))
				{
					// The cell's column is the column at the same position in the band, so a
					// cell's column follows its index in this collection.
					return ((CellsCollection)this.PrimaryCollection).Row.Band.Columns[this.PrimaryCollection.IndexOf(this)];
				}
				return null;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether the UltraGridCell has been modified. 
		/// </summary>
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public bool DataChanged
		{
			get
			{
				object o = ViewState["DataChanged"];
				return ((o != null) && ((bool)o));
			}
			set
			{
				ViewState["DataChanged"] = value;
			}
		}

		/// <summary>
		/// A user defined object associated with the UltraGridCell.
		/// </summary>
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public object Tag
		{
			get
			{
				return ViewState["Tag"];
			}
			set
			{
				ViewState["Tag"] = value;
			}
		}

		/// <summary>
		/// An optional title of the cell.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_Text"), 
		LocalizedCategory("LC_Data"),
		DefaultValue(null),
		NotifyParentProperty(true)
		]
		public string Text
		{
			get
			{
				if (this.Column != null)
				{
					return this.Column.GetText(Value);
				}
				else
				{
					if (this.Value != null)
					{
						if (this.Value is System.DateTime)
						
							return ((System.DateTime)this.Value).ToString(System.Globalization.CultureInfo.CurrentCulture);
						
						return this.Value.ToString();
					}
					else
						return null;
				}
			}
			set
			{
				this.Value = value;
			}
		}
		
		/// <summary>
		/// The object this cell is bound to.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_Value"), 
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public object Value
		{
			get
			{
				return ViewState["Value"];
			}

			set
			{
				// When the column is templated, this cell's template item is rebound straight
				// away so the rendered template shows the new value.
				ViewState["Value"] = value;

				if (this.Column != null 
					&& this.Column is TemplatedColumn
					&& this.Row != null)
				{
					TemplatedColumn column = this.Column as TemplatedColumn;

					if (column.CellTemplate != null
						&& column.CellItems != null
						&& this.CellItemIndex >= 0
						&& this.CellItemIndex < column.CellItems.Count)
					{
						((CellItem)column.CellItems[this.CellItemIndex]).DataBind();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the <see cref="UltraGridRow"/> containing this cell. 
		/// </summary>
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public UltraGridRow Row
		{
			get
			{
				if (this.PrimaryCollection != null)
					return ((CellsCollection)(this.PrimaryCollection)).Row;
				return null;
			}
		}

		/// <summary>
		/// The style applied to the cell. 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraGridCell_P_Style"), 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))
		]
		public GridItemStyle Style
		{
			get
			{
				if(null == style)
					style = new GridItemStyle(IsTrackingViewState);

				return style;
			}
			set
			{
				style = value;
			}
		}

		private GridItemStyle style = null;
		
		[
		Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		internal GridItemStyle StyleMerged
		{
			get
			{
				// Built once and cached; later changes to the cell, column or row styles are not
				// reflected until this is set to null. The cell's own style wins, then the
				// column's cell style, then the row's style.
				if(null == styleMerged)
				{
					styleMerged = new GridItemStyle();

					if(this.HasStyle)
						styleMerged.CopyFrom(this.Style);
					else if(null != this.Column && this.Column.HasCellStyle)
						styleMerged.CopyFrom(this.Column.CellStyle);
					else if(null != this.Row && this.Row.HasStyle)
						styleMerged.CopyFrom(this.Row.Style);					
				
					// With merging on, the column, row and band row styles are layered on after
					// the first choice, and the alternate row style is used for alternate rows.
					if (null != this.Band && this.Band.Layout.MergeStyles)
					{
						if (null != this.Column && this.Column.HasCellStyle)
							styleMerged.MergeWith(this.Column.CellStyle);
						
                        if(null != this.Row && this.Row.HasStyle)                        
                            styleMerged.MergeWith(this.Row.Style);						

						if (null != this.Row)
						{
							if(this.Row.IsAlternate())
								styleMerged.MergeWith(this.Band.RowAlternateStyleMerged);
							else
								styleMerged.MergeWith(this.Band.RowStyleMerged);
						}
					}
				}
		
				return styleMerged;
			}
			set
			{
				styleMerged = value;
			}
		}

		private GridItemStyle styleMerged = null;
				
		/// <summary>
		/// <b>True</b> if this cell has been &quot;selected&quot; programmatically.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_Selected"), 
		NotifyParentProperty(true),
		Browsable(false),  
		DefaultValue(false) 
		]
		public bool Selected
		{
			get
			{
				return 
					(this.Band != null &&
					this.Band.Layout != null &&
					this.Band.Layout.SelectedCells.Contains(this));
			}
			set
			{
				if (this.Band != null && this.Band.Layout != null)
				{
					if (value)
					{
						// The band's select type, else the layout default; None or NotSet ignore
						// the selection, Single first clears the others.
						SelectType selectType = this.Band.SelectTypeCell;

						if (selectType == SelectType.NotSet)
						{
							selectType = this.Band.Layout.SelectTypeCellDefault;
						}
						if ((selectType == SelectType.None) || (selectType == SelectType.NotSet))
						{
							return;
						}

						if (selectType == SelectType.Single)
						{
							this.Band.Layout.SelectedCells.Clear();
						}
						this.Band.Layout.SelectedCells.Add(this);
					}
					else
					{
						this.Band.Layout.SelectedCells.Remove(this);
					}
				}
			}
		}

		/// <summary>
		/// True if <see cref="UltraGridCell.Style"/> has been set.
		/// </summary>
		[
		Browsable(false),   
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		]
		public bool HasStyle
		{
			get
			{
				return ( null != this.style );
			}
		}

		/// <summary>
		/// Gets the text value of the cell.
		/// </summary>
		/// <returns></returns>
		public string GetText()
		{
			if (this.Column == null)
				return "";
			return this.Column.GetFormattedText(Value);
		}

		/// <summary>
		/// Sets the <see cref="UltraGridCell.Activated"/> property to <b>true</b>.
		/// </summary>
		public void Activate()
		{
			// Throws when the cell has no column, since the column path leads to the layout.
			this.Column.Band.Layout.ActiveCell = this;
		}

		/// <summary>
		/// The number of columns this cell takes up.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraGridCell_P_ColSpan"), 
		DefaultValue(1),
		NotifyParentProperty(true)
		]
		public int ColSpan
		{
			get
			{
				object o = ViewState["ColSpan"];

                if (o != null)
					return (int)o;

				return 1;
			}
			set
			{
				// Values of zero or less are ignored. With a column, the span must fit in the
				// columns from this one to the end, and merged-cell columns take no span; for
				// example column index 3 of 5 allows at most 2.
				if (value > 0
					&& (this.Column == null
					||
					(!Column.MergeCells
					&& (value <= Column.Band.Columns.Count - Column.Index))))
				{
                    ViewState["ColSpan"] = value;
				}
			}
		}
		
		/// <summary>
		/// The number of rows this cell takes up.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_RowSpan"), 
		LocalizedCategory("LC_Behavior"),
		DefaultValue(1),
		NotifyParentProperty(true)
		]
		public int RowSpan
		{
			get
			{
				object o = ViewState["RowSpan"];

                if (o != null)
					return (int)o;

				return 1;
			}
			set
			{
				// The span must fit in the rows from this one to the end of the row's collection;
				// for example row index 8 of 10 allows at most 2.
				if (value > 0
					&& (this.Row == null
					|| this.Column == null
					||
					(!Column.MergeCells
					&& (value <= Row.ParentCollection.Count - Row.Index))))
				{
					ViewState["RowSpan"] = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets whether the cell can be edited.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_AllowEditing"), 
		LocalizedCategory("LC_Behavior"),
		DefaultValue(AllowEditing.NotSet),
		NotifyParentProperty(true)
		]
		public AllowEditing AllowEditing
		{
			get
			{
				object o = ViewState["AllowEditing"];

				if (o != null)
					return (AllowEditing)o;

				return AllowEditing.NotSet;
			}
			set
			{
				// When the layout has any ReadOnly setting, Yes is silently ignored, while No and
				// NotSet are still stored.
				if (this.Column != null 
					&& this.Column.Band != null 
					&& this.Column.Band.Layout != null 
					&& this.Column.Band.Layout.ReadOnly != ReadOnly.NotSet
					&& value == AllowEditing.Yes)
				{
					return;
				}
				else
				{
					ViewState["AllowEditing"] = value;
				}
			}
		}

		internal int CellItemIndex
		{
			get
			{
				object o = ViewState["CellItemIndex"];

				if (null != o)
					return (int)o;

				return -1;
			}
            set
            {
                ViewState["CellItemIndex"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the value that is displayed when the mouse is rested on it.
		/// </summary>
		[
		LocalizedDescription("LD_UltraGridCell_P_Title"), 
		LocalizedCategory("LC_Behavior"),
		DefaultValue(null),
		NotifyParentProperty(true)
		]
		public string Title
		{
			
			get
			{
				object o = ViewState["Title"];

				if (null != o)
					return (string)o;

				return null;
			}

			set
			{
                ViewState["Title"] = value;
			}
		}

		/// <summary>
		/// A user defined key to idenifty the UltraGridCell. 
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue(null),
		NotifyParentProperty(true)
		]
		public override string Key
		{
			
			get
			{
				object o = ViewState["Key"];

				if (null == o)
				{
					// With no key stored, the column's key is used, so a cell inherits its
					// column's key until one is set.
					if (this.Column == null)
						return null;
					return this.Column.Key;
				}
				return (string)o;
			}

			set
			{
				ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// A string representation of the cell.
		/// </summary>
		/// <returns>The value of <see cref="UltraGridCell.Text"/>.</returns>
		public override string ToString()
		{
			if (this.Text == null || this.Text.Length == 0 || this.Text == "CellText")
				return "Cell";
			return this.Text; 
		}

		/// <summary>
		/// Copies all the properties of another cell to this cell.
		/// </summary>
		/// <param name="cell">The cell whose properties are to be copied.</param>
		/// <returns></returns>
		public UltraGridCell CopyFrom(UltraGridCell cell)
		{	
			if(cell ==  this)
				return this;

			this.AllowEditing = cell.AllowEditing;
			this.DataChanged = cell.DataChanged;
			this.Key = cell.Key;
			this.Tag = cell.Tag;
			this.Value = cell.Value;
			this.ColSpan = cell.ColSpan;
			this.RowSpan = cell.RowSpan;
			this.Title  = cell.Title;

			// The key copied above may have come from the source cell's column; it is set again
			// only when it differs from that column key.
			if(cell.Column != null)
			{
				if(cell.Key != cell.Column.Key)
					this.Key = cell.Key;
			}
				
			// The old style is reset before copying, so style settings absent from the source do
			// not linger.
			if(this.HasStyle)
				this.Style.Reset();

			if(cell.HasStyle)
				this.Style.CopyFrom(cell.Style);

			return this;
		}

		/// <summary>
		/// Clears the stored state and the style of the cell. 
		/// </summary>
		public void Reset()
		{
			_viewState = null;

			style = null;
		}

		/// <summary>
		/// Determines if the cell can be edited.
		/// </summary>
		/// <returns>True if the cell can be edited.</returns>
		public bool IsEditable()
		{
			// A value set on the cell overrides the column; otherwise Column must be set or this
			// throws.
			if ((AllowEditing != AllowEditing.NotSet))
			{
				return (AllowEditing == AllowEditing.Yes);
			}

			// Try going to the column
			return Column.IsEditable();
		}

		private bool			_isTrackingViewState;
		private StateBag		_viewState;

		/// <summary>
		/// Gets the StateBag. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get 
			{
				// The bag is created on first use and follows the tracking flag, so values set
				// after tracking begins are saved.
				if ( _viewState == null )
				{
					_viewState = new StateBag(false);

					if ( _isTrackingViewState ) 
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		internal void SetDirty()
		{
			if ( _viewState != null )
			{
				foreach( string key in _viewState.Keys)
				{
					_viewState.SetItemDirty(key, true);
				}
			}
		}

		/// <summary>
		/// Returns whether this instance is currently tracking state manager changes.
		/// </summary>
		protected bool IsTrackingViewState 
		{
			get 
			{
				return _isTrackingViewState;
			}
			set 
			{
				_isTrackingViewState = value;
			}
		}

		#region IStateManager implementations
		bool IStateManager.IsTrackingViewState
		{
			get {return IsTrackingViewState;}
		}

		/// <summary>
		/// Loads stored viewstate into this instance.
		/// </summary>
		protected virtual void LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

			object[] myState = (object[]) savedState;

			// The saved state must be the two-slot array from SaveViewState; anything else is
			// rejected.
			if (myState.Length != 2)
				throw new ArgumentException("Invalid ViewState");

			if (myState[0] != null)
				((IStateManager)ViewState).LoadViewState(myState[0]);

			// Loading style state creates the style through the Style getter, so HasStyle becomes
			// true afterwards.
			if (myState[1] != null)
				((IStateManager)Style).LoadViewState(myState[1]);
		}

		void IStateManager.LoadViewState(object savedState)
		{
			LoadViewState( savedState );
		}

		/// <summary>
		/// Saves stored ViewState. 
		/// </summary>
		protected virtual object SaveViewState()
		{
			object baggage = null;
			object styleState = null;

			if (_viewState != null)
				baggage = ((IStateManager)_viewState).SaveViewState();

			if( this.HasStyle )
				styleState = ((IStateManager)this.Style).SaveViewState();

			// Null is returned when there is nothing to save, which keeps untouched cells from
			// adding to the collection's saved state.
			if (baggage != null || styleState != null)
			{
				object[] myState = new object[2];
				myState[0] = baggage;
				myState[1] = styleState;
				return myState;
			}
			return null;
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		/// <summary>
		/// Starts tracking ViewState changes. 
		/// </summary>
		protected virtual void TrackViewState()
		{
			_isTrackingViewState = true;

			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();

			// Only an existing style is told to track; a style created later takes the tracking
			// flag through its constructor.
			if( this.HasStyle )
				((IStateManager)this.style).TrackViewState();
		}
		
		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}
		#endregion
	}

	/// <summary>
	/// Represents the collection of cells in an <see cref="UltraGridRow"/>.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class CellsCollection : KeyedObjectCollectionBase, IStateManager, System.Collections.IEnumerable
	{
		
		private class CellEnumerator : IEnumerator
		{
			private CellsCollection theCells;
			private int location;
			public CellEnumerator(CellsCollection theCells)
			{
				this.theCells = theCells;
				location = -1;
			}
			public bool MoveNext() 
			{
				location += 1;
				if (location >= this.theCells.Count) 
				{
					return false;
				}
				return true;
			}
			public Object Current 
			{
				get 
				{
					if (location >= theCells.Count) 
						return null;
					return theCells[location]; 
				}
			}
			public void Reset() 
			{ 
				location = -1;
			}
		}
		/// <summary>
		/// Return an enumerator to itterate the cells in the cell collection
		/// </summary>
		/// <returns></returns>
		public new System.Collections.IEnumerator GetEnumerator() 
		{
			return new CellEnumerator(this);
		}


		/// <summary>
		/// Creates a new instance of the <b>CellsCollection</b> object.
		/// </summary>
		public CellsCollection(){}

		/// <summary>
		/// Creates a new instance of the <b>CellsCollection</b> object.
		/// </summary>
		public CellsCollection(bool bTrack)
		{
			if (bTrack)
				((IStateManager)this).TrackViewState();
		}

		/// <summary>
		/// Returns <b>false</b>, CellCollections cannot be locked.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Returns the item at the specified index in the collection.
		/// </summary>
		public new UltraGridCell this[int index]
		{
			// Reading past the end appends default cells up to the requested index, limited to the
			// band's column count; for example with 2 cells and 5 columns, reading index 4 adds
			// three cells, while index 5 or any negative index returns null.
			get
			{
				//consistency with the rest of the collections -- dynamic adding of elements when accessed.
				if(index >= this.Count || index < 0)
				{
					if( index < 0)
						return null;
					// Needs Row and its Band to be set; an out-of-range read on a collection with
					// no row throws.
					if(index > this.Row.Band.Columns.Count - 1 )
						return null;
					for(int i = this.Count;i<=index;i++)
						this.Add(); //not dangerous because we confirm above the index is not > Row.Band.Columns.Count
				}
				return (UltraGridCell)this.List[index];
			}
		}

		/// <summary>
		/// Returns the first <see cref="UltraGridCell"/> in the collection that has a particular key.
		/// </summary>
		/// <param name="key">The key of the cell.</param>
		/// <returns>The first <see cref="UltraGridCell"/> object in the collection that has the key indicated.</returns>
		public UltraGridCell FromKey(string key)
		{
			int i = 0;

			for (i = 0; i < this.Count; i++)
			{
				if (this[i].Key == key)
					break;
			}

			if (i >= this.Count)
				return null;
			
			return this[i];
		}

		/// <summary>
		/// Adds a cell to the end of the collection.
		/// </summary>
		/// <param name="cell">The cell to add. </param>
		/// <returns>The index of the new cell.</returns>
		public int Add(UltraGridCell cell)
		{
			// A cell already in this collection is not added twice and -1 is returned.
			if (this.index(cell) == -1)
			{
				if ((Row != null && Row.IsTrackingViewState) || IsTrackingViewState)
				{
					((IStateManager)cell).TrackViewState();
				}
                

				if (((IStateManager)this).IsTrackingViewState)
				{
					// collection ViewState
					changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Add, 
															(uint)(this.Count), 0));
					
					// Marking every stored value dirty makes a newly added cell save all its
					// state, not only what changed after tracking began, so it can be rebuilt
					// fully on postback.
					cell.SetDirty();
				}
				
				return InternalAdd(cell);				
			}

			return -1;
		}

		/// <summary>
		/// Adds a cell with default values to the end of the collection.
		/// </summary>
		/// <returns>The index of the new cell.</returns>
		public int Add()
		{
			UltraGridCell c = new UltraGridCell();

			if ((Row != null && Row.IsTrackingViewState) || IsTrackingViewState)
			{
				((IStateManager)c).TrackViewState();
			}

			return this.Add(c);
		}

		/// <summary>
		/// Inserts a cell into the collection at a specified location.
		/// </summary>
		/// <param name="index">The index of the position to insert the cell.</param>
		/// <param name="cell">The cell to insert.</param>
		public void Insert(int index, UltraGridCell cell)
		{
			if (this.index(cell) == -1)
			{
				if (((IStateManager)this).IsTrackingViewState)
				{
					// collection ViewState
					changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Add, 
						(uint)( index ), 0));
					
					cell.SetDirty();
				}
				InternalInsert(index, cell);
			}
		}

		/// <summary>
		/// Sets the cell at the indicated position.
		/// </summary>
		/// <param name="index">The index of the position to place the cell.</param>
		/// <param name="cell">The cell to add.</param>
		public void SetAt(int index, UltraGridCell cell)
		{
			// Does nothing when the cell is already in the collection or the index is outside the
			// current range.
			if (this.index(cell) == -1 && index >= 0 && index < this.Count)
			{
				// Selection and activation are read and cleared on the old cell before it is
				// removed, then given to the new cell once it is in place, so the layout never
				// keeps pointing at a cell that has left the collection.
				cell.PrimaryCollection = this[index].PrimaryCollection;
				bool bSelected = this[index].Selected;

				bool bActivated = this[index].Activated;
				if (bSelected)
					this[index].Selected = false;
				if (bActivated)
					this[index].Activated = false;

				// Replacement is logged as a remove followed by an add at the same index, so
				// replay rebuilds the same positions.
				if (((IStateManager)this).IsTrackingViewState)
				{
					// collection ViewState
					// remove
					// 
					changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Remove, (uint)(index), 0));
				}

				InternalRemove(this[index]);
				
				if (((IStateManager)this).IsTrackingViewState)
				{
					if (!((IStateManager)cell).IsTrackingViewState)
						((IStateManager)cell).TrackViewState();

					// collection ViewState
					changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Add, 
						(uint)( index ), 0));
					
					cell.SetDirty();
				}
				InternalInsert(index, cell);

				cell.Selected = bSelected;
				cell.Activated = bActivated;
			}
		}

		/// <summary>
		/// Removes a cell from the collection.
		/// </summary>
		/// <param name="cell">The cell to remove.</param>
		public void Remove(UltraGridCell cell)
		{
			if (cell.Selected)
				cell.Selected = false;

			if (cell.Activated)
				cell.Activated = false;
			
			if (((IStateManager)this).IsTrackingViewState)
			{
				// collection ViewState
				changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Remove, (uint)(cell.Column.Index), 0));
			}

			InternalRemove(cell);
		}

		/// <summary>
		/// Not to be used. Use <b>Remove()</b>.
		/// </summary>
		/// <param name="index">The index of the cell to remove.</param>
		internal void RemoveAt(int index)
		{
			if (index >= this.List.Count || index < 0)
				return;
			
			if (this[index].Selected)
				this[index].Selected = false;

			if (this[index].Activated)
				this[index].Activated = false;
			
			if (((IStateManager)this).IsTrackingViewState)
			{
				// collection ViewState
				changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Remove, (uint)(index), 0));
			}
			
			this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes all cells from the collection.
		/// </summary>
		public void Clear()
		{
			// Each cell logs a remove at index 0, so replaying them in turn empties the collection
			// from the front.
			foreach(UltraGridCell cell in this)
			{
				if (cell.Selected)
					cell.Selected = false;

				if (cell.Activated)
					cell.Activated = false;
				if (((IStateManager)this).IsTrackingViewState)
				{
					// collection ViewState
					changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)UltraWebGrid.CollectionOperationType.Remove, 0, 0));
				}
			}
			this.InternalClear();
		}

		internal int index(UltraGridCell cell)
		{
            // Matches by the list's own equality test, which for cells is reference identity
            // unless overridden elsewhere.
            return this.List.IndexOf( cell );
		}

		/// <summary>
		/// Returns the <see cref="UltraGridRow"/> owning the cell.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return this.row;
			}
			set
			{
				row = value;
			}
		}

		private UltraGridRow row;

		// Viewstate

		private bool			_isTrackingViewState;
		private ArrayList		changes = new ArrayList();

		/// <summary>
		/// Gets whether this instance is tracking changes. 
		/// </summary>
		protected bool IsTrackingViewState
		{
			get 
			{
				return _isTrackingViewState;
			}
			set 
			{
				_isTrackingViewState = value;
			}
		}

		#region IStateManager implementations
		bool IStateManager.IsTrackingViewState
		{
			get {return IsTrackingViewState;}
		}

		/// <summary>
		/// Replays the logged adds and removes first so the collection has the same shape as when
		/// it was saved, then loads each cell's state by position; a different order would load
		/// state into the wrong cells.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

			object[] myState = null;
			myState = (object[])savedState;
			
			// A saved state with the wrong shape is ignored here, where the cell's own loader
			// throws instead.
			if (myState.Length != 2)
				return;

			if (myState[0] != null)
			{
				ArrayList cellChanges = (ArrayList)myState[0];

				for (int i = 0; i < cellChanges.Count; i++)
				{
					ushort operation = UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet( (ulong)cellChanges[i]);

					int index = (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet( (ulong)cellChanges[i]);

					if (operation == (ushort)UltraWebGrid.CollectionOperationType.Add)
					{
						// An add logged at the current end is appended, any other position is
						// inserted, so the replayed indexes line up with the saved order.
						if (index == this.Count)
						{
							// The new cell tracks state when the collection does, so values loaded
							// into it afterwards count as changes and are saved again on the next
							// request.
							Add(new UltraGridCell(((IStateManager)this).IsTrackingViewState));
						}
						else
						{
							this.Insert(index, new UltraGridCell(((IStateManager)this).IsTrackingViewState));
						}
					} 
					else if (operation == (ushort)UltraWebGrid.CollectionOperationType.Remove)
					{
						this.RemoveAt(index);
					}
				}
			}

			if (myState[1] != null)
			{
				ArrayList cells = (ArrayList)myState[1];

				for(int i = 0; i < cells.Count; i++)
				{
					if (cells[i] != null)
					{
						// Going through the indexer creates any missing cells up to the band's
						// column count, so per-cell state can still be loaded when fewer cells
						// exist than were saved.
						((IStateManager)this[i]).LoadViewState(cells[i]);
					}
				}
			}
		}

		void IStateManager.TrackViewState()
		{
			// The change log is emptied only on the first call, so calling this again does not
			// lose changes already logged since tracking began.
			if (!_isTrackingViewState)
			{
				changes.Clear();
			}
			_isTrackingViewState = true;

			foreach (UltraGridCell c in InnerList)
			{
				((IStateManager)c).TrackViewState();
			}
		}

		/// <summary>
		/// Slot 0 holds the add/remove log and slot 1 one entry per cell in list order, null where
		/// a cell has no state; the whole result is null when neither has anything, so an untouched
		/// collection adds nothing to the page state.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] myState = new object[2];
			if (changes.Count > 0)
			{
				myState[0] = changes;
			}

			bool bState = false;
			ArrayList cells  = new ArrayList(this.Count);
			
			for (int i = 0; i < this.Count; i++)
			{
				UltraGridCell c = (UltraGridCell)this.List[i];
				
				object baggage = ((IStateManager)c).SaveViewState();

				if (baggage != null)
					bState = true;

				cells.Add(baggage);
			}
			if (cells.Count > 0)
			{
				if (bState)
				{
					myState[1] = cells;
				}
			}

			if (myState[0] != null || myState[1] != null)
				return myState;
			
			return null;
		}
		#endregion
	}
}
