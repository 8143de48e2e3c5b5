// Stands in for the shared library's design-time part: the type editor behind a control's About property.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Shows the name and version of the control's assembly in a message box.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Type type = context != null && context.Instance != null ? context.Instance.GetType() : this.GetType();
			AssemblyName name = type.Assembly.GetName();
			MessageBox.Show(type.Name + Environment.NewLine + name.Name + ", version " + name.Version, "About " + type.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
