/*
 * Builds a fixed-size modal dialog in code with absolute bounds, a path box, a Browse button
 * filtered to *.xml files and a check box for behaviours. Grid has to be assigned before OK is
 * pressed; otherwise OK only warns. OK checks that the file exists, reads it with an XmlTextReader
 * that has no resolver, and passes the check box to LoadLayout. On failure it shows the exception
 * message and stays open. The reader is closed in every case.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Loads a layout saved by the "Save Layout" verb into the grid: its styles, and its
	/// behaviours when the box is checked. OK closes with DialogResult.OK once the file is loaded.
	/// </summary>
	public class AutoFormat : Form
	{
		/// <summary>
		/// Set only through the write-only Grid property; while it is null, OK shows the warning.
		/// </summary>
		private UltraWebGrid grid;
		private TextBox fileName = new TextBox();
		private CheckBox behaviors = new CheckBox();

		public AutoFormat()
		{
			this.Text = "Load Layout";
			this.Size = new Size(440, 170);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			Label caption = new Label();
			caption.Text = "Layout file:";
			caption.SetBounds(8, 12, 80, 20);
			this.fileName.SetBounds(88, 10, 250, 20);
			Button browse = new Button();
			browse.Text = "Browse...";
			browse.SetBounds(344, 8, 80, 24);
			browse.Click += new EventHandler(this.Browse_Click);
			this.behaviors.Text = "Also load the behaviors";
			this.behaviors.SetBounds(88, 40, 250, 20);

			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(264, 100, 75, 24);
			ok.Click += new EventHandler(this.OK_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.SetBounds(349, 100, 75, 24);
			// Cancel closes the dialog through its DialogResult; OK has none and closes only when
			// OK_Click assigns DialogResult after a successful load.
			cancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { caption, this.fileName, browse, this.behaviors, ok, cancel });
			// Enter runs OK_Click and Escape acts as Cancel.
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		public UltraWebGrid Grid
		{
			set { this.grid = value; }
		}

		private void Browse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Layout files (*.xml)|*.xml|All files (*.*)|*.*";
				// The path box changes only when the file dialog is confirmed.
				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.fileName.Text = dialog.FileName;
			}
		}

		private void OK_Click(object sender, EventArgs e)
		{
			if (this.grid == null || !File.Exists(this.fileName.Text))
			{
				MessageBox.Show(this, "Choose an existing layout file.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			XmlTextReader reader = new XmlTextReader(this.fileName.Text);
			// With a null resolver the reader does not fetch external resources, such as a DTD,
			// that the file refers to.
			reader.XmlResolver = null;
			try
			{
				this.grid.DisplayLayout.LoadLayout(reader, true, this.behaviors.Checked, false, false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returning keeps the dialog open so another file can be chosen; the finally block
				// still closes the reader.
				return;
			}
			finally
			{
				reader.Close();
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
