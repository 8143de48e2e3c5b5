// Stands in for the shared library's design-time part: the type editor of file path properties.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Lets the user pick a file and returns its path; Cancel keeps the old value.
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "All files (*.*)|*.*";
				if (dialog.ShowDialog() == DialogResult.OK)
					return dialog.FileName;
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
