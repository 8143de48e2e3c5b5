// Stands in for the shared library's design-time part: the type editor of style properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Edits a style in a property grid shown as a modal dialog. The dialog works on a copy, so
	/// Cancel leaves the style as it was; OK copies the edits back into the same instance.
	/// </summary>
	public class StyleEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Style style = value as Style;
			IWindowsFormsEditorService edSvc = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (style == null || edSvc == null)
				return value;

			// A style type without a parameterless constructor is edited in place.
			Style copy = style.GetType().GetConstructor(Type.EmptyTypes) != null ? (Style)Activator.CreateInstance(style.GetType()) : style;
			if (copy != style)
				copy.CopyFrom(style);

			PropertyGrid grid = new PropertyGrid();
			grid.ToolbarVisible = false;
			grid.SelectedObject = copy;
			string title = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : "Style";
			using (EditorDialog dialog = new EditorDialog(title, grid, new Size(360, 480)))
			{
				if (edSvc.ShowDialog(dialog) == DialogResult.OK && (context == null || context.OnComponentChanging()))
				{
					// CopyFrom skips unset values, so the style is reset first to drop cleared ones.
					if (copy != style)
					{
						style.Reset();
						style.CopyFrom(copy);
					}
					if (context != null)
						context.OnComponentChanged();
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
