/*
 * Clones the grid's layout when the form opens, then edits the live layout in a docked
 * PropertyGrid sited on the grid's site and records any property change. When the form closes,
 * nothing happens unless some value changed. In that case any result other than OK copies the
 * clone back and drops the designer's template editing verbs. After a change, with either result,
 * DisplayLayout is announced as changing and then changed through the change service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Edits the grid's DisplayLayout in a property grid. Edits apply at once; Cancel copies back
	/// the layout saved when the form opened. Either way a change is announced to the designer host.
	/// </summary>
	public class DisplayLayoutForm : Form
	{
		private UltraWebGrid grid;
		private UltraGridLayout backup;
		private bool changed = false;

		public DisplayLayoutForm(UltraWebGrid grid)
		{
			this.grid = grid;
			// Taken before any edit, this clone is the only copy that Cancel can restore.
			this.backup = grid.DisplayLayout.Clone();

			this.Text = "DisplayLayout";
			this.Size = new Size(420, 560);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;

			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Fill;
			// Siting the property grid lets its type editors request designer services from the
			// grid's site.
			propertyGrid.Site = grid.Site;
			propertyGrid.SelectedObject = grid.DisplayLayout;
			propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnValueChanged);

			Button ok = new Button();
			ok.Text = "OK";
			// Both buttons close the form through DialogResult; closing it any other way leaves a
			// result other than OK, so the backup is restored.
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			// With right-to-left flow, Cancel, added first, sits at the right edge and OK to its
			// left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);

			this.Controls.Add(propertyGrid);
			this.Controls.Add(buttons);
			this.CancelButton = cancel;
		}

		private void OnValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			this.changed = true;
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// An unchanged layout is neither restored nor announced.
			if (!this.changed)
				return;
			if (this.DialogResult != DialogResult.OK)
			{
				// CopyFrom rebuilds bands and columns, so the cached template verbs are dropped.
				this.grid.DisplayLayout.CopyFrom(this.backup);
				if (this.grid.gridDesigner != null)
					this.grid.gridDesigner.DisposeTemplateEditingVerbs();
			}
			IComponentChangeService changeService = this.grid.Site == null ? null : this.grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
			{
				PropertyDescriptor layout = TypeDescriptor.GetProperties(this.grid)["DisplayLayout"];
				// Changing and then changed are raised with null old and new values, so the
				// designer host sees the grid as modified although the values were set directly on
				// the layout.
				changeService.OnComponentChanging(this.grid, layout);
				changeService.OnComponentChanged(this.grid, layout, null, null);
			}
		}
	}
}
