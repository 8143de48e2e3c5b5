// Stands in for the shared library's design-time part: the base of the tabbed designer dialogs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A dialog with explorer tabs on the left, the selected node's toolbar and control on the
	/// right, and OK, Cancel and Apply at the bottom.
	/// </summary>
	public class DesignerFormBase : Form
	{
		private TabControl tabs = new TabControl();
		private Panel content = new Panel();
		private DesignerButtonGroup buttonGroup = new DesignerButtonGroup();

		public DesignerFormBase()
		{
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;
			this.Size = new Size(640, 480);

			// Docking runs from the last control added to the first, so the buttons take the
			// bottom, the tabs the left, and the content panel fills the rest.
			this.tabs.Dock = DockStyle.Left;
			this.tabs.Width = 200;
			this.content.Dock = DockStyle.Fill;
			this.buttonGroup.Dock = DockStyle.Bottom;
			this.Controls.Add(this.content);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.buttonGroup);

			this.tabs.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
			this.buttonGroup.OK.Click += new EventHandler(this.OK_Click);
			this.buttonGroup.Apply.Click += new EventHandler(this.Apply_Click);
			this.buttonGroup.Cancel.Click += new EventHandler(this.Cancel_Click);
			this.CancelButton = this.buttonGroup.Cancel;
		}

		/// <summary>
		/// The OK, Cancel and Apply buttons.
		/// </summary>
		public DesignerButtonGroup ButtonGroup
		{
			get { return this.buttonGroup; }
		}

		/// <summary>
		/// Adds a tab whose explorer bar already holds a selected root node named like the tab.
		/// </summary>
		public ExplorerTabPage AddTab(string text)
		{
			ExplorerTabPage page = new ExplorerTabPage(text);
			page.ExplorerBar.Nodes.Add(new ExplorerBarNode(text, null));
			page.ExplorerBar.SelectedNode = page.ExplorerBar.Nodes[0];
			page.ExplorerBar.AfterSelect += new TreeViewEventHandler(this.OnSelectionChanged);
			this.tabs.TabPages.Add(page);
			return page;
		}

		/// <summary>
		/// Shows the toolbar and control of the selected node of the selected tab.
		/// </summary>
		internal void ShowSelectedNode()
		{
			ExplorerTabPage page = this.tabs.SelectedTab as ExplorerTabPage;
			ExplorerBarNode node = page == null ? null : page.ExplorerBar.SelectedNode as ExplorerBarNode;
			this.content.SuspendLayout();
			this.content.Controls.Clear();
			if (node != null && node.ControlToDisplay != null)
			{
				node.ControlToDisplay.Dock = DockStyle.Fill;
				this.content.Controls.Add(node.ControlToDisplay);
			}
			if (node != null && node.Toolbar != null)
			{
				node.Toolbar.Dock = DockStyle.Top;
				this.content.Controls.Add(node.Toolbar);
			}
			this.content.ResumeLayout();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			this.ShowSelectedNode();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.ShowSelectedNode();
		}

		protected virtual void OK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Apply stays disabled until the derived form sees another change.
		/// </summary>
		protected virtual void Apply_Click(object sender, EventArgs e)
		{
			this.buttonGroup.Apply.Enabled = false;
		}

		protected virtual void Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}

	/// <summary>
	/// The row of dialog buttons at the bottom of a designer form: OK, Cancel, Apply.
	/// </summary>
	public class DesignerButtonGroup : FlowLayoutPanel
	{
		private Button ok = new Button();
		private Button cancel = new Button();
		private Button apply = new Button();

		public DesignerButtonGroup()
		{
			this.FlowDirection = FlowDirection.RightToLeft;
			this.Height = 36;
			this.apply.Text = "Apply";
			this.cancel.Text = "Cancel";
			this.ok.Text = "OK";
			this.Controls.Add(this.apply);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
		}

		public Button OK
		{
			get { return this.ok; }
		}

		public Button Cancel
		{
			get { return this.cancel; }
		}

		public Button Apply
		{
			get { return this.apply; }
		}
	}
}
