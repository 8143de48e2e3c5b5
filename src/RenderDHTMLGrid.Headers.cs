/*
 * Emits the HTML header and footer markup for grid bands: a colgroup and a thead row for a band, a
 * separate stationary header table for the first band, and a tfoot row. The header and stationary
 * header methods lay out their leading cells in the same order: an indentation cell when the grid
 * has more than one band and is not flat (skipped in the designer), then a row-selector cell, then
 * one RenderColumnHeader call per column. RenderColumnHeader builds each th through
 * RenderColumnHeaderPreArea for attributes and RenderColumnHeaderBeforeText for an optional
 * group-by link. The style-class helpers add a class attribute only when the merged style is
 * non-empty and GetStyleName returns a non-empty name. The band methods read both rows.Band and
 * currentBand, and they depend on rows[0].
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Imaging;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid 
{
	/// <summary>
	/// Rendered class
	/// </summary>
	/// <exclude/>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Renders the column group and the header row of a band
		/// </summary>
		/// <param name="rows">Rows collection</param>
		protected override void RenderColumnsHeaders(RowsCollection rows)
		{		
			// A grouped OutlookGroupBy level whose first row is a GroupByRow gets no real header,
			// only the hidden placeholder thead in the else branch.
			if ((this.lo.ViewType != ViewType.OutlookGroupBy || !(rows[0] is GroupByRow)))
			{			
				this.siwl ("<colgroup>");
				this.indent();
        
				// The extra leading column holds the band indentation. It is added only when there
				// are several bands in a non-flat view, and only at run time, meaning the page has
				// no Site or its Site is not in DesignMode.
				if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat )
				{
					if (this.lo.Grid.Page.Site == null ||	!this.lo.Grid.Page.Site.DesignMode )
					{
						this.siwl ("<col width='" + rows.Band.IndentationResolved.ToString() + "px'>");
					}
				}
        
				// The row-selector width falls back to 22px when the merged row-selector style has
				// no width, giving "<col width='22px'>".
				if (rows.Band.RowSelectorsResolved != RowSelectors.No)
					this.siwl ("<col width='" + ((rows.Band.RowSelectorStyleMerged.Width.IsEmpty)?"22px":rows.Band.RowSelectorStyleMerged.Width.ToString()) + "'>");
				
				// Visible columns get their resolved width here. Server-only and group-by columns
				// get no col at all.
				foreach(UltraGridColumn col in this.currentBand.Columns)
				{
					if (!col.ServerOnly && !col.Hidden && !col.IsGroupByColumn)
						this.siwl ("<col width='" + col.WidthResolved.ToString() + "'>");
				}

					// Hidden, non-server-only, non-group-by columns each get a 1-wide col with
					// display:none, placed after all the visible ones.
					foreach(UltraGridColumn col in this.currentBand.Columns)
					{
						if (col.Hidden && !col.ServerOnly && !col.IsGroupByColumn)
						{
							this.siwl ("<col width='1' style='display:none;'>");
						}
					}

				this.outdent();
				this.siwl("</colgroup>");
				this.siw("<thead");
				// The style attribute is written only if the thead must be hidden or needs a
				// height. Because && binds tighter than ||, a set HeaderStyleDefault height
				// triggers it on its own.
				if (this.currentBand.ColHeadersVisibleResolved == ShowMarginInfo.No || 
					(this.currentBand.HasStationaryHeader && 
					(this.lo.ReadOnly == ReadOnly.NotSet || this.lo.ReadOnly == ReadOnly.LevelTwo) || 
					this.lo.HeaderStyleDefault.Height != System.Web.UI.WebControls.Unit.Empty))
				{
					this.w(" style='");
					// The thead is hidden when column headers are off, or when the band has a
					// stationary header and ReadOnly is NotSet or LevelTwo.
					if (this.currentBand.ColHeadersVisibleResolved == ShowMarginInfo.No || 
						(this.currentBand.HasStationaryHeader && 
						(this.lo.ReadOnly == ReadOnly.NotSet || this.lo.ReadOnly == ReadOnly.LevelTwo)))
						this.w("display:none;");
					if (this.lo.HeaderStyleDefault.Height != System.Web.UI.WebControls.Unit.Empty)
						this.wf("height:{0};", this.lo.HeaderStyleDefault.Height);
					this.w("'");
				}
				// Editable grids (ReadOnly NotSet) without a stationary header get the full igtbl_
				// mouse and context-menu handlers. ReadOnly LevelOne or LevelTwo gets the smaller
				// igtblro_ set. A stationary header with NotSet gets no handlers here.
				if (!this.currentBand.HasStationaryHeader && this.lo.ReadOnly == ReadOnly.NotSet)
				{
					this.w(" onmousedown='igtbl_headerClickDown(event,\"" + this.lo.Name + "\");'");
					this.w(" onmouseup='igtbl_headerClickUp(event,\"" + this.lo.Name + "\");'");
					this.w(" onmouseout='igtbl_headerMouseOut(event,\"" + this.lo.Name + "\");'");
					this.w(" onmousemove='igtbl_headerMouseMove(event,\"" + this.lo.Name + "\");'");
					this.w(" onmouseover='igtbl_headerMouseOver(event,\"" + this.lo.Name + "\");'");
					this.w(" oncontextmenu='igtbl_headerContextMenu(event,\"" + this.lo.Name + "\");'");
				}
				else if (this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo)
				{
					this.w(" onmousedown='igtblro_headerClickDown(event);'");
					this.w(" onmouseup='igtblro_headerClickUp(event,\"" + this.lo.Name + "\");'");
					this.w(" onmousemove='igtblro_headerMouseMove(event);'");
				}
				this.swl("><tr>");
				this.indent();
				{
					// cornerHandled records that the indentation cell already carries the corner
					// image, so the row-selector cell shows a hidden blank image instead of
					// repeating it.
					bool cornerHandled = false;
					{
						if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat )
						{
							if (this.lo.Grid.Page.Site == null ||	!this.lo.Grid.Page.Site.DesignMode )
							{
								cornerHandled = true;
								this.siw("<th");
								// The band's own header class wins when the band has a header
								// style; otherwise the grid-level header class is used.
								if (rows.Band.HasHeaderStyle)
									this.RenderColumnNonSelHeaderBandStyleClass(rows.Band);
								else
									this.RenderColumnNonSelHeaderStyleClass();
								// The cell height uses the merged header style height, or
								// RowHeightResolved when that height is empty.
								this.w(" height='" + ((currentBand.HeaderStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.HeaderStyleMerged.Height.ToString()) + "'");
								// On the indentation cell, the corner click handler goes on the th
								// itself and receives the grid name.
								if (this.lo.ClientSideEvents.GridCornerImageClickHandler != null)
									this.w(" onclick='" + this.lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + this.lo.Name + "\");'");
								this.w(">");
								// The corner image is shown unless it equals "ig_tblBlank.gif". In
								// that case a hidden blank image marked imgType='blank' takes its
								// place, and alt='' is added when Section508Complaint is set.
								if (lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
									this.w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "' border='0'" + (lo.Section508Complaint?" alt=''":"") + ">");
								else
									this.w("<img src='" + lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" + (lo.Section508Complaint?" alt=''":"") + ">");
								this.swl("</th>");
							}
						}
					
						if (rows.Band.RowSelectorsResolved != RowSelectors.No)
						{
							this.siw("<th");
							if (rows.Band.HasHeaderStyle)
								this.RenderColumnNonSelHeaderBandStyleClass(rows.Band);
							else
								this.RenderColumnNonSelHeaderStyleClass();
							this.w(" height='" + ((currentBand.HeaderStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.HeaderStyleMerged.Height.ToString()) + "'>");
							// The row-selector cell shows the corner image only when no
							// indentation cell was emitted. Here the click handler is attached to
							// the img rather than the th.
							if (!cornerHandled && lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
								this.w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0'" + (lo.ClientSideEvents.GridCornerImageClickHandler==null?"":" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'") + ">");
							else
								this.w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0' imgType='blank' style='visibility:hidden;'>");
							this.swl("</th>");
						}
					}

					// Every column is passed on, and RenderColumnHeader decides which ones produce
					// a cell.
					foreach(UltraGridColumn col in this.currentBand.Columns)
					{
						RenderColumnHeader(col);
					}

				this.outdent();
				this.siwl("</tr></thead>");
				}
			}
			else
			{
				// The placeholder thead contains one empty row and stays hidden.
				this.siw("<thead style='display:none'><tr>");
				this.w("</tr>");
				this.swl("</thead>");
			}
		}

		/// <summary>
		/// Render CSS style for non selected column header
		/// </summary>
		protected override void RenderColumnNonSelHeaderStyleClass()
		{
			// An empty merged header style produces no class attribute at all.
			if (lo.HeaderStyleMerged.IsEmpty())
				return;
            
			// The style key is the grid name, DASH, and headerClassStr.
			string style_name = this.GetStyleName(this.lo.HeaderStyleMerged, lo.Name + GridRendererBase.DASH + headerClassStr);
            
			if (style_name.Length > 0)
				this.w(" class='" + style_name + "'");
		}

		/// <summary>
		/// Render class for non selected column header in band
		/// </summary>
		/// <param name="band"></param>
		protected override void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band)
		{
			if (band.HeaderStyleMerged.IsEmpty())
				return;

			// The band variant adds band.Index to the key, so each band's header style gets its
			// own class name.
			string style_name = this.GetStyleName(band.HeaderStyleMerged, lo.Name + GridRendererBase.DASH + band.Index + GridRendererBase.DASH + headerClassStr);


			if (style_name.Length > 0)
				this.w(" class='" + style_name + "'");
		}
		
		/// <summary>
		/// Renders the stationary header row of the first band
		/// </summary>
		protected override void RenderHeaderStationary()
		{
			this.siw("<tr");
			// When the frame has a height, the header row is given height:1%.
			if (this.lo.FrameStyle.Height != System.Web.UI.WebControls.Unit.Empty)
				this.w(" style='height:1%;'");
			// The header table sits in a div with id Name + "_hdiv" and overflow hidden, inside a
			// single full-width cell.
			this.swl("><td style='overflow:hidden;width:100%;'><div id='" + this.lo.Name + "_hdiv' style='overflow:hidden;width:100%'>");
			this.indent();
			// border-collapse:collapse is added only when cell spacing is 0 and the band is not
			// set to Separate. For example, a spacing of 2 omits it. The table is marked
			// bandNo='0'.
			this.siwl ("<table border='0' cellpadding='" + this.currentBand.CellPaddingResolved + "' cellspacing='" + this.currentBand.CellSpacingResolved + "' style='position:relative;" + 
				((this.currentBand.CellSpacingResolved > 0 || this.currentBand.BorderCollapseResolved == BorderCollapse.Separate)?"":"border-collapse:collapse;") + "table-layout:fixed;height:100%;' bandNo='0'>");
			this.indent();
			this.siw("<thead");
			// With ReadOnly NotSet the full igtbl_ handlers are attached. Any other level gets the
			// igtblro_ handlers plus id Name + "_head" and stationary='true'.
			if (this.lo.ReadOnly == ReadOnly.NotSet)
			{
				this.w(" onmousedown='igtbl_headerClickDown(event,\"" + this.lo.Name + "\");'");
				this.w(" onmouseup='igtbl_headerClickUp(event,\"" + this.lo.Name + "\");'");
				this.w(" onmouseout='igtbl_headerMouseOut(event,\"" + this.lo.Name + "\");'");
				this.w(" onmousemove='igtbl_headerMouseMove(event,\"" + this.lo.Name + "\");'");
				this.w(" onmouseover='igtbl_headerMouseOver(event,\"" + this.lo.Name + "\");'");
				this.w(" oncontextmenu='igtbl_headerContextMenu(event,\"" + this.lo.Name + "\");'");
			}
			else
			{
				this.w(" onmousedown='igtblro_headerClickDown(event);'");
				this.w(" onmouseup='igtblro_headerClickUp(event,\"" + this.lo.Name + "\");'");
				this.w(" onmousemove='igtblro_headerMouseMove(event);'");
				this.wf(" id='{0}_head'", this.lo.Name);
				this.w(" stationary='true'");
			}
			this.swl("><tr>");
			this.indent();
			bool cornerHandled = false;
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat )
			{
				if (this.lo.Grid.Page.Site == null || !this.lo.Grid.Page.Site.DesignMode)
				{
					cornerHandled = true;
					this.siw("<th");
					// The class comes from the first band's style, while the width and height are
					// taken from currentBand.
					if (this.lo.Bands[0].HasHeaderStyle)
						this.RenderColumnNonSelHeaderBandStyleClass(this.lo.Bands[0]);
					else
						this.RenderColumnNonSelHeaderStyleClass();
					this.w(" width='" + this.currentBand.IndentationResolved + "px'");
					this.w(" height='" + ((currentBand.HeaderStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.HeaderStyleMerged.Height.ToString()) + "'>");
					if (lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
						this.w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0'" + (lo.ClientSideEvents.GridCornerImageClickHandler==null?"":" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'") + ">");
					else
						this.w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0' imgType='blank' style='visibility:hidden;'>");
					this.swl("</th>");
				}
			}
			if (this.lo.Bands[0].RowSelectorsResolved != RowSelectors.No)
			{
				this.siw("<th");
				if (this.lo.Bands[0].HasHeaderStyle)
					this.RenderColumnNonSelHeaderBandStyleClass(this.lo.Bands[0]);
				else
					this.RenderColumnNonSelHeaderStyleClass();
				this.w(" width='" + ((currentBand.RowSelectorStyleMerged.Width.IsEmpty)?"22px":currentBand.RowSelectorStyleMerged.Width.ToString()) + "'");
				this.w(" height='" + ((currentBand.HeaderStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.HeaderStyleMerged.Height.ToString()) + "'>");
				// This applies the same cornerHandled rule as in RenderColumnsHeaders, so the
				// corner image appears only once across the two leading cells.
				if (!cornerHandled && lo.ImageUrls.GridCornerImage != "ig_tblBlank.gif")
					this.w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0'" + (lo.ClientSideEvents.GridCornerImageClickHandler==null?"":" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'") + ">");
				else
					this.w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" + (lo.Section508Complaint?" alt=''":"") + " border='0' imgType='blank' style='visibility:hidden;'>");
				this.swl("</th>");
			}
			// Only the first band's columns are rendered into the stationary header.
			foreach(UltraGridColumn col in this.lo.Bands[0].Columns)
			{
				RenderColumnHeader(col);
			}
			// These three outdent calls pair with the three indent calls above, in reverse order.
			this.outdent();
			this.siwl("</tr></thead>");
			this.outdent();
			this.siwl("</table>");
			this.outdent();
			this.siwl("</div></td></tr>");
		}
		
		/// <summary>
		/// Renders the header cell of a column
		/// </summary>
		/// <param name="column"></param>
		protected override void RenderColumnHeader(UltraGridColumn column)
		{
			// A server-only column produces no markup at all.
			if (column.ServerOnly)
				return;
			// In OutlookGroupBy, a group-by column's header is kept only if it is the last entry
			// in SortedColumns and every column in the band is grouped. For example, with 3
			// columns and 1 grouped, GrouppedColumnsCount is 1, not 3, so the header is skipped.
			if (column.IsGroupByColumn && (this.lo.ViewType==ViewType.OutlookGroupBy) && ( this.currentBand.SortedColumns.IndexOf(column) != this.currentBand.SortedColumns.Count - 1 || this.currentBand.GrouppedColumnsCount() != this.currentBand.Columns.Count ))
				return;
			this.siw("<th");
			this.RenderColumnHeaderPreArea(column);
			this.w(">");
			this.RenderColumnHeaderBeforeText(column);
			// A templated column with a HeaderItem renders that control into this.o in place of
			// any header text or sort indicator.
			if (column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem != null)
				((TemplatedColumn)column).HeaderItem.RenderControl(this.o);
			else if (column.HeaderText == null || column.HeaderText.Length == 0)
			{
				// With empty header text, the cell holds only the sort indicator HTML, and only
				// when sorting is Ascending or Descending.
				if (column.SortIndicator == SortIndicator.Ascending ||column.SortIndicator == SortIndicator.Descending )
				{
					this.w(column.SortIndicatorHTMLCode);
				}
				else
				{
					this.w("");
				}
			}
			else
			{
				// nobr prevents wrapping when the merged header style has Wrap off, and it
				// encloses both the text and the sort indicator.
				if (!column.HeaderStyleMerged.Wrap)
					this.w("<nobr>");
				this.w(column.HeaderText);
				if (column.SortIndicator == SortIndicator.Ascending|| column.SortIndicator == SortIndicator.Descending )
				{
					// The sort indicator follows the text after a single space.
					this.w(" " + column.SortIndicatorHTMLCode);
				}
				if (!column.HeaderStyleMerged.Wrap)
					this.w("</nobr>");
			}
			this.swl("</th>");
		}

		/// <summary>
		/// Renders the attributes of a column header cell
		/// </summary>
		/// <param name="column"></param>
		protected override void RenderColumnHeaderPreArea(UltraGridColumn column)
		{
			// The id is built as grid name + "c_" + band index + "_" + column index. For example,
			// grid "G", band 1, column 3 gives "Gc_1_3".
			this.w(" id='" + this.lo.Name + "c_" + this.currentBand.Index + "_" + column.Index + "'");
			// An explicit width attribute is written only with stationary header margins (Header
			// or HeaderAndFooter) and a non-empty resolved width.
			if (lo.StationaryMargins == StationaryMargins.Header ||
				lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
				if (column.WidthResolved != System.Web.UI.WebControls.Unit.Empty)
				this.w(" width='" + column.WidthResolved.ToString() + "'");
			// ResolveStyle is called for the column before its style string is written.
			this.ResolveStyle(column);
			this.w(this.ResolveStyleString(column));
			this.w(" columnNo='" + column.Index +"'");
			// The resizable and sortable attributes are written only at ReadOnly LevelOne or
			// LevelTwo.
			if (this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo)
			{
				if (column.AllowResizeResolved == AllowSizing.Free)
					this.w(" resizable='true'");
			}
			// sortable holds the band and column index, for example "1_3", and only for SortMulti
			// or SortSingle header click actions.
			if ((this.lo.ReadOnly==ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo) && (column.HeaderClickActionResolved  == HeaderClickAction.SortMulti ||
				column.HeaderClickActionResolved == HeaderClickAction.SortSingle))
				this.w(" sortable='" + currentBand.Index + "_" + column.Index + "'");
		}

		/// <summary>
		/// Renders the group-by link before the header text in low level browsers
		/// </summary>
		/// <param name="column"></param>
		protected override void RenderColumnHeaderBeforeText(UltraGridColumn column)
		{
			// The group-by link appears only when the column allows group-by, the view is
			// OutlookGroupBy, and IsMiddleLevelBrowser is true. For band 1, column 3, the postback
			// argument is "GroupByDrop:group:1:3:true:band:1". The img's onmouseup handler calls
			// igtbl_cancelEvent.
			if (column.AllowGroupBy == AllowGroupBy.Yes && this.lo.ViewType == ViewType.OutlookGroupBy && this.lo.IsMiddleLevelBrowser())
				this.w("<a href=\"javascript:igtbl_doPostBack('" + this.lo.Grid.UniqueID +"','GroupByDrop:group:" + currentBand.Index + ":" + column.Index + ":true:band:" +  currentBand.Index + "');\"><img src=\"" + lo.ImageUrls.GroupByImageResolved + "\" border='0'" + (lo.Section508Complaint?" alt=''":"") + " onmouseup=\"return igtbl_cancelEvent(event);\"></a>");
		}

		/// <summary>
		/// Render CSS style for non selected column footer
		/// </summary>
		protected override void RenderColumnNonSelFooterStyleClass()
		{
			// An empty merged footer style produces no class attribute.
			if (lo.FooterStyleMerged.IsEmpty())
				return;
            
			// The footer style key is the grid name, DASH, and footerClassStr.
			string style_name = this.GetStyleName(this.lo.FooterStyleMerged, lo.Name + GridRendererBase.DASH + footerClassStr);
            
			if (style_name.Length > 0)
				this.w(" class='" + style_name + "'");
		}

		/// <summary>
		/// Render class for non selected column footer in band
		/// </summary>
		/// <param name="band"></param>
		protected override void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band)
		{
			if (band.FooterStyleMerged.IsEmpty())
				return;
            
			// The band variant adds band.Index to the key, giving a separate class per band.
			string style_name = this.GetStyleName(band.FooterStyleMerged, lo.Name + GridRendererBase.DASH + band.Index + GridRendererBase.DASH +  footerClassStr);
            
			if (style_name.Length > 0)
				this.w(" class='" + style_name + "'");
		}
		
		/// <summary>
		/// Renders the footer row of a band
		/// </summary>
		/// <param name="rows">Rows collection</param>
		protected override void RenderColumnsFooters(RowsCollection rows)
		{
			// As with headers, a grouped level whose first row is a GroupByRow gets no footer, and
			// unlike headers there is no placeholder.
			if (this.lo.ViewType != ViewType.OutlookGroupBy || !(rows[0] is GroupByRow))
			{
				if (this.currentBand.ColFootersVisibleResolved == ShowMarginInfo.Yes)
				{
					// The tfoot is written when the band has no stationary footer, or when
					// ReadOnly is neither NotSet nor LevelTwo.
					if (!this.currentBand.HasStationaryFooter || (this.lo.ReadOnly != ReadOnly.NotSet && this.lo.ReadOnly != ReadOnly.LevelTwo))
					{
						this.siw("<tfoot");
						if (this.currentBand.FooterStyleMerged.Height != System.Web.UI.WebControls.Unit.Empty)
							this.w(" style='height:" + this.currentBand.FooterStyleMerged.Height.ToString() + ";'");
						this.swl("><tr>");
						this.indent();
						if (this.lo.Bands.Count > 1 &&this.lo.ViewType != ViewType.Flat )
						{
							if (this.lo.Grid.Page.Site == null ||	!this.lo.Grid.Page.Site.DesignMode )
							{
								// The indentation footer cell takes its class from the row
								// expansion area styles, chosen by whether the band has a header
								// style.
								this.siw("<th");
								if (rows.Band.HasHeaderStyle)
									this.RenderRowExpAreaBandStyleClass(rows.Band);
								else
									this.RenderRowExpAreaStyleClass();
								this.w(" height='" + ((currentBand.FooterStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.FooterStyleMerged.Height.ToString()) + "'>");
								this.swl("</th>");
							}
						}
						if (rows.Band.RowSelectorsResolved != RowSelectors.No)
						{
							this.siw("<th");
							// The row-selector footer cell takes its class from the first band's
							// footer style, whatever band rows belongs to.
							if (this.lo.Bands[0].HasHeaderStyle)
								this.RenderColumnNonSelFooterBandStyleClass(this.lo.Bands[0]);
							else
								this.RenderColumnNonSelFooterStyleClass();
							this.w(" height='" + ((currentBand.FooterStyleMerged.Height.IsEmpty)?currentBand.RowHeightResolved.ToString():currentBand.FooterStyleMerged.Height.ToString()) + "'");
							// The row-selector footer cell always holds a hidden blank image,
							// never the corner image.
							this.swl("><img src='" + lo.ImageUrls.BlankImageResolved + "' border='0'" + (lo.Section508Complaint?" alt=''":"") + " imgType='blank' style='visibility:hidden;'></th>");
						}
						// RenderColumnFooter gets both the rows and the column for every column in
						// the band.
						foreach(UltraGridColumn col in this.currentBand.Columns)
						{
							RenderColumnFooter(rows,col);
						}
						this.outdent();
						this.siwl("</tr></tfoot>");
					}
				}
			}
		}
	}
}
