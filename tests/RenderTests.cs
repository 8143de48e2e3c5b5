using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class RenderTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		public RenderTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		public static void Hierarchical(GridPage page)
		{
			page.TheGrid.DisplayLayout.ViewType = ViewType.Hierarchical;
			page.TheGrid.DisplayLayout.HeaderStyleDefault.BackColor = Color.LightGray;
		}

		/// <summary>Every optional part of the DHTML grid on: footers, stationary margins, add-new box, pager.</summary>
		public static void EveryPart(GridPage page)
		{
			Hierarchical(page);
			UltraGridLayout lo = page.TheGrid.DisplayLayout;
			lo.ColFootersVisibleDefault = ShowMarginInfo.Yes;
			lo.StationaryMargins = StationaryMargins.HeaderAndFooter;
			lo.AllowAddNewDefault = AllowAddNew.Yes;
			lo.Pager.AllowPaging = true;
			lo.Pager.PageSize = 2;
			page.TheGrid.InitializeLayout += (s, e) => e.Layout.Bands[0].RowExpAreaStyle.BackColor = Color.Beige;
		}

		/// <summary>Customers grouped by name: group-by box, group-by rows, a stacked add-new box.</summary>
		public static void GroupedByName(GridPage page)
		{
			page.TheGrid.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
			page.TheGrid.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
			page.TheGrid.DisplayLayout.AddNewBox.View = AddNewBoxView.Stacked;
			page.PreRender += (s, e) =>
			{
				UltraGridColumn name = page.TheGrid.Bands[0].Columns[1];
				name.AllowGroupBy = AllowGroupBy.Yes;
				name.IsGroupByColumn = true;
			};
		}

		public static void NoRows(GridPage page)
		{
			page.Load += (s, e) => { page.TheGrid.DataSource = Data.Customers(0, 0); page.TheGrid.DataBind(); };
		}

		public static void NoRowsOnOnePage(GridPage page)
		{
			NoRows(page);
			page.TheGrid.DisplayLayout.Pager.AllowPaging = true;
			page.TheGrid.DisplayLayout.Pager.PageSize = 0;
		}

		public static void NoTables(GridPage page)
		{
			page.Load += (s, e) => { page.TheGrid.DataSource = new DataSet(); page.TheGrid.DataBind(); };
		}

		[Fact]
		public void BoundDataSetRendersBothBands()
		{
			string html = site.Get(typeof(RenderTests), "Hierarchical");
			foreach (string text in new[] { ">Name<", ">Amount<", "class='Grid-hc'", "igtbl_Grid_Bands", "\"Orders\"", "igtbl_Grid_Columns_1" })
				Assert.Contains(text, html);
			Assert.Contains(".Grid-hc", Between(html, "<style", "</style>"));
			// Each customer's orders sit in the hidden row that follows it.
			int c1 = html.IndexOf(">Customer1<"), o1 = html.IndexOf(">101<"), c2 = html.IndexOf(">Customer2<"), c3 = html.IndexOf(">Customer3<");
			Assert.True(0 < c1 && c1 < o1 && o1 < c2 && c2 < c3 && c3 < html.IndexOf(">302<"), "child rows under their parents");
			// A browser posts the grid's field back as rendered, also once the client reported a scroll position.
			string scrolled = site.Post("Grid", HttpUtility.UrlEncode("<Grid><ScrollTop value='40'/></Grid>"));
			Assert.Equal(Grid(html), Grid(site.Post("Grid", Regex.Match(Grid(scrolled), "value=\"([^\"]*)\"").Groups[1].Value)));
		}

		[Fact]
		public void EmptyDataSet()
		{
			// A DataSet whose tables hold no rows still gives the columns: headers over an empty body.
			string html = site.Get(typeof(RenderTests), "NoRows", bind: false);
			Assert.Contains(">Name<", html);
			Assert.DoesNotContain("Gridr_0", html);
			Assert.DoesNotContain("No Data To Display", html);
			// So does one paged with a page size of 0, all rows on one page.
			Assert.Contains(">Name<", site.Get(typeof(RenderTests), "NoRowsOnOnePage", bind: false));
			// One without tables gives no columns at all: the grid shows its no-data message.
			Assert.Contains("No Data To Display", site.Get(typeof(RenderTests), "NoTables", bind: false));
		}

		[Fact]
		public void RenderedGridIsWellFormed()
		{
			foreach (string scenario in new[] { "EveryPart", "GroupedByName", "NoRows" })
			{
				string html = site.Get(typeof(RenderTests), scenario, bind: scenario != "NoRows");
				AssertWellFormed(Grid(html));
				// Every generated class the grid refers to has its rule in the page's style block.
				foreach (Match c in Regex.Matches(Grid(html), "class='(Grid-\\w+)'"))
					Assert.Contains("." + c.Groups[1].Value, Between(html, "<style", "</style>"));
				// So has each band class that the bands array names for the client script.
				foreach (Match c in Regex.Matches(Between(html, "igtbl_Grid_Bands", ";"), "Grid-\\d+-\\w+"))
					Assert.Matches("\\." + c.Value + "\\s*\\{", Between(html, "<style", "</style>"));
			}
		}

		/// <summary>The grid's markup: from its hidden state field to the script after its table.</summary>
		static string Grid(string html)
		{
			return Between(html, "<input type='hidden' id='Grid'", "<script");
		}

		static string Between(string html, string start, string end)
		{
			int i = html.IndexOf(start);
			Assert.True(i >= 0, start);
			return html.Substring(i, html.IndexOf(end, i + start.Length) - i);
		}

		/// <summary>
		/// Every table, colgroup, thead, tbody, tfoot, tr, td, th and div opened is closed, in order, and
		/// the rows of a table (its colgroup too) are equally wide.
		/// </summary>
		static void AssertWellFormed(string html)
		{
			Stack<string> open = new Stack<string>();
			Stack<int[]> width = new Stack<int[]>();	// per open table: its first row's width, the current row's
			foreach (Match m in Regex.Matches(html, @"<(/?)(table|colgroup|col|thead|tbody|tfoot|tr|td|th|div)\b([^>]*)>", RegexOptions.IgnoreCase))
			{
				string tag = m.Groups[2].Value.ToLowerInvariant();
				bool start = m.Groups[1].Value.Length == 0;
				if (start && (tag == "col" || tag == "td" || tag == "th"))
				{
					Match span = Regex.Match(m.Groups[3].Value, "colspan='(\\d+)'");
					width.Peek()[1] += span.Success ? int.Parse(span.Groups[1].Value) : 1;
				}
				if (tag == "col")
					continue;
				if (start)
				{
					open.Push(tag);
					if (tag == "table")
						width.Push(new[] { -1, 0 });
					continue;
				}
				Assert.True(open.Count > 0 && open.Pop() == tag, "</" + tag + "> at " + m.Index + " after: " + html.Substring(System.Math.Max(0, m.Index - 200), 200));
				if (tag == "table")
					width.Pop();
				else if ((tag == "tr" || tag == "colgroup") && width.Peek()[1] > 0)
				{
					int[] w = width.Peek();
					Assert.True(w[0] < 0 || w[0] == w[1], "a row " + w[1] + " cells wide in a table of " + w[0] + " at " + m.Index);
					w[0] = w[1];
					w[1] = 0;
				}
			}
			Assert.True(open.Count == 0, "unclosed: " + string.Join(",", open));
		}
	}
}
