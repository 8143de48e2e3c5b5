using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Edits rows in a DataGridView: a DataTable's rows, or the cell values of the grid's top
	/// rows with one text column per grid column. The edits are made on a copy and written back
	/// when the user clicks OK, which closes the form with DialogResult.OK.
	/// </summary>
	public class RowsEditorForm : Form
	{
		private UltraWebGrid grid;
		private DataTable source;
		private DataTable table;
		// Each row of the copy with the row it was copied from: the source's, or the grid's.
		private System.Collections.Hashtable origins = new System.Collections.Hashtable();
		private DataGridView view = new DataGridView();

		public RowsEditorForm(UltraWebGrid grid)
		{
			this.grid = grid;
			this.table = new DataTable();
			for (int c = 0; c < grid.Columns.Count; c++)
			{
				UltraGridColumn column = grid.Columns[c];
				string caption = column.HeaderText != null && column.HeaderText.Length > 0 ? column.HeaderText : column.Key != null && column.Key.Length > 0 ? column.Key : "Column " + c;
				// Column names must be unique in a DataTable; a repeated caption gets a number.
				string name = caption;
				for (int n = 1; this.table.Columns.Contains(name); n++)
					name = caption + " (" + n + ")";
				this.table.Columns.Add(name, typeof(string));
			}
			foreach (UltraGridRow row in grid.Rows)
			{
				object[] values = new object[this.table.Columns.Count];
				for (int c = 0; c < values.Length; c++)
					values[c] = c < row.Cells.Count && row.Cells[c].Value != null ? (object)System.Convert.ToString(row.Cells[c].Value, CultureInfo.CurrentCulture) : DBNull.Value;
				this.origins[this.table.Rows.Add(values)] = row;
			}
			this.BuildForm();
		}

		public RowsEditorForm(DataTable table)
		{
			this.source = table;
			this.table = table.Copy();
			for (int r = 0; r < table.Rows.Count; r++)
				this.origins[this.table.Rows[r]] = table.Rows[r];
			this.BuildForm();
		}

		private void BuildForm()
		{
			this.Text = "Rows";
			this.Size = new Size(600, 400);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;

			this.view.Dock = DockStyle.Fill;
			this.view.DataSource = this.table;

			Button ok = new Button();
			ok.Text = "OK";
			ok.Click += new EventHandler(this.OK_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);

			this.Controls.Add(this.view);
			this.Controls.Add(buttons);
			this.CancelButton = cancel;
		}

		private void OK_Click(object sender, EventArgs e)
		{
			this.view.EndEdit();
			this.BindingContext[this.table].EndCurrentEdit();
			if (this.source != null)
			{
				// The source's own rows are changed in place, so its relations keep their rows.
				foreach (System.Collections.DictionaryEntry copied in this.origins)
				{
					DataRow row = (DataRow)copied.Key;
					if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
						((DataRow)copied.Value).Delete();
					else if (row.RowState != DataRowState.Unchanged)
						((DataRow)copied.Value).ItemArray = row.ItemArray;
				}
				foreach (DataRow row in this.table.Rows)
					if (row.RowState != DataRowState.Deleted && !this.origins.ContainsKey(row))
						this.source.Rows.Add(row.ItemArray);
			}
			else
			{
				// Deleted rows take their own grid rows with them, so the remaining rows match by position.
				foreach (System.Collections.DictionaryEntry copied in this.origins)
				{
					DataRow row = (DataRow)copied.Key;
					if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
						this.grid.Rows.Remove((UltraGridRow)copied.Value);
				}
				this.table.AcceptChanges();
				this.WriteToGrid();
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Row i of the table goes to grid row i: existing rows are updated in place, missing ones
		/// added and surplus ones removed. Text is converted to the column's DataType when it can be.
		/// </summary>
		private void WriteToGrid()
		{
			for (int r = 0; r < this.table.Rows.Count; r++)
			{
				UltraGridRow row = this.grid.Rows[r];
				if (row == null)
				{
					row = new UltraGridRow();
					this.grid.Rows.Add(row, false, true);
				}
				for (int c = 0; c < this.table.Columns.Count; c++)
				{
					while (row.Cells.Count <= c)
						row.Cells.Add(new UltraGridCell());
					object text = this.table.Rows[r][c];
					row.Cells[c].Value = text is string && ((string)text).Length > 0 ? this.ConvertText((string)text, this.grid.Columns[c].DataType) : null;
				}
			}
			while (this.grid.Rows.Count > this.table.Rows.Count)
				this.grid.Rows.Remove(this.grid.Rows[this.grid.Rows.Count - 1]);
		}

		private object ConvertText(string text, string dataType)
		{
			Type type = dataType == null ? null : Type.GetType(dataType);
			if (type == null || type == typeof(string))
				return text;
			try
			{
				return System.Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return text;
			}
		}
	}
}
