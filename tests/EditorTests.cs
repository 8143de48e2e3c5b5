/*
 * Drives the grid's design-time type editors the way a property grid would. Edit resolves the
 * editor through TypeDescriptor and calls EditValue, passing the DesignHost as context source and
 * service provider. EditValue blocks while the editor's window is open, so each test runs inside
 * OnSta and first registers a WhenOpen timer. That timer ticks on the same STA thread while the
 * window's message loop runs, finds the window, and acts on its controls, usually ending with OK
 * or Cancel. A failure inside that callback is stored in the thread-static field and rethrown by
 * OnSta.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Xunit;
using Form = System.Windows.Forms.Form;
using WinForms = System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The type editors, reached as a property grid reaches them and driven through the windows
	/// they open in the designer host's stand-in.
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// A new test instance, and so a new host, is created for every test.
		/// </summary>
		readonly DesignHost host = new DesignHost();

		static UltraWebGrid BoundGrid()
		{
			// The licence grant is on only around construction and binding; the finally turns it
			// off even if binding throws, so it cannot leak into other tests.
			UltraLicenseProvider.GrantForTests = true;
			try
			{
				UltraWebGrid grid = new UltraWebGrid("G");
				grid.DataSource = Data.Customers(2, 1);
				grid.DataBind();
				return grid;
			}
			finally
			{
				UltraLicenseProvider.GrantForTests = false;
			}
		}

		object Edit(object instance, string property, object value)
		{
			// The editor comes from the property's descriptor, so the editor declared for that
			// property is the one that runs.
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(instance)[property].GetEditor(typeof(UITypeEditor));
			return editor.EditValue(host.Context(instance, property), host, value);
		}

		/// <summary>
		/// Thread-static, so each STA thread has its own slot; the timer callback writes it on the
		/// same thread that reads it after the body returns.
		/// </summary>
		[ThreadStatic] static Exception failure;

		/// <summary>Runs the body on an STA thread, as the designer's windows need, and rethrows its failure.</summary>
		static void OnSta(Action body)
		{
			Exception error = null;
			// After the body returns, error takes any failure recorded by a WhenOpen callback,
			// because that callback closes the window instead of throwing into the editor.
			Thread thread = new Thread(() => { try { body(); error = failure; } catch (Exception e) { error = e; } });
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			// An open window that nothing closes would block EditValue for ever; the 60-second
			// join turns that into a timeout. The background flag keeps the stuck thread from
			// holding the process open.
			if (!thread.Join(60000))
				throw new TimeoutException("A window stayed open.");
			if (error != null)
				throw new Exception(error.Message, error);
		}

		/// <summary>Once a visible window of the given kind opens, hands it to the action (a click on its behalf).</summary>
		static void WhenOpen<T>(Action<T> act) where T : Form
		{
			// A Windows Forms timer ticks through the message loop of the thread that started it,
			// which the modal window keeps pumping, so the tick runs while EditValue waits.
			WinForms.Timer timer = new WinForms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Only visible forms count; a form created but not yet shown is picked up on a
				// later tick.
				T form = WinForms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				// The timer stops before acting, so the action runs once even if the form stays
				// open.
				timer.Stop();
				// When the action throws, the form is closed so that the blocked EditValue returns
				// and OnSta can rethrow the recorded failure.
				try { act(form); }
				catch (Exception e) { failure = e; form.Close(); }
			};
			timer.Start();
		}

		static T Find<T>(Form form, string name = null) where T : WinForms.Control
		{
			// name may match a control's Name or its Text, so a button can be found by its
			// caption; First throws when nothing matches.
			return All(form).OfType<T>().First(c => name == null || c.Name == name || c.Text == name);
		}

		static System.Collections.Generic.IEnumerable<WinForms.Control> All(WinForms.Control parent)
		{
			// Depth-first, each control before its children.
			foreach (WinForms.Control c in parent.Controls)
			{
				yield return c;
				foreach (WinForms.Control d in All(c))
					yield return d;
			}
		}

		/// <summary>A click of the user's on the control.</summary>
		static void Click(WinForms.Control control)
		{
			// OnClick is protected, so reflection raises the Click event directly, as a user's
			// click would.
			typeof(WinForms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void DataKeyFieldListsTheBoundColumnsAndSetsTheChosenOne()
		{
			UltraGridBand band = BoundGrid().Bands[1];
			string[] listed = null;
			OnSta(() =>
			{
				// The test only sets the selection; the assertion on DataKeyField shows the editor
				// takes that choice as the new value.
				WhenOpen<Form>(f => { WinForms.ListBox list = Find<WinForms.ListBox>(f); listed = list.Items.Cast<string>().ToArray(); list.SelectedItem = "CustomerId"; });
				Edit(band, "DataKeyField", band.DataKeyField);
			});
			Assert.Equal(new[] { "OrderId", "CustomerId", "Amount" }, listed);
			Assert.Equal("CustomerId", band.DataKeyField);
		}

		[Theory]
		[InlineData("en-US", "$ ###,###,##0.00", "MM/dd/yyyy", "MM/dd/yyyy hh:mm tt", "hh:mm tt")]
		[InlineData("de-DE", "€ ###,###,##0.00", "dd.MM.yyyy", "dd.MM.yyyy hh:mm", "hh:mm")]
		public void MaskEditorSetsTheChosenMaskOfTheCulture(string culture, string currency, string date, string dateTime, string time)
		{
			UltraGridColumn column = BoundGrid().Bands[0].Columns.FromKey("Name");
			string[] masks = new string[6];
			int[] preselected = new int[6];
			OnSta(() =>
			{
				// The culture is set on the STA thread, where the editor runs; it decides the
				// currency symbol and the date and time patterns.
				Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
				for (int i = 0; i < masks.Length; i++)
				{
					int pick = i;
					// pick gives each callback its own copy of the index. On the first opening the
					// column's format is not in the list, so nothing is preselected (-1); each
					// later opening preselects the previous pick, giving 0, 1, 2, 3, 4.
					WhenOpen<Form>(f => { WinForms.ListBox list = Find<WinForms.ListBox>(f); preselected[pick] = list.SelectedIndex; list.SelectedIndex = pick; });
					Edit(column, "Format", column.Format);
					masks[i] = column.Format;
				}
			});
			// Pick i gives the i-th list entry: currency, date, date-time, digits, grouped number,
			// then time.
			Assert.Equal(new[] { currency, date, dateTime, "#########", "###,###,###.##", time }, masks);
			// Each time the drop-down opens on the mask chosen the time before.
			Assert.Equal(new[] { -1, 0, 1, 2, 3, 4 }, preselected);
		}

		[Fact]
		public void ColumnsEditorListsTheBandsColumns()
		{
			UltraGridBand band = BoundGrid().Bands[1];
			string[] listed = null;
			OnSta(() =>
			{
				WhenOpen<ColumnsEditorForm>(f =>
				{
					// Each item's Tag holds its column, so the keys come out in the band's column
					// order.
					listed = Find<WinForms.ListView>(f, "ListView").Items.Cast<WinForms.ListViewItem>().Select(i => ((UltraGridColumn)i.Tag).Key).ToArray();
					// Cancel closes without change; this test only reads the list.
					Find<WinForms.Button>(f, "Cancel").PerformClick();
				});
				Edit(band, "Columns", band.Columns);
			});
			Assert.Equal(new[] { "OrderId", "CustomerId", "Amount" }, listed);
		}

		[Fact]
		public void BandsEditorCommitsTheGridDesignerThroughTheChangeService()
		{
			UltraWebGrid grid = BoundGrid();
			host.Add(grid, "UltraWebGrid1");
			System.Collections.Generic.List<object> changed = new System.Collections.Generic.List<object>();
			// Records every component the host reports as changed, so the test can show the editor
			// went through the change service.
			host.ComponentChanged += (s, e) => changed.Add(e.Component);
			OnSta(() =>
			{
				WhenOpen<Infragistics.WebUI.UltraWebGrid.Design.WebGridDesignerForm>(f => Find<WinForms.Button>(f, "OK").PerformClick());
				Edit(grid, "Bands", grid.Bands);
			});
			Assert.Contains(grid, changed);
		}

		[Fact]
		public void RowsEditorEditsTheGridsRows()
		{
			UltraWebGrid grid = BoundGrid();
			grid.DataSource = Data.Customers(3, 2);
			grid.DataBind();
			OnSta(() =>
			{
				WhenOpen<RowsEditorForm>(f =>
				{
					WinForms.DataGridView view = Find<WinForms.DataGridView>(f);
					// The second customer is edited and the first deleted, so after OK the edited
					// row becomes row 0, with Id 2 in Cells[0] and Name "Changed" in Cells[1].
					view.Rows[1].Cells[1].Value = "Changed";
					// The Delete key on the selected row.
					view.ClearSelection();
					view.Rows[0].Selected = true;
					typeof(WinForms.DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { WinForms.Keys.Delete });
					Find<WinForms.Button>(f, "OK").PerformClick();
				});
				// No property of the grid names this editor; a control holding a grid, or a table, does.
				new RowsEditor().EditValue(host.Context(grid, "Rows"), host, grid.Rows);
			});
			// Three customers less the deleted one leave two rows.
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal(2, grid.Rows[0].Cells[0].Value);
			Assert.Equal("Changed", grid.Rows[0].Cells[1].Value);
			// The child rows stay under their own parent.
			Assert.Equal(2, grid.Rows[0].Rows[1].Cells[1].Value);
			Assert.Equal(3, grid.Rows[1].Rows[0].Cells[1].Value);
		}

		/// <summary>A page control that edits values of one type in the grid's cells.</summary>
		public class Input : WebControl, IProvidesEmbeddableEditor
		{
			public Type Edits;
			/// <summary>
			/// Both checks compare the exact type, so an Input for DateTime is not offered for the
			/// string Name column.
			/// </summary>
			public bool CanRenderType(Type type) { return type == Edits; }
			public bool CanEditType(Type type) { return type == Edits; }
			public string EditorClientID { get { return ClientID; } }
			public string RenderValue(object value) { return Convert.ToString(value); }
		}

		[Fact]
		public void ColumnControlIDListsTheControlsThatEditTheColumnsType()
		{
			UltraWebGrid grid = BoundGrid();
			host.Add(grid, "UltraWebGrid1");
			// Controls added to the host are the candidates the editor lists.
			host.Add(new Input { ID = "When", Edits = typeof(DateTime) }, "When");
			host.Add(new Input { ID = "Text", Edits = typeof(string) }, "Text");
			UltraGridColumn column = grid.Bands[0].Columns.FromKey("Name");
			string[] listed = null;
			object result = null;
			OnSta(() =>
			{
				// After the selection, the click is what the list takes as the choice.
				WhenOpen<Form>(f => { WinForms.ListBox list = Find<WinForms.ListBox>(f); listed = list.Items.Cast<string>().ToArray(); list.SelectedItem = "Text"; Click(list); });
				result = Edit(column, "EditorControlID", null);
			});
			// "(none)" heads the list; "When" is missing because it edits DateTime, not string.
			Assert.Equal(new[] { "(none)", "Text" }, listed);
			Assert.Equal("Text", result);
		}

		[Fact]
		public void ValidatorsEditorAddsThePagesValidators()
		{
			UltraWebGrid grid = BoundGrid();
			UltraGridColumn column = grid.Bands[0].Columns.FromKey("Name");
			System.Web.UI.Page page = new System.Web.UI.Page();
			// The editor reaches the page's validators through the grid's Page.
			grid.Page = page;
			page.Validators.Add(new RequiredFieldValidator { ID = "Required" });
			page.Validators.Add(new RangeValidator { ID = "Range" });
			OnSta(() =>
			{
				WhenOpen<ValidatorsCollectionEditor>(f =>
				{
					// "addall" moves every page validator into the column's list, and "ok" commits
					// them in page order.
					Find<WinForms.Button>(f, "addall").PerformClick();
					Find<WinForms.Button>(f, "ok").PerformClick();
				});
				Edit(column, "Validators", column.Validators);
			});
			Assert.Equal(new[] { "Required", "Range" }, column.Validators.Cast<ValidatorItem>().Select(v => v.Value).ToArray());
		}
	}
}
