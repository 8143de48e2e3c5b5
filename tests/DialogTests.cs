using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid.Design;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The design-time dialogs opened as their callers open them (under Xvfb), driven through their
	/// controls, and what they wrote to the grid.
	/// </summary>
	public class DialogTests
	{
		/// <summary>The title of the last modal window that Answer closed.</summary>
		static string answered;

		/// <summary>Runs dialog code on an STA thread, as Windows Forms needs, and rethrows its failure.</summary>
		static void Sta(Action action)
		{
			Exception error = null;
			Thread thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			if (!thread.Join(60000))
				throw new TimeoutException("The dialog did not close.");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>A grid bound to Data.Customers(3, 2): bands Customers(Id, Name) and Orders(OrderId, CustomerId, Amount).</summary>
		static UltraWebGrid BoundGrid()
		{
			UltraLicenseProvider.GrantForTests = true;
			UltraWebGrid grid;
			try { grid = new UltraWebGrid("G"); }
			finally { UltraLicenseProvider.GrantForTests = false; }
			grid.DataSource = Data.Customers(3, 2);
			grid.DataBind();
			return grid;
		}

		static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>The first control of type T under parent, with this text (without '&amp;') when given.</summary>
		static T Find<T>(Control parent, string text = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c is T && (text == null || c.Text.Replace("&", "") == text) ? (T)c : Find<T>(c, text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Clicks the button with this text on the next modal window (a message box or a
		/// dialog) once it shows, from a timer on the dialog's thread.</summary>
		static void Answer(string button)
		{
			answered = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					Button b = f.Modal ? Find<Button>(f, button) : null;
					if (b != null)
					{
						timer.Dispose();
						answered = f.Text;
						b.PerformClick();
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>Selects one item as a click does.</summary>
		static void Pick(ListView list, int index)
		{
			list.SelectedItems.Clear();
			list.Items[index].Focused = true;
			list.Items[index].Selected = true;
		}

		/// <summary>Sets a property through a property grid as typing a value in it does: the grid
		/// writes it and raises PropertyValueChanged (Mono's grid entry does both in SetValue).</summary>
		static void Edit(PropertyGrid pg, string property, object value)
		{
			GridItem item = pg.SelectedGridItem;
			while (item.Parent != null)
				item = item.Parent;
			item = FindItem(item, property);
			object[] args = { value, null };
			Assert.True((bool)item.GetType().GetMethod("SetValue").Invoke(item, args), (string)args[1]);
		}

		static GridItem FindItem(GridItem parent, string property)
		{
			foreach (GridItem item in parent.GridItems)
			{
				GridItem found = item.PropertyDescriptor != null && item.PropertyDescriptor.Name == property ? item : FindItem(item, property);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Clicks a toolbar button as the user does: only while it is enabled.</summary>
		static void Click(CollectionEditorToolbar toolbar, int button)
		{
			ToolBarButton b = toolbar.Buttons[button];
			Assert.True(b.Enabled);
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b.Parent, new object[] { new ToolBarButtonClickEventArgs(b) });
		}

		static string ColumnKeys(UltraGridBand band)
		{
			return string.Join(" ", band.Columns.Cast<UltraGridColumn>().Select(c => c.Key));
		}

		[Fact]
		public void TheColumnsDialogEditsTheBandsColumns()
		{
			UltraWebGrid grid = BoundGrid();
			// The form reopens where it was last closed (a key of the user's registry): start from none.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Infragistics\UltraWebGrid\ColumnsEditor", false);
			Sta(() =>
			{
				using (ColumnsEditorForm form = new ColumnsEditorForm())
				{
					form.Columns = grid.Columns;
					form.Show();
					ListView list = Get<ListView>(form, "ListView");
					// Removing a bound column asks first: No keeps it, Yes removes it.
					Pick(list, 1);
					Answer("No");
					Get<Button>(form, "Remove").PerformClick();
					Assert.Equal("UltraWebGrid", answered);
					Assert.Equal(2, list.Items.Count);
					Answer("Yes");
					Get<Button>(form, "Remove").PerformClick();
					Get<Button>(form, "Add").PerformClick();
					Pick(list, 0);
					Get<Button>(form, "MoveDownButton").PerformClick();
					Get<CheckBox>(form, "chkBoxTemplated").Checked = true;
					// The property grid edits the column that the check box made.
					Edit(Get<PropertyGrid>(form, "PropertyGrid"), "HeaderText", "Card");
					Assert.Equal("Id Name", ColumnKeys(grid.Bands[0]));
					Get<Button>(form, "OK").PerformClick();
					form.Close();
				}
			});
			Assert.Equal(2, grid.Columns.Count);
			Assert.False(grid.Columns[0].IsBound);
			Assert.IsType<TemplatedColumn>(grid.Columns[1]);
			Assert.Equal("Card", grid.Columns[1].HeaderText);
			Assert.Equal("Id", grid.Columns[1].Key);
			Assert.Same(grid.Bands[0], grid.Columns[1].Band);
		}

		[Fact]
		public void TheDesignerDialogCommitsOnApplyAndRollsBackOnCancel()
		{
			UltraWebGrid grid = BoundGrid();
			DesignHost host = new DesignHost();
			host.Add(grid, "G");
			string changed = "";
			Sta(() =>
			{
				using (WebGridDesignerForm form = new WebGridDesignerForm(grid, host))
				{
					form.Show();
					TabControl tabs = Find<TabControl>(form);
					ExplorerBar data = ((ExplorerTabPage)tabs.TabPages[0]).ExplorerBar;
					ExplorerBar general = ((ExplorerTabPage)tabs.TabPages[1]).ExplorerBar;
					ExplorerBar layout = ((ExplorerTabPage)tabs.TabPages[2]).ExplorerBar;
					Assert.Same(grid.DisplayLayout.ClientSideEvents, ((PropertyGrid)general.Nodes[0].Nodes[0].ControlToDisplay).SelectedObject);
					PropertyGrid pager = (PropertyGrid)general.Nodes[0].Nodes[1].ControlToDisplay;
					Assert.Same(grid.DisplayLayout.Pager, pager.SelectedObject);
					Assert.Equal(new object[] { grid.DisplayLayout.ActivationObject, grid.DisplayLayout.AddNewBox, grid.DisplayLayout.GroupByBox },
						new[] { 1, 2, 3 }.Select(i => ((PropertyGrid)layout.Nodes[i].ControlToDisplay).SelectedObject));

					// The Data tab's tree holds the bands and their columns; the toolbar edits them live.
					ExplorerBarNode bands = data.Nodes[0].Nodes[0];
					Assert.Equal("Customers Orders", string.Join(" ", bands.Nodes.Cast<TreeNode>().Select(n => n.Text)));
					data.SelectedNode = bands.Nodes[1].Nodes[2];
					Click(bands.Toolbar, 3);
					data.SelectedNode = bands.Nodes[0].Nodes[1];
					Click(bands.Toolbar, 1);
					data.SelectedNode = bands;
					Click(bands.Toolbar, 0);
					Assert.Equal("Band 2", data.SelectedNode.Text);
					// The Rows node opens the rows dialog.
					Answer("Cancel");
					data.SelectedNode = data.Nodes[0].Nodes[1];
					Assert.Equal("Rows", answered);

					// The Layout tab edits a copy of the layout's Behavior properties until Apply.
					PropertyGrid behavior = (PropertyGrid)layout.Nodes[0].ControlToDisplay;
					string[] shown = TypeDescriptor.GetProperties(behavior.SelectedObject).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
					Assert.Contains("AllowSortingDefault", shown);
					Assert.DoesNotContain("RowStyleDefault", shown);
					Edit(behavior, "AllowSortingDefault", AllowSorting.Yes);
					Edit(pager, "PageSize", 7);
					Assert.Equal(AllowSorting.No, grid.DisplayLayout.AllowSortingDefault);
					Assert.True(form.ButtonGroup.Apply.Enabled);
					form.ButtonGroup.Apply.PerformClick();
					Assert.Equal(AllowSorting.Yes, grid.DisplayLayout.AllowSortingDefault);

					// Cancel goes back to the state of the last Apply.
					Edit(pager, "PageSize", 9);
					data.SelectedNode = bands.Nodes[0];
					Click(bands.Toolbar, 1);
					Assert.Equal(2, grid.Bands.Count);
					host.ComponentChanged += (s, e) => changed += e.Member.Name + " ";
					form.ButtonGroup.Cancel.PerformClick();
				}
			});
			Assert.Equal(7, grid.DisplayLayout.Pager.PageSize);
			Assert.Equal(AllowSorting.Yes, grid.DisplayLayout.AllowSortingDefault);
			Assert.Equal(3, grid.Bands.Count);
			Assert.Equal("Id", ColumnKeys(grid.Bands[0]));
			Assert.Equal("OrderId Amount CustomerId", ColumnKeys(grid.Bands[1]));
			Assert.EndsWith("DisplayLayout ", changed);
		}

		[Fact]
		public void TheValidatorsDialogSetsTheColumnsValidatorsInListOrder()
		{
			UltraWebGrid grid = BoundGrid();
			grid.Page = new System.Web.UI.Page();
			foreach (string id in new[] { "R1", "R2", "R3" })
			{
				System.Web.UI.WebControls.RequiredFieldValidator v = new System.Web.UI.WebControls.RequiredFieldValidator();
				v.ID = id;
				grid.Page.Validators.Add(v);
			}
			UltraGridColumn column = grid.Columns.FromKey("Id");
			column.Validators.Add(new ValidatorItem("R2"));
			Sta(() =>
			{
				using (ValidatorsCollectionEditor form = new ValidatorsCollectionEditor())
				{
					form.Validators = column.Validators;
					form.Context = new DesignHost().Context(column, "Validators");
					form.Show();
					ListBox available = Get<ListBox>(form, "AvailValsList"), added = Get<ListBox>(form, "AddedValsList");
					Assert.Equal(new object[] { "R1", "R3" }, available.Items.Cast<object>());
					Assert.Equal(new object[] { "R2" }, added.Items.Cast<object>());
					available.SelectedIndex = 1;
					Get<Button>(form, "addone").PerformClick();
					added.ClearSelected();
					added.SelectedIndex = 1;
					Get<Button>(form, "MoveUpButton").PerformClick();
					Get<Button>(form, "ok").PerformClick();
				}
			});
			Assert.Equal(new[] { "R3", "R2" }, column.Validators.Cast<ValidatorItem>().Select(v => v.Value));
		}

		[Fact]
		public void ThePropertyBuilderLoadsTheGridAndAppliesItsSettings()
		{
			UltraWebGrid grid = BoundGrid();
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.Pager.PageSize = 5;
			grid.DisplayLayout.AllowSortingDefault = AllowSorting.Yes;
			Sta(() =>
			{
				using (PropertyBuilder form = new PropertyBuilder(grid))
				{
					form.Show();
					Assert.Equal("5", Get<TextBox>(form, "txtSize").Text);
					Assert.True(Get<CheckBox>(form, "chkAllowSort").Checked);
					Assert.False(Get<Button>(form, "Apply").Enabled);
					Get<TextBox>(form, "txtSize").Text = "8";
					Get<CheckBox>(form, "chkAllowSort").Checked = false;
					Get<ComboBox>(form, "allowUpdateComboBoxData").SelectedIndex = 1;
					Get<ComboBox>(form, "cbGridLines").SelectedIndex = (int)UltraGridLines.Horizontal;
					// Apply's last step refreshes the preview through grid.gridDesigner, which needs the
					// control designer: Mono cannot create one (see README). What Apply wrote before it is checked below.
					try { Get<Button>(form, "Apply").PerformClick(); }
					catch (NullReferenceException) { }
					form.Close();
				}
			});
			Assert.Equal(8, grid.DisplayLayout.Pager.PageSize);
			Assert.Equal(AllowSorting.No, grid.DisplayLayout.AllowSortingDefault);
			Assert.Equal(AllowUpdate.Yes, grid.DisplayLayout.AllowUpdateDefault);
			Assert.Equal(UltraGridLines.Horizontal, grid.DisplayLayout.GridLinesDefault);
		}

		[Fact]
		public void TheLayoutDialogKeepsEditsOnOKAndRestoresOnCancel()
		{
			UltraWebGrid grid = BoundGrid();
			DesignHost host = new DesignHost();
			host.Add(grid, "G");
			int changes = 0;
			host.ComponentChanged += (s, e) => changes += e.Component == grid && e.Member.Name == "DisplayLayout" ? 1 : 0;
			Sta(() =>
			{
				foreach (string button in new[] { "OK", "Cancel" })
					using (DisplayLayoutForm form = new DisplayLayoutForm(grid))
					{
						form.Show();
						Edit(Find<PropertyGrid>(form), "AllowSortingDefault", button == "OK" ? AllowSorting.Yes : AllowSorting.OnClient);
						Find<Button>(form, button).PerformClick();
						form.Close();
					}
			});
			Assert.Equal(AllowSorting.Yes, grid.DisplayLayout.AllowSortingDefault);
			Assert.Equal("Id Name", ColumnKeys(grid.Bands[0]));
			// The restored rows keep their child rows under them.
			Assert.Same(grid.Rows[2], grid.Rows[2].Rows[1].ParentRow);
			Assert.Equal(2, changes);
		}

		[Fact]
		public void TheRowsDialogEditsARelatedTableInPlace()
		{
			DataSet data = Data.Customers(3, 2);
			DataTable customers = data.Tables["Customers"];
			Sta(() =>
			{
				using (RowsEditorForm form = new RowsEditorForm(customers))
				{
					form.Show();
					DataGridView view = Find<DataGridView>(form);
					view.Rows[0].Cells[1].Value = "Zed";
					view.ClearSelection();
					view.Rows[1].Selected = true;
					typeof(DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { System.Windows.Forms.Keys.Delete });
					Find<Button>(form, "OK").PerformClick();
				}
			});
			Assert.Equal(new[] { "Zed", "Customer3" }, customers.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
			Assert.Equal(2, customers.Rows[0].GetChildRows("CustomerOrders").Length);
			Assert.Equal(4, data.Tables["Orders"].Rows.Count);
		}

		[Fact]
		public void TheLoadLayoutDialogReadsASavedLayoutIntoTheGrid()
		{
			UltraWebGrid saved = BoundGrid();
			saved.DisplayLayout.RowStyleDefault.BackColor = System.Drawing.Color.Red;
			saved.DisplayLayout.AllowSortingDefault = AllowSorting.Yes;
			string file = Path.GetTempFileName();
			saved.DisplayLayout.SaveLayout(file, true, true, false, false);
			UltraWebGrid grid = BoundGrid();
			try
			{
				Sta(() =>
				{
					using (AutoFormat form = new AutoFormat())
					{
						form.Grid = grid;
						form.Show();
						Get<TextBox>(form, "fileName").Text = file;
						Get<CheckBox>(form, "behaviors").Checked = true;
						Find<Button>(form, "OK").PerformClick();
						Assert.Equal(DialogResult.OK, form.DialogResult);
					}
				});
			}
			finally
			{
				File.Delete(file);
			}
			Assert.Equal(System.Drawing.Color.Red, grid.DisplayLayout.RowStyleDefault.BackColor);
			Assert.Equal(AllowSorting.Yes, grid.DisplayLayout.AllowSortingDefault);
		}
	}
}
