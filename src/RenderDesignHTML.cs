/*
 * Adapts the DHTML grid renderer for design-surface preview output, with no client script, no CSS
 * class blocks and no row edit templates. Styles are written inline as style attributes instead of
 * class references. Before each build, every cached merged style on the layout, its bands, their
 * columns, the add-new box, the group-by box and the pager is set to null. The style resolvers
 * copy the chosen merged style into a new GridItemStyle and return that copy. They search from the
 * most specific owner (cell, column or row) through the band to the layout.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;

namespace Infragistics.WebUI.UltraWebGrid
{
	class RenderDesignHTML : RenderDHTMLGrid
	{
		public RenderDesignHTML(UltraGridLayout lo) : base(lo) {}
		protected override void RenderCSSClasses() {}

		public override string RenderGeneralJavaScript(System.Web.UI.Page page)
		{
			return null;
		}

		public override void RenderSpecificJavaScript() {}

		/// <summary>
		/// Clears the cached merged styles before the base build runs, so base.PreBuildAll starts
		/// with no merged style objects left from an earlier pass.
		/// </summary>
		protected override void PreBuildAll()
		{
			this.ResetMergedStyles();
			base.PreBuildAll();
		}

		private void ResetMergedStyles()
		{
			this.lo.FooterStyleMerged = null;
			this.lo.GroupByRowStyleMerged = null;
			this.lo.HeaderStyleMerged = null;
			this.lo.RowAlternateStyleMerged = null;
			this.lo.RowExpAreaStyleMerged = null;
			this.lo.RowSelectorStyleMerged = null;
			this.lo.RowStyleMerged = null;
			this.lo.SelectedGroupByRowStyleMerged = null;
			this.lo.SelectedHeaderStyleMerged = null;
			this.lo.SelectedRowStyleMerged = null;

			// Reset band styles
			if (null != this.lo.Bands)
			{
				// Each band's merged styles are cleared, then those of every column in that band.
				// Columns are only reached through a non-null Bands collection.
				for (int i=0; i < this.lo.Bands.Count; i++)
				{  
					this.lo.Bands[i].EditCellStyleMerged = null;
					this.lo.Bands[i].FooterStyleMerged = null;
					this.lo.Bands[i].GroupByRowStyleMerged = null;
					this.lo.Bands[i].HeaderStyleMerged = null;
					this.lo.Bands[i].RowAlternateStyleMerged = null;
					this.lo.Bands[i].RowExpAreaStyleMerged = null;
					this.lo.Bands[i].RowSelectorStyleMerged = null;
					this.lo.Bands[i].RowStyleMerged = null;
					this.lo.Bands[i].RowTemplateStyleMerged = null;
					this.lo.Bands[i].SelectedGroupByRowStyleMerged = null;
					this.lo.Bands[i].SelectedHeaderStyleMerged = null;
					this.lo.Bands[i].SelectedRowStyleMerged = null;

					// reset column styles
					for (int j=0; j < this.lo.Bands[i].Columns.Count; j++)
					{  
						this.lo.Bands[i].Columns[j].CellStyleMerged = null;
						this.lo.Bands[i].Columns[j].FooterStyleMerged = null;
						this.lo.Bands[i].Columns[j].HeaderStyleMerged = null;
						this.lo.Bands[i].Columns[j].SelectedCellStyleMerged = null;
						this.lo.Bands[i].Columns[j].SelectedHeaderStyleMerged = null;
						
					}

				}
			}

			// reset grid stuff
			this.lo.AddNewBox.ButtonStyleMerged = null;
			this.lo.AddNewBox.StyleMerged = null;
			this.lo.GroupByBox.BandLabelStyleMerged = null;
			this.lo.GroupByBox.StyleMerged = null;
			this.lo.Pager.PagerStyleMerged = null;
		}

		/// <summary>
		/// Writes the frame's inline style attribute. An empty width becomes 400px. An empty
		/// height, or one of "100%", becomes 250px. In absolute mode, position:absolute is left out
		/// at design time, but left and top are still written.
		/// </summary>
		protected override void RenderTableFrameStyle() {
			w(" Style=\"overflow:hidden;");
			w("table-layout:fixed;");
			if(this.lo.Position == "absolute") {
				if(!DesignTime) {
					w("position:absolute;");
				}
				w("left:" + this.lo.Left + ";top:" + this.lo.Top + ";");
			}
			if (this.lo.FrameStyle.Width == Unit.Empty)
				w("width:400px;");
			else
				writeStyle(this.lo.FrameStyle, "width");
			if (this.lo.FrameStyle.Height == Unit.Empty || this.lo.FrameStyle.Height.ToString() == "100%")
				w("height:250px;");
			else
				writeStyle(this.lo.FrameStyle, "height");
			writeStyle(this.lo.FrameStyle, "font");
			writeStyle(this.lo.FrameStyle, "background");
			writeStyle(this.lo.FrameStyle, "border-color");
			writeStyle(this.lo.FrameStyle, "border-left-color");

			writeStyle(this.lo.FrameStyle, "border-top-color");
			writeStyle(this.lo.FrameStyle, "border-right-color");
			writeStyle(this.lo.FrameStyle, "border-bottom-color");
			writeStyle(this.lo.FrameStyle, "color");

			writeStyle(this.lo.FrameStyle, "border-style");

			writeStyle(this.lo.FrameStyle, "border-width");
			writeStyle(this.lo.FrameStyle, "border-left-width");
			writeStyle(this.lo.FrameStyle, "border-top-width");
			writeStyle(this.lo.FrameStyle, "border-right-width");
			writeStyle(this.lo.FrameStyle, "border-bottom-width");

			writeStyle(this.lo.FrameStyle, "margin");
			writeStyle(this.lo.FrameStyle, "padding");
			writeStyle(this.lo.FrameStyle, "cursor");
			writeStyle(this.lo.FrameStyle, "background-image");
			writeStyle(this.lo.FrameStyle, "");
			w("\"");
		}

		protected override void RenderRowEditTemplates() {
		}

		protected override void RenderColumnNonSelHeaderStyleClass()
		{
			w(" style=\"");
			w(this.writeStyles(this.lo.HeaderStyleMerged, ""));
			w("\"");
		}

		protected override void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band) 
		{
			GridItemStyle style = new GridItemStyle();
			style.CopyFrom(band.HeaderStyleMerged);
			w(" style=\"");
			w(this.writeStyles(style, ""));
			w("\"");
		}


		/// <summary>
		/// Row expansion cells take only the header background, plus fixed zero border width and
		/// centered text.
		/// </summary>
		protected override void RenderRowExpAreaStyleClass() {
			w(" style=\"");
			this.writeStyle(this.lo.HeaderStyleMerged, "background");
			wl("border-width:0px;");
			wl("text-align:center;");
			w("\"");
		}

		protected override void RenderRowLabelStyleClass(UltraGridRow row)
		{
			w(" style=\"");
			w(this.writeStyles(this.ResolveRowLabelStyle(row), ""));
			w("\"");
		}

		protected override void RenderColumnHeaderBeforeText(UltraGridColumn column) {}

		protected override void RenderColumnFooterStyleClass(UltraGridColumn column) 
		{
			w(" style=\"");
			w(this.writeStyles(this.ResolveColumnFooterStyle(column), ""));
			w("\"");
		}


		protected override void RenderColumnNonSelFooterStyleClass()
		{
			w(" style=\"");
			w(this.writeStyles(this.lo.FooterStyleMerged, ""));
			w("\"");
		}

		protected override void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band) 
		{
			GridItemStyle style = new GridItemStyle();
			style.CopyFrom(band.FooterStyleMerged);
			w(" style=\"");
			w(this.writeStyles(style, ""));
			w("\"");
		}
	  
		/// <summary>
		/// For a cell that is selected directly, through its row or through its column, the
		/// selected style comes from the column, then the band's selected-row style, then the
		/// layout. An unselected cell uses its merged style if the cell, row or column has one.
		/// Otherwise it falls back to the band's alternate or row style, then the layout's. Columns
		/// follow the same pattern with header styles. Any other object gives null.
		/// </summary>
		protected override GridItemStyle ResolveStyle(object obj)
		{
			GridItemStyle istyle = new GridItemStyle();

			if (obj is UltraGridCell)
			{
				UltraGridCell cell = (UltraGridCell)obj;

				if (this.lo.SelectedCells.Contains(cell) || 
					  this.lo.SelectedRows.Contains(cell.Row) || 
					  this.lo.SelectedColumns.Contains(cell.Column))
				{
					if (cell.Column.HasSelectedCellStyle)
						istyle.CopyFrom(cell.Column.SelectedCellStyleMerged);
					else if (cell.Column.Band.HasSelectedRowStyle)
						istyle.CopyFrom(cell.Column.Band.SelectedRowStyleMerged);
					else
						istyle.CopyFrom(this.lo.SelectedRowStyleMerged);
				}
				else if (cell.HasStyle || cell.Row.HasStyle || cell.Column.HasCellStyle)
					istyle.CopyFrom(cell.StyleMerged);
				else if (cell.Row.Band.HasRowAlternateStyle && cell.Row.IsAlternate())
					istyle.CopyFrom(cell.Row.Band.RowAlternateStyleMerged);
				else if (cell.Row.Band.HasRowStyle)
					istyle.CopyFrom(cell.Row.Band.RowStyleMerged);
				else if (this.lo.HasRowAlternateStyleDefault && cell.Row.IsAlternate())
					istyle.CopyFrom(this.lo.RowAlternateStyleMerged);
				else
					istyle.CopyFrom(this.lo.RowStyleMerged);
			}
			else if (obj is UltraGridColumn)
			{
				UltraGridColumn column = (UltraGridColumn)obj;

				if (this.lo.SelectedColumns.Contains(column))
				{
					if (column.HasSelectedHeaderStyle)
						istyle.CopyFrom(column.SelectedHeaderStyleMerged);
					else if (column.Band.HasSelectedHeaderStyle)
						istyle.CopyFrom(column.Band.SelectedHeaderStyleMerged);
					else
						istyle.CopyFrom(this.lo.SelectedHeaderStyleMerged);
				}
				else if (column.HasHeaderStyle)
					istyle.CopyFrom(column.HeaderStyleMerged);
				else if (column.Band.HasHeaderStyle)
					istyle.CopyFrom(column.Band.HeaderStyleMerged);
				else
					istyle.CopyFrom(this.lo.HeaderStyleMerged);
			}
			else
			{
				return null;
			}

			return istyle;
		}

		/// <summary>
		/// Returns an empty string when the resolved style is empty. Otherwise it returns "
		/// style='...'" with extra declarations appended before the closing quote.
		/// </summary>
		protected override string ResolveStyleString(object obj) 
		{
			string style = "";
			GridItemStyle istyle = ResolveStyle(obj);
			if (!istyle.IsEmpty())
			{
				style = " style='";
				style += writeStyles(istyle, "");
				if(obj is UltraGridCell)
				{
					UltraGridCell c = (UltraGridCell)obj;

					string borderStyle = "";

					// Cell borders follow the band's resolved grid lines. For example, Horizontal
					// zeroes only the left and right widths, so only the horizontal lines stay
					// visible. Both adds nothing.
					if (c.Band.GridLinesResolved != UltraGridLines.Both)
					{
						switch(c.Band.GridLinesResolved)
						{
							case UltraGridLines.None:
								borderStyle =
									"border-left-width:0px;" + 
									"border-top-width:0px;" + 
									"border-right-width:0px;" + 
									"border-bottom-width:0px;";
								break;

							case UltraGridLines.Horizontal:								
								borderStyle =									
									"border-left-width:0px;" + 								
									"border-right-width:0px;";
								break;

							case UltraGridLines.Vertical:
								borderStyle =
									"border-top-width:0px;" + 
									"border-bottom-width:0px;";
								break;
						}
					}

					style += borderStyle;

					// Hidden columns that are not server-only are still emitted but collapsed with
					// display:none.
					if (c.Column.Hidden && !c.Column.ServerOnly)
						style += "display:none;";	
				}
				else if(obj is UltraGridColumn)
				{
					UltraGridColumn c = (UltraGridColumn)obj;

					if (c.Hidden && !c.ServerOnly)
						style += "display:none;";	
				}

				style += "'";
			}
			return style;
		}

		protected override void RenderGroupByBoxItemColumnStyleClass() 
		{
			w(" style='");
			w(this.writeStyles(this.lo.HeaderStyleMerged, ""));
			w("'");
		}

		protected override void RenderGroupByBoxBandLabelStyleClass() 
		{
			w(" style='");
			w(this.writeStyles(this.lo.GroupByBox.BandLabelStyleMerged, ""));
			w("'");
		}

		protected override void RenderAddNewBoxItemBandStyleClass() 
		{
			w(" style='");
			w(this.writeStyles(this.lo.AddNewBox.ButtonStyleMerged, ""));
			w("'");
		}	  

		/// <summary>
		/// Adds the column's resolved width as a width attribute after the base pre-area output.
		/// </summary>
		protected override void RenderColumnHeaderPreArea(UltraGridColumn column)
		{
			base.RenderColumnHeaderPreArea(column);
			w(" width='" + column.WidthResolved.ToString() + "'");
		}

		/// <summary>
		/// Renders a plain button filling the cell, labelled with the cell text. The column's
		/// button style is appended inline only when one is set.
		/// </summary>
		protected override string RenderCellButton(UltraGridCell cell)
		{
			return "<input type=button style='" + 
				"width:100%;" +
				"height:100%;" +
				(cell.Column.HasCellButtonStyle ? writeStyles(cell.Column.CellButtonStyle, "") : "") +
				"' value='" + cell.GetText() + "'>";
		}

		/// <summary>
		/// The checkbox is disabled when the column is not editable, and checked when cellValue is
		/// true.
		/// </summary>
		protected override string RenderCellCheckbox(UltraGridCell cell, bool cellValue) 
		{
			return "<input type=checkbox" + 
				(cell.Column.IsEditable() ? "" : " disabled") +
				(cellValue ? " checked" : "") +
				"" +
				(cell.Column.HasCellButtonStyle ? " style='" + writeStyles(cell.Column.CellButtonStyle, "") + "'" : "") +
				">";
		}


		protected override void RenderPostJavaScript() 
		{
		}
		
		/// <summary>
		/// A band footer style is chosen when the band has either a footer or a header style. A
		/// column's own footer style is used only when the column also has a band.
		/// </summary>
		protected override GridItemStyle ResolveColumnFooterStyle(UltraGridColumn column) 
		{
			GridItemStyle footerStyle = new GridItemStyle();

			if ((column.Band != null && column.HasFooterStyle))
				footerStyle.CopyFrom(column.FooterStyleMerged);
			else if (column.Band != null && (column.Band.HasFooterStyle || column.Band.HasHeaderStyle))
				footerStyle.CopyFrom(column.Band.FooterStyleMerged);
			else
				footerStyle.CopyFrom(this.lo.FooterStyleMerged);

			return footerStyle;
		}

		/// <summary>
		/// Same search order as the base resolver, but each branch returns a new copy of the chosen
		/// merged style.
		/// </summary>
		protected override GridItemStyle ResolveRowLabelStyle(UltraGridRow row)
		{
			GridItemStyle style = new GridItemStyle();

			if (null != row)
			{
				if (row.HasRowSelectorStyle)
				{
					style.CopyFrom(row.RowSelectorStyleMerged);
					return style;
				}
				else if (row.Band != null)
				{
					if (row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle)
					{
						style.CopyFrom(row.Band.RowSelectorStyleMerged);
						return style;
					}
				}
			}

			style.CopyFrom(this.lo.RowSelectorStyleMerged);
			return style;
		}

		protected override void RenderRowLabel(UltraGridRow row) 
		{
			base.RenderRowLabel(row);
		}

		protected override void RenderColumnsHeaders(RowsCollection rows) 
		{
			base.RenderColumnsHeaders(rows);
		}

	}
}
