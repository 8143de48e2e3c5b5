using System;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
namespace Infragistics.WebUI.UltraWebGrid
{
	#region RenderDHTMLGrid Class
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		protected override void RenderFooterStationary()
		{
			// render a stationary footer columns captions
			siw("<tr");
			if (lo.FrameStyle.Height != Unit.Empty)
			{
				w(" style='height:1%;'");
			}
			swl("><td style='overflow:hidden;width:100%;'><div style='overflow:hidden;width:100%'>");
			indent();
			// No quotes within the inline style, they would break the stylesheet management on the client.
			siwl("<table border='0' cellpadding='" + currentBand.CellPaddingResolved.ToString() + "' cellspacing='" + currentBand.CellSpacingResolved.ToString() + "' " 
				 + "style='position:relative;" + (currentBand.CellSpacingResolved > 0 || currentBand.BorderCollapseResolved == BorderCollapse.Separate ? "" : "border-collapse:collapse;") + "table-layout:fixed;height:100%;' bandNo='0'>" );

			indent();
			// render tfoot tag
			siw("<tfoot");
			if (lo.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.LevelTwo)
			{
				wf(" id='{0}_foot'", new object[]{lo.Name});
				w(" stationary='true'");
			}
			wl("><tr>");
			indent();
			// indentation and rowSelection cells
			if (lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat)
			{
				if (lo.Grid.Page.Site == null || lo.Grid.Page.Site.DesignMode == false)
				{
					siw("<th");
					if (lo.Bands[0].HasHeaderStyle)
					{
						RenderColumnNonSelFooterBandStyleClass(lo.Bands[0]);
					}
					else
					{
						RenderColumnNonSelFooterStyleClass();
					}
					// end render header style
					w(" width='" + currentBand.IndentationResolved.ToString() + "px'");
					w(" height='" + (currentBand.FooterStyleMerged.Height.IsEmpty ? currentBand.RowHeightResolved.ToString() : currentBand.FooterStyleMerged.Height.ToString()) + "'");
					swl("><img src='" + lo.ImageUrls.BlankImageResolved + "' border='0'" + (lo.Section508Complaint ? " alt=''" : "") + " imgType='blank' style='visibility:hidden;'></th>");
				}
			}
			if (lo.Bands[0].RowSelectorsResolved != RowSelectors.No)
			{
				siw("<th");
				if (lo.Bands[0].HasHeaderStyle)
				{
					RenderColumnNonSelFooterBandStyleClass(lo.Bands[0]);
				}
				else
				{
					RenderColumnNonSelFooterStyleClass();
				}
				// end render header style
				// The row selector width is taken from the merged row selector style.
				w(" width='" + (currentBand.RowSelectorStyleMerged.Width.IsEmpty ? "22px" : currentBand.RowSelectorStyleMerged.Width.ToString()) + "'");
				w(" height='" + (currentBand.FooterStyleMerged.Height.IsEmpty ? currentBand.RowHeightResolved.ToString() : currentBand.FooterStyleMerged.Height.ToString()) + "'");
				swl("><img src='" + lo.ImageUrls.BlankImageResolved + "' border='0'" + (lo.Section508Complaint ? " alt=''" : "") + " imgType='blank' style='visibility:hidden;'></th>");
			}
			// render each column footer
			foreach (UltraGridColumn col in lo.Bands[0].Columns)
			{
				RenderColumnFooter(lo.Rows, col);
			}

			outdent();
			siwl("</tr></tfoot>");
			outdent();
			siwl("</table>");
			outdent();
			siwl("</div></td></tr>");
		}

		// RENDER COLUMN FOOTER
		protected override void RenderColumnFooter(RowsCollection rows, UltraGridColumn column)
		{
			// if serveronly, cancel out instead of doing it on the page
			if (column.ServerOnly)
				return;

			if (column.IsGroupByColumn && lo.ViewType == ViewType.OutlookGroupBy)
			{
				if (currentBand.SortedColumns.IndexOf(column) != currentBand.SortedColumns.Count - 1
						|| currentBand.GrouppedColumnsCount() != currentBand.Columns.Count)
					return;
			}

			// render begining footer tag and any other common attributes within the tag
			siw("<th");
			// perform the prearea or driving part of the column footer 
			RenderColumnFooterPreArea(rows, column);
			w(">");
			// render any htmlcode neccessary before the text
			RenderColumnFooterBeforeText(rows, column);

			// render the footer text, either as a template
			if (column is TemplatedColumn && ((TemplatedColumn)column).FooterItem != null)
			{
				// set the footerSumary for the column
				((TemplatedColumn)column).FooterItem.FooterSummary = ColumnFooterSummary(rows, column, column.FooterTotal);
				((TemplatedColumn)column).FooterItem.RenderControl(o);
			}
			else // or as text
			{
				// get the contents of cell to render
				string footerText = rows.GetFooterText(column.Index);
				// RENDER CELL TEXT
				// An empty text or a single space renders nothing.
				if (footerText != null && (footerText.Length == 0 || footerText.Equals(" ")))
					w("");

					// render footer text with or without wrapping in a nobr
				else
				{
					if (!column.FooterStyleMerged.Wrap)
						w("<nobr>");
					w(footerText);
					if (!column.FooterStyleMerged.Wrap)
						w("</nobr>");
				} // text or summary
			}
			// render the content of the footer after the text
			RenderColumnFooterAfterText(rows, column);
			swl("</th>");
		}//RenderColumnFooter

		// RENDER COLUMN FOOTER PRE-AREA (function immediately renders the footer driving attribs of <TD)
		protected override void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column)
		{
			w(" id='" + lo.Name + "f_" + currentBand.Index + "_" + column.Index + "'");

			// Resolve the style properties and set it to the column
			ResolveColumnFooterStyle(column);

			// Use the column overriden footer info.
			RenderColumnFooterStyleClass(column);
			// The width of the column footers stationary content table should be specified
			// so it renders like the non-stationary column footer and other summary table.
			if (lo.StationaryMargins == StationaryMargins.Footer || lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
			{
				if (column.WidthResolved != Unit.Empty)
					w(" width='" + column.WidthResolved + "'");
			}
		}//RenderColumnFooterPreArea
	

	    #region Not Used

		private static int GetNGRowsCount(RowsCollection rows)
		{
			if (rows[0] is GroupByRow)
			{
				int i, count = 0;
				for (i = 0; i < rows.Count; i++)
					count += GetNGRowsCount(rows[i].Rows);
				return count;
			} //else
			return rows.Count;
		}

		private static UltraGridRow GetNGRow(RowsCollection rows, int rowNo)
		{
			if (rows[0] is GroupByRow)
			{
				int i, count;
				for (i = 0; i < rows.Count; i++)
				{
					count = GetNGRowsCount(rows[i].Rows);
					if (rowNo < count)
						return GetNGRow(rows[i].Rows, rowNo);
					rowNo -= count;
				}
			} //else
			return rows[rowNo];
		}

		#endregion //Not Used
	}//RenderDHTMLGrid
	#endregion //RenderDHTMLGrid Class
}
