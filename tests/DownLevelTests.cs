/*
 * Tests the down-level rendering with the shared WebSite fixture posing as a current browser. Each
 * test fetches a page set up by a static method of this class, which it names by string, and then
 * posts the grid's verbs. It checks the returned HTML and, for edits, the server events recorded
 * in the shared log. The verbs used are "Page:n", "Sort:band_column", "Toggle:_row", "Edit:_row"
 * and "Update:_row". Update also posts the edited field "Grid_1" with its new value.
 */
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The down-level renderer, which a current browser gets: plain HTML whose links post the grid's verbs.
	/// </summary>
	public class DownLevelTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		/// <summary>
		/// xUnit builds a new test class instance for every test, so the user agent is set on the
		/// shared fixture again before each one.
		/// </summary>
		public DownLevelTests(WebSite site) { this.site = site; site.UserAgent = WebSite.CurrentBrowser; }

		/// <summary>Two customers a page, sorting on the server, editing, and the UpdateCell event logged.</summary>
		public static void Paged(GridPage page)
		{
			UltraGridLayout lo = page.TheGrid.DisplayLayout;
			lo.ViewType = ViewType.Hierarchical;
			// Internal rows management with two rows a page lets the grid page its own rows:
			// Customer1 and Customer2 on page 1 and Customer3 on page 2, as the tests check.
			lo.EnableInternalRowsManagement = true;
			lo.Pager.AllowPaging = true;
			lo.Pager.PageSize = 2;
			lo.AllowSortingDefault = AllowSorting.Yes;
			lo.HeaderClickActionDefault = HeaderClickAction.SortSingle;
			lo.AllowUpdateDefault = AllowUpdate.Yes;
			// Handlers run in the order they were attached, so this one logs the posted value
			// before the next handler may restore the old one.
			page.TheGrid.UpdateCell += (s, e) => GridPage.Log.Add("UpdateCell " + e.Cell.Column.Key + "=" + e.Cell.Value);
			// A handler refuses a change by putting the old value back.
			page.TheGrid.UpdateCell += (s, e) => { if ("Refused".Equals(e.Cell.Value)) e.Cell.Value = e.OldValue; };
			page.TheGrid.UpdateGrid += (s, e) =>
			{
				GridPage.Log.Add("UpdateGrid");
				// GetBatchUpdates walks the band's changed rows. Cells[1] is the Name cell, so an
				// edit to "Renamed" logs "Batch Renamed Modified".
				UltraGridRowsEnumerator rows = page.TheGrid.Bands[0].GetBatchUpdates();
				while (rows.MoveNext())
					GridPage.Log.Add("Batch " + ((UltraGridRow)rows.Current).Cells[1].Value + " " + ((UltraGridRow)rows.Current).DataChanged);
			};
		}

		[Fact]
		public void RendersFirstPageAsPlainTableWithPostBackLinks()
		{
			string html = site.Get(typeof(DownLevelTests), "Paged");
			Assert.Contains(">Customer2<", html);
			Assert.DoesNotContain(">Customer3<", html);
			// "Sort:0_1" names band 0, column 1; "Toggle:_0" is the path of the first row;
			// "Page:2" is the next page.
			Assert.Contains("__doPostBack('Grid','Sort:0_1')", html);
			Assert.Contains("__doPostBack('Grid','Toggle:_0')", html);
			Assert.Contains("__doPostBack('Grid','Page:2')", html);
			// No "igtbl_" means none of the up-level client script was written.
			Assert.DoesNotContain("igtbl_", html);
		}

		[Fact]
		public void PageEventShowsSecondPage()
		{
			site.Get(typeof(DownLevelTests), "Paged");
			string html = site.PostEvent("Page:2");
			Assert.Contains(">Customer3<", html);
			Assert.DoesNotContain(">Customer1<", html);
		}

		[Fact]
		public void ToggleShowsChildRows()
		{
			// Child value 101 stays hidden until the first row is toggled open.
			Assert.DoesNotContain(">101<", site.Get(typeof(DownLevelTests), "Paged"));
			Assert.Contains(">101<", site.PostEvent("Toggle:_0"));
		}

		/// <summary>Automatic load on demand, the grid bound on every request as that mode needs.</summary>
		public static void Automatic(GridPage page)
		{
			page.TheGrid.DisplayLayout.ViewType = ViewType.Hierarchical;
			page.TheGrid.DisplayLayout.LoadOnDemand = LoadOnDemand.Automatic;
			// The Load handler binds on every request, postbacks included.
			page.Load += (s, e) => { page.TheGrid.DataSource = Data.Customers(3, 2); page.TheGrid.DataBind(); };
		}

		[Fact]
		public void AutomaticLoadOnDemandToggleShowsChildRowsAndKeepsExpandedRowsOpen()
		{
			Assert.DoesNotContain(">201<", site.Get(typeof(DownLevelTests), "Automatic", bind: false));
			Assert.Contains(">201<", site.PostEvent("Toggle:_1"));
			// Toggling the third row after the second must leave the second open, so 201 and 301
			// both appear.
			string html = site.PostEvent("Toggle:_2");
			Assert.Contains(">301<", html);
			Assert.Contains(">201<", html);
		}

		[Fact]
		public void EditThenUpdateChangesCellAndRaisesUpdateCell()
		{
			site.Get(typeof(DownLevelTests), "Paged");
			// Edit:_0 renders the first row's Name cell as an input named Grid_1 that holds the
			// current value.
			Assert.Contains("name='Grid_1' value=\"Customer1\"", site.PostEvent("Edit:_0"));
			// Once updated, the input is gone and the new value shows as plain text.
			string html = site.PostEvent("Update:_0", "Grid_1", "Renamed");
			Assert.Contains(">Renamed<", html);
			Assert.DoesNotContain("name='Grid_1'", html);
			Assert.Equal(new[] { "UpdateCell Name=Renamed", "UpdateGrid", "Batch Renamed Modified" }, site.Log);
		}

		[Fact]
		public void UpdateRefusedByTheHandlerRaisesNoUpdateGrid()
		{
			site.Get(typeof(DownLevelTests), "Paged");
			site.PostEvent("Edit:_1");
			// The second handler restores Customer2, and the log then holds the UpdateCell entry
			// alone, with no UpdateGrid or Batch line.
			Assert.Contains(">Customer2<", site.PostEvent("Update:_1", "Grid_1", "Refused"));
			Assert.Equal(new[] { "UpdateCell Name=Refused" }, site.Log);
		}
	}
}
