/*
 * A design-time editor for grid rows. It opens a modal rows editor dialog for a grid, or for a
 * data table, and returns the value it was given unchanged.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Drawing.Design;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Data;

    /// <summary>
	/// Provides an in-line GUI for editing Rows without hidden properties.
	/// </summary>
	public class RowsEditor : UITypeEditor
	{
		/// <summary>
		/// Creates a new rows editor.
		/// </summary>
		public RowsEditor()
		{
		}

		/// <summary>
		/// Editor Status
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override object EditValue (ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			// Without a context instance or a service provider no dialog is shown.
			if (context != null && context.Instance != null && provider != null)
			{
				// Accepts either the grid itself or a web control whose first child control is a
				// grid.
				if (context.Instance is UltraWebGrid || (context.Instance is WebControl && ((WebControl)context.Instance).Controls.Count > 0 && ((WebControl)context.Instance).Controls[0] is UltraWebGrid))
				{
                    UltraWebGrid grid = context.Instance is UltraWebGrid ? (UltraWebGrid)context.Instance : (UltraWebGrid)((WebControl)context.Instance).Controls[0];
					
					new RowsEditorForm(grid).ShowDialog();
				}
				else if (context.Instance is DataTable)
				{
					new RowsEditorForm(context.Instance as DataTable).ShowDialog();
				}
			}

			return value;
		}

		/// <summary>
		/// Editor Status
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle (ITypeDescriptorContext context)
		{
			// The modal style applies only when there is a context instance; otherwise the base
			// class decides.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			else
				return base.GetEditStyle(context);
		}

		/// <summary>
		/// Editor Status
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			// No preview of the value is painted.
			return false;
		}

    }
}
