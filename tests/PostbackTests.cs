/*
 * Drives postbacks with an old Internet Explorer user agent, so the page carries the client-script
 * rendering. The tests post either verbs through PostEvent or, through Post, the URL-encoded XML
 * that the client script puts in the hidden field "Grid". Static methods here set up the page and
 * are named by string in Get. Several attach handlers that write to GridPage.Log; the tests
 * compare site.Log with the expected entries to check which server events ran, in what order and
 * how many times. Order and Expanded reduce the HTML to customer numbers and expanded row paths,
 * so the assertions compare short strings.
 */
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// View state, paging, sorting, grouping and expanding on a postback of the page, posting what the
	/// client script posts: a verb in __EVENTARGUMENT or XML in the grid's hidden field "Grid".
	/// </summary>
	public class PostbackTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		public PostbackTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		/// <summary>The hidden field's value as the client script posts it: URL-encoded XML.</summary>
		static string Xml(string actions) { return HttpUtility.UrlEncode("<Grid>" + actions + "</Grid>"); }

		/// <summary>The customers in the order the page shows them, by number.</summary>
		static string Order(string html)
		{
			// Takes the single digit after each "Customer", so "2,3,1" means Customer2, Customer3,
			// Customer1 in page order.
			return string.Join(",", Regex.Matches(html, "Customer(\\d)").Cast<Match>().Select(m => m.Groups[1].Value));
		}

		/// <summary>The rows whose expansion image shows them expanded, by path.</summary>
		static string Expanded(string html)
		{
			// A row counts as expanded when its image is ig_tblMinus.gif; the part after "Gridr_"
			// is its path, for example "1" for the second top-level row.
			return string.Join(",", Regex.Matches(html, "ig_tblMinus.gif\" border='0' onclick=\"igtbl_toggleRow\\('Grid','Gridr_([0-9_]+)'").Cast<Match>().Select(m => m.Groups[1].Value));
		}

		/// <summary>Binds on the first request only: Name, Group, Amount, named out of order, two in group A.</summary>
		static void BindGroups(GridPage page)
		{
			page.Load += (s, e) =>
			{
				// Later requests get the rows back from view state rather than from a rebind.
				if (page.IsPostBack)
					return;
				DataTable t = new DataTable("Customers");
				t.Columns.Add("Name", typeof(string));
				t.Columns.Add("Group", typeof(string));
				t.Columns.Add("Amount", typeof(int));
				// The rows are stored in the order 2, 3, 1 so that any sort visibly moves them;
				// group A sums 10 + 20 = 30 and group B sums 5.
				t.Rows.Add("Customer2", "A", 10);
				t.Rows.Add("Customer3", "B", 5);
				t.Rows.Add("Customer1", "A", 20);
				page.TheGrid.DataSource = t;
				page.TheGrid.DataBind();
			};
		}

		public static void ChangedInCode(GridPage page)
		{
			page.TheGrid.DisplayLayout.ViewType = ViewType.Hierarchical;
			page.TheGrid.InitializeLayout += (s, e) =>
			{
				UltraGridColumn name = e.Layout.Bands[0].Columns[1];
				name.HeaderText = "Who";
				name.Type = ColumnType.DropDownList;
				name.ValueList.ValueListItems.Add("X", "Second");
			};
			page.LoadComplete += (s, e) =>
			{
				if (page.IsPostBack)
					return;
				// These changes are made on the first request only, so the postback must bring
				// them back from view state.
				page.TheGrid.Rows[0].Cells[1].Value = "Changed1";
				page.TheGrid.Rows[0].Expanded = true;
			};
		}

		[Fact]
		public void PostbackKeepsWhatCodeChanged()
		{
			site.Get(typeof(PostbackTests), "ChangedInCode");
			string html = site.Post();
			Assert.Contains(">Who<", html);
			Assert.Contains("[[\"X\",\"Second\"]]", html);
			// The pattern requires the Orders band, the changed cell, the expanded first row's
			// children 101 and 102, then the other two customers, in that order.
			Assert.Matches("(?s)\"Orders\".*Changed1.*>101<.*>102<.*Customer2.*Customer3", html);
		}

		/// <summary>Renames the second of the declared value list's items on the first request.</summary>
		public static void DeclaredValueList(GridPage page)
		{
			page.Load += (s, e) =>
			{
				// Only the first request renames the item; the postback must keep both declared
				// items and the changed text.
				if (!page.IsPostBack)
					page.TheGrid.Columns.FromKey("Id").ValueList.ValueListItems[1].DisplayText = "Second";
			};
		}

		[Fact]
		public void PostbackKeepsTheDeclaredValueListItemsBesideAChangedOne()
		{
			Assert.Contains("[[\"1\",\"One\"],[\"2\",\"Second\"]]", site.Get(typeof(PostbackTests), "DeclaredValueList", page: "ValueList.aspx"));
			Assert.Contains("[[\"1\",\"One\"],[\"2\",\"Second\"]]", site.Post());
		}

		public static void Paged(GridPage page)
		{
			page.TheGrid.DisplayLayout.Pager.AllowPaging = true;
			page.TheGrid.DisplayLayout.Pager.PageSize = 1;
			page.TheGrid.DisplayLayout.EnableInternalRowsManagement = true;
			page.TheGrid.PageIndexChanged += (s, e) =>
			{
				GridPage.Log.Add("Page " + e.OldPageIndex + ">" + e.NewPageIndex);
				// Cancelling the move to page 3 leaves page 2 showing, yet the event is still
				// logged as "Page 2>3".
				e.Cancel = e.NewPageIndex == 3;
			};
		}

		[Fact]
		public void PagerLinkShowsThatPage()
		{
			Assert.Equal("1", Order(site.Get(typeof(PostbackTests), "Paged")));
			Assert.Equal("2", Order(site.PostEvent("Page:2")));
			Assert.Equal("2", Order(site.PostEvent("Page:3")));
			Assert.Equal(new[] { "Page 1>2", "Page 2>3" }, site.Log);
		}

		public static void PagedByAuthor(GridPage page)
		{
			UltraWebGrid grid = page.TheGrid;
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 2;
			grid.PageIndexChanged += (s, e) =>
			{
				GridPage.Log.Add("Page " + e.OldPageIndex + ">" + e.NewPageIndex);
				// The handler rebinds on each page change; with two rows a page, page 2 holds only
				// Customer3.
				grid.DataSource = Data.Customers(3, 2);
				grid.DataBind();
			};
		}

		[Fact]
		public void PageAuthorRebindsThePage()
		{
			Assert.Equal("1,2", Order(site.Get(typeof(PostbackTests), "PagedByAuthor")));
			Assert.Equal("3", Order(site.PostEvent("Page:2")));
			// A page past the last one shows no rows, and the pager leads back.
			Assert.Equal("", Order(site.PostEvent("Page:3")));
			// The pager on the empty page still links back to page 2.
			Assert.Contains("__doPostBack('Grid','Page:2')", site.Html);
			Assert.Equal(new[] { "Page 1>2", "Page 2>3" }, site.Log);
		}

		/// <summary>Logs each SortColumn, and the band's sorted columns as the page renders.</summary>
		public static void Sorted(GridPage page)
		{
			BindGroups(page);
			page.TheGrid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.SortMulti;
			// ShiftKey is set when the verb ends in ":true".
			page.TheGrid.SortColumn += (s, e) => GridPage.Log.Add("Sort " + e.BandNo + "_" + e.ColumnNo + (e.ShiftKey ? " shift" : ""));
			// Logged at PreRender, after sorting; an unsorted band logs an empty string, as the
			// first request does.
			page.PreRender += (s, e) => GridPage.Log.Add(string.Join(",", page.TheGrid.Bands[0].SortedColumns.Cast<UltraGridColumn>().Select(c => c.Key + c.SortIndicator)));
		}

		[Fact]
		public void HeaderClickSortsUpThenDown()
		{
			Assert.Equal("2,3,1", Order(site.Get(typeof(PostbackTests), "Sorted", bind: false)));
			Assert.Equal("1,2,3", Order(site.PostEvent("Sort:0_0")));
			Assert.Equal("3,2,1", Order(site.PostEvent("Sort:0_0")));
			// Trace: "" from the first request, then for each click a SortColumn entry followed by
			// the sort state; the second click on Name reverses it.
			Assert.Equal(new[] { "", "Sort 0_0", "NameAscending", "Sort 0_0", "NameDescending" }, site.Log);
		}

		[Fact]
		public void ClientSortPostsSortedColumns()
		{
			site.Get(typeof(PostbackTests), "Sorted", bind: false);
			// sortIndicator '2' asks for descending at once, giving 3,2,1 after a single
			// SortColumn.
			Assert.Equal("3,2,1", Order(site.Post("Grid", Xml("<SortedColumns><Gridc_0_0 sortIndicator='2' lastSorted='true'/></SortedColumns>"))));
			Assert.Equal(new[] { "", "Sort 0_0", "NameDescending" }, site.Log);
		}

		[Fact]
		public void ShiftSortAddsASecondColumn()
		{
			site.Get(typeof(PostbackTests), "Sorted", bind: false);
			site.PostEvent("Sort:0_1");
			// After sorting by Group the order is 2,1,3. Shift-sorting on Name adds it ascending
			// (1,2,3), and a second shift-click turns it descending (2,1,3).
			Assert.Equal("1,2,3", Order(site.PostEvent("Sort:0_0:true")));
			Assert.Equal("2,1,3", Order(site.PostEvent("Sort:0_0:true")));
			Assert.Equal("GroupAscending,NameDescending", site.Log.Last());
		}

		public static void Grouped(GridPage page)
		{
			BindGroups(page);
			page.TheGrid.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
			// [value] is the group's value, [count] its row count and [sum:Amount] the total of
			// Amount, giving for example "A: 2 rows, sum 30".
			page.TheGrid.DisplayLayout.GroupByRowDescriptionMaskDefault = "[value]: [count] rows, sum [sum:Amount]";
			page.TheGrid.GroupColumn += (s, e) => GridPage.Log.Add("Group " + e.Column.Key);
			page.TheGrid.UnGroupColumn += (s, e) => GridPage.Log.Add("UnGroup " + e.Column.Key);
		}

		[Fact]
		public void DropOnGroupByBoxGroupsRows()
		{
			site.Get(typeof(PostbackTests), "Grouped", bind: false);
			// "group:0:1" groups band 0 by column 1 (Group); "ungroup:0:1" removes it, and each
			// step raises its own event.
			Assert.Matches("(?s)A: 2 rows, sum 30.*Customer1.*Customer2.*B: 1 rows, sum 5.*Customer3", site.PostEvent("GroupByDrop:group:0:1"));
			string html = site.PostEvent("GroupByDrop:ungroup:0:1");
			Assert.DoesNotContain("rows, sum", html);
			Assert.Equal("1,2,3", Order(html));
			Assert.Equal(new[] { "Group Group", "UnGroup Group" }, site.Log);
		}

		[Fact]
		public void HeaderSortKeepsTheGroups()
		{
			site.Get(typeof(PostbackTests), "Grouped", bind: false);
			site.PostEvent("GroupByDrop:group:0:1");
			site.PostEvent("Sort:0_0");
			// Two Name sorts make Name descending inside each group, while the groups remain.
			Assert.Matches("(?s)A: 2 rows.*Customer2.*Customer1.*B: 1 rows.*Customer3", site.PostEvent("Sort:0_0"));
		}

		public static void Hierarchy(GridPage page)
		{
			page.TheGrid.DisplayLayout.ViewType = ViewType.Hierarchical;
			page.TheGrid.ExpandRow += (s, e) => GridPage.Log.Add("Expand " + e.Row.Cells[1].Text);
			page.TheGrid.CollapseRow += (s, e) => GridPage.Log.Add("Collapse " + e.Row.Cells[1].Text);
		}

		[Fact]
		public void ToggleExpandsThenCollapses()
		{
			Assert.Equal("", Expanded(site.Get(typeof(PostbackTests), "Hierarchy")));
			// Toggle:_1 targets the second row, which the handler logs by its Name cell as
			// Customer2.
			Assert.Equal("1", Expanded(site.PostEvent("Toggle:_1")));
			Assert.Equal("", Expanded(site.PostEvent("Toggle:_1")));
			Assert.Equal(new[] { "Expand Customer2", "Collapse Customer2" }, site.Log);
		}

		[Fact]
		public void ClientPostsExpandedAndCollapsedRows()
		{
			site.Get(typeof(PostbackTests), "Hierarchy");
			Assert.Equal("0,2", Expanded(site.Post("Grid", Xml("<ExpandedRows><Gridr_0/><Gridr_2/></ExpandedRows>"))));
			// Collapsing row 0 leaves only row 2 open; each change raises its own Expand or
			// Collapse event.
			Assert.Equal("2", Expanded(site.Post("Grid", Xml("<CollapsedRows><Gridr_0/></CollapsedRows>"))));
			Assert.Equal(new[] { "Expand Customer1", "Expand Customer3", "Collapse Customer1" }, site.Log);
		}

		public static void ExpandedOnPostback(GridPage page)
		{
			Hierarchy(page);
			page.LoadComplete += (s, e) =>
			{
				// ExpandAll runs only on postbacks, so the first response shows every row
				// collapsed.
				if (page.IsPostBack)
					page.TheGrid.ExpandAll();
			};
		}

		[Fact]
		public void ExpandAllExpandsEveryRow()
		{
			site.Get(typeof(PostbackTests), "ExpandedOnPostback");
			Assert.Equal("0,1,2", Expanded(site.Post()));
		}

		/// <summary>Customers only, each with an expand button; DemandLoad adds the row's order to a band made in InitializeLayout.</summary>
		public static void OrdersOnDemand(GridPage page)
		{
			BindGroups(page);
			UltraWebGrid grid = page.TheGrid;
			grid.DisplayLayout.ViewType = ViewType.Hierarchical;
			// With manual load on demand, child rows come from DemandLoad when a row is expanded.
			grid.DisplayLayout.LoadOnDemand = LoadOnDemand.Manual;
			grid.InitializeLayout += (s, e) =>
			{
				UltraGridBand orders = new UltraGridBand();
				e.Layout.Bands.Add(orders);
				orders.Columns.Add(new UltraGridColumn("Order", "Order", ColumnType.NotSet, null));
			};
			// ShowExpand gives each row an expand button even though it has no child rows yet.
			grid.InitializeRow += (s, e) => e.Row.ShowExpand = true;
			grid.DemandLoad += (s, e) =>
			{
				GridPage.Log.Add("DemandLoad " + e.Row.Cells[0].Text);
				e.Row.Rows.Add(new UltraGridRow(new object[] { "Order of " + e.Row.Cells[0].Text }));
			};
		}

		[Fact]
		public void ExpandingLoadsChildRowsOnDemand()
		{
			site.Get(typeof(PostbackTests), "OrdersOnDemand", bind: false);
			string html = site.PostEvent("Toggle:_1");
			Assert.Equal("1", Expanded(html));
			Assert.Contains("Order of Customer3", html);
			// A plain postback still shows the loaded order, and the log holds a single
			// DemandLoad, so the row is kept rather than loaded again.
			Assert.Contains("Order of Customer3", site.Post());
			Assert.Equal(new[] { "DemandLoad Customer3" }, site.Log);
		}
	}
}
