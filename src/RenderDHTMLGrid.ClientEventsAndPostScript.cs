/*
 * Generates the client-side JavaScript that the DHTML grid needs at startup.
 * RenderClientSideEventsArray writes a table of client event handler names, each paired with a 0/1
 * flag. RenderPostJavaScript builds one startup script. That script initializes the client grid
 * object and re-applies the server's selected rows, cells and columns, its expanded rows, its
 * active row or cell, its scroll offsets and its sort state. It then marks the grid as loaded and
 * fires InitializeLayout. ComposeExpandedRowsInfo walks the row tree recursively to gather the IDs
 * of expanded rows, limited to the current page when paging is managed internally.
 */
using System.Text;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region RenderDHTMLGrid class		
	/// <summary>
	///	Contains rendering logic for ultragrid webcontrol 
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		# region RenderDHTMLGrid.RenderClientSideEventsArray method implementation

		/// <summary>
        /// renders JavaScript for ClientSideEventsArray array
		/// </summary>
		protected override void RenderClientSideEventsArray()
		{
			// The array is named igtbl_ plus the layout name, so each grid on a page gets its own
			// events variable.
			iwl("igtbl_" + this.lo.Name + "_Events = [");
			this.indent();
			iwl("// AfterCellUpdate, AfterColumnMove, AfterColumnSizeChange, AfterEnterEditMode, AfterExitEditMode, AfterRowActivate, AfterRowCollapsed, AfterRowDeleted, AfterRowTemplateClose, AfterRowTemplateOpen, AfterRowExpanded, AfterRowInsert, AfterRowSizeChange, AfterSelectChange, AfterSortColumn, BeforeCellChange, BeforeCellUpdate, BeforeColumnMove, BeforeColumnSizeChange, BeforeEnterEditMode, BeforeExitEditMode, BeforeRowActivate, BeforeRowCollapsed, BeforeRowDeleted, BeforeRowTemplateClose, BeforeRowTemplateOpen, BeforeRowExpanded, BeforeRowInsert, BeforeRowSizeChange, BeforeSelectChange, BeforeSortColumn, ClickCellButton, CellChange, ColumnDrag, DblClick, EditKeyDown, EditKeyUp, InitializeLayout, InitializeRow, KeyDown, KeyUp, MouseDown, MouseOver, MouseOut, MouseUp, TemplateUpdateCells, TemplateUpdateControls, ValueListSelChange");
			this.wi();	

			// Each entry is a two-element array literal: {0} is the handler name string and {1} is
			// a 0/1 flag; the trailing comma separates it from the next entry.
			string itemBase = "[\"{0}\", {1}],";
			
			// The flag is 1 only when the grid reports that the matching server-side event is
			// handled; a constant 0 means the client never sets the flag for that event.
			this.wf(itemBase, lo.ClientSideEvents.AfterCellUpdateHandler,  lo.Grid.UpdateCellHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterColumnMoveHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.AfterColumnSizeChangeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.AfterEnterEditModeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.AfterExitEditModeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowActivateHandler, lo.Grid.ActiveRowChangeHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowCollapsedHandler,  lo.Grid.CollapseRowHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowDeletedHandler,  lo.Grid.DeleteRowHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowTemplateCloseHandler,  0); // just part of template rendering mode
			this.wf(itemBase, lo.ClientSideEvents.AfterRowTemplateOpenHandler,  0);  // just part of template rendering mode
			this.wf(itemBase, lo.ClientSideEvents.AfterRowExpandedHandler,  lo.Grid.ExpandRowHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowInsertHandler,  lo.Grid.AddRowHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.AfterRowSizeChangeHandler,  0); // there is no sizing
			// One client AfterSelectChange event covers three server events, so the flag is 1 if
			// any of cell, column or row selection changes is handled.
			this.wf(itemBase, lo.ClientSideEvents.AfterSelectChangeHandler,  ( lo.Grid.SelectedCellsChangeHandled() ||  lo.Grid.SelectedColumnsChangeHandled() ||  lo.Grid.SelectedRowsChangeHandled()  ) ? 1 : 0 );
			this.wf(itemBase, lo.ClientSideEvents.AfterSortColumnHandler,  lo.Grid.SortColumnHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeCellChangeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeCellUpdateHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeColumnMoveHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeColumnSizeChangeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeEnterEditModeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeExitEditModeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowActivateHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowCollapsedHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowDeletedHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowTemplateCloseHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowTemplateOpenHandler,  0); // just part of template rendering mode
			// BeforeRowExpanded is flagged only for LoadOnDemand.Manual or LoadOnDemand.Automatic;
			// every other mode yields 0.
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowExpandedHandler,  lo.LoadOnDemand != LoadOnDemand.Manual && lo.LoadOnDemand != LoadOnDemand.Automatic ? 0 : 1);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowInsertHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeRowSizeChangeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeSelectChangeHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.BeforeSortColumnHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.ClickCellButtonHandler,  lo.Grid.ClickCellButtonHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.CellChangeHandler,  lo.Grid.ActiveCellChangeHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.CellClickHandler,  0); // accomplished by ClientOnClick for cells 
			this.wf(itemBase, lo.ClientSideEvents.ColumnDragHandler,  0); // isn't used
			this.wf(itemBase, lo.ClientSideEvents.ColumnHeaderClickHandler,  0); // accomplished by ClientOnClick for column headers 
			this.wf(itemBase, lo.ClientSideEvents.DblClickHandler,  lo.Grid.DblClickHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.EditKeyDownHandler,  0); // can be added via InitializeCell (and others)
			this.wf(itemBase, lo.ClientSideEvents.EditKeyUpHandler,  0);  // can be added via InitializeCell (and others)
			this.wf(itemBase, lo.ClientSideEvents.InitializeLayoutHandler,  0);  // only used internally for OutlookGroupBy
			this.wf(itemBase, lo.ClientSideEvents.InitializeRowHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.KeyDownHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.KeyUpHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.MouseDownHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.MouseOverHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.MouseOutHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.MouseUpHandler,  lo.Grid.ClickHandled() ? 1 : 0);
			this.wf(itemBase, lo.ClientSideEvents.RowSelectorClickHandler,  0);
			this.wf(itemBase, lo.ClientSideEvents.TemplateUpdateCellsHandler,  0);  
			this.wf(itemBase, lo.ClientSideEvents.TemplateUpdateControlsHandler,  0);
			// The final entry uses the format without a trailing comma so the literal closes
			// cleanly before the "];" written below.
			this.wf("[\"{0}\", {1}]", lo.ClientSideEvents.ValueListSelChangeHandler,  0); //  default behavior is enough  
			
			this.outdent();
			iwl("];");		// end of " = [ ";		
		}

		#endregion//RenderDHTMLGrid.RenderClientSideEventsArray method implementation
		
		# region RenderDHTMLGrid.RenderPostJavaScript method implementation

		/// <summary>
		/// Renders JavaScript array
		/// <code>
		/// var o+ID = igtbl_initGrid("ID");
		/// if (o+ID_selRows!=null) 
		/// {
		/// 	for (i=0;i &lt; o+ID_selRows.length;i++)
		/// 		igtbl_selectRow("+ID+",o+ID_selRows[i]);
		/// }
		/// if (o+ID_selCells!=null) 
		/// {
		/// 	for (i=0;i &lt; o+ID_selCells.length;i++)
		/// 		igtbl_selectCell("+ID+",o+ID_selCells[i]);
		/// };
		/// o+ID.GridIsLoaded = true;
		/// </code>		
		/// </summary>
		protected override void RenderPostJavaScript()
		{
            // Emits nothing when there is no first band, the first band has no columns, or
            // ReadOnly is anything other than ReadOnly.NotSet, so none of the client state below
            // is restored in those cases.
            if (lo.Grid.Bands.Count == 0 || lo.Grid.Bands[0].Columns == null || lo.Grid.Bands[0].Columns.Count == 0 || lo.ReadOnly != ReadOnly.NotSet)
                return; 

			// All script text is collected here first and then either registered as a startup
			// script or stored on the grid, depending on DropDownCombo at the end.
			StringBuilder  jsCode = new StringBuilder();
			
			iwl(jsCode, "<script language=\"javascript\"> <!--");
			indent();
			
			// first of all we must initialize our grid
			this.iwl(jsCode, "var o" + lo.Name + " = igtbl_initGrid(\"" + lo.Name + "\");");

			// selected rows
			if (lo.SelectedRows.Count > 0)
			{
				StringBuilder   jsRows = new StringBuilder("");

				jsRows.Append("var o" + lo.Name + "_selRows=[");

				for (int i=0; i<lo.SelectedRows.Count;i++)
				{
					UltraGridRow    row = lo.SelectedRows[i];

					// Rows of band 0 are kept only when paging is off or the row is on the current
					// page; rows of child bands always pass this test and are then checked for
					// visibility.
					if (row.Band.Index != 0 || !lo.Pager.AllowPaging || lo.Pager.PageOfRow(row, lo.EnableInternalRowsManagement) == lo.Pager.CurrentPageIndex)
					{
						if (row.IsVisible())
						{
							if (row is GroupByRow)
							{
								// Group-by rows get their level from GetRowLevel with the second
								// argument true and use the "gr" prefix; ordinary rows use "r",
								// giving IDs such as Name + "r" + level.
								string  rowLevel = GetRowLevel(row, true);
								
								jsRows.Append("\"" + lo.Name + "gr" + rowLevel + "\"");
							}
							else
							{
								string  rowLevel = GetRowLevel(row);

								jsRows.Append("\"" + lo.Name + "r" + rowLevel + "\"");
							}

							// The comma is decided by position in the whole SelectedRows
							// collection, not by how many rows have been kept so far.
							if (i < lo.SelectedRows.Count-1)
								jsRows.Append(",");
						}
					}
				} // for(...)

				jsRows.Append("];");

				iwl(jsCode, jsRows.ToString());
				
				// The emitted loop calls igtbl_selectRow once for each ID in the _selRows array.
				this.iwl(jsCode, "for(i=0;i<o" + lo.Name + "_selRows.length;i++)");
				indent();
				this.iwl(jsCode, "igtbl_selectRow(\"" + lo.Name + "\",o" + lo.Name + "_selRows[i]);");
				outdent();
			} // if (lo.SelectedRows.Count>0)

			// selected cells
			if (lo.SelectedCells.Count > 0)
			{
				StringBuilder   jsCells = new StringBuilder("");

				jsCells.Append("var o" + lo.Name + "_selCells=[");

				for (int i=0; i<lo.SelectedCells.Count;i++)
				{
					UltraGridCell   cell = lo.SelectedCells[i];

					// Cells follow the same page and visibility filter as rows, applied to the
					// cell's owning row.
					if (cell.Row.Band.Index != 0 || !lo.Pager.AllowPaging || lo.Pager.PageOfRow(cell.Row, lo.EnableInternalRowsManagement) == lo.Pager.CurrentPageIndex)
					{
						if (cell.Row.IsVisible())
						{
							string		  rowLevel = GetRowLevel(cell.Row);

							// Cell IDs combine the "rc" prefix, the row level and the column
							// index, e.g. grid "G", row level "0_3", column 2 gives "Grc0_3_2".
							jsCells.Append("\"" + lo.Name + "rc" + rowLevel + "_" + cell.Column.Index.ToString() + "\"");
					
							if (i < lo.SelectedCells.Count-1)
								jsCells.Append(",");
						}
					}
				} // for

				jsCells.Append("];");

				iwl(jsCode, jsCells.ToString());
				
				this.iwl(jsCode, "for(i=0;i<o" + lo.Name + "_selCells.length;i++)");
				indent();
				this.iwl(jsCode, "igtbl_selectCell(\"" + lo.Name + "\",o" + lo.Name + "_selCells[i]);");
				outdent();
			} // if(lo.SelectedCells.Count>0)

			// selected columns
			if (lo.SelectedColumns.Count > 0)
			{
				StringBuilder   jsColumns = new StringBuilder("");


				jsColumns.Append("var o" + lo.Name + "_selColumns=[");

				for (int i=0; i<lo.SelectedColumns.Count;i++)
				{
					UltraGridColumn   col = lo.SelectedColumns[i];

					// Server-only columns are skipped entirely, so no client ID is emitted for
					// them.
					if (!col.ServerOnly)
					{
						// Column IDs carry band index and column index, e.g. "Gc_1_4" for column 4
						// of band 1.
						jsColumns.Append("\"" + lo.Name + "c_" + col.Band.Index.ToString() + "_" + col.Index.ToString() + "\"");
					
						if (i < lo.SelectedColumns.Count-1)
							jsColumns.Append(",");
					}
				} // for

				jsColumns.Append("];");

				iwl(jsCode, jsColumns.ToString());
				
				this.iwl(jsCode, "for(i=0;i<o" + lo.Name + "_selColumns.length;i++)");
				indent();
				this.iwl(jsCode, "igtbl_selectColumn(\"" + lo.Name + "\",o" + lo.Name + "_selColumns[i]);");
				outdent();				
			} // if(lo.SelectedColumns.count>0)

			// expanded rows
			string  rows;
			
			// The result is a comma-separated list of quoted row IDs, or empty when no visible row
			// in range is expanded, in which case nothing about expansion is emitted.
			rows = ComposeExpandedRowsInfo(this.lo.Rows, "").ToString();

			if (rows.Length > 0)
			{
				this.iwl(jsCode, "var o" + lo.Name + "_expRows=[" + rows + "];");
			
				this.iwl(jsCode, "for(i=0;i<o" + lo.Name + "_expRows.length;i++)");
				iwl(jsCode, "{");
					indent();
					this.iwl(jsCode, "var row=igtbl_getElementById(o" + lo.Name + "_expRows[i]);");
					// Each listed ID is recorded as true in the client grid's ExpandedRows map.
					this.iwl(jsCode, "o" + lo.Name + ".ExpandedRows[o" + lo.Name + "_expRows[i]]=true;");
					outdent();
				iwl(jsCode, "}");
			}
			
			UltraGridRow    activeRow;

			// When no row is active but a cell is, the cell's row stands in as the active row so
			// the cell can still be restored.
			activeRow = lo.ActiveRow;
			if (activeRow == null  &&  lo.ActiveCell != null )
				activeRow = lo.ActiveCell.Row;

			// The same page filter as for selections applies; a row with no Band is skipped, so
			// Band is checked before Band.Index is read.
			if (activeRow != null  &&  activeRow.Band != null  && (activeRow.Band.Index != 0 || !lo.Pager.AllowPaging || lo.Pager.PageOfRow(activeRow, lo.EnableInternalRowsManagement) == lo.Pager.CurrentPageIndex) )
			{
				string  rowLevel = GetRowLevel(activeRow);
				
				
				// lastSelectedRow uses the "gr" prefix for group-by rows, while the row activation
				// calls below use "sgr".
				this.iwl(jsCode, "o" + lo.Name + ".lastSelectedRow=\"" + lo.Name + 
					((activeRow is GroupByRow) ? "gr" : "r") + rowLevel + "\";");
				
                if (lo.ActiveCell != null)
                {
                    // The cell index comes from the active cell's position in the row's Cells
                    // collection, which matches the column-index suffix used for cell IDs above.
                    string			cellID	= this.lo.Name + "rc" + rowLevel + "_" + activeRow.Cells.IndexOf(lo.ActiveCell).ToString();

			        // The emitted script checks that the cell element exists before activating and
			        // scrolling to it, so a cell that is not on the client page is ignored.
			        this.iwl(jsCode, "if(igtbl_getElementById('" + cellID + "'))");
                    this.iwl(jsCode, "{");
                        indent();
                        this.iwl(jsCode, "igtbl_setActiveCell('" + lo.Name + "',igtbl_getElementById(\"" + cellID + "\"));");
                        this.iwl(jsCode, "igtbl_scrollToView('" + lo.Name + "',igtbl_getElementById(\"" + cellID + "\"));");

                        // For button columns the cell's button is also shown on the client, using
                        // the same cell ID as above.
                        if (lo.ActiveCell.Column.Type == ColumnType.Button)
				        {	// activate cell button
					        this.iwl(jsCode, "igtbl_showColButton('" + lo.Name + "',igtbl_getElementById(\"" + lo.Name   + "rc" + rowLevel + "_" + activeRow.Cells.IndexOf(lo.ActiveCell).ToString() + "\"));");
				        }
                        
                        outdent();
                    this.iwl(jsCode, "}");
                }
				else
				{   
					// Activate row without cell

					this.iwl(jsCode, "igtbl_setActiveRow('" + lo.Name + "',igtbl_getElementById(\"" + lo.Name   + 
						((activeRow is GroupByRow) ? "sgr" : "r") + 
						rowLevel + "\"));");

					this.iwl(jsCode, "igtbl_scrollToView('" + lo.Name + "',igtbl_getElementById(\"" + lo.Name   + 
						((activeRow is GroupByRow) ? "sgr" : "r") + 
						rowLevel + "\"));");
				}

				// When the active row's band has an add-new row, the script also sets the new-row
				// image on that add-new row's element.
				if (activeRow.Band.addNewRow != null)
				{	// activate AddNewRow image
					this.iwl(jsCode, "igtbl_setNewRowImg('" + lo.Name + "',igtbl_getElementById(\"" + lo.Name + "r" + GetRowLevel(activeRow.Band.addNewRow) + "\"));");
				}
			}
            
			// horizontal scrollbar
			if (this.lo.scrollLeft > 0)
				this.iwl(jsCode, "o" + lo.Name + ".Element.parentNode.scrollLeft=" + lo.scrollLeft + ";");
				
			// vertical scrollbar
			if (this.lo.scrollTop > 0)
				this.iwl(jsCode, "o" + lo.Name + ".Element.parentNode.scrollTop=" + lo.scrollTop + ";");

			// Sorted column IDs are joined into one string, each followed by ";", e.g.
			// "Gc_0_2;Gc_1_0;" for column 2 of band 0 and column 0 of band 1.
			StringBuilder	jsSortedColumnIds = new StringBuilder();
			
			for (int i=0;i<lo.Bands.Count;i++)
			{	// go by all bands
				for (int j=0;j<lo.Bands[i].SortedColumns.Count;j++)
				{	// go by all columns
					int   colIndex = lo.Bands[i].Columns.IndexOf(lo.Bands[i].SortedColumns[j]);

					// A sorted column not found in its band's Columns (IndexOf returns -1) is left
					// out.
					if (colIndex != -1)
						jsSortedColumnIds.Append(lo.Name + "c_" + i.ToString()  + "_" + colIndex.ToString() + ";");
				}
			}
			
			if (jsSortedColumnIds.Length > 0)
			{	// add sorted columns to SortedColumns array of the client grid
				this.iwl(jsCode, "o" + lo.Name + ".addSortColumn('" + jsSortedColumnIds.ToString() + "');");
			}

			// Client sorting is switched off on the client only when enableClientSideSorting is
			// set and allowClientSort is not.
			if (this.enableClientSideSorting && !allowClientSort)
					this.iwl(jsCode, "o" + lo.Name + ".ClientSortEnabled=false;");


			// and finally let client side know that grid is loaded
			this.iwl(jsCode, "o" + lo.Name + ".GridIsLoaded=true;");

			// InitializeLayout is fired after GridIsLoaded is set, so client handlers see a fully
			// loaded grid.
			this.iwl(jsCode, "igtbl_fireEvent(\'" + lo.Name + "\',o" + lo.Name + ".Events.InitializeLayout,'(\"" + lo.Name + "\");');");

			outdent();
			
			iwl(jsCode, "--> </script>");

			// A normal grid registers the script as a page startup script under the key Name +
			// "_startup"; in drop-down combo mode the builder is stored in RenderedPostJavaScript
			// instead.
			if (!lo.Grid.DropDownCombo)
				lo.Grid.Page.RegisterStartupScript(lo.Name + "_startup", jsCode.ToString());
			else
				lo.Grid.RenderedPostJavaScript = jsCode;
		}
		
		#endregion//RenderDHTMLGrid.RenderPostJavaScript method implementation
		
		#region ComposeExpandedRowsInfo method
		
		/// <summary>
		/// Recursive: rowsInfo carries the IDs gathered so far, and each call returns a builder
		/// holding those IDs plus any found in this collection and its descendants.
		/// </summary>
		private StringBuilder ComposeExpandedRowsInfo(RowsCollection rows, string rowsInfo)
		{
			int					startIndex		 = 0;
			// An endIndex of -1 means no range limit, so every row in the collection is examined.
			int					endIndex		 = -1;
			int					pageSize		 = 10;

			StringBuilder		currentRowsInfo   = new StringBuilder(rowsInfo);

			// Only the top-level collection, whose Owner is null, is limited to the current page;
			// child collections are always scanned in full.
			bool				isRootRows		= rows.Owner == null;

			if (isRootRows  &&  this.lo.Pager.AllowPaging  &&  this.lo.EnableInternalRowsManagement)
			{	// get range of visible rows

				int		pageIndex = this.lo.Pager.CurrentPageIndex; 

				pageSize		= this.lo.Pager.PageSize;

				// This assumes a 1-based page index: page 3 with PageSize 10 gives startIndex 20
				// and endIndex 30, so rows 20 through 29 are examined.
				startIndex		= (pageIndex - 1) * pageSize;

                // With custom paging, the range starts at index 0 but still spans PageSize rows.
                if (this.lo.Pager.AllowCustomPaging)
                    startIndex = 0;

				endIndex		= startIndex + pageSize;
			}
			
			for (int i=0;i<rows.Count;i++)
			{
				if ((i >= startIndex && i < endIndex) || endIndex == -1)
				{

                    // Only rows that are both expanded and visible are added; group-by rows use
                    // the "sgr" prefix and other rows use "r".
                    if (rows[i].Expanded && rows[i].IsVisible() )
                        {
                            string		rowLevel = GetRowLevel(rows[i], true);
				
                            // A comma is added only when the builder already holds text, so the
                            // first ID has no leading separator.
                            currentRowsInfo.Append((currentRowsInfo.Length > 0 ? "," : "") + QUOTE + this.lo.Name + (rows[i] is GroupByRow ? "sgr" : "r") + rowLevel + QUOTE);
                        }
				
					// Children are visited even if their parent was not added, for example an
					// expanded but hidden row, and the accumulated string is passed on and
					// replaced by the returned builder.
					if (rows[i].Rows.Count > 0)
						currentRowsInfo = ComposeExpandedRowsInfo(rows[i].Rows, currentRowsInfo.ToString()); 
				}
			}
			
            return currentRowsInfo;
		}
		
		#endregion
	}
	#endregion//RenderDHTMLGrid class		
}
