/*
 * Emits the grid's CSS rules for plain, alternate, selected and expansion-area rows, and builds
 * the HTML of the add-new box with one button per band. Also builds '_'-joined row path keys and
 * picks the style object or class/style attribute text for cells, headers and footers. The
 * row-rule methods share one gridline scheme: unless lo.GridLinesDefault is Both, border widths
 * are zeroed on the sides that show no line. The class names are built from lo.Name,
 * GridRendererBase.DASH, an optional band index and a suffix, and the attribute builders pass the
 * same patterns to GetStyleName. RenderAddNewBox calls RenderAddNewBoxItemBand per button cell,
 * which calls RenderAddNewBoxItemBandStyleClass while its div tag is still open.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Text;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// When the merged row style is empty, no item rule is written. Otherwise the rule holds
		/// the merged row style followed by the gridline border overrides.
		/// </summary>
		protected void RenderItemCSSClass()
		{
			#region RenderItemCSSClass

			if ((lo.RowStyleMerged.IsEmpty(true)))
				return ;

			string globalGridLinesStyle = "";
			// Both keeps every border, so nothing is added. None zeroes all four widths,
			// Horizontal zeroes left and right so only horizontal lines remain, and Vertical
			// zeroes top and bottom. Each piece ends in a newline and space unless
			// CompactRendering is set; Horizontal in compact mode gives '
			// border-left-width:0px;border-right-width:0px;'.
			if(lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch(lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						globalGridLinesStyle = " border-left-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-top-width:0px;" + (lo.CompactRendering ? "" : "\n ") +
							"border-right-width:0px;" + (lo.CompactRendering ? "" : "\n ") +
							"border-bottom-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Horizontal:
						globalGridLinesStyle = " border-left-width:0px;" + (lo.CompactRendering ? "" : "\n ") +
							"border-right-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Vertical:
						globalGridLinesStyle = " border-top-width:0px;" + (lo.CompactRendering ? "" : "\n ") +
							"border-bottom-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
				}
			}

			// The selector is '.' + lo.Name + DASH + itemClassStr. The overrides come after the
			// merged style in the same braces, so in CSS they win over any border widths the style
			// itself sets.
			this.swl("." + lo.Name + GridRendererBase.DASH + itemClassStr);
			this.swl("{");
			this.w(this.writeStyles(lo.RowStyleMerged, lo.CompactRendering ? "" : this.newLine));
			this.w(globalGridLinesStyle);
			this.swl("}");

			#endregion // RenderItemCSSClass
		}

		/// <summary>
		/// Same rule shape as RenderItemCSSClass, for the alternate-row class. It is written only
		/// when lo.HasRowAlternateStyleDefault is true, and its body uses
		/// lo.RowAlternateStyleMerged.
		/// </summary>
		protected void RenderAlternativeItemCSSClass()
		{
			#region RenderAlternativeItemCSSClass

			if ( !lo.HasRowAlternateStyleDefault )
				return ;

			System.Text.StringBuilder globalGridLinesStyle = new StringBuilder();
			if(lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch(lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						globalGridLinesStyle.Append(" border-left-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n ");
						globalGridLinesStyle.Append("border-top-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n ");
						globalGridLinesStyle.Append("border-right-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n ");
						globalGridLinesStyle.Append("border-bottom-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Horizontal:
						globalGridLinesStyle.Append(" border-left-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n ");
						globalGridLinesStyle.Append("border-right-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Vertical:
						globalGridLinesStyle.Append(" border-top-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n ");
						globalGridLinesStyle.Append("border-bottom-width:0px;");
						globalGridLinesStyle.Append(lo.CompactRendering ? "" : "\n");
						break;
				}
			}

			this.swl("." + lo.Name + GridRendererBase.DASH + altItemClassStr);
			this.swl("{");
			this.w(this.writeStyles(lo.RowAlternateStyleMerged, lo.CompactRendering ? "" : this.newLine));
			this.w(globalGridLinesStyle.ToString());
			this.swl("}");

			#endregion // RenderAlternativeItemCSSClass
		}

		/// <summary>
		/// The selected-row rule is skipped when lo.SelectedRowStyleDefault is empty. Its body is
		/// that default style itself, not a merged one, followed by the same gridline overrides.
		/// </summary>
		protected void RenderSelectedItemCSSClass()
		{
			#region RenderSelectedItemCSSClass

			if ( lo.SelectedRowStyleDefault.IsEmpty(true) )
				return ;

			string globalGridLinesStyle = "";
			if(lo.GridLinesDefault != UltraGridLines.Both)
			{
				switch(lo.GridLinesDefault)
				{
					case UltraGridLines.None:
						globalGridLinesStyle = " border-left-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-top-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-right-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-bottom-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Horizontal:
						globalGridLinesStyle = " border-left-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-right-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
					case UltraGridLines.Vertical:
						globalGridLinesStyle = " border-top-width:0px;" + (lo.CompactRendering ? "" : "\n ") + 
							"border-bottom-width:0px;" + (lo.CompactRendering ? "" : "\n");
						break;
				}
			}

			this.swl("." + lo.Name + GridRendererBase.DASH + selectedItemClassStr);
			this.swl("{");
			this.w(this.writeStyles(lo.SelectedRowStyleDefault, lo.CompactRendering ? "" : this.newLine));
			this.w(globalGridLinesStyle);
			this.swl("}");

			#endregion // RenderSelectedItemCSSClass
		}

		/// <summary>
		/// The expansion-area rule is skipped for fewer than two bands, for the Flat view, or when
		/// the merged style is empty. Its separator is a literal newline rather than this.newLine,
		/// and no gridline overrides are added.
		/// </summary>
		protected void RenderExpAreaCSSClass()
		{
			#region RenderExpAreaCSSClass

			if (this.lo.RowExpAreaStyleMerged.IsEmpty(true) || lo.Bands.Count < 2 || lo.ViewType == ViewType.Flat)
				return ;

			this.swl("." + lo.Name + GridRendererBase.DASH + expAreaClassStr);
			this.swl("{");
			this.w(this.writeStyles(this.lo.RowExpAreaStyleMerged, lo.CompactRendering ? "" : "\n"));
			this.swl("}");

			#endregion // RenderExpAreaCSSClass
		}

		/// <summary>
		/// Per-band variant with selector '.' + lo.Name + DASH + band.Index + DASH +
		/// expAreaClassStr. Besides the checks in RenderExpAreaCSSClass, the band must set its own
		/// expansion-area or header style, so bands that only inherit get no rule of their own.
		/// </summary>
		protected void RenderExpAreaBandCSSClass(UltraGridBand band)
		{
			#region RenderExpAreaBandCSSClass

			if ( band.RowExpAreaStyleMerged.IsEmpty(true) || !(band.HasRowExpAreaStyle || band.HasHeaderStyle) ||  lo.Bands.Count < 2 || lo.ViewType == ViewType.Flat)
				return ;

			this.swl("." + lo.Name + GridRendererBase.DASH + band.Index + GridRendererBase.DASH + expAreaClassStr);
			this.swl("{");
			this.w(this.writeStyles(band.RowExpAreaStyleMerged, lo.CompactRendering ? "" : "\n"));
			this.swl("}");

			#endregion // RenderExpAreaBandCSSClass
		}

		/// <summary>
		/// Emits one table row holding the add-new box. It contains an outer styled cell, then an
		/// inner table with a prompt cell and a cell holding the table of band buttons. The indent
		/// and outdent calls come in pairs so the nesting of the three tables stays balanced.
		/// </summary>
		protected override void RenderAddNewBox()
		{
			#region RenderAddNewBox

			this.siw("<tr");
			// With no frame height, the row gets a style only when the box sets its own height.
			// With a frame height, the row always gets one, falling back to height:1% when the box
			// has no height of its own.
			if ( lo.FrameStyle.Height == Unit.Empty )
			{
				if ( lo.AddNewBox.Style.Height != Unit.Empty )
				{
					w(" style='");
					this.writeStyle(lo.AddNewBox.StyleMerged, "height");
					w("'");
				}
			}
			else
			{
				w(" style='");
				if ( lo.AddNewBox.Style.Height != Unit.Empty  )
					this.writeStyle(lo.AddNewBox.StyleMerged,"height");
				else
					w("height:1%;");
				w("'");
			}

			// The cell id is lo.Name + '_addBox'. Each listed property is copied one by one from
			// the merged box style. display:none is inserted when the box is hidden, ahead of the
			// width and padding written last.
			w("><td id=\"" + lo.Name + "_addBox\" style=\"overflow:auto;");
			writeStyle(lo.AddNewBox.StyleMerged,"font");
			writeStyle(lo.AddNewBox.StyleMerged,"background");
			writeStyle(lo.AddNewBox.StyleMerged,"border-color");
			writeStyle(lo.AddNewBox.StyleMerged,"border-left-color");
			writeStyle(lo.AddNewBox.StyleMerged,"border-top-color");
			writeStyle(lo.AddNewBox.StyleMerged,"border-right-color");
			writeStyle(lo.AddNewBox.StyleMerged,"border-bottom-color");
			writeStyle(lo.AddNewBox.StyleMerged,"color");
			writeStyle(lo.AddNewBox.StyleMerged,"border-style");
			writeStyle(lo.AddNewBox.StyleMerged,"border-width");
			writeStyle(lo.AddNewBox.StyleMerged,"border-left-width");
			writeStyle(lo.AddNewBox.StyleMerged,"border-top-width");
			writeStyle(lo.AddNewBox.StyleMerged,"border-right-width");
			writeStyle(lo.AddNewBox.StyleMerged,"border-bottom-width");
			writeStyle(lo.AddNewBox.StyleMerged,"margin");
			writeStyle(lo.AddNewBox.StyleMerged,"padding");
			writeStyle(lo.AddNewBox.StyleMerged,"cursor");
			writeStyle(lo.AddNewBox.StyleMerged,"background-image");
			writeStyle(lo.AddNewBox.StyleMerged,"vertical-align");
			writeStyle(lo.AddNewBox.StyleMerged,"text-overflow");
			if ( lo.AddNewBox.Hidden )
				w("display:none;");
			writeStyle(lo.AddNewBox.StyleMerged,"");
			w("width:100%;padding:5;\"");
			if ( lo.AddNewBox.Style.CssClass.Length != 0 )
				w(" class=\"" + lo.AddNewBox.Style.CssClass + "\"");

			// Focusing the box cell calls the client function igtbl_activate with the grid name.
			w(" onfocus=\"igtbl_activate('" + lo.Name +"');\">");
			swl("<table border='0' cellpadding='0' cellspacing='0'>");
			this.indent();

			this.siw("<tr>");
			w("<td valign=middle style='");
			writeStyle(lo.AddNewBox.StyleMerged,"font");
			writeStyle(lo.AddNewBox.StyleMerged,"color");
			writeStyle(lo.AddNewBox.StyleMerged,"cursor");
			w("padding-right:5px;'");
			if ( lo.AddNewBox.Style.CssClass.Length != 0 )
				w(" class=\"" + lo.AddNewBox.Style.CssClass + "\"");
			swl(">");

			this.indent();
			// A null or empty prompt is written as &nbsp;, so the prompt cell is never empty.
			if ( lo.AddNewBox.Prompt == null || lo.AddNewBox.Prompt.Length == 0 )
				siwl("&nbsp;");
			else
				this.siwl(lo.AddNewBox.Prompt);

			this.outdent();
			siwl("</td>");

			siw("<td>");

			// Mouse down, up and out on the button table call igtbl_addNewClickDown,
			// igtbl_addNewClickUp and igtbl_addNewMouseOut with the event and the grid name.
			swl("<table border='0' cellpadding='0' cellspacing='0' onmousedown='igtbl_addNewClickDown(event,\"" + lo.Name +"\")' onmouseup='igtbl_addNewClickUp(event,\"" + lo.Name + "\")' onmouseout='igtbl_addNewMouseOut(event,\"" + lo.Name + "\")'>");

			this.indent();
			// Stacked view puts buttons on the diagonal of an n-by-n table, where n is 1 in the
			// Flat view and lo.Bands.Count otherwise. The cell one row below each button (row - 1
			// == col) holds a connector drawn with left and bottom borders in its upper-right
			// quarter. With 3 bands, buttons sit at (0,0), (1,1), (2,2), connectors at (1,0),
			// (2,1), and every other cell is empty.
			if ( lo.AddNewBox.View == AddNewBoxView.Stacked )
			{
				for(int row = 0; row < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++row)
				{
					this.siw("<tr>");
					for(int col = 0; col < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++col)
					{
						this.w("<td ");
						if ( row == col )
						{
							UltraGridBand band = this.lo.Bands[row];
							w("style='padding-right:5;'>");
							this.RenderAddNewBoxItemBand(band);
						}
						else if ( row - 1  == col )
						{
							w(">");
							
							// A connector is drawn only when ButtonConnectorStyle is set. Its
							// border-color is added only when ButtonConnectorColor is neither
							// Empty nor Transparent.
							if(lo.AddNewBox.ButtonConnectorStyle != System.Web.UI.WebControls.BorderStyle.NotSet)
							{
								w("<table width=100% height=100% border=0 cellpadding=0 cellspacing=0 style='font-size:XX-Small;'>" +
									"<tr height=50%><td width=50%></td>" +
									"<td style='border-style:" + lo.AddNewBox.ButtonConnectorStyle.ToString() + ";" +
									((lo.AddNewBox.ButtonConnectorColor  != Color.Empty && lo.AddNewBox.ButtonConnectorColor != Color.Transparent ) ? "border-color:" + writeColor(lo.AddNewBox.ButtonConnectorColor) + ";" : "") +
									"border-left-width:1;border-top-width:0;border-right-width:0;border-bottom-width:1;'>&nbsp;</td></tr>" +
									"<tr><td></td><td></td></tr></table>");
							}
						}
						else
							w(">");
						w("</td>");
					}
					this.swl("</tr>");
				}
			}
			else
			{
				// Horizontal view is one row of button cells, with a connector cell between each
				// neighbouring pair and none after the last, so 3 bands give 5 cells. Here the
				// connector is only a bottom border across the upper half of the cell.
				siw("<tr>");
				for(int col = 0; col < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count); ++col)
				{
					UltraGridBand band = this.lo.Bands[col];

					this.w("<td>");

					RenderAddNewBoxItemBand(band);
					
					w("</td>");

					if ( col < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) - 1 )
					{
						this.w("<td>");

						if(	lo.AddNewBox.ButtonConnectorStyle != System.Web.UI.WebControls.BorderStyle.NotSet )
						{
							w("<table width='100%' height='100%' border='0' cellpadding='0' cellspacing='0' style='font-size:XX-Small;'>" +
								"<tr height=50%><td width=100% style='border-style:" + lo.AddNewBox.ButtonConnectorStyle.ToString() + ";" + 
								((lo.AddNewBox.ButtonConnectorColor  != Color.Empty && lo.AddNewBox.ButtonConnectorColor != Color.Transparent ) ? "border-color:" + writeColor(lo.AddNewBox.ButtonConnectorColor) + ";" : "") +
								"border-left-width:0;border-top-width:0;border-right-width:0;border-bottom-width:1;'>&nbsp;&nbsp;</td></tr>" +
								"<tr><td></td></tr></table>");
						}
						else
							w("");

						w("</td>");
					}
				}
				this.swl("</tr>");
			}
			// Closing runs in reverse of opening: the button table, its cell and row, then the
			// inner table and the outer box cell and row.
			this.outdent();
			siw("</table>");

			swl("</td></tr>");
			this.outdent();
			siw("</table>");
			swl("</td></tr>");

			#endregion // RenderAddNewBox
		}

		/// <summary>
		/// The button div id is lo.Name + 'an_' + band.Index. RenderAddNewBoxItemBandStyleClass
		/// adds the class attribute inside the still-open tag, before the addNew and bandNo
		/// attributes.
		/// </summary>
		protected override void RenderAddNewBoxItemBand(UltraGridBand band)
		{
			#region RenderAddNewBoxItemBand

			this.w("<div id='" + this.lo.Name + "an_" + band.Index + "'");
			
			this.RenderAddNewBoxItemBandStyleClass();

			w(" addNew='true' bandNo='" + band.Index + "'");
			// Middle-level browsers get nothing added here. Otherwise the button is disabled
			// unless it is band 0, the band is not grouped, and adding is allowed (AllowAdd Yes,
			// or not No while lo.AllowAddNewDefault is Yes). So in this branch every band after 0
			// is disabled.
			if ( this.lo.IsMiddleLevelBrowser() )
			{
				// add capabilities are determined on server but reflected on the client
				//
				w("");
			}
			else
			{
				w(	band.Index == 0 && 
					!band.IsGrouped() && 
					(band.AllowAdd == AllowAddNew.Yes || ( band.AllowAdd != AllowAddNew.No && lo.AllowAddNewDefault == AllowAddNew.Yes ))
					? "" : " disabled" );
			}

			// The title attribute is left out only for a non-null empty tooltip. Otherwise the
			// tooltip text is placed between single quotes as it stands.
			w((band.AddButtonToolTipText != null && band.AddButtonToolTipText.Length == 0) ? "" : (" title='" + band.AddButtonToolTipText + "'") );
			w(">");
			// The caption gets an &nbsp; on each side.
			w("&nbsp;" + band.AddButtonCaption + "&nbsp;");

			this.w("</div>");

			#endregion // RenderAddNewBoxItemBand
		}

		protected override void RenderAddNewBoxItemBandStyleClass()
		{
			#region RenderAddNewBoxItemBandStyleClass
			// GetStyleName receives the merged button style and the name lo.Name + DASH +
			// addNewBoxButtonClassStr. No class attribute is written when it returns an empty
			// string.
			string styleName = GetStyleName(this.lo.AddNewBox.ButtonStyleMerged, lo.Name + GridRendererBase.DASH + addNewBoxButtonClassStr);
			if ( styleName.Length > 0  )
				this.w(" class='" + styleName + "'");

			#endregion // RenderAddNewBoxItemBandStyleClass
		}

		/// <summary>
		/// Builds a key of DataSourceIndex values from the outermost ancestor down to the row, each
		/// preceded by '_', and skips GroupByRow ancestors. Example: row 4 under data row 2 under a
		/// group-by row under data row 7 gives '_4', then '_2_4'. The group-by row adds nothing,
		/// and the result is '_7_2_4'.
		/// </summary>
		internal static string GetRowLevel(UltraGridRow row)
		{
			#region GetRowLevel

			StringBuilder sb;
			sb = new StringBuilder("_");
			sb.Append(row.DataSourceIndex.ToString());

			UltraGridRow parent = row;
			while(parent.HasParent)
			{
				parent = parent.ParentRow;
				if ( parent is GroupByRow )
					continue;
				sb.Insert(0, parent.DataSourceIndex.ToString());
				sb.Insert(0, "_");
			}

			return sb.ToString();

			#endregion // GetRowLevel
		}

		/// <summary>
		/// With thruGroup true, the key uses each row's Index instead of DataSourceIndex and
		/// includes group-by rows. With false it is the one-argument overload.
		/// </summary>
		internal static string GetRowLevel(UltraGridRow row, bool thruGroup)
		{
			if(!thruGroup)
				return GetRowLevel(row);
		
			StringBuilder sb;
			sb = new StringBuilder("_");
			sb.Append(row.Index.ToString());

			UltraGridRow parent = row;
			while(parent.HasParent)
			{
				parent = parent.ParentRow;
				sb.Insert(0, parent.Index.ToString());
				sb.Insert(0, "_");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Same '_'-joined Index path. Under built-in paging (AllowPaging, no custom paging,
		/// internal rows management) top-level indexes are shifted back by (CurrentPageIndex - 1) *
		/// PageSize, treating the page index as 1-based. Example: page 3, size 20 gives 40; a child
		/// at Index 2 under top-level row 45 gives '_2', then '_5_2'. Nested rows keep their own
		/// Index.
		/// </summary>
		internal static string GetPageRowLevel (UltraGridLayout lo, UltraGridRow row)
		{
			UltraGridRow parent = row;
			int currentPage = 0, rowNumber = 0;
			if (lo.Pager.AllowPaging && !lo.Pager.AllowCustomPaging && lo.EnableInternalRowsManagement)
			{
				currentPage = lo.Pager.CurrentPageIndex;
				rowNumber = (currentPage - 1) * lo.Pager.PageSize;
			}
			StringBuilder sb;
			sb = new StringBuilder("_");
			sb.Append((parent.HasParent) ? parent.Index : (parent.Index - rowNumber));
			
			while(parent.HasParent)
			{
				parent = parent.ParentRow;
				sb.Insert(0, (parent.HasParent) ? parent.Index : (parent.Index - rowNumber));
				sb.Insert(0, "_");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Picks the style object for a cell or column header; any other object gives null. A cell
		/// counts as selected if it, its row or its column is selected, and then uses the column's
		/// selected-cell style, else the band's selected-row style, else the layout's. An
		/// unselected cell takes the first that applies: own/row/column cell style, band alternate
		/// style on alternate rows, band row style, layout alternate style on alternate rows,
		/// layout row style.
		/// </summary>
		protected override GridItemStyle ResolveStyle(object obj)
		{
			GridItemStyle style = null;

			if ( obj is UltraGridCell )
			{
				UltraGridCell cell = (UltraGridCell)obj;
				
				if ( lo.SelectedCells.Contains(cell) || lo.SelectedRows.Contains(cell.Row) || lo.SelectedColumns.Contains(cell.Column) )
				{
					style = lo.SelectedRowStyleMerged;

					if ( cell.Column.HasSelectedCellStyle )
						style = cell.Column.SelectedCellStyleMerged;
					else if ( cell.Column.Band.HasSelectedRowStyle )
						style = cell.Column.Band.SelectedRowStyleMerged;
				}
				else if ( cell.HasStyle || cell.Row.HasStyle || cell.Column.HasCellStyle )
					style = cell.StyleMerged;
				else if ( cell.Row.Band.HasRowAlternateStyle && cell.Row.IsAlternate() )
					style = cell.Row.Band.RowAlternateStyleMerged;
				else if ( cell.Row.Band.HasRowStyle )
					style = cell.Row.Band.RowStyleMerged;
				else if ( lo.HasRowAlternateStyleDefault  && cell.Row.IsAlternate()  )
					style = lo.RowAlternateStyleMerged;
				else
					style = lo.RowStyleMerged;
			}
			else if ( obj is UltraGridColumn )
			{
				// A column in lo.SelectedColumns uses the column's selected-header style, else the
				// band's, else the layout's. Otherwise the column header style, band header style
				// or layout header style applies, in that order.
				UltraGridColumn column = (UltraGridColumn)obj;
				if ( lo.SelectedColumns.Contains(column))
				{
					style = lo.SelectedHeaderStyleMerged;

					if ( column.HasSelectedHeaderStyle )
						style = column.SelectedHeaderStyleMerged;
					else if ( column.Band.HasSelectedHeaderStyle )
						style = column.Band.SelectedHeaderStyleMerged;
				}
				else if ( column.HasHeaderStyle)
					style = column.HeaderStyleMerged;
				else if ( column.Band.HasHeaderStyle )
					style = column.Band.HeaderStyleMerged;
				else
					style = lo.HeaderStyleMerged;
			}

			return style;
		}

		/// <summary>
		/// Builds attribute text for a cell or header tag; any other object gives an empty string.
		/// </summary>
		protected override string ResolveStyleString(object obj)
		{
			StringBuilder sb = new StringBuilder();

			if ( obj is UltraGridCell )
			{
				UltraGridCell cell = (UltraGridCell)obj;

				string strGridLine = "";
				// These border overrides follow the band's resolved gridlines with the same
				// mapping as the CSS rules. They are appended only to the inline style below.
				if( cell.Band.GridLinesResolved != UltraGridLines.Both)
				{
					switch(cell.Band.GridLinesResolved)
					{
						case UltraGridLines.None:
							strGridLine = "border-left-width:0px;border-top-width:0px;border-right-width:0px;border-bottom-width:0px;";
							break;
						
						case UltraGridLines.Horizontal:
							strGridLine = "border-left-width:0px;border-right-width:0px;";
							break;

						case UltraGridLines.Vertical:
							strGridLine = "border-top-width:0px;border-bottom-width:0px;";
							break;
					}
				}
				
				// A cell with its own, its row's or its column's style is written inline. It gets
				// an optional class from the merged CssClass, then a style with the merged style,
				// the gridline overrides, and display:none for a hidden column that is not
				// ServerOnly.
				if ( cell.HasStyle || cell.Row.HasStyle || cell.Column.HasCellStyle )
				{
					if ( cell.StyleMerged.CssClass != null && cell.StyleMerged.CssClass.Length != 0 )
						sb.Append(" class='" + cell.StyleMerged.CssClass + "'");
					sb.Append(" style='" + writeStyles(cell.StyleMerged, "") + strGridLine);
					if ( cell.Column.Hidden && cell.Column.ServerOnly == false )
						sb.Append("display:none;");
					sb.Append("'");
				}
				else
				{
					// Otherwise the first non-empty class name is used, in this order: band
					// alternate class on alternate rows, layout alternate class on alternate rows,
					// band row class, layout row class. Each later step runs only while sb is
					// still empty. The band steps also run when the layout style is present and
					// the band's GridLines is set.
					if ( cell.Row.Band.HasRowAlternateStyle || (cell.Row.Band.Layout.HasRowAlternateStyleDefault && cell.Row.Band.GridLines != UltraGridLines.NotSet) )
					{
						if ( cell.Row.IsAlternate() )
							sb.Append(GetStyleName(cell.Row.Band.RowAlternateStyleMerged, lo.Name + GridRendererBase.DASH + cell.Row.Band.Index + GridRendererBase.DASH + altItemClassStr));
					}

					if ( sb.Length == 0 && cell.Row.Band.Layout.HasRowAlternateStyleDefault && cell.Row.IsAlternate() )
						sb.Append(GetStyleName(cell.Row.Band.Layout.RowAlternateStyleMerged, lo.Name + GridRendererBase.DASH + altItemClassStr));

					if ( sb.Length == 0 )
					{
						if(cell.Row.Band.HasRowStyle || (!cell.Row.Band.Layout.RowStyleMerged.IsEmpty(true) && cell.Row.Band.GridLines != UltraGridLines.NotSet) )
							sb.Append(GetStyleName(cell.Row.Band.RowStyleMerged, lo.Name + GridRendererBase.DASH + cell.Row.Band.Index + GridRendererBase.DASH + itemClassStr));
					}

					if ( sb.Length == 0 && !lo.RowStyleMerged.IsEmpty() )
						sb.Append(GetStyleName(lo.RowStyleMerged, lo.Name + GridRendererBase.DASH + itemClassStr));

					// The chosen name is wrapped as class='name'. A hidden column that is not
					// ServerOnly adds a separate display:none style attribute.
					if ( sb.Length > 0 )
					{
						sb.Insert(0, " class='");
						sb.Append("'");
					}
					if ( cell.Column.Hidden && cell.Column.ServerOnly == false )
						sb.Append(" style='display:none;'");
				}
			}
			else if ( obj is UltraGridColumn )
			{
				UltraGridColumn column = (UltraGridColumn)obj;
				
				// Headers follow the same pattern. A column with its own header style is written
				// inline; otherwise the band header class is used, else the layout header class.
				if ( column.HasHeaderStyle )
				{
					if ( column.HeaderStyleMerged.CssClass.Length != 0 )
						sb.Append(" class='" + column.HeaderStyleMerged.CssClass + "'");
					sb.Append(" style='" + writeStyles(column.HeaderStyleMerged, "") + "");
					if ( column.Hidden && column.ServerOnly == false )
						sb.Append("display:none;");
					sb.Append("'");
				}
				else
				{
					if ( column.Band.HasHeaderStyle )
						sb.Append(GetStyleName(column.Band.HeaderStyleMerged, lo.Name + GridRendererBase.DASH + column.Band.Index + GridRendererBase.DASH + headerClassStr));

					if ( sb.Length == 0 && !lo.HeaderStyleMerged.IsEmpty() )
						sb.Append(GetStyleName(lo.HeaderStyleMerged, lo.Name + GridRendererBase.DASH + headerClassStr));

					if ( sb.Length > 0 )
					{
						sb.Insert(0, " class='");
						sb.Append("'");
					}

					if ( column.Hidden && column.ServerOnly == false )
						sb.Append(" style='display:none;'");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// A footer uses the column's footer style, else the band's merged footer style when the
		/// band sets a footer or header style, else the layout's. A column whose Band is null
		/// always gets the layout style.
		/// </summary>
		protected override GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column)
		{
			if (column.Band != null && column.HasFooterStyle)
				return column.FooterStyleMerged;
			else if (column.Band != null && (column.Band.HasFooterStyle || column.Band.HasHeaderStyle))
				return column.Band.FooterStyleMerged;

			return lo.FooterStyleMerged;
		}

		/// <summary>
		/// Same three steps as ResolveColumnFooterStyle: inline class and style for the column's
		/// own footer style, else a band footer class, else a layout footer class. Each path adds
		/// display:none for hidden columns that are not ServerOnly.
		/// </summary>
		protected override string ResolveColumnFooterStyleString(UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			if (column.Band != null && column.HasFooterStyle)
			{
				if (column.FooterStyleMerged.CssClass.Length != 0)
					sb.Append(" class='" + column.FooterStyleMerged.CssClass + "'");

				sb.Append(" style='" + writeStyles(column.FooterStyleMerged, "") );

				if (column.Hidden && column.ServerOnly == false)
					sb.Append("display:none;");

				sb.Append("'");

				return sb.ToString();
			}
			else if (column.Band != null && (column.Band.HasFooterStyle || column.Band.HasHeaderStyle))
			{
				sb.Append(GetStyleName(column.Band.FooterStyleMerged, lo.Name + GridRendererBase.DASH + column.Band.Index + GridRendererBase.DASH + footerClassStr));

				if (sb.Length > 0)
				{
					sb.Insert(0, " class='");
					sb.Append("'");
				}

				if (column.Hidden && column.ServerOnly == false)
					sb.Append(" style='display:none;'");

				return sb.ToString();
			}
			
			sb.Append(GetStyleName(lo.FooterStyleMerged, lo.Name + GridRendererBase.DASH + footerClassStr));

			if (sb.Length > 0)
			{
				sb.Insert(0, " class='");
				sb.Append("'");
			}

			if (column.Hidden && column.ServerOnly == false)
				sb.Append(" style='display:none;'");

			return sb.ToString();
		}
	}
}
