/*
 * Builds the HTML fragments and script references the DHTML grid renderer emits for cells,
 * group-by rows and client script. RenderCellPreArea writes the attributes of a cell's opening
 * tag: id, merge or span extents, style, editing and value hints and a tooltip. RenderCellButton
 * and RenderCellCheckbox return the markup for button and checkbox cells, tagged with class names
 * built from the grid name and band and column indexes. RenderGeneralJavaScript registers script
 * include tags on the page depending on read-only level, browser and feature settings, and it sets
 * the enableClientSideSorting and addNewIncl fields as it goes. RenderSpecificJavaScript writes
 * the inline script block of grid, band, column and event arrays, but only for a grid that is not
 * read-only.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{

        /// <summary>
        /// Returns an input button for the cell, labelled with the cell text made browser-friendly;
        /// clicks call igtbl_colButtonClick with the grid name, and tabindex=-1 keeps the button
        /// out of the tab order.
        /// </summary>
        protected virtual string RenderCellButton(UltraGridCell cell)
        {
            string styleAttribute;
            // For the BrowserTarget.IE5 target, a button whose column style sets an explicit width
            // or height gets no style attribute at all.
            if ((lo.Browser == BrowserTarget.IE5) && (cell.Column.HasCellButtonStyle && ((!cell.Column.CellButtonStyle.Width.IsEmpty) || (!cell.Column.CellButtonStyle.Height.IsEmpty))))
            {
                styleAttribute = "";
            }
            else
            {
                // Otherwise each dimension the column style leaves empty is stretched to fill the
                // cell; for example, a set width and an empty height give style='height:100%;'.
                styleAttribute = concat(new string[] { " style='", (cell.Column.CellButtonStyle.Width.IsEmpty) ? "width:100%;" : "", (cell.Column.CellButtonStyle.Height.IsEmpty) ? "height:100%;" : "", "'" });
            }
            // The class attribute is only written when the column has a cell button style: any
            // CssClass followed by a space, then the grid name, band index and column index joined
            // by DASH and ending in cellButtonClassStr.
            return concat(new string[] { "<input type=button", styleAttribute, " value='", cell.Column.ConvertToBrowserFriendly(cell.GetText()), "' onclick=\"igtbl_colButtonClick(event,'", lo.Name, "');\"", !cell.Column.HasCellButtonStyle ? "" : concat(new string[] { " class='", (cell.Column.CellButtonStyle.CssClass.Length > 0) ? concat(new string[] { cell.Column.CellButtonStyle.CssClass, " " }) : "", lo.Name, DASH, cell.Column.Band.Index.ToString(), DASH, cell.Column.Index.ToString(), DASH, cellButtonClassStr, "'" }), " tabindex=-1>" });
        }

        /// <summary>
        /// Returns a checkbox input that is checked when cellValue is true and disabled when the
        /// cell is not editable; the class attribute is built the same way as for cell buttons.
        /// </summary>
        protected virtual string RenderCellCheckbox(UltraGridCell cell, bool cellValue)
        {
            // The IE5 and IE6 targets get the handler as onpropertychange and the others as
            // onchange; either way it calls igtbl_chkBoxChange with the grid name.
            return concat(new string[] { "<input type=checkbox", cell.IsEditable() ? "" : " disabled", (lo.Browser == BrowserTarget.IE5 || lo.Browser == BrowserTarget.IE6) ? " onpropertychange" : " onchange", "='igtbl_chkBoxChange(event,\"", lo.Name, "\");'", cellValue ? " checked" : "", !cell.Column.HasCellButtonStyle ? "" : concat(new string[] { " class='", (cell.Column.CellButtonStyle.CssClass.Length > 0) ? concat(new string[] { cell.Column.CellButtonStyle.CssClass, " " }) : "", lo.Name, DASH, cell.Column.Band.Index.ToString(), DASH, cell.Column.Index.ToString(), DASH, cellButtonClassStr, "'" }), " tabindex=-1>" });
        }

		/// <summary>
		/// Writes the class and optional inline style attributes of a group-by row.
		/// </summary>
		protected override void RenderGroupByRowStyleClass(UltraGridRow row)
		{
			string str;
			// A band that has its own group-by row style uses a band-specific class name;
			// otherwise the grid-level merged style and a grid-wide class name are used.
			if (row.Band.HasGroupByRowStyle)
			{
				str = GetStyleName(row.Band.GroupByRowStyleMerged, concat(new string[] {lo.Name, DASH, row.Band.Index.ToString(), DASH, groupByRowClassStr}));
				// GetStyleName can return an empty string, and then no class attribute is written.
				if (str.Length > 0)
					wf(" class='{0}'", new object[] {str});
			}
			else
			{
				str = GetStyleName(lo.GroupByRowStyleMerged, concat(new string[] {lo.Name, DASH, groupByRowClassStr}));
				if (str.Length > 0)
					wf(" class='{0}'", new object[] {str});
			}

			// Inline style is added only when the row carries a non-empty style of its own.
			if (row.HasStyle && !row.Style.IsEmpty())
			{
				wf(" style='{0}'", new object[] {writeStyles(row.Style, "")} );
			}
		}

        /// <summary>
        /// Writes the class attribute for the band label in the group-by box, or nothing when
        /// GetStyleName returns an empty name.
        /// </summary>
        protected override void RenderGroupByBoxBandLabelStyleClass()
		{
			string str = GetStyleName(lo.GroupByBox.BandLabelStyleMerged, concat(new string[] {lo.Name, DASH, groupByBoxBandLabelClassStr}));
			if (str.Length > 0)
				wf(" class='{0}'", new object[] {str});
		}

        /// <summary>
        /// Writes the attributes of a cell's opening tag; the id combines the grid name, the row
        /// level from GetRowLevel and the column index, so each cell gets its own id.
        /// </summary>
        protected override void RenderCellPreArea(UltraGridRow row, UltraGridColumn column)
        {
            
            string level = GetRowLevel(row);

            // for TableLayout the style's of the nested tables are rendered inline.  
            // ResolveStyle has to be called here to make sure the row is rendered correctly. 
            if(column.Band.Layout.ViewType == ViewType.Hierarchical)
                ResolveStyle(row.Cells[column.Index]);
            // cell is the same object as row.Cells[column.Index], which the rest of the method
            // reads under both names.
            UltraGridCell cell = row.Cells[column.Index];
			wf(" id='{0}rc{1}_{2}'", new object[] {lo.Name, level, column.Index});

            // A merged column spans this cell down over the following rows with an equal value, so
            // one tag covers the run.
            if (column.MergeCells)
            {
                int rowSpan = 1;
                int i = row.Index + 1;

                // The loop ends when the collection yields null at index i, when internal row
                // management and paging are both on and i reaches CurrentPageIndex times PageSize,
                // outside Flat view when the row before index i has child rows, or when the value
                // differs. Two nulls count as equal, but a null start value never equals a
                // non-null one. Example: values A, A, A, B from index 0 stop at i=3 with rowSpan
                // 3.
                while ((row.ParentCollection[i] != null) &&
                       (!lo.EnableInternalRowsManagement || !lo.Pager.AllowPaging || i < (lo.Pager.CurrentPageIndex * lo.Pager.PageSize)) &&
                       ((lo.ViewType == ViewType.Flat) || !(row.ParentCollection[i].PrevRow.HasChildRows)) &&
					   (((row.ParentCollection[i].Cells[column.Index].Value == null) && (row.Cells[column.Index].Value == null)) ||
                        ((row.Cells[column.Index].Value != null) && row.Cells[column.Index].Value.Equals(row.ParentCollection[i].Cells[column.Index].Value))))
                {
                    i++;
                    rowSpan++;
                }


                // A run of one row needs no rowspan attribute.
                if (rowSpan > 1)
                {
                    wf(" rowspan='{0}'", new object[] {rowSpan});
                }
            }
            else if (row.Cells[column.Index].ColSpan > 1 || row.Cells[column.Index].RowSpan > 1)
            {
                // Without merging, explicit cell spans are honoured instead.
                if (cell.ColSpan > 1)            
                {
                    wf(" colspan='{0}'", new object[] {cell.ColSpan});
                }
	
                if (cell.RowSpan > 1)
                {
                    // count starts at 1 for this row and grows with each following row the same
                    // bounds allow, capped at cell.RowSpan; for example, a RowSpan of 3 with only
                    // one row left below gives rowspan='2'.
                    int count = 1;
                    for (int i = row.Index + 1; 
                         (row.ParentCollection[i] != null) &&
                         (!lo.EnableInternalRowsManagement || !lo.Pager.AllowPaging || i < (lo.Pager.CurrentPageIndex * lo.Pager.PageSize)) &&
                         ((lo.ViewType == ViewType.Flat) || !(row.ParentCollection[i].PrevRow.HasChildRows)) &&
			             (count < cell.RowSpan); 
			             i++, count++)
                    {
                    }
                        
                    if (count > 1)
                    {
                        wf(" rowspan='{0}'", new object[] {count});
                    }
                }
            }
                
            // The resolved style string is appended right after the span attributes, still inside
            // the opening tag.
            w(ResolveStyleString(row.Cells[column.Index]));
            // For button columns that always show the button, mousedown on the cell is cancelled
            // unless the grid is at ReadOnly.LevelZero.
            if (column.Type == ColumnType.Button && column.CellButtonDisplay == CellButtonDisplay.Always && lo.ReadOnly != ReadOnly.LevelZero)
            {
                w(" onmousedown='return igtbl_cancelEvent(event);'");
            }


            // allowedit is only emitted when the cell overrides the setting, written as the
            // lower-cased enum name.
            if (row.Cells[column.Index].AllowEditing != AllowEditing.NotSet)
            {
                wf(" allowedit='{0}'", new object[] {row.Cells[column.Index].AllowEditing.ToString().ToLower(CultureInfo.CurrentCulture)}); 
            }
            // In OutlookGroupBy view, or on any page after the first, a level attribute is written
            // as the page row level without its first character, an underscore and the column
            // index.
            if (lo.ViewType == ViewType.OutlookGroupBy || (lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 0))
            {
                wf(" level=\"{0}_{1}\" ", new object[] { GetPageRowLevel(lo, row).Substring(1), column.Index.ToString()});

            }

            // Value hints are written when the column has a format, or when its editor control can
            // render the column's data type.
            if (column.Format != null && column.Format.Length != 0 || (column.editorControl != null && column.editorControl.CanRenderType(Type.GetType(column.DataType))))
            {
                if (column.Type != ColumnType.DropDownList)
                {

                    // When no editor can render the type and the format is one of the five listed
                    // date or time patterns, unmaskedValue holds the formatted cell value; the
                    // editor check comes first, so Format is never read here while it is null.
                    if((column.editorControl == null || !column.editorControl.CanRenderType(Type.GetType(column.DataType))) 
                        &&  (column.Format.Equals("MM/dd/yyyy")
                            || column.Format.Equals("MM/dd/yy")
                            || column.Format.Equals("hh:mm")
                            || column.Format.Equals("HH:mm")
                            || column.Format.Equals("hh:mm tt")))
                    {
                        // Templated columns with a cell template also get the same text as
                        // igCellText.
                        wf(" unmaskedValue=\"{0}\"", new object[] { column.GetFormattedText( row.GetCellValue(column) ) });
                        if( column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null )
                            wf(" igCellText=\"{0}\"", new object[] { column.GetFormattedText( row.GetCellValue(column) ) });
                    }
                    else // otherwise just use the value of the cell when DateTime, or the value of its text converted to ICE markup if different.  Put this outside of brackets so TemplatedColumns (no format) will do this too
					{
						// DateTime values are written with the en-US culture so the string does
						// not depend on the server culture; other values use the cell text.
						string conversion = column.ConvertToBrowserFriendly((cell.Value != null && cell.Value is System.DateTime) ? ((System.DateTime)cell.Value).ToString(CultureInfo.CreateSpecificCulture("en-US")) : row.GetCellText(column));
						wf(" unmaskedValue=\"{0}\"", new object[] { conversion });
						if( column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null )
							wf(" igCellText=\"{0}\"", new object[] { conversion } );
					}
                }
            }
            else if (column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null)
            {
                // Templated columns without a format or editor still get igCellText, built the
                // same way as the conversion above.
                wf(" igCellText=\"{0}\"", new object[] { column.ConvertToBrowserFriendly((cell.Value != null && cell.Value is System.DateTime) ? ((System.DateTime)cell.Value).ToString(CultureInfo.CreateSpecificCulture("en-US")) : row.GetCellText(column)) });
            }
            else if (column.Type == ColumnType.DropDownList && cell.Value != null && cell.Value.ToString() != row.GetCellText(column))
            {
                // A drop-down cell whose stored value differs from its displayed text carries the
                // raw value as igDataValue.
                wf(" igDataValue=\"{0}\"", new object[] { column.ConvertToBrowserFriendly(row.Cells[column.Index].Value.ToString()) });
            }

			// An explicit cell title wins over the generated tooltip.
			if (row.Cells[column.Index].Title != null && row.Cells[column.Index].Title.Length > 0)
			{
				// convert cell.Title to ICE Markup.
				wf(" title=\"{0}\"", new object[] {cell.Column.ConvertToBrowserFriendly( row.Cells[column.Index].Title )});
			} 
			// Accessibility 508 - automatically put something so people with screen readers can get some tooltips (plus must read for compliance)
			else if (lo.Section508Complaint)
			{
				// The generated tooltip reads "header: formatted value", and both parts are made
				// browser-friendly.
				wf(" title=\"{0}: {1}\"", new object[]{cell.Column.ConvertToBrowserFriendly(column.HeaderText), cell.Column.ConvertToBrowserFriendly(column.GetFormattedText(cell.Value))});
			}
        }
        
        /// <summary>
        /// Registers the script include tags for the page and returns the last tag string it built,
        /// or null when there are no bands, band 0 has no columns, or the grid is at
        /// ReadOnly.LevelZero.
        /// </summary>
        public override string RenderGeneralJavaScript(Page page) 
        {
            if (lo.Grid.Bands.Count == 0 || lo.Grid.Bands[0].Columns == null)
			{
				return null;
			}

			int lastDot = -1;

			if (lo.ReadOnly == ReadOnly.LevelZero) 
            {
                return null;
            }

            // Read-only levels one and two use only the "_ro" variant of the script file, plus
            // "_ro2" for level two, and return before any other script is registered.
            if (lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo) 
            {
                string includeSrc = "";
                
                // Suffixes go in before the extension; for example, "grid.js" becomes
                // "grid_ro.js". A name with no dot, or with the dot at index 0, registers nothing
                // and returns an empty string.
                lastDot = lo.JavaScriptFileName.LastIndexOf('.');
                if (lastDot > 0)
                {
                    includeSrc = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot),  "_ro", lo.JavaScriptFileName.Substring(lastDot),  @""">", "</script>" });

                    if (lo.ReadOnly == ReadOnly.LevelTwo)
                    {
                       includeSrc = concat(new string[] {includeSrc, "\r\n" + @"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ro2", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                    }
            
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ro", includeSrc);                
                }                

                return includeSrc;
            }

			
			string includeScript = string.Empty;

			// The common script is registered before any of the suffixed files.
			includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileNameCommon,  @"""></script>"});
			page.RegisterClientScriptBlock("IGUltraWebGridJSCommon", includeScript);


            lastDot = lo.JavaScriptFileName.LastIndexOf('.');
            if (lastDot > 0)
            {
                // Each feature file below is derived the same way, such as "_dom", "_srt" and
                // "_an", and registered under its own key.
                includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_dom", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                page.RegisterClientScriptBlock("IGUltraWebGridJS_dom", includeScript);

                // enableClientSideSorting is a field this loop only ever sets to true, and the
                // loop stops at the first band that sorts on the client.
                for (int i = 0; i < lo.Bands.Count && enableClientSideSorting == false; i++)
                {
                    if (lo.Bands[i].AllowSortingResolved == AllowSorting.OnClient)
                    {
                        enableClientSideSorting = true;
                    }
                }

                if (enableClientSideSorting)
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_srt", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_srt", includeScript);
                }



                // The browser check reads the live request of the grid's page, not the page
                // argument, and picks the "_nn" or "_ie" file.
                if (lo.Grid.Page.Request.Browser.Browser.Equals("Netscape"))
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_nn", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_nn", includeScript);
                }
                else
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ie", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ie", includeScript);
                }
                // addNewIncl becomes true if the grid default or any band allows adding rows; the
                // loop stops at the first match.
                addNewIncl = lo.AllowAddNewDefault == AllowAddNew.Yes;
                for (int i = 0; i < lo.Bands.Count && addNewIncl == false; i++)
                {
                    addNewIncl = lo.Bands[i].AllowAdd == AllowAddNew.Yes;
                }

                if (addNewIncl)
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_an", lo.JavaScriptFileName.Substring(lastDot), @"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_an", includeScript);
                }



                // The keyboard file is registered only when activation is allowed.
                if (lo.ActivationObject.AllowActivation)
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_kb", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_kb", includeScript);
                }


                // Middle-level browsers get the "_ml" file; the others get "_ie6" and may also
                // need "_gb".
                if (lo.IsMiddleLevelBrowser()) 
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ml", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ml", includeScript);
                }
                else 
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ie6", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ie6", includeScript);

                    bool serverColumnMove = false;
                    // Flat view checks only band 0; the other views check every band for column
                    // moving resolved to OnServer.
                    for (int i = 0; i < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) && !serverColumnMove; i++)
                    {
                        if (lo.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnServer)
                        {
                            serverColumnMove = true;
                        }
                    }

                    // The "_gb" file is needed for OutlookGroupBy view or for any column moving
                    // done on the server.
                    if (lo.ViewType == ViewType.OutlookGroupBy || serverColumnMove)
                    {
                        includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_gb", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                        page.RegisterClientScriptBlock("IGUltraWebGridJS_gb", includeScript);
                    }
                }

                bool isFormat = false;
                // The scan stops at the first column with a non-empty Format; Flat view again
                // looks only at band 0.
                for (int i = 0; i < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) && !isFormat; i++)
                {
                    for(int j = 0; j < lo.Bands[i].Columns.Count && !isFormat; j++)
                    {
                        if (lo.Bands[i].Columns[j].Format != null && lo.Bands[i].Columns[j].Format.Length != 0)
                        {
                            isFormat = true;
                        }
                    }
                }
                
                if (isFormat)
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ft", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ft", includeScript);
                }

                if (lo.IsMiddleLevelBrowser()) 
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ml", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ml", includeScript);
                }
                else 
                {
                    includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_ie6", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                    page.RegisterClientScriptBlock("IGUltraWebGridJS_ie6", includeScript);

                    bool serverColumnMove = false;
                    for (int i = 0; i < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) && !serverColumnMove; i++)
                    {
                        if (lo.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnServer)
                        {
                            serverColumnMove = true;
                        }
                    }

                    if (lo.ViewType == ViewType.OutlookGroupBy || serverColumnMove)
                    {
                        includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName.Substring(0, lastDot), "_gb", lo.JavaScriptFileName.Substring(lastDot),@"""></script>"});
                        page.RegisterClientScriptBlock("IGUltraWebGridJS_gb", includeScript);
                    }
                }

		
            }


            // The main script file is registered last, and this tag becomes the return value
            // unless the trial block below replaces it.
            includeScript = concat(new string[] {@"<script Language=""javascript"" src=""", lo.JavaScriptFileName,  @"""></script>"});
            page.RegisterClientScriptBlock("IGUltraWebGridJS", includeScript);


            // For a trial build, a page rendered when the current second is divisible by 5 also
            // registers an alert script, so roughly one page in five shows it.
            if (lo.trial)
            {
                DateTime t = DateTime.Now;
                int sec = t.Second;
                if (sec%5 == 0)
                {
                    includeScript = concat(new string[] {"\r\n" + @"<script Language=""javascript"">" + "\r\n",
                                                "\talert(\"UltraWebGrid Trial Version.  Copyright 2002-2004, Infragistics, Inc.  All rights reserved.\");",
                                                "</script>" + "\r\n"});
                    page.RegisterClientScriptBlock("IGUltraWebGridTrial",
                                                    includeScript);
                }
            }

            return includeScript;
        }

		/// <summary>
		/// Writes the inline client script of grid, band, column and event arrays. It is skipped
		/// entirely when band 0 is missing or has no columns, or when ReadOnly is anything but
		/// NotSet.
		/// </summary>
		public override void RenderSpecificJavaScript() 
        {
            
            if (lo.Grid.Bands.Count == 0 || 
                lo.Grid.Bands[0].Columns == null || 
                lo.Grid.Bands[0].Columns.Count == 0 || 
                lo.ReadOnly != ReadOnly.NotSet)
            {
				return;
			}
            
            // The script body sits inside HTML comment markers, and indent and outdent bracket the
            // four array writers so their output is indented within the block.
            iwl("<script language=\"javascript\"> <!--");

            indent();

            // The arrays are written in a fixed order: grid properties, bands, columns, then
            // client-side events.
            RenderGridPropertiesArray();
            RenderBandsArray();
            RenderColumnsArrays();
            RenderClientSideEventsArray();

            outdent();

			wl();
            iwl("--> </script>");
        }
	}
}
