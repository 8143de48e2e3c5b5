namespace Infragistics.WebUI.UltraWebGrid
{
    using System.Collections;
    using System.Drawing.Design;  
    using System.Web.UI;
    using System.Web;
    using System.ComponentModel;
    using System;

    /// <summary>
	/// Returns a collection of rows objects.
	/// </summary>
    [ PersistenceMode( PersistenceMode.InnerDefaultProperty )	]
    public class RowsCollection	: KeyedObjectCollectionBase, IStateManager, IEnumerable
    {
		private UltraGridBand band = null;
		internal bool bCaseSensitive = true;
		private Hashtable footerTexts = null;
		private ArrayList changes = new ArrayList();

		/// <summary>
		/// Creates a new, empty rows collection.
		/// </summary>
		public RowsCollection()
		{
		}

		/// <summary>
		/// Creates a new, empty rows collection, optionally tracking view state from the start.
		/// </summary>
		/// <param name="bTrackViewState">Indicates whether the collection starts tracking view state.</param>
		public RowsCollection(bool bTrackViewState)
		{
			if (bTrackViewState)
				((IStateManager)this).TrackViewState();
		}

		private class RowEnumerator : IEnumerator
		{
			RowsCollection theRows;
			int location;

			public RowEnumerator(RowsCollection theRows)
			{
				this.theRows = theRows;
				this.location = -1;
			}

			public bool MoveNext()
			{
				location = location + 1;

				if (location >= theRows.Count)
					return false;

				return true;
			}

			public object Current
			{
				get
				{
					if (location >= theRows.Count)
						return null;

					return theRows[location];
				}
			}

			public void Reset ()
			{
				location = -1;
			}
		}

	    /// <summary>
		/// Enumeration support method
		/// </summary>  
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new RowEnumerator(this);
		}

		/// <summary>
		/// This property is obsolete and is not used.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable(false) ]
		public UltraGridBand Band
		{
			get
			{
				return( this.band );
			}
			set
			{
				this.band = value;
			}
		}

        /// <summary>This property indicates if the collection is a read only collection</summary>
		public override bool IsReadOnly
		{
			get
			{				
				return( false );
			}			
		}

		/// <summary>
		/// Returns a <tt>Row</tt> from a given Integer Index.  Returns NULL (Nothing) if not found. 
		/// </summary>
		public UltraGridRow this[int index]
		{
			get
			{
                if (index >= Count || index < 0)
					return (null);

				return( (UltraGridRow)this.List[index] );
			}
		}

		// Returns a Row from a given Row Key.  Returns NULL (Nothing)
		// if not found.
        /// <summary>
		/// Retrieves a specific UltraGridrow from the collection using a unique key.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraGridRow FromKey(string key)
		{
			int i = 0;
			for (i = 0; i < this.Count; i++)
			{
				if (this[i].Key == key)
					break;
			}

			if (i >= this.Count || i < 0)
				return (null);

			return( (UltraGridRow)this.List[i] );
		}

		// The withCells parameter is used to determine if the cell collection should be instantiated in the ultraGridRow.
        /// <summary>
		/// Adds an UltraGridrow object to the collection.
		/// </summary>
		/// <param name="row">UltraGridRow type.</param>
		/// <param name="proceedTemplates"></param>
		/// <param name="withCells"></param>
        public void Add(UltraGridRow row, bool proceedTemplates, bool withCells)
		{			
			if (!(row is GroupByRow))
			{
				// Once the collection holds group-by rows, plain rows are silently dropped; only
				// another GroupByRow may still be added.
				if (this.Count > 0 && this[0] is GroupByRow)
					return;
			}

			if (withCells && this.Band != null)
			{
				// Pads the row with empty cells up to the band's column count; cells already
				// present are kept.
				for (int c = row.Cells.Count; c < this.Band.Columns.Count; c ++)
				{
					row.Cells.Add(new UltraGridCell(row.IsTrackingViewState));
				}
			}
			
			// Only put the UltraGridRow in if it does not currently exist in the collection.
			if (this.index(row) == -1)
			{				
				if (((IStateManager)this).IsTrackingViewState)
				{
					if (!row.IsTrackingViewState)
						((IStateManager)row).TrackViewState();
					
					// The change entry records the index the row will occupy, which is the current
					// count before the row is appended.
					this.changes.Add(
						UltraWebGrid.CreateCollectionChangeTriplet(
						(ushort)ViewStateOperationType.Add,
						(uint)this.Count,
						(ushort)((row is GroupByRow) ? ViewStateObjectType.GroupByRow : ViewStateObjectType.UltraGridRow)));

					row.SetDirty();
				}
			
				InternalAdd(row);
		
				if (proceedTemplates == false)
					return;

				// Until the grid has made its child controls (while the rows come back from view
				// state, say) none are made here: CreateChildControls makes the items of every row.
				if (row.Band == null || row.Band.Layout == null || row.Band.Layout.Grid == null || !row.Band.Layout.Grid.TemplateItemsCreated)
					return;

				if (row.Cells == null || row.Cells.Count <= 0)
					return;


				// proceed templates for CellTemplate
				for (int i = 0; i < row.Cells.Count; i++)
				{
					if (row.Cells[i].Column != null && row.Cells[i].Column is TemplatedColumn && ((TemplatedColumn)row.Cells[i].Column).CellTemplate != null)
					{
						TemplatedColumn tColumn = (TemplatedColumn)row.Cells[i].Column;
						CellItem cItem = new CellItem(row.Cells[i]);
						tColumn.CellTemplate.InstantiateIn(cItem);
						row.Band.Layout.Grid.Controls.Add(cItem);
						cItem.DataBind();
						// The cell keeps the item's position in the column's CellItems list;
						// Remove, RemoveAt and Clear shift these positions down when an item is
						// removed.
						row.Cells[i].CellItemIndex = tColumn.CellItems.Add(cItem);
					}
				}
			}

		}

		/// <summary>
		/// Adds an UltraGridrow object to the collection.
		/// </summary>
		/// <param name="row">UltraGridRow type.</param>
		/// <param name="proceedTemplates"></param>
		public void Add(UltraGridRow row, bool proceedTemplates)
		{
			Add(row, proceedTemplates, true);
		}

		/// <summary>
		/// Adds an UltraGridrow object to the collection.
		/// </summary>
		/// <param name="row">UltraGridRow type.</param>
        public void Add(UltraGridRow row)
		{
			Add(row, true);
		}

		/// <summary>
		/// Adds an UltraGridrow object to the collection.
		/// </summary>
        public void Add()
		{
			if (this.Count > 0 && this[0] is GroupByRow)
				return;

			Add(new UltraGridRow(this.IsTrackingViewState));
		}

		/// <summary>
		/// Adds a UltraGridRow object to the collection complemented by a key.
		/// </summary>
		/// <param name="key">A user-supplied key for this row</param>
        public void Add(string key)
		{
			if (this.Count > 0 && this[0] is GroupByRow)
				return;

			UltraGridRow r = new UltraGridRow(this.IsTrackingViewState);
			r.Key = key;
			Add(r);
		}

		/// <summary>
		/// Inserts a UltraGridRow object in the specified index with the indicated template information.
		/// </summary>
		/// <param name="index">The 0-based index to insert at.</param>
		/// <param name="row">The row to insert.</param>
		/// <param name="proceedTemplates">Indicates whether to apply the templates to the rows if there are templates.</param>
        public void Insert(int index, UltraGridRow row, bool proceedTemplates)
		{
			if (!(row is GroupByRow))
			{
				if (this.Count > 0 && this[0] is GroupByRow)
					return;
			}

			// Only put the UltraGridRow in if it does not currently exist in the collection.
			if (this.index(row) == -1)
			{
                
				if (((IStateManager)this).IsTrackingViewState)
				{
					if (!row.IsTrackingViewState)
						((IStateManager)row).TrackViewState();
					
					// Unlike Add, the entry records the requested insert index; replaying it on
					// load inserts at that index.
					this.changes.Add(
						UltraWebGrid.CreateCollectionChangeTriplet(
						(ushort)ViewStateOperationType.Add,
						(uint)index,
						(ushort)((row is GroupByRow) ? ViewStateObjectType.GroupByRow : ViewStateObjectType.UltraGridRow)));

					row.SetDirty();
				}
			
				InternalInsert(index, row);

				if (proceedTemplates == false)
					return;

				// Until the grid has made its child controls (while the rows come back from view
				// state, say) none are made here: CreateChildControls makes the items of every row.
				if (row.Band == null || row.Band.Layout == null || row.Band.Layout.Grid == null || !row.Band.Layout.Grid.TemplateItemsCreated)
					return;

				if (row.Cells == null || row.Cells.Count <= 0)
					return;


				// proceed templates for CellTemplate
				for (int i = 0; i < row.Cells.Count; i++)
				{
					if (row.Cells[i].Column != null && row.Cells[i].Column is TemplatedColumn && ((TemplatedColumn)row.Cells[i].Column).CellTemplate != null)
					{
						TemplatedColumn tColumn = (TemplatedColumn)row.Cells[i].Column;
						CellItem cItem = new CellItem(row.Cells[i]);
						tColumn.CellTemplate.InstantiateIn(cItem);
						row.Band.Layout.Grid.Controls.Add(cItem);
						cItem.DataBind();
						row.Cells[i].CellItemIndex = tColumn.CellItems.Add(cItem);
					}
				}
			}

		}

		/// <summary>
		/// Inserts a UltraGridRow object in the specified index
		/// </summary>
		/// <param name="index">The 0-based index to insert at.</param>
		/// <param name="row">The row to insert.</param>
        public void Insert(int index, UltraGridRow row)
		{
			Insert(index, row, true);
		}

		// Removes a UltraGridrow from the collection.
		/// <summary>
		/// Removes a UltraGridrow from the collection.
		/// </summary>
		/// <param name="row">UltraGridRow type.</param>
        public void Remove(UltraGridRow row)
		{
				if (row.Selected)
				{   
					row.Selected = false;
				}

				if (row.Activated)
				{
					row.Activated = false;
				}

                foreach (UltraGridCell c in row.Cells)
				{
					if (c.Selected)
					{
						c.Selected = false;
					}
					
					if (c.Activated)
					{
						c.Activated = false;
					}

                    // Before the template item is removed, every later cell in this column across
                    // the band has its item index lowered by one. Example: removing item 2 of 5
                    // turns 3 and 4 into 2 and 3, so they still match the list after RemoveAt.
                    if (c.Column is TemplatedColumn && c.CellItemIndex != -1)
					{
						UltraGridRowsEnumerator en = this.Band.GetRowsEnumerator();
						en.Reset();
						while (en.MoveNext())
						{
							UltraGridCell cTmp = en.Current.Cells[c.Column.Index];
							if (cTmp.CellItemIndex > c.CellItemIndex) 
							{
								cTmp.CellItemIndex--;
							}
						}
                        ArrayList items = ((TemplatedColumn)c.Column).CellItems;
						this.Band.Layout.Grid.Controls.Remove((System.Web.UI.Control)items[c.CellItemIndex]);
						items.RemoveAt(c.CellItemIndex);
					}
				}

				// Child rows are cleared first, so their state is handled by their own collection.
				if (row.HasChildRows)
				{
					row.Rows.Clear();
				}

				// The index is read before InternalRemove, while the row is still in the list.
				if (((IStateManager)this).IsTrackingViewState)
					this.changes.Add(
						UltraWebGrid.CreateCollectionChangeTriplet(
							(ushort)ViewStateOperationType.Remove,
													(uint)row.Index,
						(ushort)ViewStateObjectType.UltraGridRow));

			InternalRemove(row);
		}

		/// <summary>
		/// Removes a UltraGridrow at the specified index from the collection.
		/// </summary>
		/// <param name="index">The 0 based index of where to remove the row at.</param>
        protected void RemoveAt(int index)
		{
			// An out-of-range index is ignored instead of throwing.
			if (index >= this.List.Count || index < 0)
				return;

				if (this[index].Selected)
				{   
					this[index].Selected = false;
				}

				if (this[index].Activated)
				{
					this[index].Activated = false;
				}

                foreach (UltraGridCell c in this[index].Cells)
				{
					if (c.Selected)
					{
						c.Selected = false;
					}
					
					if (c.Activated)
					{
						c.Activated = false;
					}
					
                    if (c.Column is TemplatedColumn && c.CellItemIndex != -1)
					{
						UltraGridRowsEnumerator en = this.Band.GetRowsEnumerator();
						en.Reset();
						while (en.MoveNext())
						{
							UltraGridCell cTmp = en.Current.Cells[c.Column.Index];
							if (cTmp.CellItemIndex > c.CellItemIndex) 
							{
								cTmp.CellItemIndex--;
							}
						}
                        ArrayList items = ((TemplatedColumn)c.Column).CellItems;
						this.Band.Layout.Grid.Controls.Remove((System.Web.UI.Control)items[c.CellItemIndex]);
						items.RemoveAt(c.CellItemIndex);
					}
				}

				if (this[index].HasChildRows)
				{
					this[index].Rows.Clear();
				}

				if (((IStateManager)this).IsTrackingViewState)
					changes.Add(
						UltraWebGrid.CreateCollectionChangeTriplet(
							(ushort)ViewStateOperationType.Remove,
							(uint)index,
							(ushort)ViewStateObjectType.UltraGridRow));

			InternalRemoveAt(index);
		}

		// Empties the RowsCollection.  
		/// <summary>
		/// Clears the collection.
		/// </summary>
        public void Clear()
		{
			foreach (UltraGridRow row in this)
			{
					if (row.Selected)
					{   
						row.Selected = false;
					}

					if (row.Activated)
					{
						row.Activated = false;
					}
				
                    foreach (UltraGridCell c in row.Cells)
					{
						if (c.Selected)
						{
							c.Selected = false;
						}
					
						if (c.Activated)
						{
							c.Activated = false;
						}

                        if (c.Column is TemplatedColumn && c.CellItemIndex != -1)
						{
							UltraGridRowsEnumerator en = this.Band.GetRowsEnumerator();
							en.Reset();
							while (en.MoveNext())
							{
								UltraGridCell cTmp = en.Current.Cells[c.Column.Index];
								if (cTmp.CellItemIndex > c.CellItemIndex) 
								{
									cTmp.CellItemIndex--;
								}
							}
                            ArrayList items = ((TemplatedColumn)c.Column).CellItems;
							// A grid that rebinds has cleared its controls before its rows.
							System.Web.UI.Control item = (System.Web.UI.Control)items[c.CellItemIndex];
							if (item != null && item.Parent != null)
								item.Parent.Controls.Remove(item);
							items.RemoveAt(c.CellItemIndex);
						}
					}

					if (row.HasChildRows)
					{
						row.Rows.Clear();
					}

				// One removal at index 0 is recorded per row, so replay removes the first row as
				// many times as there were rows.
				if (((IStateManager)this).IsTrackingViewState)
					changes.Add(
						UltraWebGrid.CreateCollectionChangeTriplet(
							(ushort)ViewStateOperationType.Remove,
							0,
							(ushort)ViewStateObjectType.UltraGridRow));
			}

			InternalClear();
		}

		// Finds index of a specific row
		internal int index(UltraGridRow row)
		{
			return( this.List.IndexOf(row) );
		}

		// Returns a row's next sibling.
		internal UltraGridRow nextSibling(UltraGridRow row)
		{
			int rowIndex = index(row);

			if( rowIndex == -1)
				return(null);

			// The last row has no next sibling.
			if( rowIndex >= ( this.Count - 1) )
				return null;
			
			return (UltraGridRow)(this.List[ rowIndex + 1]);
		}

		// Returns a row's previous sibling.
		internal UltraGridRow prevSibling(UltraGridRow row)
		{
			int rowIndex = index(row);

			if( rowIndex == -1 )
				return(null);

			if ( rowIndex == 0 )
				return(null);

			return (UltraGridRow)(this.List[ rowIndex - 1 ]);
		}

		// Uses the Depth First method to find the next row in this row collection/tree.
		// This takes the passed in UltraGridRow and rapidly searches for the next
		// UltraGridRow, which could be in this the same RowsCollection, or a 'deeper'
		// UltraGridRow in a subsequent RowsCollection.
		/// <summary>
		/// Obtains a pointer to a row using the last row as the base for search.
		/// </summary>
		/// <param name="ndSearch">Last row used for searching for the next row.</param>
		/// <returns></returns>
		public UltraGridRow GetNextRowDepthFirst(UltraGridRow ndSearch)
		{
			UltraGridRow ndRet = null;
			UltraGridRow ndNextSibling = null;


			if (ndSearch == null)
			{
				throw new System.ArgumentNullException("ndSearch", SR.GetString("LE_NullSearchRow"));				
			}

			// Depth-first order: first child, then next row, then the next row of the nearest
			// ancestor that has one.
			ndRet = ndSearch.FirstRow; 
			if ( ndRet == null )
			{
				ndRet = ndSearch.NextRow;

				if ( ndRet == null )
				{
				ndRet = ndSearch;

				while ( ndRet.ParentRow != null && ndNextSibling == null)
				{
					ndRet = ndRet.ParentRow;
					ndNextSibling = ndRet.NextRow;
				}

				if (ndNextSibling != null)
					return(ndNextSibling);

				// Reaching a top-level row with no next row ends the walk and returns null.
				if (ndRet.Level == 0 && ndRet.NextRow == null)
					return(null);
			}
			}

			return(ndRet);
		}

		// Uses the Depth First method to find the previous row in this row collection/tree.
		// This takes the passed in UltraGridRow and rapidly searches for the previous
		// UltraGridRow, which could be in this the same RowsCollection, or a 'deeper'
		// UltraGridRow in a subsequent RowsCollection.
		/// <summary>
		/// Obtains a pointer to a row based on the last row immediately previous to the row passed in.
		/// </summary>
		/// <param name="pdSearch">The last row obtained.</param>
		/// <returns></returns>
		public UltraGridRow GetPreviousRowDepthFirst(UltraGridRow pdSearch)
		{
			UltraGridRow ndRet = null;

			if (pdSearch == null)
			{
				throw new System.ArgumentNullException("pdSearch", SR.GetString("LE_NullSearchRow"));				
			}
			ndRet = pdSearch.PrevRow;

			// Walks down to the deepest last descendant of the previous sibling; with no previous
			// sibling, the parent is the previous row.
			while (ndRet != null && ndRet.HasChildRows) 
			{
				ndRet = ndRet.Rows[ ndRet.Rows.Count - 1 ];
			}

			if ( ndRet == null)
			{
				ndRet = pdSearch.ParentRow;
			}

			return(ndRet);
		}

		/// <summary>
		/// Orders the rows by the band's sorted columns (UltraGridRow.CompareTo).
		/// </summary>
		internal void Sort(bool caseSensitive)
		{
			this.bCaseSensitive = caseSensitive;
			if (this.Count < 2 || this.Band == null || this.Band.SortedColumns.Count == 0)
				return;
			int[] order = new int[this.Count];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			quickSort(order, 0, order.Length - 1);
			object[] rows = new object[order.Length];
			for (int i = 0; i < order.Length; i++)
				rows[i] = this[order[i]];
			for (int i = 0; i < rows.Length; i++)
				this.InnerList[i] = rows[i];
		}

		private void quickSort(int[] array, int left, int right)
		{
			int i = left,
				j = right;

            int t;
			UltraGridRow pivot;

			// The array holds row indices; sorting reorders the indices and leaves the rows in
			// place.
			pivot = this[ array[(left+right)/2] ];

			do 
			{ 
				while ( (this[ array[i] ] ).CompareTo( pivot) < 0 && (i < right) ) 
				{
					i++;
				}

				while ( (this[ array[j] ] ).CompareTo( pivot) > 0 && (j > left) ) 
				{
					j--;
				}

				if (i <= j)
				{   
					t = array[i];     
					array[i] = array[j];     
					array[j] = t;     
					i++; 
					j--;
				}

			} while (i <= j);

			if (left < j) 
			{
				quickSort(array, left, j);
			}

			if (i < right)
			{
				quickSort(array, i, right);
			}
		}
		
		/// <summary>
		/// Returns all footer text assembled for streaming since it is set a few possible ways.
		/// </summary>
		/// <param name="columnKey">UltraGridColumn Key</param>
		/// <returns></returns>
		public string GetFooterText(string columnKey)
		{
            if (Band.Columns.FromKey(columnKey) != null)
				return GetFooterText(Band.Columns.FromKey(columnKey).Index);
			else
				return string.Empty;
		}

		/// <summary>
		/// Returns all footer text assembled for streaming since it is set a few possible ways.
		/// </summary>
		/// <param name="columnNo">Integer Index of UltraGridColumn</param>
		/// <returns></returns>
		public string GetFooterText(int columnNo)
		{
			UltraGridColumn column = this.Band.Columns[columnNo];

			if (column == null)
				return string.Empty;
			
			// To use a UltraGridColumn key.
			if (column.Key != null && column.Key.Length > 0 && this.footerTexts != null && this.footerTexts[column.Key] != null)
			{
                return (string) this.footerTexts[column.Key];
			}
					
			// To use use a string with a Column Index attached.
			string strColumnName = "Column " + columnNo.ToString();
			if (this.footerTexts != null && this.footerTexts[strColumnName] != null)
			{
				return (string)this.footerTexts[strColumnName];	
			}

			// Last possible place, the designer footer text if nothing else was specified prior.
			string footerText = column.FooterText;

			if (footerText == null)
				footerText = string.Empty;

			// User specified footer is not there, so our default summary footer logic.
            string columnFooterSummary = RenderDHTMLGrid.ColumnFooterSummary(this, column, column.FooterTotal);

			string sTotalFooter = string.Empty;
			// When both are present they are joined with one space, for example "Total" and "42"
			// give "Total 42".
			if ( footerText.Length!=0 && columnFooterSummary.Length!=0 ) 
			{
                sTotalFooter = footerText + " " + columnFooterSummary;
			} 
			else if ( footerText.Length!=0 )
			{
				sTotalFooter = footerText;
			} 
			else if ( columnFooterSummary.Length!=0 ) 
			{
				sTotalFooter = columnFooterSummary;
			}

			return sTotalFooter;
		}

		/// <summary>
		/// Sets all footer text of the specified column.  This footer text will be overridden if the AggregatesRow string exists in the Text portion of the FooterTotal property.
		/// </summary>
		/// <param name="columnKey">UltraGridColumn Key</param>
		/// <param name="footerText">Footer Text String</param>
		public void SetFooterText(string columnKey, string footerText)
		{
			// Create hashtable if not defined.
			if (this.footerTexts == null)
				this.footerTexts = new Hashtable();
					
			// To use a UltraGridColumn key.
			footerTexts[columnKey] = footerText;
		}

		/// <summary>
		/// Sets all footer text of the specified column.  This footer text will be overridden if the AggregatesRow string exists in the Text portion of the FooterTotal property.
		/// </summary>
		/// <param name="columnNo">UltraGridColumn Key</param>
		/// <param name="footerText">Footer Text String</param>
		public void SetFooterText(int columnNo, string footerText)
		{
			// Retrieve the desired UltraGridColumn
			UltraGridColumn column = this.Band.Columns[columnNo];

			if (column == null)
				return;

			string strColumnName = column.Key;
			
			// A column with no key is stored as "Column n", the same name GetFooterText looks up
			// for that index.
			if (strColumnName == null || strColumnName.Length == 0)
				strColumnName = "Column " + columnNo.ToString();
			
			// Cannot set nulls as footer text.
			if (footerText == null || footerText.Length == 0)
				return;

            SetFooterText(strColumnName, footerText);
		}

		private bool _isTrackingViewState = false;

		/// <summary>
		/// Gets a value that indicates whether the server control will track changes to its view state so that they can be stored in the StateBag object for the control. Inherited from Component.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get {return _isTrackingViewState;}
			set {_isTrackingViewState = value;}
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return IsTrackingViewState;}
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

            object[] subset = (object[])savedState;
            // Saved state must have exactly three parts: change list, per-row state and footer
            // texts; any other shape is ignored.
            if (subset.Length != 3)
                return;

			// Changes are replayed in recorded order before row state is loaded, so the row
			// indices in the saved state line up with the rebuilt list.
			if (subset[0] != null)
			{
				ArrayList changes = (ArrayList)subset[0];
				for (int i = 0; i < changes.Count; i ++)
				{
					ushort nOperation = UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet((ulong)changes[i]);
					int nIndex = (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet((ulong)changes[i]);
					ushort nObjectType = UltraWebGrid.GetObjectTypeFromCollectionChangeTriplet((ulong)changes[i]);

					if (nOperation == (ushort)ViewStateOperationType.Add)
					{
						// If this indeed is an "append to end" operation, go ahead and perform it as an 
						// add and not an insert.  This is slightly faster.
						if (nIndex == this.Count)
						{
							this.Add(
								(nObjectType == (ushort)ViewStateObjectType.UltraGridRow) ? 
									new UltraGridRow(((IStateManager)this).IsTrackingViewState) : 
									new GroupByRow(((IStateManager)this).IsTrackingViewState)
								);
						}
						else
						{
							this.Insert(nIndex, 
								(nObjectType == (ushort)ViewStateObjectType.UltraGridRow) ? 
									new UltraGridRow(((IStateManager)this).IsTrackingViewState) :
									new GroupByRow(((IStateManager)this).IsTrackingViewState) 
								);
						}
					}
					else if (nOperation == (ushort)ViewStateOperationType.Remove)
						this.RemoveAt(nIndex);
				}
			}

			if (subset[1] != null)
			{
				ArrayList savedRows = (ArrayList)subset[1];

				// Remember that we have to recreate the changes against a row that was previously 
				// persisted on the previous request...thus the trackviewstate call right after obtaining
				// the row.
				for (int i = 0; i < savedRows.Count; i ++)
				{
					if (savedRows[i] != null)
					{
						// Each entry belongs to the row at the same position; null entries mark
						// rows with no changes.
						((IStateManager)this[i]).LoadViewState(savedRows[i]);
					}
				}
			}

			if ( subset[2] != null ) 
			{
				this.footerTexts = (Hashtable)subset[2];
			}
		}

		void IStateManager.TrackViewState()
		{
			// The change list is cleared only when tracking starts, so changes made while already
			// tracking are kept.
			if (!_isTrackingViewState)
				changes.Clear();
			
			_isTrackingViewState = true;

			foreach (UltraGridRow row in this.InnerList)
			{
				((IStateManager)row).TrackViewState();
			}
		}

		object IStateManager.SaveViewState()
		{
            object[] subset = new object[3];
			
			if (changes.Count > 0)
				subset[0] = changes;

			bool bRowValues = false;
			
			ArrayList rowState = new ArrayList(this.Count);
			
			// Loop through every single row for this collection...each of those in turn
			// can have "history changes".
			for (int i = 0; i < this.Count; i ++)
			{
				UltraGridRow row = (UltraGridRow)this.List[i];
				object rowChanges = ((IStateManager)row).SaveViewState();

				if (rowChanges != null)
					bRowValues = true;

				rowState.Add(rowChanges);
			}

			// If there is even one array that is non-null, set the final state to the array of rows.
			if (rowState.Count > 0)
			{
				// Row state is saved only if at least one row returned something; otherwise the
				// slot stays null.
				if (bRowValues)
					subset[1] = rowState;
			}

			if ( this.footerTexts != null ) 
			{
				subset[2] = this.footerTexts;
			}

			// Null is returned when nothing changed, so an unchanged collection adds nothing to
			// view state.
			if (subset[0] != null || 
				subset[1] != null ||
				subset[2] != null)
				return(subset);

			return(null);
		}

		// Creates and returns a newly populated RowsCollection from a RowEnumerator
		internal static RowsCollection CreateFromRowEnumerator(UltraGridRowsEnumerator source)
		{
			// Create the new RowsCollection
			RowsCollection rows = new RowsCollection();

			// Start from the beginning
			source.Reset();

			// When retrieving the RowsCollection from this one, do not look for templates
			// and also the cell collection has already been instantiated.
			while (source.MoveNext())
			{
				// Templates are not applied and cells are not padded, because the source rows
				// already have their cells.
				rows.Add(source.Current, false, false);
			}

			return rows;
		}

		// Helper for InternalTraverseRows
		// This returns 'false' if the enumeration should be terminated, and 'true' otherwise
		internal bool InternalTraverseRowsHelper(IUltraGridExporter exporter)
		{
			// A hidden band is skipped, but the walk continues with other bands.
			if (this.Band.Hidden) return true;

			for (int i = 0, c = this.Count; i < c; i++)
			{
				UltraGridRow row = this[i];

				ProcessRowParams prmProcessRow;
				prmProcessRow = new ProcessRowParams();

				exporter.ProcessRow(row, ref prmProcessRow);

				if (prmProcessRow.TerminateExport)
					return false;

				if (!prmProcessRow.SkipDescendants)
					if (row.HasChildRows)
						if (!row.Rows.InternalTraverseRowsHelper(exporter))
							return false;

				// The rows after this one in the same collection are skipped; the walk goes on
				// with the parent's next sibling.
				if (prmProcessRow.SkipSiblings)
					break;
			}

			return true;
		}
    }
}
