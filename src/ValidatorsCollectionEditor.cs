/*
 * A Windows Forms dialog that chooses which page validators apply to a grid column, and in what
 * order. On load it takes the column from Context.Instance, walks the validators of the grid's
 * page, and sorts each BaseValidator ID into an available list or an added list. An ID goes to the
 * added list when Validators already holds a ValidatorItem with that ID. The buttons move IDs
 * between the two lists or reorder the added list, and each move enables apply. Apply rebuilds
 * Validators from the added list, so Context and Validators must both be set before the form
 * loads.
 */
using System;
using System.ComponentModel;
using Infragistics.WebUI.UltraWebGrid;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Text;
using Infragistics;

namespace Infragistics.WebUI.UltraWebGrid
{
	public class ValidatorsCollectionEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set through Context; its Instance must be an UltraGridColumn, or the cast in the Load
		/// handler throws.
		/// </summary>
		private System.ComponentModel.ITypeDescriptorContext context;
		/// <summary>
		/// The caller's list of ValidatorItem objects, read by FindArrayID and cleared and refilled
		/// in place by apply_Click.
		/// </summary>
		private System.Collections.ArrayList validators;
		private System.Windows.Forms.Button addone;
		private System.Windows.Forms.Button addall;
		private System.Windows.Forms.Button removeone;
		private System.Windows.Forms.Button removeall;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button apply;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox AvailValsList;
		private System.Windows.Forms.ListBox AddedValsList;
		private System.Windows.Forms.Label availvalslabel;
		private System.Windows.Forms.Label addedvalslabel;
		private System.Windows.Forms.Button MoveDownButton;
		private System.Windows.Forms.Button MoveUpButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ValidatorsCollectionEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValidatorsCollectionEditor));
			this.AvailValsList = new System.Windows.Forms.ListBox();
			this.addone = new System.Windows.Forms.Button();
			this.addall = new System.Windows.Forms.Button();
			this.removeone = new System.Windows.Forms.Button();
			this.removeall = new System.Windows.Forms.Button();
			this.AddedValsList = new System.Windows.Forms.ListBox();
			this.availvalslabel = new System.Windows.Forms.Label();
			this.addedvalslabel = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.apply = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.MoveDownButton = new System.Windows.Forms.Button();
			this.MoveUpButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// AvailValsList
			// 
			this.AvailValsList.AccessibleDescription = ((string)(resources.GetObject("AvailValsList.AccessibleDescription")));
			this.AvailValsList.AccessibleName = ((string)(resources.GetObject("AvailValsList.AccessibleName")));
			this.AvailValsList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AvailValsList.Anchor")));
			this.AvailValsList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AvailValsList.BackgroundImage")));
			this.AvailValsList.ColumnWidth = ((int)(resources.GetObject("AvailValsList.ColumnWidth")));
			this.AvailValsList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AvailValsList.Dock")));
			this.AvailValsList.Enabled = ((bool)(resources.GetObject("AvailValsList.Enabled")));
			this.AvailValsList.Font = ((System.Drawing.Font)(resources.GetObject("AvailValsList.Font")));
			this.AvailValsList.HorizontalExtent = ((int)(resources.GetObject("AvailValsList.HorizontalExtent")));
			this.AvailValsList.HorizontalScrollbar = ((bool)(resources.GetObject("AvailValsList.HorizontalScrollbar")));
			this.AvailValsList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AvailValsList.ImeMode")));
			this.AvailValsList.IntegralHeight = ((bool)(resources.GetObject("AvailValsList.IntegralHeight")));
			this.AvailValsList.ItemHeight = ((int)(resources.GetObject("AvailValsList.ItemHeight")));
			this.AvailValsList.Location = ((System.Drawing.Point)(resources.GetObject("AvailValsList.Location")));
			this.AvailValsList.Name = "AvailValsList";
			this.AvailValsList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AvailValsList.RightToLeft")));
			this.AvailValsList.ScrollAlwaysVisible = ((bool)(resources.GetObject("AvailValsList.ScrollAlwaysVisible")));
			this.AvailValsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.AvailValsList.Size = ((System.Drawing.Size)(resources.GetObject("AvailValsList.Size")));
			this.AvailValsList.TabIndex = ((int)(resources.GetObject("AvailValsList.TabIndex")));
			this.AvailValsList.Visible = ((bool)(resources.GetObject("AvailValsList.Visible")));
			this.AvailValsList.SelectedIndexChanged += new System.EventHandler(this.AvailValsList_SelectedIndexChanged);
			// 
			// addone
			// 
			this.addone.AccessibleDescription = ((string)(resources.GetObject("addone.AccessibleDescription")));
			this.addone.AccessibleName = ((string)(resources.GetObject("addone.AccessibleName")));
			this.addone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addone.Anchor")));
			this.addone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addone.BackgroundImage")));
			this.addone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addone.Dock")));
			this.addone.Enabled = ((bool)(resources.GetObject("addone.Enabled")));
			this.addone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addone.FlatStyle")));
			this.addone.Font = ((System.Drawing.Font)(resources.GetObject("addone.Font")));
			this.addone.Image = ((System.Drawing.Image)(resources.GetObject("addone.Image")));
			this.addone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addone.ImageAlign")));
			this.addone.ImageIndex = ((int)(resources.GetObject("addone.ImageIndex")));
			this.addone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addone.ImeMode")));
			this.addone.Location = ((System.Drawing.Point)(resources.GetObject("addone.Location")));
			this.addone.Name = "addone";
			this.addone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addone.RightToLeft")));
			this.addone.Size = ((System.Drawing.Size)(resources.GetObject("addone.Size")));
			this.addone.TabIndex = ((int)(resources.GetObject("addone.TabIndex")));
			this.addone.Text = resources.GetString("addone.Text");
			this.addone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addone.TextAlign")));
			this.addone.Visible = ((bool)(resources.GetObject("addone.Visible")));
			this.addone.Click += new System.EventHandler(this.addone_Click);
			// 
			// addall
			// 
			this.addall.AccessibleDescription = ((string)(resources.GetObject("addall.AccessibleDescription")));
			this.addall.AccessibleName = ((string)(resources.GetObject("addall.AccessibleName")));
			this.addall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addall.Anchor")));
			this.addall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addall.BackgroundImage")));
			this.addall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addall.Dock")));
			this.addall.Enabled = ((bool)(resources.GetObject("addall.Enabled")));
			this.addall.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("addall.FlatStyle")));
			this.addall.Font = ((System.Drawing.Font)(resources.GetObject("addall.Font")));
			this.addall.Image = ((System.Drawing.Image)(resources.GetObject("addall.Image")));
			this.addall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addall.ImageAlign")));
			this.addall.ImageIndex = ((int)(resources.GetObject("addall.ImageIndex")));
			this.addall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addall.ImeMode")));
			this.addall.Location = ((System.Drawing.Point)(resources.GetObject("addall.Location")));
			this.addall.Name = "addall";
			this.addall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addall.RightToLeft")));
			this.addall.Size = ((System.Drawing.Size)(resources.GetObject("addall.Size")));
			this.addall.TabIndex = ((int)(resources.GetObject("addall.TabIndex")));
			this.addall.Text = resources.GetString("addall.Text");
			this.addall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addall.TextAlign")));
			this.addall.Visible = ((bool)(resources.GetObject("addall.Visible")));
			this.addall.Click += new System.EventHandler(this.addall_Click);
			// 
			// removeone
			// 
			this.removeone.AccessibleDescription = ((string)(resources.GetObject("removeone.AccessibleDescription")));
			this.removeone.AccessibleName = ((string)(resources.GetObject("removeone.AccessibleName")));
			this.removeone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeone.Anchor")));
			this.removeone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeone.BackgroundImage")));
			this.removeone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeone.Dock")));
			this.removeone.Enabled = ((bool)(resources.GetObject("removeone.Enabled")));
			this.removeone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("removeone.FlatStyle")));
			this.removeone.Font = ((System.Drawing.Font)(resources.GetObject("removeone.Font")));
			this.removeone.Image = ((System.Drawing.Image)(resources.GetObject("removeone.Image")));
			this.removeone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeone.ImageAlign")));
			this.removeone.ImageIndex = ((int)(resources.GetObject("removeone.ImageIndex")));
			this.removeone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeone.ImeMode")));
			this.removeone.Location = ((System.Drawing.Point)(resources.GetObject("removeone.Location")));
			this.removeone.Name = "removeone";
			this.removeone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeone.RightToLeft")));
			this.removeone.Size = ((System.Drawing.Size)(resources.GetObject("removeone.Size")));
			this.removeone.TabIndex = ((int)(resources.GetObject("removeone.TabIndex")));
			this.removeone.Text = resources.GetString("removeone.Text");
			this.removeone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeone.TextAlign")));
			this.removeone.Visible = ((bool)(resources.GetObject("removeone.Visible")));
			this.removeone.Click += new System.EventHandler(this.removeone_Click);
			// 
			// removeall
			// 
			this.removeall.AccessibleDescription = ((string)(resources.GetObject("removeall.AccessibleDescription")));
			this.removeall.AccessibleName = ((string)(resources.GetObject("removeall.AccessibleName")));
			this.removeall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeall.Anchor")));
			this.removeall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeall.BackgroundImage")));
			this.removeall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeall.Dock")));
			this.removeall.Enabled = ((bool)(resources.GetObject("removeall.Enabled")));
			this.removeall.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("removeall.FlatStyle")));
			this.removeall.Font = ((System.Drawing.Font)(resources.GetObject("removeall.Font")));
			this.removeall.Image = ((System.Drawing.Image)(resources.GetObject("removeall.Image")));
			this.removeall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeall.ImageAlign")));
			this.removeall.ImageIndex = ((int)(resources.GetObject("removeall.ImageIndex")));
			this.removeall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeall.ImeMode")));
			this.removeall.Location = ((System.Drawing.Point)(resources.GetObject("removeall.Location")));
			this.removeall.Name = "removeall";
			this.removeall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeall.RightToLeft")));
			this.removeall.Size = ((System.Drawing.Size)(resources.GetObject("removeall.Size")));
			this.removeall.TabIndex = ((int)(resources.GetObject("removeall.TabIndex")));
			this.removeall.Text = resources.GetString("removeall.Text");
			this.removeall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("removeall.TextAlign")));
			this.removeall.Visible = ((bool)(resources.GetObject("removeall.Visible")));
			this.removeall.Click += new System.EventHandler(this.removeall_Click);
			// 
			// AddedValsList
			// 
			this.AddedValsList.AccessibleDescription = ((string)(resources.GetObject("AddedValsList.AccessibleDescription")));
			this.AddedValsList.AccessibleName = ((string)(resources.GetObject("AddedValsList.AccessibleName")));
			this.AddedValsList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AddedValsList.Anchor")));
			this.AddedValsList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AddedValsList.BackgroundImage")));
			this.AddedValsList.ColumnWidth = ((int)(resources.GetObject("AddedValsList.ColumnWidth")));
			this.AddedValsList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AddedValsList.Dock")));
			this.AddedValsList.Enabled = ((bool)(resources.GetObject("AddedValsList.Enabled")));
			this.AddedValsList.Font = ((System.Drawing.Font)(resources.GetObject("AddedValsList.Font")));
			this.AddedValsList.HorizontalExtent = ((int)(resources.GetObject("AddedValsList.HorizontalExtent")));
			this.AddedValsList.HorizontalScrollbar = ((bool)(resources.GetObject("AddedValsList.HorizontalScrollbar")));
			this.AddedValsList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AddedValsList.ImeMode")));
			this.AddedValsList.IntegralHeight = ((bool)(resources.GetObject("AddedValsList.IntegralHeight")));
			this.AddedValsList.ItemHeight = ((int)(resources.GetObject("AddedValsList.ItemHeight")));
			this.AddedValsList.Location = ((System.Drawing.Point)(resources.GetObject("AddedValsList.Location")));
			this.AddedValsList.Name = "AddedValsList";
			this.AddedValsList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AddedValsList.RightToLeft")));
			this.AddedValsList.ScrollAlwaysVisible = ((bool)(resources.GetObject("AddedValsList.ScrollAlwaysVisible")));
			this.AddedValsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.AddedValsList.Size = ((System.Drawing.Size)(resources.GetObject("AddedValsList.Size")));
			this.AddedValsList.TabIndex = ((int)(resources.GetObject("AddedValsList.TabIndex")));
			this.AddedValsList.Visible = ((bool)(resources.GetObject("AddedValsList.Visible")));
			this.AddedValsList.SelectedIndexChanged += new System.EventHandler(this.AddedValsList_SelectedIndexChanged);
			// 
			// availvalslabel
			// 
			this.availvalslabel.AccessibleDescription = ((string)(resources.GetObject("availvalslabel.AccessibleDescription")));
			this.availvalslabel.AccessibleName = ((string)(resources.GetObject("availvalslabel.AccessibleName")));
			this.availvalslabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("availvalslabel.Anchor")));
			this.availvalslabel.AutoSize = ((bool)(resources.GetObject("availvalslabel.AutoSize")));
			this.availvalslabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("availvalslabel.Dock")));
			this.availvalslabel.Enabled = ((bool)(resources.GetObject("availvalslabel.Enabled")));
			this.availvalslabel.Font = ((System.Drawing.Font)(resources.GetObject("availvalslabel.Font")));
			this.availvalslabel.Image = ((System.Drawing.Image)(resources.GetObject("availvalslabel.Image")));
			this.availvalslabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("availvalslabel.ImageAlign")));
			this.availvalslabel.ImageIndex = ((int)(resources.GetObject("availvalslabel.ImageIndex")));
			this.availvalslabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("availvalslabel.ImeMode")));
			this.availvalslabel.Location = ((System.Drawing.Point)(resources.GetObject("availvalslabel.Location")));
			this.availvalslabel.Name = "availvalslabel";
			this.availvalslabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("availvalslabel.RightToLeft")));
			this.availvalslabel.Size = ((System.Drawing.Size)(resources.GetObject("availvalslabel.Size")));
			this.availvalslabel.TabIndex = ((int)(resources.GetObject("availvalslabel.TabIndex")));
			this.availvalslabel.Text = resources.GetString("availvalslabel.Text");
			this.availvalslabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("availvalslabel.TextAlign")));
			this.availvalslabel.Visible = ((bool)(resources.GetObject("availvalslabel.Visible")));
			// 
			// addedvalslabel
			// 
			this.addedvalslabel.AccessibleDescription = ((string)(resources.GetObject("addedvalslabel.AccessibleDescription")));
			this.addedvalslabel.AccessibleName = ((string)(resources.GetObject("addedvalslabel.AccessibleName")));
			this.addedvalslabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addedvalslabel.Anchor")));
			this.addedvalslabel.AutoSize = ((bool)(resources.GetObject("addedvalslabel.AutoSize")));
			this.addedvalslabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addedvalslabel.Dock")));
			this.addedvalslabel.Enabled = ((bool)(resources.GetObject("addedvalslabel.Enabled")));
			this.addedvalslabel.Font = ((System.Drawing.Font)(resources.GetObject("addedvalslabel.Font")));
			this.addedvalslabel.Image = ((System.Drawing.Image)(resources.GetObject("addedvalslabel.Image")));
			this.addedvalslabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addedvalslabel.ImageAlign")));
			this.addedvalslabel.ImageIndex = ((int)(resources.GetObject("addedvalslabel.ImageIndex")));
			this.addedvalslabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addedvalslabel.ImeMode")));
			this.addedvalslabel.Location = ((System.Drawing.Point)(resources.GetObject("addedvalslabel.Location")));
			this.addedvalslabel.Name = "addedvalslabel";
			this.addedvalslabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addedvalslabel.RightToLeft")));
			this.addedvalslabel.Size = ((System.Drawing.Size)(resources.GetObject("addedvalslabel.Size")));
			this.addedvalslabel.TabIndex = ((int)(resources.GetObject("addedvalslabel.TabIndex")));
			this.addedvalslabel.Text = resources.GetString("addedvalslabel.Text");
			this.addedvalslabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("addedvalslabel.TextAlign")));
			this.addedvalslabel.Visible = ((bool)(resources.GetObject("addedvalslabel.Visible")));
			// 
			// ok
			// 
			this.ok.AccessibleDescription = ((string)(resources.GetObject("ok.AccessibleDescription")));
			this.ok.AccessibleName = ((string)(resources.GetObject("ok.AccessibleName")));
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ok.Anchor")));
			this.ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ok.BackgroundImage")));
			this.ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ok.Dock")));
			this.ok.Enabled = ((bool)(resources.GetObject("ok.Enabled")));
			this.ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ok.FlatStyle")));
			this.ok.Font = ((System.Drawing.Font)(resources.GetObject("ok.Font")));
			this.ok.Image = ((System.Drawing.Image)(resources.GetObject("ok.Image")));
			this.ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.ImageAlign")));
			this.ok.ImageIndex = ((int)(resources.GetObject("ok.ImageIndex")));
			this.ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ok.ImeMode")));
			this.ok.Location = ((System.Drawing.Point)(resources.GetObject("ok.Location")));
			this.ok.Name = "ok";
			this.ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ok.RightToLeft")));
			this.ok.Size = ((System.Drawing.Size)(resources.GetObject("ok.Size")));
			this.ok.TabIndex = ((int)(resources.GetObject("ok.TabIndex")));
			this.ok.Text = resources.GetString("ok.Text");
			this.ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.TextAlign")));
			this.ok.Visible = ((bool)(resources.GetObject("ok.Visible")));
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.AccessibleDescription = ((string)(resources.GetObject("cancel.AccessibleDescription")));
			this.cancel.AccessibleName = ((string)(resources.GetObject("cancel.AccessibleName")));
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancel.Anchor")));
			this.cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancel.BackgroundImage")));
			this.cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancel.Dock")));
			this.cancel.Enabled = ((bool)(resources.GetObject("cancel.Enabled")));
			this.cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancel.FlatStyle")));
			this.cancel.Font = ((System.Drawing.Font)(resources.GetObject("cancel.Font")));
			this.cancel.Image = ((System.Drawing.Image)(resources.GetObject("cancel.Image")));
			this.cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancel.ImageAlign")));
			this.cancel.ImageIndex = ((int)(resources.GetObject("cancel.ImageIndex")));
			this.cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancel.ImeMode")));
			this.cancel.Location = ((System.Drawing.Point)(resources.GetObject("cancel.Location")));
			this.cancel.Name = "cancel";
			this.cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancel.RightToLeft")));
			this.cancel.Size = ((System.Drawing.Size)(resources.GetObject("cancel.Size")));
			this.cancel.TabIndex = ((int)(resources.GetObject("cancel.TabIndex")));
			this.cancel.Text = resources.GetString("cancel.Text");
			this.cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancel.TextAlign")));
			this.cancel.Visible = ((bool)(resources.GetObject("cancel.Visible")));
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// apply
			// 
			this.apply.AccessibleDescription = ((string)(resources.GetObject("apply.AccessibleDescription")));
			this.apply.AccessibleName = ((string)(resources.GetObject("apply.AccessibleName")));
			this.apply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("apply.Anchor")));
			this.apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("apply.BackgroundImage")));
			this.apply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("apply.Dock")));
			this.apply.Enabled = ((bool)(resources.GetObject("apply.Enabled")));
			this.apply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("apply.FlatStyle")));
			this.apply.Font = ((System.Drawing.Font)(resources.GetObject("apply.Font")));
			this.apply.Image = ((System.Drawing.Image)(resources.GetObject("apply.Image")));
			this.apply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apply.ImageAlign")));
			this.apply.ImageIndex = ((int)(resources.GetObject("apply.ImageIndex")));
			this.apply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("apply.ImeMode")));
			this.apply.Location = ((System.Drawing.Point)(resources.GetObject("apply.Location")));
			this.apply.Name = "apply";
			this.apply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("apply.RightToLeft")));
			this.apply.Size = ((System.Drawing.Size)(resources.GetObject("apply.Size")));
			this.apply.TabIndex = ((int)(resources.GetObject("apply.TabIndex")));
			this.apply.Text = resources.GetString("apply.Text");
			this.apply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apply.TextAlign")));
			this.apply.Visible = ((bool)(resources.GetObject("apply.Visible")));
			this.apply.Click += new System.EventHandler(this.apply_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// MoveDownButton
			// 
			this.MoveDownButton.AccessibleDescription = ((string)(resources.GetObject("MoveDownButton.AccessibleDescription")));
			this.MoveDownButton.AccessibleName = ((string)(resources.GetObject("MoveDownButton.AccessibleName")));
			this.MoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MoveDownButton.Anchor")));
			this.MoveDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MoveDownButton.BackgroundImage")));
			this.MoveDownButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MoveDownButton.Dock")));
			this.MoveDownButton.Enabled = ((bool)(resources.GetObject("MoveDownButton.Enabled")));
			this.MoveDownButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MoveDownButton.FlatStyle")));
			this.MoveDownButton.Font = ((System.Drawing.Font)(resources.GetObject("MoveDownButton.Font")));
			this.MoveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("MoveDownButton.Image")));
			this.MoveDownButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MoveDownButton.ImageAlign")));
			this.MoveDownButton.ImageIndex = ((int)(resources.GetObject("MoveDownButton.ImageIndex")));
			this.MoveDownButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MoveDownButton.ImeMode")));
			this.MoveDownButton.Location = ((System.Drawing.Point)(resources.GetObject("MoveDownButton.Location")));
			this.MoveDownButton.Name = "MoveDownButton";
			this.MoveDownButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MoveDownButton.RightToLeft")));
			this.MoveDownButton.Size = ((System.Drawing.Size)(resources.GetObject("MoveDownButton.Size")));
			this.MoveDownButton.TabIndex = ((int)(resources.GetObject("MoveDownButton.TabIndex")));
			this.MoveDownButton.Text = resources.GetString("MoveDownButton.Text");
			this.MoveDownButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MoveDownButton.TextAlign")));
			this.MoveDownButton.Visible = ((bool)(resources.GetObject("MoveDownButton.Visible")));
			this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
			// 
			// MoveUpButton
			// 
			this.MoveUpButton.AccessibleDescription = ((string)(resources.GetObject("MoveUpButton.AccessibleDescription")));
			this.MoveUpButton.AccessibleName = ((string)(resources.GetObject("MoveUpButton.AccessibleName")));
			this.MoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MoveUpButton.Anchor")));
			this.MoveUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MoveUpButton.BackgroundImage")));
			this.MoveUpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MoveUpButton.Dock")));
			this.MoveUpButton.Enabled = ((bool)(resources.GetObject("MoveUpButton.Enabled")));
			this.MoveUpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MoveUpButton.FlatStyle")));
			this.MoveUpButton.Font = ((System.Drawing.Font)(resources.GetObject("MoveUpButton.Font")));
			this.MoveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("MoveUpButton.Image")));
			this.MoveUpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MoveUpButton.ImageAlign")));
			this.MoveUpButton.ImageIndex = ((int)(resources.GetObject("MoveUpButton.ImageIndex")));
			this.MoveUpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MoveUpButton.ImeMode")));
			this.MoveUpButton.Location = ((System.Drawing.Point)(resources.GetObject("MoveUpButton.Location")));
			this.MoveUpButton.Name = "MoveUpButton";
			this.MoveUpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MoveUpButton.RightToLeft")));
			this.MoveUpButton.Size = ((System.Drawing.Size)(resources.GetObject("MoveUpButton.Size")));
			this.MoveUpButton.TabIndex = ((int)(resources.GetObject("MoveUpButton.TabIndex")));
			this.MoveUpButton.Text = resources.GetString("MoveUpButton.Text");
			this.MoveUpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MoveUpButton.TextAlign")));
			this.MoveUpButton.Visible = ((bool)(resources.GetObject("MoveUpButton.Visible")));
			this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
			// 
			// ValidatorsCollectionEditor
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.MoveDownButton,
																		  this.MoveUpButton,
																		  this.label1,
																		  this.apply,
																		  this.cancel,
																		  this.ok,
																		  this.addedvalslabel,
																		  this.availvalslabel,
																		  this.AddedValsList,
																		  this.removeall,
																		  this.removeone,
																		  this.addall,
																		  this.addone,
																		  this.AvailValsList});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ValidatorsCollectionEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.ValidatorsCollectionEditor_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only validators deriving from BaseValidator are listed, because an ID is needed to show
		/// and store them. The add-all and remove-all buttons are switched on here only when their
		/// source list is non-empty.
		/// </summary>
		private void ValidatorsCollectionEditor_Load(object sender, System.EventArgs e)
		{
			UltraGridColumn ugc = (UltraGridColumn)context.Instance;
			UltraWebGrid webgrid = ugc.Band.Layout.Grid;

			foreach (IValidator val in webgrid.Page.Validators)
			{
				if (val is BaseValidator)
				{
					if (FindArrayID(((BaseValidator)val).ID))
					{
						this.AddedValsList.Items.Add(((BaseValidator)val).ID);
					}
					else
					{
						this.AvailValsList.Items.Add(((BaseValidator)val).ID);
					}
				}
			}

			if (this.AvailValsList.Items.Count > 0)
			{
				addall.Enabled = true;
			}

			if (this.AddedValsList.Items.Count > 0)
			{
				removeall.Enabled = true; 
			}

		}

		/// <summary>
		/// Linear scan comparing each ValidatorItem.Value to id by string equality. An empty list
		/// returns false, and any element that is not a ValidatorItem makes the cast throw.
		/// </summary>
		private bool FindArrayID(string id)
		{
			for(int i = 0; i < Validators.Count; i++)
			{
				if (((ValidatorItem)Validators[i]).Value == id)
				{
					return true;
				}
			}
			return false;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			// Commits through the same code as Apply before closing, so OK and Apply store
			// identical results.
			apply_Click(sender, e);
			this.Close();		
		}

		private void apply_Click(object sender, System.EventArgs e)
		{
			// Clearing first makes the stored order match the added list's visible order; an added
			// list showing A, C, B yields items A, C, B.
			Validators.Clear();
			for(int i = 0; i < AddedValsList.Items.Count; i++)
			{
				Validators.Add(new ValidatorItem(AddedValsList.Items[i].ToString()));
			}
			apply.Enabled = false;
		}

		private void AvailValsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (AvailValsList.SelectedItems.Count > 0)
			{
				addone.Enabled = true;
			}
			else
			{
				this.addone.Enabled = false;
			}
		}

		private void AddedValsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			// Reordering is offered only for a single selection. For example, with three items and
			// the last one selected, up is enabled and down is disabled.
			if (AddedValsList.SelectedItems.Count == 1)
			{
				if (AddedValsList.Items.IndexOf(AddedValsList.SelectedItems[0]) > 0)
				{
					MoveUpButton.Enabled = true;
				}
				else
				{
					MoveUpButton.Enabled = false;
				}

				if (AddedValsList.Items.IndexOf(AddedValsList.SelectedItems[0]) < AddedValsList.Items.Count-1)
				{
					MoveDownButton.Enabled = true;
				}
				else
				{
					MoveDownButton.Enabled = false;
				}

			}
			else
			{
				MoveUpButton.Enabled = false;
				MoveDownButton.Enabled = false;
			}

			if (this.AddedValsList.SelectedItems.Count > 0)
			{
				removeone.Enabled = true;
			}
			else
			{
				this.removeone.Enabled = false;
			}
		}

		private void addone_Click(object sender, System.EventArgs e)
		{
			// Always takes SelectedItems[0] because removing an item also drops it from the
			// selection, so the loop ends once the selection is empty.
			while(AvailValsList.SelectedItems.Count > 0)
			{
				object val = AvailValsList.SelectedItems[0];
				AvailValsList.Items.Remove(val);
				AddedValsList.Items.Add(val);
			}

			addall.Enabled = AvailValsList.Items.Count > 0;
			removeall.Enabled = AddedValsList.Items.Count > 0;
			apply.Enabled = true;
		}

		private void addall_Click(object sender, System.EventArgs e)
		{

			// Moves items from the front one at a time until the available list is empty, keeping
			// their relative order.
			while(this.AvailValsList.Items.Count > 0)
			{
				object val = AvailValsList.Items[0];
				AvailValsList.Items.Remove(val);
				AddedValsList.Items.Add(val);
			}

			this.addall.Enabled = this.AvailValsList.Items.Count > 0;
			this.removeall.Enabled = this.AddedValsList.Items.Count > 0;
			this.apply.Enabled = true;
		}

		private void removeone_Click(object sender, System.EventArgs e)
		{
			while(this.AddedValsList.SelectedItems.Count > 0)
			{
				object val = AddedValsList.SelectedItems[0];
				AddedValsList.Items.Remove(val);
				AvailValsList.Items.Add(val);
			}

			addall.Enabled = AvailValsList.Items.Count > 0;
			removeall.Enabled = AddedValsList.Items.Count > 0;
			apply.Enabled = true;
		}

		private void removeall_Click(object sender, System.EventArgs e)
		{
			while(this.AddedValsList.Items.Count > 0)
			{
				object val = AddedValsList.Items[0];
				AddedValsList.Items.Remove(val);
				AvailValsList.Items.Add(val);
			}

			addall.Enabled = AvailValsList.Items.Count > 0;
			removeall.Enabled = AddedValsList.Items.Count > 0;
			apply.Enabled = true;
		}

		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			// Depends on the up button being enabled only for one selected item below the top, so
			// index-1 is at least 0. Reselecting the moved item raises SelectedIndexChanged again,
			// which refreshes the move buttons for its new position.
			int index = AddedValsList.Items.IndexOf(AddedValsList.SelectedItems[0]);
			object val = AddedValsList.SelectedItems[0];
			AddedValsList.Items.Remove(val);
			AddedValsList.Items.Insert(index-1, val);
			AddedValsList.SelectedIndex = index-1;
			apply.Enabled = true;
		}

		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			// Mirror of MoveUpButton_Click; the down button is enabled only when the selected item
			// is not last, so index+1 stays within the list.
			int index = AddedValsList.Items.IndexOf(AddedValsList.SelectedItems[0]);
			object val = AddedValsList.SelectedItems[0];
			AddedValsList.Items.Remove(val);
			AddedValsList.Items.Insert(index+1, val);
			AddedValsList.SelectedIndex = index+1;
			apply.Enabled = true;
		}

		public ITypeDescriptorContext Context
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}

		/// <summary>
		/// Must be non-null before the form loads, since FindArrayID reads it during the Load
		/// handler.
		/// </summary>
		public ArrayList Validators
		{
			get
			{
				return validators;
			}
			set
			{
				validators = value;
			}
		}

	}
}
