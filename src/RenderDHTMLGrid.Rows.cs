/*
 * Writes the DHTML markup for grid rows: tables, row elements, row label and expansion cells,
 * group-by rows, and the hidden rows that hold child tables. RenderTable writes the table tag,
 * then the headers, then the body through RenderTableData, then the footers. RenderTableData sends
 * ordinary rows through RenderRowPreArea, RenderRowLabel and RenderRowData, and sends group-by
 * rows to RenderRowGroupBy. RenderHiddenRow calls RenderTable again for child rows, moving the
 * shared currentBand field to the next band and moving it back afterwards. RenderRowPreArea opens
 * a tr and indents, and RenderRowData closes that tr and outdents, so the two must be called as a
 * pair.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using System.Drawing;

	/// <summary>
	/// Summary description for RenderDHTMLGrid.
	/// </summary>
	internal partial class RenderDHTMLGrid: GridRendererBase
	{
		#region Other methods

		/// <summary>
		/// Writes one band item of the group-by box; for a grid named G1 and band 2 the div id is
		/// "G1bg_2" and its groupInfo is "band:2".
		/// </summary>
		protected override void RenderGroupByBoxItemBand( UltraGridBand band )
		{
            this.w("<div id='" + lo.Name + "bg_" + band.Index.ToString() + "'");
			this.RenderGroupByBoxBandLabelStyleClass();
            this.w(" groupInfo='band:" + band.Index.ToString() + "'>");
			this.w("&nbsp;" + band.AddButtonCaption + "&nbsp;");
			this.w("</div>");
		}

		protected override void RenderTable( RowsCollection rows )
		{
			this.indent();
			// Layout starts as fixed and is cleared for tables of group-by rows; for any other
			// TableLayout value it is also cleared, except in design mode.
			string tableLayout = "table-layout:fixed;";
            if (rows[0] != null && rows[0] is GroupByRow)
                tableLayout = "";
            if (this.lo.TableLayout != Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed)
                if (this.lo.Grid.Page.Site == null || !this.lo.Grid.Page.Site.DesignMode)
                    tableLayout = "";
			// A top-level table gets id "G_" plus the grid name, and a nested table gets the grid
			// name, "t" and the owner row's level; height 100% is written only when neither the
			// band nor the layout sets a default row height and the frame style has a height.
			this.siw("<table " +
				(rows.Owner == null ? "id='G_" + this.lo.Name + "' " : "id='" + this.lo.Name + "t" + GetRowLevel((UltraGridRow)rows.Owner, true) + "' ") +
				(rows[0] != null && rows[0] is GroupByRow ? "width='100%' " : "") +
				(this.currentBand.DefaultRowHeight != System.Web.UI.WebControls.Unit.Empty || this.lo.RowHeightDefault != System.Web.UI.WebControls.Unit.Empty || this.lo.FrameStyle.Height == System.Web.UI.WebControls.Unit.Empty? "" : "height='100%' ") +
				"border='0' cellpadding='" + this.currentBand.CellPaddingResolved + "' cellspacing='" + this.currentBand.CellSpacingResolved + "' ");
			// The table collapses its borders only when the resolved cell spacing is zero and the
			// band's border collapse is not Separate.
			this.w("bandNo='" + this.currentBand.Index.ToString() + "' style='" + tableLayout + 
                ((this.currentBand.CellSpacingResolved > 0) || this.currentBand.BorderCollapseResolved == Infragistics.WebUI.UltraWebGrid.BorderCollapse.Separate ? "" : "border-collapse:collapse;"));
			// Only band 0 gets an explicit width: the sum of the visible pixel widths, e.g. 100px,
			// a hidden 50px and 80px give "width:180px;". The loop stops at the first column whose
			// width is empty or not in pixels, which leaves i below Count and writes 100% instead;
			// a band with no columns gives "width:0px;".
			if( 0 == this.currentBand.Index ) 
			{
				int width = 0, i;

				for( i = 0; i < this.currentBand.Columns.Count; i++ )
				{
					if( Unit.Empty == this.currentBand.Columns[i].WidthResolved )
					{
						break;
					}
					if( UnitType.Pixel != this.currentBand.Columns[i].WidthResolved.Type )
					{
						break;
					}
					if( false == this.currentBand.Columns[i].Hidden && false == this.currentBand.Columns[i].ServerOnly )  
					{
						width += (int)this.currentBand.Columns[i].WidthResolved.Value;
					}
				}
				if( i == this.currentBand.Columns.Count )
				{
					w("width:" + width.ToString() + "px;");
				}
				else
				{
					w("width:100%;");
				}
			}
			w("'");
			// Client mouse and focus handlers are attached only to the top-level table.
			if(rows.Owner == null)
			{
				this.RenderTableEvent(); 
			}
			this.swl(">");
			this.indent();
			// The headers come before the tbody and the footers after it, and the indentation
			// opened above is closed in reverse order.
			this.RenderColumnsHeaders( rows );
			this.siwl("<tbody>");
			this.indent();
			this.RenderTableData( rows );
			this.outdent();
			this.siwl("</tbody>");
			this.RenderColumnsFooters( rows );
			this.outdent();
			this.siwl("</table>");
			this.outdent();
		}

		protected override void RenderStatusLineArea()
		{
			// The stationary footer is written only when ReadOnly is NotSet or LevelTwo.
			if( this.currentBand.HasStationaryFooter ) 
			{
				if( ReadOnly.NotSet == this.lo.ReadOnly || ReadOnly.LevelTwo == this.lo.ReadOnly ) 
				{ 
					RenderFooterStationary(); 
				} 
			}
			if( ViewType.OutlookGroupBy == this.lo.ViewType && BoxLocation.Bottom == this.lo.GroupByBox.Location && false == this.lo.GroupByBox.Hidden ) 
			{
				RenderGroupByBox();
			}
			if ( this.addNewIncl && this.lo.AddNewBox.Location == BoxLocation.Bottom ) {
				this.RenderAddNewBox();
			}
		}

		/// <summary>
		/// Picks which rows to write and routes each one by type. With built-in paging on a
		/// top-level collection, CurrentPageIndex is treated as 1-based: page 3 with size 10 gives
		/// start 20 and end 30, so indices 20 to 29 are written. When end stays -1 (no paging,
		/// custom paging or a nested collection), every row is written.
		/// </summary>
		protected override void RenderTableData( RowsCollection rows ) 
		{
			int i = 0;
			int start = 0;
			int end = -1;
			int pageSize = 10;
			bool isFirstLevel = rows.Owner == null;
			if( isFirstLevel && this.lo.Pager.AllowPaging && ! this.lo.Pager.AllowCustomPaging ) 
			{
				int pageIndex = this.lo.Pager.CurrentPageIndex;
				pageSize = this.lo.Pager.PageSize;
				start = ( pageIndex - 1 ) * pageSize;

				end = start + pageSize;
			}
            this.allowClientSort = true;
			foreach( UltraGridRow row in rows ) 
			{
				// When paging is on and EnableInternalRowsManagement is false, the first pageSize
				// rows are written as well as the rows in the page window.
				if( ( i >= start && i < end ) || ( -1 == end || ( ! this.lo.EnableInternalRowsManagement && i < pageSize ) ) ){
                    if (!(row is GroupByRow))
                    {
                        this.RenderRowPreArea(row);
                        this.RenderRowLabel(row);
                        this.RenderRowData(row);
                        // A hidden child row is added only when the row has children, the next
                        // band is not hidden and the view is not Flat.
                        if (row.Rows.Count > 0 && !(this.lo.Bands[this.currentBand.Index + 1].Hidden) && ViewType.Flat != this.lo.ViewType)
                        {
                            this.RenderHiddenRow(row);
                        }
					}
                    else
                    {
                        this.RenderRowGroupBy((GroupByRow)row);
                    }
				}
				++i;
			}
		}

		/// <summary>
		/// Handlers are written only when ReadOnly is NotSet; each one passes the grid name to the
		/// client function.
		/// </summary>
		protected override void RenderTableEvent()
		{
			if(ReadOnly.NotSet != this.lo.ReadOnly)
			{
				return;
			}
			this.w(" onSelectStart='igtbl_selectStart(event);'");
			this.w(" onmousedown='igtbl_cellClickDown(event,\"" + this.lo.Name + "\");'");
			this.w(" onmouseup='igtbl_cellClickUp(event,\"" + this.lo.Name + "\");'");
			this.w(" oncontextmenu='igtbl_cellContextMenu(event,\"" + lo.Name + "\");'");
			this.w(" onmousemove='igtbl_cellMouseMove(event,\"" + this.lo.Name + "\");'");
			this.w(" onmouseover='igtbl_cellMouseOver(event,\"" + this.lo.Name + "\");'");
			this.w(" onmouseout='igtbl_cellMouseOut(event,\"" + this.lo.Name + "\");'");
			this.w(" ondblclick='igtbl_cellDblClick(event,\"" + lo.Name + "\");'");
			this.w(" onfocus='igtbl_activate(\"" + lo.Name + "\");'");
		}

		protected override void RenderRowPreArea( UltraGridRow row )
		{
			// Opens the row's tr with id grid name, "r" and level; the tag is left open and
			// indented, and RenderRowData closes it.
			this.siw("<tr ");
			string levelStr = GetRowLevel( row );
			this.w( "id='" + this.lo.Name + "r" + levelStr + "'" );
			// A style attribute is written only when there is a height or the row is hidden, so
			// rows without either get no empty style.
			if( row.HeightResolved != Unit.Empty || row.Hidden )
			{
				this.w(" style='");
				if( row.HeightResolved != Unit.Empty )
				{
					this.w("height:" + row.HeightResolved + ";");
				}
				if( row.Hidden )
				{
					this.w("display:none;");
				}
				this.w("'");
			}
			if( this.lo.SelectedRows.Contains( row ) )
			{
				this.w( " selected='true'" );
			}
			if( this.lo.HasRowAlternateStyleDefault && row.IsAlternate() ) 
			{
				this.w( " alt='true'" );
			}
			// The level attribute drops the first character of GetPageRowLevel; it is written in
			// OutlookGroupBy view, or when paging is on with CurrentPageIndex above zero.
			if( ( ViewType.OutlookGroupBy == this.lo.ViewType ) || ( this.lo.Pager.AllowPaging && ( this.lo.Pager.CurrentPageIndex > 0 ) ) )
			{
				this.w( " level='" + GetPageRowLevel(this.lo, row).Substring(1) + "'" );
			}
			// Sizing is written only when the row sets a value that differs from the band's
			// resolved row sizing.
			if( AllowSizing.NotSet != row.Sizing && row.Sizing != row.Band.RowSizingResolved ) 
			{
				this.w(" sizing='" + ((int)row.Sizing).ToString() + "'");
			}
			if( row.ShowExpand ) 
			{
				this.w( " showExpand='true'" );
			}
			this.RenderRowEvent( row );
			this.swl( ">" );
			this.indent();
		}

		/// <summary>
		/// Writes the expansion cell and then the row selector cell. The expansion cell exists only
		/// when there is more than one band, the view is not Flat and the page is not in design
		/// mode.
		/// </summary>
		protected override void RenderRowLabel( UltraGridRow row ) 
		{
			string levelStr = GetRowLevel( row );
			if(this.lo.Bands.Count > 1 && ViewType.Flat != this.lo.ViewType)
			{
				if(this.lo.Grid.Page.Site == null || !this.lo.Grid.Page.Site.DesignMode)
				{
					this.siw("<td align='center'");
					if( row.Band.HasHeaderStyle ) 
					{
						this.RenderRowExpAreaBandStyleClass( row.Band );
					}
					else
					{ 
						this.RenderRowExpAreaStyleClass();
					}
					this.wf(" width='{0}px'", new System.Object[]{this.currentBand.IndentationResolved.ToString()});
					if( Unit.Empty != row.HeightResolved )
					{
						this.wf(" height='{0}'", new System.Object[]{row.HeightResolved.ToString()});
					}
					this.w(">");
					// A toggle image is shown when load on demand is Manual or Automatic and the
					// row shows its expander, or when the row has children, the band is expandable
					// (Yes, or NotSet with a layout default of Yes) and the next band is not
					// hidden; any other row gets a hidden blank image.
					if(((LoadOnDemand.Manual == this.lo.LoadOnDemand || LoadOnDemand.Automatic == this.lo.LoadOnDemand) && 
						row.ShowExpand) || (row.Rows.Count > 0 && (Expandable.Yes == this.lo.Bands[this.currentBand.Index].Expandable || ( Expandable.NotSet == this.lo.Bands[this.currentBand.Index].Expandable && Expandable.Yes == this.lo.ExpandableDefault ) ) && ! this.lo.Bands[this.currentBand.Index + 1].Hidden) ) 
					{
						string currentImage = "", expandImage = "", collapseImage = "";
						// A non-empty band image takes precedence over the layout's image URLs.
						if(null == this.currentBand.ExpandImage || 0 == this.currentBand.ExpandImage.Length) 
						{
							expandImage = this.lo.ImageUrls.ExpandImageResolved;
						} 
						else 
						{
							expandImage = this.currentBand.ExpandImageResolved;
						}
						if(null == this.currentBand.CollapseImage || 0 == this.currentBand.CollapseImage.Length) 
						{
							collapseImage = this.lo.ImageUrls.CollapseImageResolved;
						} 
						else 
						{
							collapseImage = this.currentBand.CollapseImageResolved;
						}

						// An expanded row shows the collapse image, and a collapsed row shows the
						// expand image.
						if( row.Expanded ) 
						{
							currentImage = collapseImage;
						} 
						else 
						{
							currentImage = expandImage;
						}

						if(null == currentImage) 
						{ 
							currentImage = ""; 
						}

						
						// There is no onclick at ReadOnly LevelZero. NotSet calls igtbl_toggleRow
						// with the grid name and row id, and the other levels call
						// igtblro_toggleRow, which also receives both image URLs. An empty alt is
						// added when Section508Complaint is set.
						this.w("<img src=\"" + currentImage + "\" border='0'" + 
							(ReadOnly.LevelZero != this.lo.ReadOnly ? 
							" onclick=\"" + (ReadOnly.NotSet == this.lo.ReadOnly ? "igtbl_toggleRow" : "igtblro_toggleRow") + "('" + this.lo.Name + "','" + this.lo.Name + "r" + levelStr + "'" +
							( Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet == this.lo.ReadOnly ? 
							"" : ",'" + expandImage + "','" + collapseImage + "'" ) + ");\"" :
							"") + (this.lo.Section508Complaint ? " alt=''" : "") + ">" );
					} 
					else 
					{
						this.wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1}>", new System.Object[]{this.lo.ImageUrls.BlankImageResolved, this.lo.Section508Complaint ? " alt=''" : ""});
					}
					swl("</td>");
				}
			}
			if( Infragistics.WebUI.UltraWebGrid.RowSelectors.No != row.Band.RowSelectorsResolved  ) 
			{
				// The selector cell id is grid name, "l" and level; its width comes from the
				// merged row selector style, or 22px when that width is empty.
				this.siw("<td id='" + this.lo.Name + "l" + levelStr + "' align='center'"); 
				this.RenderRowLabelStyleClass( row );
				this.wf(" width='{0}'", new System.Object[]{!row.Band.RowSelectorStyleMerged.Width.IsEmpty ? row.Band.RowSelectorStyleMerged.Width.ToString() : "22px"});
				if( Unit.Empty != row.HeightResolved )
				{
					this.wf(" height='{0}'", new System.Object[]{row.HeightResolved.ToString()});
				}
				this.w(">");
				string newRowImage = this.lo.ImageUrls.NewRowImageResolved;
				// A row label blank image other than the default name is shown visibly; otherwise
				// the generic blank image is written hidden.
				if( "ig_tblBlank.gif" != this.lo.ImageUrls.RowLabelBlankImage ) 
				{
					this.wf("<img src='{0}' border='0' imgType='blank'{1}>", new System.Object[]{this.lo.ImageUrls.RowLabelBlankImageResolved, this.lo.Section508Complaint ? " alt=''" : ""});
				} 
				else 
				{
					this.wf("<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1}>", new System.Object[]{this.lo.ImageUrls.BlankImageResolved, this.lo.Section508Complaint ? " alt=''" : ""});
				}
				this.swl("</td>");
			}
		}
		
		
		/// <summary>
		/// Writes a class only when the merged layout expansion-area style is not empty and
		/// GetStyleName returns a non-empty name.
		/// </summary>
		protected override void RenderRowExpAreaStyleClass()
		{
			if(this.lo.RowExpAreaStyleMerged.IsEmpty())
			{
				return;
			}
			string styleName = GetStyleName(this.lo.RowExpAreaStyleMerged, this.lo.Name + GridRendererBase.DASH + expAreaClassStr);
			if(styleName.Length > 0)
			{
				this.wf(" class='{0}'", new System.Object[]{styleName});
			}
		}
		
		
		protected override void RenderRowExpAreaBandStyleClass( UltraGridBand band )
		{
			if( band.RowExpAreaStyleMerged.IsEmpty() )
			{
				return;
			}
			// The style key includes the band index, so each band gets its own expansion-area
			// class.
			string styleName = GetStyleName(band.RowExpAreaStyleMerged, this.lo.Name + GridRendererBase.DASH + band.Index + GridRendererBase.DASH + expAreaClassStr);
			if(styleName.Length > 0)
			{
				this.wf(" class='{0}'", new System.Object[]{styleName});
			}
		}
		
		protected override void RenderRowLabelStyleClass( UltraGridRow row ) 
		{
			this.w(this.ResolveRowLabelStyleString(row));
		}

		/// <summary>
		/// Writes one cell per band column, then outdents and closes the tr opened by
		/// RenderRowPreArea.
		/// </summary>
		protected override void RenderRowData( UltraGridRow row ) 
		{
			foreach(UltraGridColumn c in row.Band.Columns)
			{
				this.RenderCell(row, c);
			}

			this.outdent();
			this.siwl("</tr>");
		}

		/// <summary>
		/// Writes a group-by row as an outer tr (id "gr" plus level) with one td. That td holds a
		/// nested table whose inner row (id "sgr" plus level) shows the group text, followed by the
		/// hidden row for the group's children.
		/// </summary>
		protected override void RenderRowGroupBy( GroupByRow row ) 
		{
			siw("<tr");
			string levelStr = GetRowLevel(row, true);
			this.w(" id='" + this.lo.Name + "gr" + levelStr + "'");
			if( row.HeightResolved != Unit.Empty || row.Hidden )
			{
				this.w(" style='");
				if( row.HeightResolved != Unit.Empty )
				{
					this.w("height:" + row.HeightResolved + ";");
				}
				if( row.Hidden )
				{
					this.w("display:none;");
				}
				this.w("'");
			}
			this.w(" groupRow='" + row.Column.Id + "'");			
			swl("><td>");
			this.indent();
			string bgColor = "";
			// The background comes from the band's group-by row style first and then from the
			// layout default; a color that is empty or transparent is skipped.
			if(row.Band.HasGroupByRowStyle &&
				row.Band.GroupByRowStyle.BackColor != Color.Empty && row.Band.GroupByRowStyle.BackColor != Color.Transparent) 
			{
				bgColor = " bgcolor='#" + tohex(row.Band.GroupByRowStyle.BackColor.ToArgb()) + "'";
			} 
			else if(row.Band.Layout.HasGroupByRowStyleDefault &&
				row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Empty && row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Transparent) 
			{
				bgColor = " bgcolor='#" + tohex(row.Band.Layout.GroupByRowStyleDefault.BackColor.ToArgb()) + "'";
			}
			this.siw("<table width=100% height=100% border=0 cellpadding=0 cellspacing=0" + bgColor);
			this.w(" bandNo='" + this.currentBand.Index.ToString() + "'><tr id='" + this.lo.Name + "sgr" + levelStr + "'");
			if( this.lo.SelectedRows.Contains( row ) )
			{
				this.w( " selected='true'" );
			}
			this.w(" groupRow='" + row.Column.Id + "'><td id='" + this.lo.Name + groupByRowClassStr + levelStr + "_0' groupRow='" + row.Column.Id + "'" );
			this.RenderGroupByRowStyleClass( row );
			string cellContent = "";

			// A null value shows the band's null text and writes no cellValue attribute.
			if(null == row.Value) 
			{
				cellContent = row.Band.NullTextResolved;
			} 
			else 
			{
				cellContent = row.Column.GetFormattedText(row.Value);
				this.w(" cellValue='" + EncodeAttributeValue(cellContent) + "'");
                // unmaskedValue keeps the raw value beside the formatted one only when the column
                // has a format string.
                if(row.Column.Format != null && row.Column.Format.Length > 0) 
                {
                    this.w(" unmaskedValue='" + EncodeAttributeValue(row.Value.ToString()) + "'");
                }
			}

			swl(">");
			this.indent();
			// Unlike RenderRowLabel, this test does not check whether the next band is hidden, and
			// it uses the raw image properties instead of the resolved ones.
			if( ( ( LoadOnDemand.Manual == this.lo.LoadOnDemand || LoadOnDemand.Automatic == this.lo.LoadOnDemand ) && row.ShowExpand ) ||
				row.Rows.Count > 0 && ( Expandable.Yes == this.lo.Bands[this.currentBand.Index].Expandable || ( Expandable.NotSet == this.lo.Bands[this.currentBand.Index].Expandable && Expandable.Yes == this.lo.ExpandableDefault ) ) )
			{
				string imgToggleSrc = "";
				if( row.Expanded )
				{
					if(null == this.currentBand.CollapseImage || 0 == this.currentBand.CollapseImage.Length) 
					{
						imgToggleSrc = this.lo.ImageUrls.CollapseImage;
					} 
					else 
					{
						imgToggleSrc = this.currentBand.CollapseImage;
					}
				}
				else
				{
					if(null == this.currentBand.ExpandImage || 0 == this.currentBand.ExpandImage.Length) 
					{
						imgToggleSrc = this.lo.ImageUrls.ExpandImage;
					} 
					else 
					{
						imgToggleSrc = this.currentBand.ExpandImage;
					}
				}
				if(null == imgToggleSrc) 
				{
					imgToggleSrc = ""; 
				}
				// A relative image path gets ImageDirectory as a prefix, e.g. "images/" and
				// "plus.gif" give "images/plus.gif"; paths starting with "/", "./" or "../" are
				// left as they are.
				if(null != this.lo.ImageUrls.ImageDirectory && false == imgToggleSrc.StartsWith("/") && false == imgToggleSrc.StartsWith("./") && false == imgToggleSrc.StartsWith("../")) 
				{
					imgToggleSrc = this.lo.ImageUrls.ImageDirectory + imgToggleSrc;
				}
				// The toggle targets the inner "sgr" row, and the mousedown and mouseup handlers
				// cancel those events on the image.
				this.siw("<img src=\"" + imgToggleSrc + "\" border='0' onclick=\"igtbl_toggleRow('" + this.lo.Name + "','" + this.lo.Name + "sgr" + levelStr + "');\" onmousedown=\"return igtbl_cancelEvent(event);\" onmouseup=\"return igtbl_cancelEvent(event);\"" + (this.lo.Section508Complaint ? " alt=''" : "") + ">&nbsp;");
			}
			this.swl(HttpUtility.HtmlEncode(row.Text));
			this.outdent();
			this.siwl("</td></tr>");
			this.RenderHiddenRow(row);
			this.siwl("</table>");
			this.outdent();
			this.siwl("</td></tr>");
		}

		/// <summary>
		/// Returns "" for null; otherwise it HTML-encodes the value and forces apostrophes to
		/// "&amp;#39;", because the attributes are single-quoted: "O'Neil &amp; Co" becomes
		/// "O&amp;#39;Neil &amp;amp; Co".
		/// </summary>
		private static string EncodeAttributeValue( string value )
		{
			if( null == value )
			{
				return "";
			}
			return HttpUtility.HtmlEncode( value ).Replace( "'", "&#39;" );
		}

		protected override void RenderHiddenRow( UltraGridRow row )
		{
            // The hidden row's id is grid name, "rh" and level; it is hidden unless the row is
            // expanded, and it carries the group column id when the first child is a group-by row.
            this.siwl("<tr id='" + this.lo.Name + "rh" + GetRowLevel(row, true) + "'" + 
				(row.Expanded ? "" : " style='display:none;'") + 
				" hiddenRow='true'" + 
                (row.Rows != null && row.Rows.Count > 0 && row.Rows[0] is GroupByRow ? " groupRow='" + ((GroupByRow)row.Rows[0]).Column.Id + "'" : "")	  + 
				">");
			this.indent();
			this.siw("<td ");
			// For ordinary rows, empty cells line up with the parent's expansion and selector
			// columns so the child table sits under the data cells.
			if( !(row is GroupByRow) ) 
			{
				if( row.Band.HasHeaderStyle ) 
				{
					this.RenderRowExpAreaBandStyleClass( row.Band );
				}
				else
				{ 
					this.RenderRowExpAreaStyleClass();
				}
				swl("></td>");
			}
			if( !(row is GroupByRow) && RowSelectors.No != row.Band.RowSelectorsResolved  ) 
			{
				this.siw("<td "); 
				this.RenderRowLabelStyleClass( row );
				swl("></td>");
			}
			if( !(row is GroupByRow) ) 
			{
				// The colspan counts only columns that are not group-by columns: 5 columns with 1
				// grouped give colspan 4.
				int colspan = 0;
				foreach(UltraGridColumn c in row.Band.Columns)
				{
					if(!c.IsGroupByColumn)
					{
						++colspan;
					}
				}

				this.siwl("<td colspan='" + colspan.ToString() + "' style=\"width:100%;overflow:auto;border:0;\">");
				// currentBand moves to the child band before the nested RenderTable and moves back
				// below; without the restore, later sibling rows would render with the child
				// band's settings.
				this.currentBand = this.lo.Bands[this.currentBand.Index + 1];
			} 
			else 
			{
				// Group-by rows keep the same band, and the cell is padded left by the band's
				// indentation.
				this.swl("style='padding-left:" + this.currentBand.IndentationResolved.ToString() + ";'>");
			}
			this.RenderTable( row.Rows );
			this.siwl("</td>");
			this.outdent();
			this.siwl("</tr>");
			if( !(row is GroupByRow) ) 
			{
				this.currentBand = this.lo.Bands[this.currentBand.Index - 1];
			}
		}
		
		#endregion  //Other methods
	}
}
