// Stands in for the shared library's design-time part: the small OK/Cancel dialog of its type editors.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A sizable dialog showing one control above OK and Cancel.
	/// </summary>
	internal class EditorDialog : Form
	{
		public EditorDialog(string text, Control body, Size size)
		{
			this.Text = text;
			this.Size = size;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);

			body.Dock = DockStyle.Fill;
			this.Controls.Add(body);
			this.Controls.Add(buttons);
			this.CancelButton = cancel;
		}
	}
}
