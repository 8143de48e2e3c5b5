/*
 * Each public static method taking a GridPage is a scenario: it wires handlers on the page and its
 * grid, and a paired fact asks the shared WebSite fixture for the page by the scenario's name.
 * Some facts then post changed-cell XML back to the same page. Each fact checks either the
 * rendered HTML, with regular expressions on generated ids such as Gridrc_row_col or
 * Gridf_band_col, or the ordered lines the handlers logged. AfterLoad defers work until the grid
 * is bound. ChangedCells builds the client-state value that a postback carries in the Grid field.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The grid's other jobs as a page or caller uses them: validators, footers, find, templates,
	/// export, layout XML, client-side events and plug-in renderers. Scenarios run in the site's
	/// domain and report through GridPage.Log.
	/// </summary>
	public class FeatureTests : IClassFixture<WebSite>
	{
		/// <summary>
		/// Shared by every fact in this class through IClassFixture, so its state carries from one
		/// fact to the next unless a fact resets it.
		/// </summary>
		readonly WebSite site;

		/// <summary>
		/// xUnit builds a new instance for each fact, so the user agent is set again before every
		/// fact runs.
		/// </summary>
		public FeatureTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		/// <summary>
		/// Facts compare the collected lines in order, so the order in which handlers log is part
		/// of what they assert.
		/// </summary>
		static void Log(string line) { GridPage.Log.Add(line); }

		// Runs after the page has bound the grid (and after any postback events).
		static void AfterLoad(GridPage page, Action<UltraWebGrid> action)
		{
			// The parameterless anonymous delegate converts to LoadComplete's EventHandler
			// signature and ignores the sender and the arguments.
			page.LoadComplete += delegate { action(page.TheGrid); };
		}

		/// <summary>
		/// Takes id/value pairs, so the count must be even; an odd count makes idValue[i + 1]
		/// throw. For example, ("Gridrc_1_0", "500") yields &lt;Gridrc_1_0 value='500'/&gt; inside
		/// ChangedCells.
		/// </summary>
		static string ChangedCells(params string[] idValue)
		{
			string xml = "<UltraWebGrid><ChangedCells>";
			for (int i = 0; i < idValue.Length; i += 2)
				xml += "<" + idValue[i] + " value='" + idValue[i + 1] + "'/>";
			// Encoded because the fact posts it as the raw form value of the Grid field.
			return HttpUtility.UrlEncode(xml + "</ChangedCells></UltraWebGrid>");
		}

		// 1. Validators

		public static void IdRange(GridPage page)
		{
			// Accepts only whole numbers from 1 through 99, so the 500 and 600 posted by the fact
			// fall outside it.
			RangeValidator range = new RangeValidator();
			range.ID = "IdRange";
			range.ControlToValidate = "Grid";
			range.Type = ValidationDataType.Integer;
			range.MinimumValue = "1";
			range.MaximumValue = "99";
			// Added next to the grid, in the same parent, so ControlToValidate "Grid" resolves
			// against the grid's id within that naming container.
			page.TheGrid.Parent.Controls.Add(range);
			// After the grid's validator, a validator of another control.
			TextBox note = new TextBox();
			note.ID = "Note";
			page.TheGrid.Parent.Controls.Add(note);
			// This validator and its TextBox give the page a second, unrelated validator that runs
			// after the grid's own validator.
			RequiredFieldValidator noteRequired = new RequiredFieldValidator();
			noteRequired.ControlToValidate = "Note";
			page.TheGrid.Parent.Controls.Add(noteRequired);
			// Attaching the validator to the Id column makes the grid check each changed cell of
			// that column, not just a single control value.
			page.TheGrid.InitializeLayout += delegate(object s, LayoutEventArgs e) { e.Layout.Bands[0].Columns.FromKey("Id").Validators.Add(range); };
			page.TheGrid.UpdateCell += delegate(object s, CellEventArgs e) { Log("update " + e.Cell.Value); };
			// PreRender comes after postback event handling, so every UpdateCell line is logged
			// before the validation results.
			page.PreRender += delegate
			{
				if (!page.IsPostBack)
					return;
				page.Validate();
				Log("valid " + page.IsValid);
				// The enumerator yields only the cells that failed in the current post; cells from
				// earlier posts are not carried over.
				InvalidCellsEnumerator invalid = page.TheGrid.GetInvalidCellsEnumerator();
				while (invalid.MoveNext())
					Log("invalid " + invalid.Current.Cell.Row.Index + " " + invalid.Current.ChangedValue);
			};
		}

		[Fact]
		public void AColumnValidatorFailsThePageAndListsTheFailingCells()
		{
			site.Get(typeof(FeatureTests), "IdRange");
			site.Post("Grid", ChangedCells("Gridrc_0_0", "50", "Gridrc_1_0", "500"));
			site.Post("Grid", ChangedCells("Gridrc_2_0", "600"));
			// Trace: 50 passes and 500 fails in row 1; in the next post only row 2's 600 is
			// listed, and each post reports the page as invalid.
			Assert.Equal(new[] { "update 50", "update 500", "valid False", "invalid 1 500", "update 600", "valid False", "invalid 2 600" }, site.Log);
		}

		public static void NameRequired(GridPage page)
		{
			// A disabled validator on the grid comes first, so the facts show it neither fails the
			// page nor stops the enabled one from running.
			RequiredFieldValidator disabled = new RequiredFieldValidator();
			disabled.ControlToValidate = "Grid";
			disabled.Enabled = false;
			page.TheGrid.Parent.Controls.Add(disabled);
			RequiredFieldValidator required = new RequiredFieldValidator();
			required.ID = "NameRequired";
			required.ControlToValidate = "Grid";
			page.TheGrid.Parent.Controls.Add(required);
			page.TheGrid.InitializeLayout += delegate(object s, LayoutEventArgs e) { e.Layout.Bands[0].Columns.FromKey("Name").Validators.Add(required); };
			page.PreRender += delegate
			{
				if (page.IsPostBack)
					Log("valid " + page.IsValid);
			};
		}

		[Fact]
		public void ARequiredValidatorAfterADisabledOneFailsOnAnEmptyCellBeforeAFilledOne()
		{
			site.Get(typeof(FeatureTests), "NameRequired");
			site.Post("Grid", ChangedCells("Gridrc_0_1", "", "Gridrc_1_1", "Ann"));
			site.Post("Grid", ChangedCells("Gridrc_0_1", "Bob"));
			// The first post empties row 0's name and fails the page. The second post fills it,
			// and with row 1 already holding Ann the page passes.
			Assert.Equal(new[] { "valid False", "valid True" }, site.Log);
		}

		// 2. Footers and summaries

		public static void FooterTotals(GridPage page)
		{
			page.TheGrid.InitializeLayout += delegate(object s, LayoutEventArgs e)
			{
				e.Layout.ViewType = ViewType.Hierarchical;
				e.Layout.ColFootersVisibleDefault = ShowMarginInfo.Yes;
				UltraGridColumn id = e.Layout.Bands[0].Columns.FromKey("Id");
				id.FooterText = "Total";
				id.FooterTotal = SummaryInfo.Sum;
				// Band 1's footer shows the largest Amount among the expanded child rows, which
				// the fact expects to be 32.
				e.Layout.Bands[1].Columns.FromKey("Amount").FooterTotal = SummaryInfo.Max;
			};
			// Raised once per rows collection, so the band check keeps child bands' footers from
			// getting the customer text.
			page.TheGrid.InitializeFooter += delegate(object s, FooterEventArgs e)
			{
				if (e.Rows.Band.Index == 0)
					e.Rows.SetFooterText("Name", "3 customers");
			};
			// Expanding all rows makes the child rows and their band 1 footers appear in the
			// rendered HTML.
			AfterLoad(page, grid => grid.ExpandAll());
		}

		[Fact]
		public void FootersShowTotalsPerBandAndTheTextsThePageSets()
		{
			string html = site.Get(typeof(FeatureTests), "FooterTotals");
			// Trace: the footer text and the sum join as "Total 6", with the Id values 1, 2 and 3
			// adding up to 6.
			Assert.Matches("id='Gridf_0_0'[^>]*>(<nobr>)?Total 6<", html);
			Assert.Matches("id='Gridf_0_1'[^>]*>(<nobr>)?3 customers<", html);
			Assert.Matches("id='Gridf_1_2'[^>]*>(<nobr>)?32<", html);
		}

		public static void GroupFooters(GridPage page)
		{
			DataTable sales = new DataTable("Sales");
			sales.Columns.Add("Region", typeof(string));
			sales.Columns.Add("Amount", typeof(int));
			sales.Rows.Add("East", 1);
			sales.Rows.Add("East", 2);
			sales.Rows.Add("West", 5);
			// Binds only on the first request, because the fact passes bind: false and this table
			// replaces the customer data.
			page.Load += delegate
			{
				if (page.IsPostBack)
					return;
				page.TheGrid.DataSource = sales;
				page.TheGrid.DataBind();
			};
			page.TheGrid.InitializeLayout += delegate(object s, LayoutEventArgs e)
			{
				e.Layout.ViewType = ViewType.OutlookGroupBy;
				e.Layout.ColFootersVisibleDefault = ShowMarginInfo.Yes;
				e.Layout.Bands[0].Columns.FromKey("Amount").FooterTotal = SummaryInfo.Sum;
				e.Layout.Bands[0].Columns.FromKey("Region").IsGroupByColumn = true;
			};
			AfterLoad(page, grid => grid.ExpandAll());
		}

		[Fact]
		public void EachGroupByRowHasItsOwnFooter()
		{
			string html = site.Get(typeof(FeatureTests), "GroupFooters", bind: false);
			// Grouping by Region gives East (1 + 2 = 3) and West (5), and each group's footer
			// reuses the id Gridf_0_1, in that order.
			Assert.Equal(new[] { "3", "5" }, Footers(html, "Gridf_0_1"));
		}

		static string[] Footers(string html, string id)
		{
			// Captures the text after an optional <nobr> up to the next tag, with one capture per
			// element carrying that id.
			MatchCollection found = Regex.Matches(html, "id='" + id + "'[^>]*>(?:<nobr>)?([^<]*)<");
			string[] texts = new string[found.Count];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = found[i].Groups[1].Value;
			return texts;
		}

		public static void SummaryKinds(GridPage page)
		{
			AfterLoad(page, grid =>
			{
				UltraGridColumn id = grid.Bands[0].Columns.FromKey("Id");
				// One column is reused, with FooterTotal switched before each read. Trace over Id
				// values 1, 2 and 3: Sum 6, Avg 2, Min 1, Max 3, Count 3.
				foreach (SummaryInfo kind in new[] { SummaryInfo.Sum, SummaryInfo.Avg, SummaryInfo.Min, SummaryInfo.Max, SummaryInfo.Count })
				{
					id.FooterTotal = kind;
					Log(kind + " " + grid.Rows.GetFooterText("Id"));
				}
			});
		}

		// Text cells that hold no number: they count toward neither the minimum nor the maximum.
		public static void TextSummaries(GridPage page)
		{
			DataTable table = new DataTable("Readings");
			table.Columns.Add("Up", typeof(string));
			table.Columns.Add("Down", typeof(string));
			table.Rows.Add("5", "-5");
			table.Rows.Add("n/a", "n/a");
			table.Rows.Add("7", "-7");
			// Unlike GroupFooters, this binds on every request, postbacks included.
			page.Load += delegate { page.TheGrid.DataSource = table; page.TheGrid.DataBind(); };
			AfterLoad(page, grid =>
			{
				grid.Bands[0].Columns.FromKey("Up").FooterTotal = SummaryInfo.Min;
				grid.Bands[0].Columns.FromKey("Down").FooterTotal = SummaryInfo.Max;
				// Trace: Up's minimum over 5 and 7 is 5, and Down's maximum over -5 and -7 is -5;
				// the n/a row counts toward neither.
				Log(grid.Rows.GetFooterText("Up") + " " + grid.Rows.GetFooterText("Down"));
			});
		}

		[Fact]
		public void EachSummaryKindAggregatesTheColumn()
		{
			site.Get(typeof(FeatureTests), "SummaryKinds");
			Assert.Equal(new[] { "Sum 6", "Avg 2", "Min 1", "Max 3", "Count 3" }, site.Log);
			// site.Log is compared afresh after this second request, so each Get starts with an
			// empty log.
			site.Get(typeof(FeatureTests), "TextSummaries", bind: false);
			Assert.Equal(new[] { "5 -5" }, site.Log);
		}

		// 3. Find

		static string Text(UltraGridCell cell) { return cell == null ? "none" : cell.Text; }

		public static void FindNames(GridPage page)
		{
			AfterLoad(page, grid =>
			{
				UltraGridColumn name = grid.Bands[0].Columns.FromKey("Name");
				// Trace of the expected results: upper-case CUSTOMER still finds Customer1;
				// FindNext moves on to Customer2, and with true it moves back to Customer1.
				// Searching for Customer2 finds it, and the argument-less FindNext after that
				// finds nothing.
				Log(Text(name.Find("CUSTOMER", false, false)));
				Log(Text(name.FindNext("Customer")));
				Log(Text(name.FindNext("Customer", true)));
				Log(Text(name.FindNext("Customer2", false, true)));
				Log(Text(name.FindNext()));
				// Band-level and row-level Find search different scopes: the band search reaches
				// Customer3, while Rows[1] yields only its own Customer2.
				Log(Text(grid.Bands[0].Find("customer3", true, true)));
				Log(Text(grid.Rows[1].Find("customer", false, false)));
			});
		}

		[Fact]
		public void FindAndFindNextWalkMatchingCellsBothWays()
		{
			site.Get(typeof(FeatureTests), "FindNames");
			Assert.Equal(new[] { "Customer1", "Customer2", "Customer1", "Customer2", "none", "Customer3", "Customer2" }, site.Log);
		}

		public static void FindBackward(GridPage page)
		{
			AfterLoad(page, grid =>
			{
				UltraGridBand band = grid.Bands[0];
				// The Log.Count bound stops the loop after five lines if FindNext keeps returning
				// cells; the fact expects only three.
				for (UltraGridCell cell = band.Find("CUST", true, false); cell != null && GridPage.Log.Count < 5; cell = band.FindNext())
					Log(cell.Text);
			});
		}

		[Fact]
		public void BackwardFindWalksFromTheLastRowToTheFirst()
		{
			site.Get(typeof(FeatureTests), "FindBackward");
			Assert.Equal(new[] { "Customer3", "Customer2", "Customer1" }, site.Log);
		}

		// 4. Templates

		sealed class Template : ITemplate
		{
			readonly string kind;
			public Template(string kind) { this.kind = kind; }

			/// <summary>
			/// The same class serves as header, cell, footer and row-edit template, and the type of
			/// the container picks the text.
			/// </summary>
			public void InstantiateIn(Control container)
			{
				Literal literal = new Literal();
				// The text is set in DataBinding, not at once, because the container's row or
				// footer summary is only available once the grid binds the item.
				literal.DataBinding += delegate
				{
					if (container is CellItem)
						literal.Text = "<b>" + kind + ((CellItem)container).Row.Cells.FromKey("Name").Text + "</b>";
					else if (container is FooterItem)
						literal.Text = "<b>" + kind + ((FooterItem)container).FooterSummary + "</b>";
					else
						literal.Text = "<b>" + kind + "</b>";
				};
				container.Controls.Add(literal);
			}
		}

		public static void Templates(GridPage page)
		{
			TemplatedColumn column = new TemplatedColumn();
			column.Key = "Card";
			column.BaseColumnName = "Id";
			// Counting the three customer rows gives the FooterSummary that the footer template
			// shows as "foot:3".
			column.FooterTotal = SummaryInfo.Count;
			column.HeaderTemplate = new Template("head");
			column.CellTemplate = new Template("card:");
			column.FooterTemplate = new Template("foot:");
			page.TheGrid.Bands[0].Columns.Add(column);
			page.TheGrid.Bands[0].RowEditTemplate = new Template("edit");
			page.TheGrid.DisplayLayout.ColFootersVisibleDefault = ShowMarginInfo.Yes;
		}

		[Fact]
		public void TemplatedColumnRendersItsTemplatesInPlace()
		{
			string html = site.Get(typeof(FeatureTests), "Templates");
			Assert.Matches("id='Gridrc_1_0'[^>]*><b>card:Customer2</b>", html);
			Assert.Matches("id='Gridc_0_0'[^>]*><b>head</b>", html);
			Assert.Matches("id='Gridf_0_0'[^>]*><b>foot:3</b>", html);
			Assert.Matches("id='Grid_rowtempl_0'[^>]*><b>edit</b>", html);
		}

		// 5. Export

		sealed class Exporter : IUltraGridExporter
		{
			public void BeginExport(UltraGridLayout layout, RowsCollection rows) { Log("begin " + rows.Count); }
			public void EndExport(bool terminated) { Log("end " + terminated); }

			/// <summary>
			/// Trace with the fact's data: 1, then child 101, which skips its siblings; then 2,
			/// whose children are skipped; then 3 and 301. At 302 the export stops, which is why
			/// EndExport logs "end True".
			/// </summary>
			public void ProcessRow(UltraGridRow row, ref ProcessRowParams p)
			{
				Log(row.Cells[0].Text);
				p.SkipDescendants = row.Cells[0].Text == "2";
				p.SkipSiblings = row.Cells[0].Text == "101";
				p.TerminateExport = row.Cells[0].Text == "302";
			}
		}

		public static void ExportRows(GridPage page)
		{
			// Runs in LoadComplete, so Export walks the bound customer and order rows.
			AfterLoad(page, grid => grid.Export(new Exporter()));
		}

		[Fact]
		public void ExportWalksTheRowsAsTheExporterSteers()
		{
			site.Get(typeof(FeatureTests), "ExportRows");
			Assert.Equal(new[] { "begin 3", "1", "101", "2", "3", "301", "302", "end True" }, site.Log);
		}

		// 6. Layout XML

		public static void LayoutRoundTrip(GridPage page)
		{
			AfterLoad(page, grid =>
			{
				grid.DisplayLayout.RowStyleDefault.BackColor = System.Drawing.Color.Red;
				grid.DisplayLayout.AllowSortingDefault = AllowSorting.Yes;
				grid.Bands[0].Columns.FromKey("Name").HeaderText = "Customer name";
				// Saved after the style, sorting and header changes, so the copy shows whether
				// each of them survives.
				string xml = grid.DisplayLayout.SaveLayout();

				UltraWebGrid copy = new UltraWebGrid("Copy");
				copy.DisplayLayout.LoadLayout(xml);
				Log(copy.DisplayLayout.RowStyleDefault.BackColor.Name);
				Log(copy.DisplayLayout.AllowSortingDefault.ToString());
				Log(copy.Bands[1].Columns.Count + " " + copy.Bands[0].Columns.FromKey("Name").HeaderText + " " + copy.Bands[1].Columns.FromKey("Amount").DataType);
				// Trace: the copy holds 3 customer rows, row 2's Name is Customer3, and its second
				// order's Amount is 32, so this save includes the rows as well as the layout.
				Log(copy.Rows.Count + " " + copy.Rows[2].Cells[1].Value + " " + copy.Rows[2].Rows[1].Cells[2].Value);
			});
		}

		[Fact]
		public void ASavedLayoutLoadsIntoANewGrid()
		{
			site.Get(typeof(FeatureTests), "LayoutRoundTrip");
			Assert.Equal(new[] { "Red", "Yes", "3 Customer name System.Decimal", "3 Customer3 32" }, site.Log);
		}

		public static void LayoutParts(GridPage page)
		{
			AfterLoad(page, grid =>
			{
				grid.DisplayLayout.RowStyleDefault.BackColor = System.Drawing.Color.Red;
				grid.DisplayLayout.AllowSortingDefault = AllowSorting.Yes;
				// With these flags the result is: the row style is not restored, sorting is, band
				// 0 keeps its 2 columns, and no rows are loaded.
				string xml = grid.DisplayLayout.SaveLayout(true, true, true, false);

				UltraWebGrid copy = new UltraWebGrid("Copy");
				copy.DisplayLayout.LoadLayout(xml, false, true, true, true);
				Log(copy.DisplayLayout.RowStyleDefault.BackColor.IsEmpty + " " + copy.DisplayLayout.AllowSortingDefault + " " + copy.Bands[0].Columns.Count + " " + copy.Rows.Count);
			});
		}

		[Fact]
		public void OnlyTheFlaggedPartsOfALayoutAreWrittenAndRead()
		{
			site.Get(typeof(FeatureTests), "LayoutParts");
			Assert.Equal(new[] { "True Yes 2 0" }, site.Log);
		}

		// 7. Client-side events

		public static void ClientEvents(GridPage page)
		{
			page.TheGrid.DisplayLayout.ClientSideEvents.AfterCellUpdateHandler = "cellUpdated";
			page.TheGrid.DisplayLayout.ClientSideEvents.MouseUpHandler = "mouseUp";
		}

		[Fact]
		public void ClientSideHandlersAreWrittenIntoTheEventsArray()
		{
			string html = site.Get(typeof(FeatureTests), "ClientEvents");
			// Singleline lets .*? span the lines of the array, and the lazy match stops at the
			// first "];".
			Match events = Regex.Match(html, @"igtbl_Grid_Events = \[(.*?)\];", RegexOptions.Singleline);
			Assert.True(events.Success);
			// The pattern requires cellUpdated to be the array's first entry, optionally after one
			// // comment line.
			Assert.Matches("^\\s*(//[^\\n]*\\n)?\\s*\\[\"cellUpdated\", 0\\]", events.Groups[1].Value);
			Assert.Contains("[\"mouseUp\", 0]", events.Groups[1].Value);
		}

		// 8. Plug-in renderers

		sealed class Banner : IPlugInFactory
		{
			readonly RenderLocation where;
			public Banner(RenderLocation where) { this.where = where; }

			public IPlugInRender CreateExternalRenderer()
			{
				// Each factory hands back a renderer that writes its location's name, which lets
				// the fact tell the two banners apart.
				return new InGridRenderer(w => w.Write("<i>banner " + where + "</i>"), where);
			}
		}

		public static void PlugIns(GridPage page)
		{
			((IPlugInConsumer)page.TheGrid).AddFactory(new Banner(RenderLocation.Bottom));
			((IPlugInConsumer)page.TheGrid).AddFactory(new Banner(RenderLocation.Top));
		}

		[Fact]
		public void PlugInFactoriesRenderAtTheirLocations()
		{
			string html = site.Get(typeof(FeatureTests), "PlugIns");
			int top = html.IndexOf("<i>banner Top</i>"), bottom = html.IndexOf("<i>banner Bottom</i>");
			int first = html.IndexOf("Customer1"), last = html.IndexOf("Customer3");
			// Registration order was Bottom then Top, so this checks where each banner renders,
			// not the order in which they were added. The html is the failure message.
			Assert.True(top >= 0 && top < first && last < bottom, html);
		}

		// 9. Binding a list that is not a DataSet

		// An iterator, whose enumerator cannot be reset; the second size has no name.
		static System.Collections.IEnumerable Sizes()
		{
			// Each DictionaryEntry binds as a row with Key and Value columns.
			yield return new System.Collections.DictionaryEntry(1, "Small");
			yield return new System.Collections.DictionaryEntry(2, null);
		}

		public static void BoundValueList(GridPage page)
		{
			// Calls Sizes() for each bind, because the iterator's enumerator cannot be reset and
			// would yield nothing a second time.
			page.Load += delegate { page.TheGrid.DataSource = Sizes(); page.TheGrid.DataBind(); };
			page.TheGrid.InitializeLayout += delegate(object s, LayoutEventArgs e)
			{
				UltraGridColumn key = e.Layout.Bands[0].Columns.FromKey("Key");
				key.Type = ColumnType.DropDownList;
				// The fact expects the item pairs [["1","Small"],["2","2"]], so the entry with a
				// null text shows its value.
				key.ValueList.DataBind(Sizes(), null, "Value", "Key");
			};
		}

		[Fact]
		public void TheGridAndAValueListBindTheItemsOfAnyList()
		{
			string html = site.Get(typeof(FeatureTests), "BoundValueList", bind: false);
			// Row 0's column 1 renders "Small", the text of the first entry.
			Assert.Matches("id='Gridrc_0_1'[^>]*>(<nobr>)?Small<", html);
			// An item without a text shows its value.
			Assert.Contains("[[\"1\",\"Small\"],[\"2\",\"2\"]]", html);
		}
	}
}
