// Stands in for the shared library's design-time part: the toolbar of the collection editors.
using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Raises one event per toolbar button click, chosen by the clicked button's position: Add,
	/// Remove, Clear, Move Up, Move Down, while any button beyond those five raises none. Drop-down
	/// clicks are forwarded as ButtonDropDown, and the control's height follows the toolbar's.
	/// </summary>
	public delegate void ButtonDropDownEventHandler(object sender, ToolBarButtonClickEventArgs e);
	public delegate void AddButtonClickedEventHandler(object sender, ToolBarButtonClickEventArgs e);
	public delegate void RemoveButtonClickedEventHandler(object sender, ToolBarButtonClickEventArgs e);
	public delegate void MoveUpButtonClickedEventHandler(object sender, ToolBarButtonClickEventArgs e);
	public delegate void MoveDownButtonClickedEventHandler(object sender, ToolBarButtonClickEventArgs e);
	public delegate void ClearButtonClickedEventHandler(object sender, ToolBarButtonClickEventArgs e);

	/// <summary>
	/// A toolbar with the buttons Add (0), Remove (1), Clear (2), Move Up (3) and Move Down (4);
	/// each click is raised as its own event.
	/// </summary>
	public class CollectionEditorToolbar : UserControl
	{
		private ToolBar toolBar = new ToolBar();

		public CollectionEditorToolbar()
		{
			this.toolBar.Appearance = ToolBarAppearance.Flat;
			this.toolBar.TextAlign = ToolBarTextAlign.Right;
			this.toolBar.DropDownArrows = true;
			foreach (string text in new string[] { "Add", "Remove", "Clear", "Move Up", "Move Down" })
				this.toolBar.Buttons.Add(text);
			this.toolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.OnButtonClick);
			this.toolBar.ButtonDropDown += new ToolBarButtonClickEventHandler(this.OnButtonDropDown);
			this.toolBar.SizeChanged += new EventHandler(this.OnToolBarSizeChanged);
			this.Controls.Add(this.toolBar);
			this.Height = this.toolBar.Height;
		}

		public ToolBar.ToolBarButtonCollection Buttons
		{
			get { return this.toolBar.Buttons; }
		}

		public event ButtonDropDownEventHandler ButtonDropDown;
		public event AddButtonClickedEventHandler AddButtonClicked;
		public event RemoveButtonClickedEventHandler RemoveButtonClicked;
		public event MoveUpButtonClickedEventHandler MoveUpButtonClicked;
		public event MoveDownButtonClickedEventHandler MoveDownButtonClicked;
		public event ClearButtonClickedEventHandler ClearButtonClicked;

		private void OnButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (this.toolBar.Buttons.IndexOf(e.Button))
			{
				case 0:
					if (this.AddButtonClicked != null)
						this.AddButtonClicked(this, e);
					break;
				case 1:
					if (this.RemoveButtonClicked != null)
						this.RemoveButtonClicked(this, e);
					break;
				case 2:
					if (this.ClearButtonClicked != null)
						this.ClearButtonClicked(this, e);
					break;
				case 3:
					if (this.MoveUpButtonClicked != null)
						this.MoveUpButtonClicked(this, e);
					break;
				case 4:
					if (this.MoveDownButtonClicked != null)
						this.MoveDownButtonClicked(this, e);
					break;
			}
		}

		/// <summary>
		/// Raised before the button's menu opens, so handlers can enable its items.
		/// </summary>
		private void OnButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
		{
			if (this.ButtonDropDown != null)
				this.ButtonDropDown(this, e);
		}

		private void OnToolBarSizeChanged(object sender, EventArgs e)
		{
			this.Height = this.toolBar.Height;
		}
	}
}
