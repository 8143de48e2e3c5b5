/*
 * When the edited instance is an UltraWebGrid, opens its designer form modally, through the
 * Windows Forms editor service when the provider has one and as a plain dialog otherwise. The form
 * gets the grid and a component change service taken from the provider or the grid's site. The
 * value is always returned unchanged, since the form works on the grid itself.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using Infragistics.WebUI.UltraWebGrid.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Opens the grid's designer dialog, whose Data tab edits the bands and their columns.
	/// </summary>
	public class BandsEditor : UITypeEditor
	{
		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			UltraWebGrid grid = context == null ? null : context.Instance as UltraWebGrid;
			if (grid != null)
			{
				IComponentChangeService changeService = (provider == null ? null : provider.GetService(typeof(IComponentChangeService))) as IComponentChangeService;
				// The site is asked only when the provider gives no service, and the form may
				// still receive null.
				if (changeService == null && grid.Site != null)
					changeService = grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				using (WebGridDesignerForm form = new WebGridDesignerForm(grid, changeService))
				{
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
			// Without an instance, the base class's style is used, which for UITypeEditor is None.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
