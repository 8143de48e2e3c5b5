using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Opens the columns dialog on the Columns of a grid or a band.
	/// </summary>
	public class ColumnsEditor : UITypeEditor
	{
		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && (context.Instance is UltraWebGrid || context.Instance is UltraGridBand) && value is ColumnsCollection)
			{
				// The dialog edits the collection in place and reports through the context.
				using (ColumnsEditorForm form = new ColumnsEditorForm())
				{
					form.Context = context;
					form.Columns = (ColumnsCollection)value;
					IWindowsFormsEditorService edSvc = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
					if (edSvc != null)
						edSvc.ShowDialog(form);
					else
						form.ShowDialog();
				}
			}
			return value;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
