/*
 * Each test loads a GridPage through the shared WebSite fixture, naming one of the public static
 * setup methods below, which hooks handlers onto the page's grid. It then posts what the client
 * script would send: XML in the hidden field, or a verb through PostEvent. The handlers append
 * lines to GridPage.Log, and each test compares site.Log with the exact sequence of events
 * expected. The order of those lines is part of what is tested. The static table is shared between
 * a page's first request and its postbacks.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Edits, additions, deletions, selection, resizing and clicks posted back the way the client script
	/// posts them: XML in the grid's hidden field "Grid", or a verb in __EVENTARGUMENT.
	/// </summary>
	public class EditTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		/// <summary>
		/// xUnit gives every test in this class the same fixture, so the old IE user agent is set
		/// again each time a test instance is built.
		/// </summary>
		public EditTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		/// <summary>The hidden field's value as the client script posts it: URL-encoded XML.</summary>
		static string Xml(string actions) { return HttpUtility.UrlEncode("<UltraWebGrid>" + actions + "</UltraWebGrid>"); }

		/// <summary>
		/// Rows are named by their first cell, and a missing row by "-". For example, "active - -"
		/// means there is no active row or cell.
		/// </summary>
		static string Id(UltraGridRow row) { return row == null ? "-" : Convert.ToString(row.Cells[0].Value); }

		/// <summary>
		/// The invariant culture keeps the expected strings independent of the server culture, such
		/// as "2.5" and "01/02/2024 00:00:00".
		/// </summary>
		static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

		static void Log(string s) { GridPage.Log.Add(s); }

		/// <summary>Logs every event of these jobs, with the rows by their first cell; refuses to delete customer 2.</summary>
		public static void Logging(GridPage page)
		{
			UltraWebGrid g = page.TheGrid;
			g.UpdateCell += (s, e) => Log("UpdateCell " + e.Cell.Column.Key + " " + Text(e.OldValue) + "->" + Text(e.Cell.Value));
			g.UpdateCellBatch += (s, e) => Log("UpdateCellBatch " + e.Cell.Column.Key + " " + Text(e.OldValue));
			g.UpdateGrid += (s, e) => Log("UpdateGrid");
			g.AddRow += (s, e) => Log("AddRow band" + e.Row.Band.Index + " under " + Id(e.Row.ParentRow));
			g.AddRowBatch += (s, e) => Log("AddRowBatch");
			// Cancelling the delete of customer 2 is why the expected log has "DeleteRow 2" with
			// no matching DeleteRowBatch, and why Customer2 still renders.
			g.DeleteRow += (s, e) => { Log("DeleteRow " + Id(e.Row)); e.Cancel = Id(e.Row) == "2"; };
			g.DeleteRowBatch += (s, e) => Log("DeleteRowBatch " + Id(e.Row));
			g.SelectedRowsChange += (s, e) => Log("SelectedRowsChange " + e.SelectedRows.Count);
			g.SelectedCellsChange += (s, e) => Log("SelectedCellsChange " + e.SelectedCells.Count);
			g.SelectedColumnsChange += (s, e) => Log("SelectedColumnsChange " + e.SelectedColumns.Count);
			g.ActiveRowChange += (s, e) => Log("ActiveRowChange " + Id(e.Row));
			g.ActiveCellChange += (s, e) => Log("ActiveCellChange " + (e.Cell == null ? "-" : e.Cell.Column.Key));
			g.ColumnSizeChange += (s, e) => Log("ColumnSizeChange " + e.Column.Key + " " + e.Value);
			g.RowSizeChange += (s, e) => Log("RowSizeChange " + Id(e.Row));
			g.ColumnMove += (s, e) => Log("ColumnMove " + e.Column.Key + " " + e.Value);
			g.ClickCellButton += (s, e) => Log("ClickCellButton " + Id(e.Cell.Row) + " " + e.Cell.Column.Key);
			g.Click += (s, e) => Log("Click " + Clicked(e));
			g.DblClick += (s, e) => Log("DblClick " + Clicked(e));
		}

		static string Clicked(ClickEventArgs e)
		{
			if (e.Cell != null)
				return "cell " + Id(e.Cell.Row) + " " + e.Cell.Column.Key;
			// A click with neither a cell nor a row is reported as a header click, from e.Column.
			return e.Row != null ? "row " + Id(e.Row) : "header " + e.Column.Key;
		}

		/// <summary>Logs the selection and the active row and cell as the page renders.</summary>
		public static void Selecting(GridPage page)
		{
			UltraGridLayout lo = page.TheGrid.DisplayLayout;
			// Extended selection allows more than one row, cell or column, which
			// SelectionAndActivationArePosted needs when it posts two rows.
			lo.SelectTypeRowDefault = SelectType.Extended;
			lo.SelectTypeCellDefault = SelectType.Extended;
			lo.SelectTypeColDefault = SelectType.Extended;
			Logging(page);
			// The summary line is written at PreRenderComplete, after the postback's change
			// events, so it comes last and shows the final state. The first GET is skipped.
			page.PreRenderComplete += (s, e) =>
			{
				if (!page.IsPostBack)
					return;
				string rows = "", cells = "", cols = "";
				foreach (UltraGridRow r in lo.SelectedRows) rows += Id(r) + " ";
				foreach (UltraGridCell c in lo.SelectedCells) cells += Id(c.Row) + "." + c.Column.Key + " ";
				foreach (UltraGridColumn c in lo.SelectedColumns) cols += c.Key + " ";
				Log("rows " + rows + "cells " + cells + "cols " + cols + "active " + Id(lo.ActiveRow) + " " + (lo.ActiveCell == null ? "-" : lo.ActiveCell.Column.Key));
			};
		}

		/// <summary>
		/// The table is built only on the first GET; postbacks reuse it through this static field,
		/// and UpdateCell writes into it.
		/// </summary>
		static DataTable table;

		/// <summary>The page binds a DataTable of its own and writes edited values back to it, found by the row's key.</summary>
		public static void BoundTable(GridPage page) { Bound(page, false); }

		/// <summary>As BoundTable, but the page refuses edits: it puts the table's value back into the cell.</summary>
		public static void Refusing(GridPage page) { Bound(page, true); }

		static void Bound(GridPage page, bool refuse)
		{
			UltraWebGrid g = page.TheGrid;
			g.Load += (s, e) =>
			{
				if (page.IsPostBack)
					return;
				table = new DataTable("Items");
				table.Columns.Add("Id", typeof(int));
				table.Columns.Add("Price", typeof(decimal));
				table.Columns.Add("Qty", typeof(int));
				table.Columns.Add("Due", typeof(DateTime));
				table.Columns.Add("Done", typeof(bool));
				table.Columns.Add("Size", typeof(object));
				// Rows.Find in UpdateCell needs this primary key. Row.DataKey supplies the Id
				// through DataKeyField.
				table.PrimaryKey = new[] { table.Columns["Id"] };
				table.Rows.Add(1, 1.5m, 3, new DateTime(2024, 1, 2), false, 1);
				table.Rows.Add(2, 2.5m, 4, new DateTime(2024, 3, 4), true, 2);
				g.DataSource = table;
				g.DataBind();
			};
			g.InitializeLayout += (s, e) =>
			{
				e.Layout.Bands[0].DataKeyField = "Id";
				UltraGridColumn size = e.Layout.Bands[0].Columns.FromKey("Size");
				// Size is stored as object, yet posting '2' is expected to log Int32. The
				// drop-down's values, 1 and 2, decide the type.
				size.Type = ColumnType.DropDownList;
				size.ValueList.ValueListItems.Add(1, "Small");
				size.ValueList.ValueListItems.Add(2, "Large");
			};
			g.UpdateCell += (s, e) =>
			{
				DataRow row = table.Rows.Find(e.Cell.Row.DataKey);
				// When refusing, the table's value is copied back into the cell. The log then
				// shows, for example, "2.5->2.5".
				if (refuse)
					e.Cell.Value = row[e.Cell.Column.Key];
				else
					row[e.Cell.Column.Key] = e.Cell.Value;
				// The type name at the end checks that the posted text was converted to the
				// column's type rather than kept as a string.
				Log("UpdateCell " + e.Cell.Column.Key + " " + Text(e.OldValue) + "->" + Text(e.Cell.Value) + " " + e.Cell.Value.GetType().Name);
			};
			g.UpdateCellBatch += (s, e) => Log("UpdateCellBatch " + e.Cell.Column.Key);
			// Price of row Id 2 shows whether the write-back reached the table: 7.25 after an edit
			// to it, and 2.5 when only other columns change.
			g.UpdateGrid += (s, e) => Log("UpdateGrid " + Text(table.Rows.Find(2)["Price"]));
		}

		[Fact]
		public void EditedCellIsWrittenBackToTheBoundTable()
		{
			site.Get(typeof(EditTests), "BoundTable", bind: false);
			// Gridrc_1_1 is the cell that the expected log names as Price of the second row, Id 2,
			// which holds 2.5.
			site.Post("Grid", Xml("<ChangedCells><Gridrc_1_1 value='7.25'/></ChangedCells>"));
			Assert.Equal(new[] { "UpdateCell Price 2.5->7.25 Decimal", "UpdateCellBatch Price", "UpdateGrid 7.25" }, site.Log);
			Assert.Contains("7.25", site.Html);
		}

		[Fact]
		public void PostedTextIsConvertedToTheColumnsType()
		{
			site.Get(typeof(EditTests), "BoundTable", bind: false);
			// '12/31/2025' must parse month-first to give the expected DateTime.
			site.Post("Grid", Xml("<ChangedCells><Gridrc_0_2 value='9'/><Gridrc_0_3 value='12/31/2025'/><Gridrc_0_4 value='true'/><Gridrc_0_5 value='2'/></ChangedCells>"));
			Assert.Equal(new[] { "UpdateCell Qty 3->9 Int32", "UpdateCellBatch Qty",
				"UpdateCell Due 01/02/2024 00:00:00->12/31/2025 00:00:00 DateTime", "UpdateCellBatch Due",
				"UpdateCell Done False->True Boolean", "UpdateCellBatch Done",
				"UpdateCell Size 1->2 Int32", "UpdateCellBatch Size", "UpdateGrid 2.5" }, site.Log);
		}

		[Fact]
		public void EditRefusedByTheHandlerLeavesTheGridUnchanged()
		{
			site.Get(typeof(EditTests), "Refusing", bind: false);
			site.Post("Grid", Xml("<ChangedCells><Gridrc_1_1 value='7.25'/></ChangedCells>"));
			// With the value put back, no UpdateGrid line is expected.
			Assert.Equal(new[] { "UpdateCell Price 2.5->2.5 Decimal", "UpdateCellBatch Price" }, site.Log);
		}

		[Fact]
		public void AddedRowGoesUnderItsParent()
		{
			site.Get(typeof(EditTests), "Logging");
			site.Post("Grid", Xml("<AddedRows><Gridr_1_2/></AddedRows>"));
			// The new row is expected in band 1 under customer 2.
			Assert.Equal(new[] { "AddRow band1 under 2", "AddRowBatch", "UpdateGrid" }, site.Log);
		}

		/// <summary>Order 102 goes first, then customer 2 (refused), then customer 1.</summary>
		[Fact]
		public void DeletedRowsGoDeepestFirstAndLeaveTheGrid()
		{
			site.Get(typeof(EditTests), "Logging");
			site.Post("Grid", Xml("<DeletedRows><Gridr_0/><Gridr_1/><Gridr_0_1/></DeletedRows>"));
			Assert.Equal(new[] { "DeleteRow 102", "DeleteRowBatch 102", "DeleteRow 2", "DeleteRow 1", "DeleteRowBatch 1", "UpdateGrid" }, site.Log);
			// Customer 1 is deleted and gone from the rendered page, while the refused customer 2
			// remains.
			Assert.DoesNotContain("Customer1", site.Html);
			Assert.Contains("Customer2", site.Html);
		}

		public static void Batch(GridPage page)
		{
			Logging(page);
			page.TheGrid.UpdateGrid += (s, e) =>
			{
				// Band 1 holds the orders. Each row it returns is logged with its first cell and
				// DataChanged state.
				UltraGridRowsEnumerator rows = page.TheGrid.Bands[1].GetBatchUpdates();
				while (rows.MoveNext())
					Log(Id(rows.Current) + " " + rows.Current.DataChanged);
			};
		}

		[Fact]
		public void BatchUpdatesListTheRowsEachPostbackChanged()
		{
			site.Get(typeof(EditTests), "Batch");
			site.Post("Grid", Xml("<ChangedCells><Gridrc_2_1_2 value='5'/></ChangedCells><AddedRows><Gridr_0_2/></AddedRows><DeletedRows><Gridr_1_0/></DeletedRows>"));
			site.Post("Grid", Xml("<ChangedCells><Gridrc_0_0_2 value='6'/></ChangedCells>"));
			// Only lines ending in "ed" are kept, which are the Added and Modified states. The
			// added row has an empty first cell, so its line starts with a space. The second
			// postback lists only 101, so each postback lists only the rows it changed.
			Assert.Equal(new[] { " Added", "302 Modified", "101 Modified" }, Array.FindAll(site.Log, l => l.EndsWith("ed")));
		}

		[Fact]
		public void SelectionAndActivationArePosted()
		{
			site.Get(typeof(EditTests), "Selecting");
			site.Post("Grid", Xml("<SelectedRows><Gridr_0/><Gridr_2/></SelectedRows><SelectedCells><Gridrc_1_1/></SelectedCells>"
				+ "<SelectedColumns><Gridc_0_1/></SelectedColumns><ActiveCell value='Gridrc_1_1'/>"));
			// Active cell and row are raised before the column, cell and row selection events.
			// Gridr_0 and Gridr_2 render as rows 1 and 3.
			Assert.Equal(new[] { "ActiveCellChange Name", "ActiveRowChange 2", "SelectedColumnsChange 1", "SelectedCellsChange 1",
				"SelectedRowsChange 2", "rows 1 3 cells 2.Name cols Name active 2 Name" }, site.Log);
		}

		[Fact]
		public void SelectVerbsSelectARowAndAColumn()
		{
			site.Get(typeof(EditTests), "Selecting");
			site.PostEvent("SelectRow:_1");
			site.PostEvent("Select:0_1");
			// The row selected by the first verb is still selected after the second verb selects
			// column Name.
			Assert.Equal(new[] { "SelectedRowsChange 1", "rows 2 cells cols active 2 -", "SelectedColumnsChange 1", "rows 2 cells cols Name active 2 -" }, site.Log);
		}

		public static void SingleSelect(GridPage page)
		{
			Selecting(page);
			// These override the Extended types that Selecting set just before.
			page.TheGrid.DisplayLayout.SelectTypeRowDefault = SelectType.Single;
			page.TheGrid.DisplayLayout.SelectTypeCellDefault = SelectType.Single;
		}

		[Fact]
		public void SingleSelectTypeKeepsOneRowAndOneCell()
		{
			site.Get(typeof(EditTests), "SingleSelect");
			site.Post("Grid", Xml("<SelectedRows><Gridr_0/><Gridr_2/></SelectedRows><SelectedCells><Gridrc_0_1/><Gridrc_1_1/></SelectedCells>"));
			// Of two posted rows and two posted cells, only the last of each stays selected, row 3
			// and cell 2.Name. Nothing is active because no ActiveCell was posted.
			Assert.Equal(new[] { "SelectedCellsChange 1", "SelectedRowsChange 1", "rows 3 cells 2.Name cols active - -" }, site.Log);
		}

		public static void Sizing(GridPage page)
		{
			Logging(page);
			page.PreRenderComplete += (s, e) =>
			{
				if (!page.IsPostBack)
					return;
				UltraGridBand band = page.TheGrid.Bands[0];
				// This line shows column order, the Name width and the height of the second row
				// once postback events have run.
				Log(band.Columns[0].Key + " " + band.Columns[1].Key + " " + band.Columns.FromKey("Name").Width + " " + page.TheGrid.Rows[1].Height);
			};
		}

		/// <summary>The page moves the first column to a position past the last one.</summary>
		public static void MovedPastTheEnd(GridPage page)
		{
			page.LoadComplete += (s, e) =>
			{
				UltraGridBand band = page.TheGrid.Bands[0];
				// Count is one past the last index.
				band.Columns[0].Move(band.Columns.Count);
				Log(band.Columns[0].Key + " " + band.Columns[1].Key + " " + page.TheGrid.Rows[0].Cells[1].Value);
			};
		}

		[Fact]
		public void ResizeAndMovePostsChangeTheLayout()
		{
			site.Get(typeof(EditTests), "Sizing");
			site.Post("Grid", Xml("<ResizedColumns><Gridc_0_1 value='120'/></ResizedColumns><ResizedRows><Gridr_1 value='40'/></ResizedRows>"));
			// The fourth part is true to drop before the target column: false puts Id after Name.
			site.PostEvent("GroupByDrop:move:0:0:false:_:1");
			// Sizes stay at 120px and 40px after the later move postback.
			Assert.Equal(new[] { "ColumnSizeChange Name 120", "RowSizeChange 2", "Id Name 120px 40px", "ColumnMove Id 1", "Name Id 120px 40px" }, site.Log);
			// A page's Move past the end puts the column and its cells last.
			site.Get(typeof(EditTests), "MovedPastTheEnd");
			// The logged value 1 is customer 1's Id now in the second cell, so the cells moved
			// with their column.
			Assert.Equal(new[] { "Name Id 1" }, site.Log);
		}

		[Fact]
		public void ClickVerbsRaiseClickEvents()
		{
			site.Get(typeof(EditTests), "Logging");
			// Each verb is a separate postback. CellClick:Gridrc_1_0_2 reaches order 201's Amount
			// in the child band.
			foreach (string verb in new[] { "CellButtonClick:Gridrc_0_1", "HeaderClick:Gridc_0_1", "RowDblClick:Gridr_2", "CellClick:Gridrc_1_0_2", "CellDblClick:Gridrc_1_1" })
				site.PostEvent(verb);
			Assert.Equal(new[] { "ClickCellButton 1 Name", "Click header Name", "DblClick row 3", "Click cell 201 Amount", "DblClick cell 2 Name" }, site.Log);
		}
	}
}
