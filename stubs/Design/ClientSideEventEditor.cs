// Stands in for the shared library's design-time part: the type editor of client-side event handler names.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Lets the user type the name of the client-side function that handles an event, or pick the
	/// current name or one made from the control's name and the event. When the property's
	/// SwitchToDesignViewAttribute allows it, a newly named handler opens the code view so the
	/// function can be written.
	/// </summary>
	public class ClientSideEventEditor : UITypeEditor
	{
		// The signature label and argument list of the dialog open now; name_TextChanged fills the label.
		private Label signature = null;
		private string argList = null;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (edSvc == null)
				return value;

			PropertyDescriptor property = context == null ? null : context.PropertyDescriptor;
			string eventName = property == null ? "" : property.Name;
			if (eventName.EndsWith("Handler"))
				eventName = eventName.Substring(0, eventName.Length - "Handler".Length);
			ClientSideEventArgumentsAttribute args = property == null ? null : property.Attributes[typeof(ClientSideEventArgumentsAttribute)] as ClientSideEventArgumentsAttribute;
			SwitchToDesignViewAttribute switchView = property == null ? null : property.Attributes[typeof(SwitchToDesignViewAttribute)] as SwitchToDesignViewAttribute;

			// The suggestion is named after the selected component, e.g. UltraWebGrid1_AfterCellUpdate.
			ISelectionService selection = provider.GetService(typeof(ISelectionService)) as ISelectionService;
			IComponent component = selection == null ? null : selection.PrimarySelection as IComponent;
			string suggestion = (component != null && component.Site != null ? component.Site.Name + "_" : "") + eventName;
			string current = value as string;

			ComboBox name = new ComboBox();
			name.Dock = DockStyle.Top;
			if (current != null && current.Length > 0)
				name.Items.Add(current);
			if (suggestion.Length > 0 && suggestion != current)
				name.Items.Add(suggestion);
			name.Text = current;
			Label signature = new Label();
			signature.Dock = DockStyle.Top;
			signature.Height = 40;
			this.signature = signature;
			this.argList = args == null ? "" : args.Arguments;
			name.TextChanged += new EventHandler(this.name_TextChanged);
			this.name_TextChanged(name, EventArgs.Empty);
			Label caption = new Label();
			caption.Dock = DockStyle.Top;
			caption.Text = "Client-side function name:";
			Panel body = new Panel();
			body.Padding = new Padding(8);
			body.Controls.Add(signature);
			body.Controls.Add(name);
			body.Controls.Add(caption);

			string result;
			using (EditorDialog dialog = new EditorDialog(eventName.Length > 0 ? eventName : "Client-side event", body, new Size(380, 180)))
			{
				if (edSvc.ShowDialog(dialog) != DialogResult.OK)
					return value;
				// Read before the dialog is disposed: Mono's combo box then falls back to its selected item.
				result = name.Text.Trim();
			}
			if (result.Length > 0 && result != current && (switchView == null || switchView.IsAllowed))
			{
				IMenuCommandService menu = provider.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
				if (menu != null)
					menu.GlobalInvoke(StandardCommands.ViewCode);
			}
			return result;
		}

		private void name_TextChanged(object sender, EventArgs e)
		{
			this.signature.Text = "function " + ((ComboBox)sender).Text + "(" + this.argList + ")";
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
