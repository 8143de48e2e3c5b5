/*
 * Edits a grid's column collection in a dialog, working on copies until changes are applied. On
 * load it restores the window bounds from the current user's registry. It then copies each column
 * into the Tag of a ListView item and selects the first item. The selected item drives the
 * PropertyGrid, the templated checkbox and which buttons are enabled. Add, Remove, Move and the
 * templated toggle change only the list. Apply and OK rebuild a collection in list order and copy
 * it into Columns, and Dispose writes the bounds back, so Columns must be set before the form
 * loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.WebUI.UltraWebGrid
{
	public class ColumnsEditorForm : System.Windows.Forms.Form
	{		
		/// <summary>
		/// When not null, Apply reports changes through this context, and Designer is then ignored.
		/// </summary>
		private ITypeDescriptorContext context = null;
		/// <summary>
		/// Used by Apply only when Context is null.
		/// </summary>
		private System.Web.UI.Design.ControlDesigner designer = null;
		private System.Windows.Forms.Button Apply;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.ListView ListView;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Button Add;
		private System.Windows.Forms.Button Remove;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// The collection being edited; nothing is written to it until Apply copies the list back.
		/// </summary>
		private ColumnsCollection columns = null;
		private System.Windows.Forms.Button MoveUpButton;
		private System.Windows.Forms.Button MoveDownButton;
		private System.Windows.Forms.Label Memb_Label;
		private System.Windows.Forms.Label Prop_Label;
		private System.Windows.Forms.CheckBox chkBoxTemplated;
		private System.Windows.Forms.ImageList columnsImgList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The original Prop_Label text, kept so each selection shows the new key plus this text
		/// instead of stacking keys.
		/// </summary>
		private string propText = "";		
		
		public ColumnsEditorForm()
		{			
			
			//Required by MS
			InitializeComponent();
		}

		//Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Bounds are saved whether disposing is true or false, under the same subkey Load
			// reads; CreateSubKey makes the subkey if it is missing.
			string keyColPath = "Software\\Infragistics\\UltraWebGrid";

			RegistryKey rk = Registry.CurrentUser.CreateSubKey( keyColPath + "\\ColumnsEditor" );
			
			if( rk != null )
			{
				rk.SetValue( "Left", this.Left);
				rk.SetValue( "Top", this.Top);
				rk.SetValue( "Width", this.Width);					
				rk.SetValue( "Height", this.Height);
			}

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
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		//
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColumnsEditorForm));
			this.ListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnsImgList = new System.Windows.Forms.ImageList(this.components);
			this.Apply = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Add = new System.Windows.Forms.Button();
			this.Remove = new System.Windows.Forms.Button();
			this.MoveUpButton = new System.Windows.Forms.Button();
			this.MoveDownButton = new System.Windows.Forms.Button();
			this.Memb_Label = new System.Windows.Forms.Label();
			this.Prop_Label = new System.Windows.Forms.Label();
			this.chkBoxTemplated = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ListView
			// 
			this.ListView.AccessibleDescription = ((string)(resources.GetObject("ListView.AccessibleDescription")));
			this.ListView.AccessibleName = ((string)(resources.GetObject("ListView.AccessibleName")));
			this.ListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("ListView.Alignment")));
			this.ListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ListView.Anchor")));
			this.ListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ListView.BackgroundImage")));
			this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2});
			this.ListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ListView.Dock")));
			this.ListView.Enabled = ((bool)(resources.GetObject("ListView.Enabled")));
			this.ListView.Font = ((System.Drawing.Font)(resources.GetObject("ListView.Font")));
			this.ListView.FullRowSelect = true;
			this.ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListView.HideSelection = false;
			this.ListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ListView.ImeMode")));
			this.ListView.LabelWrap = ((bool)(resources.GetObject("ListView.LabelWrap")));
			this.ListView.Location = ((System.Drawing.Point)(resources.GetObject("ListView.Location")));
			this.ListView.Name = "ListView";
			this.ListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ListView.RightToLeft")));
			this.ListView.Size = ((System.Drawing.Size)(resources.GetObject("ListView.Size")));
			this.ListView.SmallImageList = this.columnsImgList;
			this.ListView.TabIndex = ((int)(resources.GetObject("ListView.TabIndex")));
			this.ListView.Text = resources.GetString("ListView.Text");
			this.ListView.View = System.Windows.Forms.View.Details;
			this.ListView.Visible = ((bool)(resources.GetObject("ListView.Visible")));
			this.ListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// columnsImgList
			// 
			this.columnsImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.columnsImgList.ImageSize = ((System.Drawing.Size)(resources.GetObject("columnsImgList.ImageSize")));
			this.columnsImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("columnsImgList.ImageStream")));
			this.columnsImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Apply
			// 
			this.Apply.AccessibleDescription = ((string)(resources.GetObject("Apply.AccessibleDescription")));
			this.Apply.AccessibleName = ((string)(resources.GetObject("Apply.AccessibleName")));
			this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Apply.Anchor")));
			this.Apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Apply.BackgroundImage")));
			this.Apply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Apply.Dock")));
			this.Apply.Enabled = ((bool)(resources.GetObject("Apply.Enabled")));
			this.Apply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Apply.FlatStyle")));
			this.Apply.Font = ((System.Drawing.Font)(resources.GetObject("Apply.Font")));
			this.Apply.Image = ((System.Drawing.Image)(resources.GetObject("Apply.Image")));
			this.Apply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Apply.ImageAlign")));
			this.Apply.ImageIndex = ((int)(resources.GetObject("Apply.ImageIndex")));
			this.Apply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Apply.ImeMode")));
			this.Apply.Location = ((System.Drawing.Point)(resources.GetObject("Apply.Location")));
			this.Apply.Name = "Apply";
			this.Apply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Apply.RightToLeft")));
			this.Apply.Size = ((System.Drawing.Size)(resources.GetObject("Apply.Size")));
			this.Apply.TabIndex = ((int)(resources.GetObject("Apply.TabIndex")));
			this.Apply.Text = resources.GetString("Apply.Text");
			this.Apply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Apply.TextAlign")));
			this.Apply.Visible = ((bool)(resources.GetObject("Apply.Visible")));
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			// 
			// Cancel
			// 
			this.Cancel.AccessibleDescription = ((string)(resources.GetObject("Cancel.AccessibleDescription")));
			this.Cancel.AccessibleName = ((string)(resources.GetObject("Cancel.AccessibleName")));
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Cancel.Anchor")));
			this.Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel.BackgroundImage")));
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Cancel.Dock")));
			this.Cancel.Enabled = ((bool)(resources.GetObject("Cancel.Enabled")));
			this.Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Cancel.FlatStyle")));
			this.Cancel.Font = ((System.Drawing.Font)(resources.GetObject("Cancel.Font")));
			this.Cancel.Image = ((System.Drawing.Image)(resources.GetObject("Cancel.Image")));
			this.Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.ImageAlign")));
			this.Cancel.ImageIndex = ((int)(resources.GetObject("Cancel.ImageIndex")));
			this.Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Cancel.ImeMode")));
			this.Cancel.Location = ((System.Drawing.Point)(resources.GetObject("Cancel.Location")));
			this.Cancel.Name = "Cancel";
			this.Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Cancel.RightToLeft")));
			this.Cancel.Size = ((System.Drawing.Size)(resources.GetObject("Cancel.Size")));
			this.Cancel.TabIndex = ((int)(resources.GetObject("Cancel.TabIndex")));
			this.Cancel.Text = resources.GetString("Cancel.Text");
			this.Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.TextAlign")));
			this.Cancel.Visible = ((bool)(resources.GetObject("Cancel.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
			// OK
			// 
			this.OK.AccessibleDescription = ((string)(resources.GetObject("OK.AccessibleDescription")));
			this.OK.AccessibleName = ((string)(resources.GetObject("OK.AccessibleName")));
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK.Anchor")));
			this.OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK.BackgroundImage")));
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK.Dock")));
			this.OK.Enabled = ((bool)(resources.GetObject("OK.Enabled")));
			this.OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK.FlatStyle")));
			this.OK.Font = ((System.Drawing.Font)(resources.GetObject("OK.Font")));
			this.OK.Image = ((System.Drawing.Image)(resources.GetObject("OK.Image")));
			this.OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.ImageAlign")));
			this.OK.ImageIndex = ((int)(resources.GetObject("OK.ImageIndex")));
			this.OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK.ImeMode")));
			this.OK.Location = ((System.Drawing.Point)(resources.GetObject("OK.Location")));
			this.OK.Name = "OK";
			this.OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK.RightToLeft")));
			this.OK.Size = ((System.Drawing.Size)(resources.GetObject("OK.Size")));
			this.OK.TabIndex = ((int)(resources.GetObject("OK.TabIndex")));
			this.OK.Text = resources.GetString("OK.Text");
			this.OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.TextAlign")));
			this.OK.Visible = ((bool)(resources.GetObject("OK.Visible")));
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.AccessibleDescription = ((string)(resources.GetObject("PropertyGrid.AccessibleDescription")));
			this.PropertyGrid.AccessibleName = ((string)(resources.GetObject("PropertyGrid.AccessibleName")));
			this.PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PropertyGrid.Anchor")));
			this.PropertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PropertyGrid.BackgroundImage")));
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PropertyGrid.Dock")));
			this.PropertyGrid.Enabled = ((bool)(resources.GetObject("PropertyGrid.Enabled")));
			this.PropertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("PropertyGrid.Font")));
			this.PropertyGrid.HelpVisible = ((bool)(resources.GetObject("PropertyGrid.HelpVisible")));
			this.PropertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PropertyGrid.ImeMode")));
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("PropertyGrid.Location")));
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PropertyGrid.RightToLeft")));
			this.PropertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("PropertyGrid.Size")));
			this.PropertyGrid.TabIndex = ((int)(resources.GetObject("PropertyGrid.TabIndex")));
			this.PropertyGrid.Text = resources.GetString("PropertyGrid.Text");
			this.PropertyGrid.ToolbarVisible = false;
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.PropertyGrid.Visible = ((bool)(resources.GetObject("PropertyGrid.Visible")));
			this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			// 
			// Add
			// 
			this.Add.AccessibleDescription = ((string)(resources.GetObject("Add.AccessibleDescription")));
			this.Add.AccessibleName = ((string)(resources.GetObject("Add.AccessibleName")));
			this.Add.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Add.Anchor")));
			this.Add.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Add.BackgroundImage")));
			this.Add.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Add.Dock")));
			this.Add.Enabled = ((bool)(resources.GetObject("Add.Enabled")));
			this.Add.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Add.FlatStyle")));
			this.Add.Font = ((System.Drawing.Font)(resources.GetObject("Add.Font")));
			this.Add.Image = ((System.Drawing.Image)(resources.GetObject("Add.Image")));
			this.Add.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.ImageAlign")));
			this.Add.ImageIndex = ((int)(resources.GetObject("Add.ImageIndex")));
			this.Add.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Add.ImeMode")));
			this.Add.Location = ((System.Drawing.Point)(resources.GetObject("Add.Location")));
			this.Add.Name = "Add";
			this.Add.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Add.RightToLeft")));
			this.Add.Size = ((System.Drawing.Size)(resources.GetObject("Add.Size")));
			this.Add.TabIndex = ((int)(resources.GetObject("Add.TabIndex")));
			this.Add.Text = resources.GetString("Add.Text");
			this.Add.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.TextAlign")));
			this.Add.Visible = ((bool)(resources.GetObject("Add.Visible")));
			this.Add.Click += new System.EventHandler(this.Add_Click);
			// 
			// Remove
			// 
			this.Remove.AccessibleDescription = ((string)(resources.GetObject("Remove.AccessibleDescription")));
			this.Remove.AccessibleName = ((string)(resources.GetObject("Remove.AccessibleName")));
			this.Remove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Remove.Anchor")));
			this.Remove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Remove.BackgroundImage")));
			this.Remove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Remove.Dock")));
			this.Remove.Enabled = ((bool)(resources.GetObject("Remove.Enabled")));
			this.Remove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Remove.FlatStyle")));
			this.Remove.Font = ((System.Drawing.Font)(resources.GetObject("Remove.Font")));
			this.Remove.Image = ((System.Drawing.Image)(resources.GetObject("Remove.Image")));
			this.Remove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Remove.ImageAlign")));
			this.Remove.ImageIndex = ((int)(resources.GetObject("Remove.ImageIndex")));
			this.Remove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Remove.ImeMode")));
			this.Remove.Location = ((System.Drawing.Point)(resources.GetObject("Remove.Location")));
			this.Remove.Name = "Remove";
			this.Remove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Remove.RightToLeft")));
			this.Remove.Size = ((System.Drawing.Size)(resources.GetObject("Remove.Size")));
			this.Remove.TabIndex = ((int)(resources.GetObject("Remove.TabIndex")));
			this.Remove.Text = resources.GetString("Remove.Text");
			this.Remove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Remove.TextAlign")));
			this.Remove.Visible = ((bool)(resources.GetObject("Remove.Visible")));
			this.Remove.Click += new System.EventHandler(this.Remove_Click);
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
			// Memb_Label
			// 
			this.Memb_Label.AccessibleDescription = ((string)(resources.GetObject("Memb_Label.AccessibleDescription")));
			this.Memb_Label.AccessibleName = ((string)(resources.GetObject("Memb_Label.AccessibleName")));
			this.Memb_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Memb_Label.Anchor")));
			this.Memb_Label.AutoSize = ((bool)(resources.GetObject("Memb_Label.AutoSize")));
			this.Memb_Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Memb_Label.Dock")));
			this.Memb_Label.Enabled = ((bool)(resources.GetObject("Memb_Label.Enabled")));
			this.Memb_Label.Font = ((System.Drawing.Font)(resources.GetObject("Memb_Label.Font")));
			this.Memb_Label.Image = ((System.Drawing.Image)(resources.GetObject("Memb_Label.Image")));
			this.Memb_Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Memb_Label.ImageAlign")));
			this.Memb_Label.ImageIndex = ((int)(resources.GetObject("Memb_Label.ImageIndex")));
			this.Memb_Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Memb_Label.ImeMode")));
			this.Memb_Label.Location = ((System.Drawing.Point)(resources.GetObject("Memb_Label.Location")));
			this.Memb_Label.Name = "Memb_Label";
			this.Memb_Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Memb_Label.RightToLeft")));
			this.Memb_Label.Size = ((System.Drawing.Size)(resources.GetObject("Memb_Label.Size")));
			this.Memb_Label.TabIndex = ((int)(resources.GetObject("Memb_Label.TabIndex")));
			this.Memb_Label.Text = resources.GetString("Memb_Label.Text");
			this.Memb_Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Memb_Label.TextAlign")));
			this.Memb_Label.Visible = ((bool)(resources.GetObject("Memb_Label.Visible")));
			// 
			// Prop_Label
			// 
			this.Prop_Label.AccessibleDescription = ((string)(resources.GetObject("Prop_Label.AccessibleDescription")));
			this.Prop_Label.AccessibleName = ((string)(resources.GetObject("Prop_Label.AccessibleName")));
			this.Prop_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Prop_Label.Anchor")));
			this.Prop_Label.AutoSize = ((bool)(resources.GetObject("Prop_Label.AutoSize")));
			this.Prop_Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Prop_Label.Dock")));
			this.Prop_Label.Enabled = ((bool)(resources.GetObject("Prop_Label.Enabled")));
			this.Prop_Label.Font = ((System.Drawing.Font)(resources.GetObject("Prop_Label.Font")));
			this.Prop_Label.Image = ((System.Drawing.Image)(resources.GetObject("Prop_Label.Image")));
			this.Prop_Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Prop_Label.ImageAlign")));
			this.Prop_Label.ImageIndex = ((int)(resources.GetObject("Prop_Label.ImageIndex")));
			this.Prop_Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Prop_Label.ImeMode")));
			this.Prop_Label.Location = ((System.Drawing.Point)(resources.GetObject("Prop_Label.Location")));
			this.Prop_Label.Name = "Prop_Label";
			this.Prop_Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Prop_Label.RightToLeft")));
			this.Prop_Label.Size = ((System.Drawing.Size)(resources.GetObject("Prop_Label.Size")));
			this.Prop_Label.TabIndex = ((int)(resources.GetObject("Prop_Label.TabIndex")));
			this.Prop_Label.Text = resources.GetString("Prop_Label.Text");
			this.Prop_Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Prop_Label.TextAlign")));
			this.Prop_Label.Visible = ((bool)(resources.GetObject("Prop_Label.Visible")));
			// 
			// chkBoxTemplated
			// 
			this.chkBoxTemplated.AccessibleDescription = ((string)(resources.GetObject("chkBoxTemplated.AccessibleDescription")));
			this.chkBoxTemplated.AccessibleName = ((string)(resources.GetObject("chkBoxTemplated.AccessibleName")));
			this.chkBoxTemplated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkBoxTemplated.Anchor")));
			this.chkBoxTemplated.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkBoxTemplated.Appearance")));
			this.chkBoxTemplated.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkBoxTemplated.BackgroundImage")));
			this.chkBoxTemplated.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkBoxTemplated.CheckAlign")));
			this.chkBoxTemplated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkBoxTemplated.Dock")));
			this.chkBoxTemplated.Enabled = ((bool)(resources.GetObject("chkBoxTemplated.Enabled")));
			this.chkBoxTemplated.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkBoxTemplated.FlatStyle")));
			this.chkBoxTemplated.Font = ((System.Drawing.Font)(resources.GetObject("chkBoxTemplated.Font")));
			this.chkBoxTemplated.Image = ((System.Drawing.Image)(resources.GetObject("chkBoxTemplated.Image")));
			this.chkBoxTemplated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkBoxTemplated.ImageAlign")));
			this.chkBoxTemplated.ImageIndex = ((int)(resources.GetObject("chkBoxTemplated.ImageIndex")));
			this.chkBoxTemplated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkBoxTemplated.ImeMode")));
			this.chkBoxTemplated.Location = ((System.Drawing.Point)(resources.GetObject("chkBoxTemplated.Location")));
			this.chkBoxTemplated.Name = "chkBoxTemplated";
			this.chkBoxTemplated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkBoxTemplated.RightToLeft")));
			this.chkBoxTemplated.Size = ((System.Drawing.Size)(resources.GetObject("chkBoxTemplated.Size")));
			this.chkBoxTemplated.TabIndex = ((int)(resources.GetObject("chkBoxTemplated.TabIndex")));
			this.chkBoxTemplated.Text = resources.GetString("chkBoxTemplated.Text");
			this.chkBoxTemplated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkBoxTemplated.TextAlign")));
			this.chkBoxTemplated.Visible = ((bool)(resources.GetObject("chkBoxTemplated.Visible")));
			this.chkBoxTemplated.CheckedChanged += new System.EventHandler(this.chkBoxTemplated_CheckedChanged);
			// 
			// ColumnsEditorForm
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
																		  this.chkBoxTemplated,
																		  this.Memb_Label,
																		  this.MoveDownButton,
																		  this.MoveUpButton,
																		  this.Add,
																		  this.PropertyGrid,
																		  this.Apply,
																		  this.Cancel,
																		  this.label1,
																		  this.OK,
																		  this.ListView,
																		  this.Remove,
																		  this.Prop_Label});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ColumnsEditorForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.ColumnsEditorForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		public ITypeDescriptorContext Context
		{
			get { return context; }
			set { context = value; }
		}

		public System.Web.UI.Design.ControlDesigner Designer
		{
			get { return designer; }
			set { designer = value; }
		}

		public ColumnsCollection Columns
		{
			get { return columns; }
			set { columns = value; }
		}

		/// <summary>
		/// Adds one item per column, with the index as item text and a display name as subitem.
		/// Each column is copied into a new object of the same kind, so PropertyGrid edits change
		/// only the copy. Image index is 1 for templated, 0 for bound plain and -1 (no image) for
		/// unbound plain columns.
		/// </summary>
		private void XlateColumnsToListItems(ColumnsCollection columns)
		{			
			for (int i = 0; i < columns.Count; i++)
			{				
				ListViewItem item = new ListViewItem(i.ToString());
				item.ImageIndex = 0;						
				UltraGridColumn column;
				if (columns[i] is TemplatedColumn)
				{
					item.ImageIndex = 1;
					column = new TemplatedColumn();
				}
				else 
				{
					column = new UltraGridColumn();
				}
				
				column.CopyFrom(columns[i]);
                column.setPrimaryCollection(columns);

				if(column.IsBound)
				{
					// Subitems use their own gray colors only when this is false, so only bound
					// columns show the name in GrayText; the others take the item's style.
					item.UseItemStyleForSubItems = false;
				}
				else if (!(column is TemplatedColumn))
				{
					item.ImageIndex = -1;
				}
				string s;
				// The name falls back from HeaderText to Key to the localized Column string plus
				// the index; a column at index 2 with neither set shows that string followed by "
				// 2".
				if (column.HeaderText != null && column.HeaderText.Length > 0) 
					s = column.HeaderText;				
				else if (column.Key != null && column.Key.Length > 0)
					s = column.Key;				
				else 
					s = SR.GetString("Column") + " " + i.ToString();
				
				item.SubItems.Add(s, Color.FromKnownColor(System.Drawing.KnownColor.GrayText), Color.FromKnownColor(System.Drawing.KnownColor.Window), this.ListView.Font);
				item.Tag = column;
				this.ListView.Items.Add(item);
			}
		}

		
		/// <summary>
		/// Builds a new collection on the same band from the Tag objects in current list order, so
		/// moves and removals decide the final column order. It then copies that collection into
		/// Columns.
		/// </summary>
		private void XlateListItemsToColumns(ColumnsCollection columns)
		{						
			ColumnsCollection newColumns = new ColumnsCollection();
			newColumns.setBand(columns.Band);
			for (int i = 0; i < this.ListView.Items.Count; i++)
			{									
				newColumns.Add((UltraGridColumn)this.ListView.Items[i].Tag);
			}
			this.Columns.CopyFrom(newColumns);						
		}

		private void ColumnsEditorForm_Load(object sender, System.EventArgs e)
		{
			string keyColPath = "Software\\Infragistics\\UltraWebGrid";
			
			// If the subkey is absent, the bounds set at design time stay; missing values fall
			// back to 100, 100, 350 and 200.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyColPath + "\\ColumnsEditor");
			
			if (rk != null)
			{
				this.Left = (int)rk.GetValue( "Left", 100);
				this.Top = (int)rk.GetValue( "Top", 100);
				this.Width = (int)rk.GetValue( "Width", 350);
				this.Height = (int)rk.GetValue( "Height", 200);					
			}

			// Read before any selection rewrites the label.
			propText = this.Prop_Label.Text;

			XlateColumnsToListItems(this.Columns);

			// Selecting the first item raises SelectedIndexChanged, which fills the PropertyGrid;
			// an empty list leaves the grid empty.
			if ( this.ListView.Items.Count > 0 )
			{
				this.ListView.Items[0].Focused = true;
				this.ListView.Items[0].Selected = true;
			}	
		}

		/// <summary>
		/// Takes the focused item's column, or else the last selected one, and returns when nothing
		/// is selected.
		/// </summary>
		private void ListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UltraGridColumn oColumn;

			if ( this.ListView.FocusedItem == null )
			{
				if ( this.ListView.SelectedItems.Count == 0 )
					return;	
				
				oColumn = (UltraGridColumn) this.ListView.SelectedItems[this.ListView.SelectedItems.Count - 1].Tag;									
			}
			else
			{
				oColumn = (UltraGridColumn)this.ListView.FocusedItem.Tag;									
			}
			// Setting Checked raises chkBoxTemplated_CheckedChanged, which returns at once because
			// the column's kind already matches.
			this.chkBoxTemplated.Enabled = true;
			if (oColumn is TemplatedColumn)
			{
				this.chkBoxTemplated.Checked = true;
			}
			else 
			{
				this.chkBoxTemplated.Checked = false;
			}			
			this.PropertyGrid.SelectedObject = oColumn;			
			this.Prop_Label.Text = oColumn.Key + " " + this.propText;
			
			bool formValid = true;						
			if ( oColumn == null )
			{
				formValid = false;
				
			}
		
			this.Remove.Enabled = formValid;

			// Up and Down buttons
			if ( this.ListView.SelectedItems.Count == 1 )
			{
				if ( !this.MoveUpButton.Enabled )
					this.MoveUpButton.Enabled = true;
				if ( !this.MoveDownButton.Enabled )
					this.MoveDownButton.Enabled = true;

				if ( this.MoveUpButton.Enabled && this.ListView.FocusedItem.Index == 0 )
					this.MoveUpButton.Enabled = false;				
				if ( this.MoveDownButton.Enabled && this.ListView.FocusedItem.Index == this.ListView.Items.Count - 1 )
					this.MoveDownButton.Enabled = false;
			}
			else
			{
				this.MoveUpButton.Enabled = false;
				this.MoveDownButton.Enabled = false;
			}
		}

		/// <summary>
		/// Apply stays disabled until the next edit. With a context, the grid's designer is reached
		/// either directly or through the band's Layout.Grid to drop its template editing verbs.
		/// </summary>
		private void Apply_Click(object sender, System.EventArgs e)
		{
			this.Apply.Enabled = false;
			XlateListItemsToColumns(this.Columns);
			if (this.Context != null) 
			{				
				this.Context.OnComponentChanged();
				if (this.Context.Instance is UltraWebGrid)
				{
					((UltraWebGrid)this.Context.Instance).gridDesigner.DisposeTemplateEditingVerbs();
				}
				else if (this.Context.Instance is UltraGridBand)
				{
					((UltraGridBand)this.Context.Instance).Layout.Grid.gridDesigner.DisposeTemplateEditingVerbs();
				}
			}
			else if (this.Designer != null)
			{
				this.Designer.UpdateDesignTimeHtml();
				// Need to refresh the template list.
				if (this.Designer is UltraGridDesigner)
				{					
					((UltraGridDesigner)this.Designer).DisposeTemplateEditingVerbs();
				}
			}
		}

		/// <summary>
		/// OK has DialogResult.OK, so the dialog closes after this applies the changes. Cancel has
		/// no handler, so unapplied edits never reach Columns.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			this.Apply_Click(null, null);
		}

		/// <summary>
		/// Keeps the name subitem in step with the load-time fallback. A Key change shows only
		/// while HeaderText is empty, and IsBound switches the text color and icon.
		/// </summary>
		private void PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.Apply.Enabled = true;
			if (this.ListView.FocusedItem == null)
				return;
			UltraGridColumn oColumn = (UltraGridColumn) this.ListView.FocusedItem.Tag;

			if ( e.ChangedItem.Label == "HeaderText" )
			{
				if ( ((string)e.ChangedItem.Value).Length > 0 )
				{
					
					this.ListView.FocusedItem.SubItems[1].Text = (string)e.ChangedItem.Value;
				}
				else
				{
					if (oColumn.Key != null && oColumn.Key.Length > 0)
					{
						this.ListView.FocusedItem.SubItems[1].Text = oColumn.Key;
					}
					else
					{
						this.ListView.FocusedItem.SubItems[1].Text = SR.GetString("Column") + " " + this.ListView.FocusedItem.Index.ToString();
					}
				}
			}
			
			if ( e.ChangedItem.Label == "Key" )
			{
				if ( oColumn.HeaderText == null || oColumn.HeaderText.Length == 0 )
				{
					if ( ((string)e.ChangedItem.Value).Length > 0 )
					{
						this.ListView.FocusedItem.SubItems[1].Text = (string)e.ChangedItem.Value;						
					}
					else
					{
						this.ListView.FocusedItem.SubItems[1].Text = SR.GetString("Column") + " " + this.ListView.FocusedItem.Index.ToString();						
					}
				}
			}
			else if (e.ChangedItem.Label == "IsBound")
			{
				if (oColumn.IsBound)
				{
					this.ListView.FocusedItem.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.GrayText);
					if (oColumn is TemplatedColumn)
					{
						this.ListView.FocusedItem.ImageIndex = 1;
					}
					else 
					{
						this.ListView.FocusedItem.ImageIndex = 0;
					}
				}
				else
				{
					this.ListView.FocusedItem.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
					if (!(oColumn is TemplatedColumn))
					{
						this.ListView.FocusedItem.ImageIndex = -1;
					}
				}
				this.ListView.Invalidate();
				this.ListView.Update();
			}
		}

		private void Add_Click(object sender, System.EventArgs e)
		{
			// The new plain column takes the collection's view-state tracking flag. With 4 items
			// it is numbered "4", named as Column 4 and made the only selection.
			UltraGridColumn oColumn = new UltraGridColumn(((System.Web.UI.IStateManager)this.Columns).IsTrackingViewState);
			oColumn.setPrimaryCollection(this.Columns);
			ListViewItem lvi = new ListViewItem(this.ListView.Items.Count.ToString());
			lvi.SubItems.Add(SR.GetString("Column") + " " + this.ListView.Items.Count.ToString());
			lvi.Tag = oColumn;
			this.ListView.Items.Add(lvi);
			
			this.ListView.SelectedItems.Clear();     
			lvi.Focused = true;
			lvi.Selected = true;
			this.Apply.Enabled = true;
		}

		/// <summary>
		/// The focused item's index, or else the last selected item's index, is remembered so a
		/// nearby item can be selected afterwards.
		/// </summary>
		private void Remove_Click(object sender, System.EventArgs e)
		{
			int indexToFocus = 0;

			if ( this.ListView.FocusedItem != null )
			{
				indexToFocus = this.ListView.Items.IndexOf ( this.ListView.FocusedItem );
			}
			else if ( this.ListView.SelectedItems.Count > 0 )
			{
				indexToFocus = this.ListView.Items.IndexOf( this.ListView.SelectedItems[this.ListView.SelectedItems.Count - 1] );
			}

			//  Ask user once
			bool bBoundColumnRemoveACK = false;
			bool bColumnsRemoved = false;
			for (int i = 0; i < this.ListView.SelectedItems.Count; i++)
			{
				UltraGridColumn oColumn = ( UltraGridColumn ) this.ListView.SelectedItems[i].Tag;
				
				if ( oColumn.IsBound )
				{					
					System.Windows.Forms.DialogResult dr = 
						MessageBox.Show(SR.GetString("ColumnRemoveRequest"),
						SR.GetString("MBUltraWebGrid"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Warning );
				
					if ( dr == DialogResult.Cancel )
						return;


					if ( dr == DialogResult.Yes )
					{	
						bBoundColumnRemoveACK = true;
					}					
					break;

				}
			}


			for (int i = 0; i < this.ListView.SelectedItems.Count; i++)
			{
				UltraGridColumn oColumn = ( UltraGridColumn ) this.ListView.SelectedItems[i].Tag;
				
				if ( !(oColumn.IsBound) || bBoundColumnRemoveACK)	
				{
	
					// Removing shrinks SelectedItems, so i is stepped back to look at the item
					// that moved into this slot.
					this.ListView.Items.Remove ( this.ListView.SelectedItems[i--] );
					//column marked for deletion
					bColumnsRemoved = true;
				}
			}

			this.ListView.SelectedItems.Clear();
				
			// Renumbers the remaining items so their text matches their position again.
			ReArrangeItems();

			// Clamps to the new end: removing index 4 of 5 items selects index 3. An empty list
			// gives -1, and nothing is selected.
			if( indexToFocus > this.ListView.Items.Count - 1)
				indexToFocus = this.ListView.Items.Count - 1;

			if  (indexToFocus >= 0 )
			{
				this.ListView.Items[indexToFocus].Focused = true;
				this.ListView.Items[indexToFocus].Selected = true;
			}
			if (bColumnsRemoved)
				this.Apply.Enabled=true;
		}

		/// <summary>
		/// Swaps the focused item with its upper neighbour by removing it and inserting it again.
		/// The item is then refocused and the list renumbered. Calling the selection handler
		/// updates the Up and Down buttons for the new position.
		/// </summary>
		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			ListViewItem currentItem = this.ListView.FocusedItem;
			int index = currentItem.Index;
			if (index == 0) 
				return;
			this.ListView.Items.Remove(currentItem);
			this.ListView.Items.Insert(index - 1, currentItem);
			currentItem.Focused = true;
			currentItem.Selected = true;
			ReArrangeItems();
			this.ListView_SelectedIndexChanged(null, null);
			this.Apply.Enabled = true;
		}

		/// <summary>
		/// Mirrors MoveUpButton_Click, but stops at the last index.
		/// </summary>
		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			ListViewItem currentItem = this.ListView.FocusedItem;
			int index = currentItem.Index;
			if (index == this.ListView.Items.Count - 1) 
				return;
			this.ListView.Items.Remove(currentItem);
			this.ListView.Items.Insert(index + 1, currentItem);
			currentItem.Focused = true;
			currentItem.Selected = true;
			ReArrangeItems();
			this.ListView_SelectedIndexChanged(null, null);
			this.Apply.Enabled = true;
		}

		/// <summary>
		/// Item text only shows the position; Apply uses the order of the items themselves.
		/// </summary>
		private void ReArrangeItems()
		{
			for (int i = 0; i < this.ListView.Items.Count; i++) 
			{
				this.ListView.Items[i].Text = i.ToString();
			}				
		}

		/// <summary>
		/// Replaces the working copy with a copy of the other kind, made through CopyFrom, and
		/// updates both the Tag and the PropertyGrid. The early return when the kind already
		/// matches stops loops when the selection handler sets Checked.
		/// </summary>
		private void chkBoxTemplated_CheckedChanged(object sender, System.EventArgs e)
		{
			ListViewItem currentItem = this.ListView.FocusedItem;
			if (currentItem == null)
				return;
			int index = currentItem.Index;
			if (index == -1) 
				return;
			UltraGridColumn oColumn = (UltraGridColumn) currentItem.Tag;
			if ((chkBoxTemplated.Checked && oColumn is TemplatedColumn) || (!chkBoxTemplated.Checked && !(oColumn is TemplatedColumn)))
				return;
			if (chkBoxTemplated.Checked)
			{
				TemplatedColumn tempCol = new TemplatedColumn();
				tempCol.CopyFrom(oColumn);
				currentItem.Tag = tempCol;
				this.PropertyGrid.SelectedObject = tempCol;
				currentItem.ImageIndex = 1;
			}
			else
			{
				UltraGridColumn column = new UltraGridColumn();
				column.CopyFrom(oColumn);
				currentItem.Tag = column;
				this.PropertyGrid.SelectedObject = column;
				// A plain column shows icon 0 when bound and no icon when unbound, the same as at
				// load.
				if (column.IsBound)
					currentItem.ImageIndex = 0;
				else
					currentItem.ImageIndex = -1;
			}			
			this.ListView.Invalidate();
			this.ListView.Update();			
		}
	}
	
}
