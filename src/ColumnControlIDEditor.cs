using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A drop-down of the IDs of the page's controls that can edit the column's DataType, read
	/// from the designer host's components or else from the grid's page. "(none)" clears the ID.
	/// </summary>
	public class ColumnControlIDEditor : UITypeEditor
	{
		private const string None = "(none)";
		// The service of the drop-down open now; list_Click closes it.
		private IWindowsFormsEditorService edSvc = null;

		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			UltraGridColumn column = context == null ? null : context.Instance as UltraGridColumn;
			IWindowsFormsEditorService edSvc = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (column == null || edSvc == null)
				return value;

			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;
			list.Items.Add(None);
			Type dataType = Type.GetType(column.DataType);
			foreach (object o in FindControls(column, provider))
			{
				System.Web.UI.Control c = o as System.Web.UI.Control;
				if (c is IProvidesEmbeddableEditor && c.ID != null && c.ID.Length > 0 && ((IProvidesEmbeddableEditor)c).CanEditType(dataType) && !list.Items.Contains(c.ID))
					list.Items.Add(c.ID);
			}
			string current = value as string;
			list.SelectedItem = current != null && list.Items.Contains(current) ? current : None;
			// Closing on click, not on selection change, so the preselection above does not close it.
			this.edSvc = edSvc;
			list.Click += new EventHandler(this.list_Click);
			edSvc.DropDownControl(list);

			string chosen = list.SelectedItem as string;
			if (chosen == null || chosen == current)
				return value;
			return chosen == None ? null : chosen;
		}

		private void list_Click(object sender, EventArgs e)
		{
			this.edSvc.CloseDropDown();
		}

		private static ArrayList FindControls(UltraGridColumn column, IServiceProvider provider)
		{
			ArrayList controls = new ArrayList();
			IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
				controls.AddRange(host.Container.Components);
			else if (column.Band != null && column.Band.Layout != null && column.Band.Layout.Grid != null && column.Band.Layout.Grid.Page != null)
				AddControls(column.Band.Layout.Grid.Page, controls);
			return controls;
		}

		private static void AddControls(System.Web.UI.Control parent, ArrayList controls)
		{
			foreach (System.Web.UI.Control c in parent.Controls)
			{
				controls.Add(c);
				AddControls(c, controls);
			}
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle(context);
		}
	}
}
