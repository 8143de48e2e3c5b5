using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class PropertyBuilder : System.Windows.Forms.Form
	{
		private IContainer components = null;

		/// <summary>
		/// The grid whose layout the dialog edits. Apply reports through its gridDesigner, which
		/// must be set (the designer sets it when it first draws the grid).
		/// </summary>
		private UltraWebGrid grid;

		/// <summary>
		/// The UltraGridColumns listed in lstSelCols, in list order.
		/// </summary>
		private ArrayList newColumns = new ArrayList();

		private TabControl tabControl1;
		private Panel General, Format, Data, Paging, Borders;
		private TreeView treeView1;
		private CheckBox chkHeader, chkFooter, chkExpandable, chkViewState, chkBold, chkItalic, chkStrike, chkUnder,
			chkAllowSort, chkAllowAddNew, chkAllowDel, chkAllowPaging, chkGroupBy, chkColVisible;
		private TextBox txtColWidth, txtRowHeight, txtIndent, txtImageDir, txtJavaName, txtFColor, txtBColor, txtFont,
			txtFontSize, txtHeaderTxt, txtFooterTxt, txtSize, txtNextPage, txtPrevPage, txtCellPad, txtCellSpace,
			txtBorderWidth, txtBordercolor;
		private ComboBox allowUpdateComboBox, cmbViewType, cbFormatAlign, allowUpdateComboBoxData, cbPagePos, cbPageMode,
			cbAlign, cbGridLines, cbWidthUnit;
		private ListBox lstAvailCols, lstSelCols;
		private GroupBox gbAppearance, gbColProp;
		private Label lblSelObj, lblColType;
		private Button OK, Cancel, Apply, btnForecolor, btnResetForecolor, btnBackcolor, btnResetBackcolor, btnFont,
			btnPickCol, btnDelCol, btnMoveUp, btnMoveDn, btnBordercolor, resetBorderColor;
		private ColorDialog ForecolorDiag, BackcolorDiag, borderColorDiag;
		private FontDialog FontDiag;

		/// <summary>
		/// Builds the dialog for a grid. The fields are filled from the grid when the form loads.
		/// </summary>
		public PropertyBuilder(UltraWebGrid grid)
		{
			InitializeComponent();
			this.grid = grid;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places a control on its parent at (x, y) with the given width and text.
		/// </summary>
		private static Control Place(Control parent, Control control, string text, int x, int y, int width)
		{
			control.Text = text;
			control.Location = new Point(x, y);
			control.Width = width;
			parent.Controls.Add(control);
			return control;
		}

		private static void Caption(Control parent, string text, int x, int y)
		{
			((Label)Place(parent, new Label(), text, x, y + 3, 0)).AutoSize = true;
		}

		/// <summary>
		/// A drop-down list whose items are listed in the given order, so that SelectedIndex is
		/// the item's position (for the enum combos, the enum value).
		/// </summary>
		private static ComboBox Combo(Control parent, int x, int y, params object[] items)
		{
			ComboBox combo = (ComboBox)Place(parent, new ComboBox(), null, x, y, 160);
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Items.AddRange(items);
			return combo;
		}

		private void InitializeComponent()
		{
			components = new Container();
			ForecolorDiag = new ColorDialog();
			BackcolorDiag = new ColorDialog();
			borderColorDiag = new ColorDialog();
			FontDiag = new FontDialog();
			components.Add(ForecolorDiag);
			components.Add(BackcolorDiag);
			components.Add(borderColorDiag);
			components.Add(FontDiag);

			// One tab per panel, in the order tabControl1_SelectedIndexChanged uses; the handler
			// shows only the selected tab's panel.
			tabControl1 = (TabControl)Place(this, new TabControl(), null, 8, 8, 524);
			tabControl1.Height = 368;
			General = new Panel();
			Format = new Panel();
			Data = new Panel();
			Paging = new Panel();
			Borders = new Panel();
			foreach (Panel panel in new Panel[] { General, Format, Data, Paging, Borders })
			{
				TabPage page = new TabPage();
				panel.Dock = DockStyle.Fill;
				panel.Visible = panel == General;
				page.Controls.Add(panel);
				tabControl1.TabPages.Add(page);
			}
			tabControl1.TabPages[0].Text = "General";
			tabControl1.TabPages[1].Text = "Format";
			tabControl1.TabPages[2].Text = "Data";
			tabControl1.TabPages[3].Text = "Paging";
			tabControl1.TabPages[4].Text = "Borders";

			// General
			chkHeader = (CheckBox)Place(General, new CheckBox(), "Show header", 8, 8, 200);
			chkFooter = (CheckBox)Place(General, new CheckBox(), "Show footer", 8, 32, 200);
			chkExpandable = (CheckBox)Place(General, new CheckBox(), "Expandable rows", 8, 56, 200);
			chkViewState = (CheckBox)Place(General, new CheckBox(), "Enable view state", 8, 80, 200);
			Caption(General, "Allow update:", 8, 110);
			// Indices as PropertyBuilder_Load sets them: 1 Yes, 2 RowTemplateOnly, 0 anything else.
			allowUpdateComboBox = Combo(General, 140, 110, "No", "Yes", "RowTemplateOnly");
			Caption(General, "View type:", 8, 138);
			cmbViewType = Combo(General, 140, 138, Enum.GetNames(typeof(ViewType)));
			Caption(General, "Column width:", 8, 166);
			txtColWidth = (TextBox)Place(General, new TextBox(), null, 140, 166, 160);
			Caption(General, "Row height:", 8, 194);
			txtRowHeight = (TextBox)Place(General, new TextBox(), null, 140, 194, 160);
			Caption(General, "Indentation:", 8, 222);
			txtIndent = (TextBox)Place(General, new TextBox(), null, 140, 222, 160);
			Caption(General, "Image directory:", 8, 250);
			txtImageDir = (TextBox)Place(General, new TextBox(), null, 140, 250, 340);
			Caption(General, "Script file name:", 8, 278);
			txtJavaName = (TextBox)Place(General, new TextBox(), null, 140, 278, 340);

			// Format: the tree's nodes hold the styles (see PropertyBuilder_Load); the group box
			// edits the selected one. Colours are set only through the dialogs and Reset buttons.
			treeView1 = (TreeView)Place(Format, new TreeView(), null, 8, 8, 160);
			treeView1.Height = 320;
			treeView1.HideSelection = false;
			lblSelObj = (Label)Place(Format, new Label(), null, 180, 8, 320);
			gbAppearance = (GroupBox)Place(Format, new GroupBox(), "Appearance", 180, 32, 320);
			gbAppearance.Height = 240;
			gbAppearance.Visible = false;
			Caption(gbAppearance, "Fore color:", 8, 20);
			txtFColor = (TextBox)Place(gbAppearance, new TextBox(), null, 110, 20, 100);
			txtFColor.ReadOnly = true;
			btnForecolor = (Button)Place(gbAppearance, new Button(), "...", 215, 19, 30);
			btnResetForecolor = (Button)Place(gbAppearance, new Button(), "Reset", 250, 19, 60);
			Caption(gbAppearance, "Back color:", 8, 48);
			txtBColor = (TextBox)Place(gbAppearance, new TextBox(), null, 110, 48, 100);
			txtBColor.ReadOnly = true;
			btnBackcolor = (Button)Place(gbAppearance, new Button(), "...", 215, 47, 30);
			btnResetBackcolor = (Button)Place(gbAppearance, new Button(), "Reset", 250, 47, 60);
			Caption(gbAppearance, "Font name:", 8, 76);
			txtFont = (TextBox)Place(gbAppearance, new TextBox(), null, 110, 76, 100);
			btnFont = (Button)Place(gbAppearance, new Button(), "...", 215, 75, 30);
			Caption(gbAppearance, "Font size:", 8, 104);
			txtFontSize = (TextBox)Place(gbAppearance, new TextBox(), null, 110, 104, 60);
			chkBold = (CheckBox)Place(gbAppearance, new CheckBox(), "Bold", 8, 132, 100);
			chkItalic = (CheckBox)Place(gbAppearance, new CheckBox(), "Italic", 120, 132, 100);
			chkStrike = (CheckBox)Place(gbAppearance, new CheckBox(), "Strikeout", 8, 156, 100);
			chkUnder = (CheckBox)Place(gbAppearance, new CheckBox(), "Underline", 120, 156, 100);
			Caption(gbAppearance, "Horizontal align:", 8, 186);
			// In HorizontalAlign order (NotSet, Left, Center, Right, Justify).
			cbFormatAlign = Combo(gbAppearance, 110, 186, Enum.GetNames(typeof(System.Web.UI.WebControls.HorizontalAlign)));
			cbFormatAlign.Enabled = false;

			// Data
			chkAllowSort = (CheckBox)Place(Data, new CheckBox(), "Allow sorting", 8, 8, 200);
			chkAllowAddNew = (CheckBox)Place(Data, new CheckBox(), "Allow adding rows", 8, 32, 200);
			chkAllowDel = (CheckBox)Place(Data, new CheckBox(), "Allow deleting rows", 8, 56, 200);
			Caption(Data, "Allow update:", 8, 82);
			allowUpdateComboBoxData = Combo(Data, 140, 82, "No", "Yes", "RowTemplateOnly");
			Caption(Data, "Available columns:", 8, 110);
			lstAvailCols = (ListBox)Place(Data, new ListBox(), null, 8, 132, 120);
			lstAvailCols.Height = 180;
			foreach (object type in Enum.GetValues(typeof(ColumnType)))
				lstAvailCols.Items.Add(type);
			lstAvailCols.SelectedIndex = 0;
			btnPickCol = (Button)Place(Data, new Button(), ">", 134, 160, 30);
			btnDelCol = (Button)Place(Data, new Button(), "<", 134, 190, 30);
			Caption(Data, "Selected columns:", 170, 110);
			lstSelCols = (ListBox)Place(Data, new ListBox(), null, 170, 132, 120);
			lstSelCols.Height = 180;
			btnMoveUp = (Button)Place(Data, new Button(), "Up", 296, 160, 50);
			btnMoveDn = (Button)Place(Data, new Button(), "Down", 296, 190, 50);
			gbColProp = (GroupBox)Place(Data, new GroupBox(), "Column", 352, 110, 160);
			gbColProp.Height = 200;
			gbColProp.Visible = false;
			lblColType = (Label)Place(gbColProp, new Label(), null, 8, 20, 144);
			Place(gbColProp, new Label(), "Header text:", 8, 44, 144);
			txtHeaderTxt = (TextBox)Place(gbColProp, new TextBox(), null, 8, 64, 144);
			Place(gbColProp, new Label(), "Footer text:", 8, 92, 144);
			txtFooterTxt = (TextBox)Place(gbColProp, new TextBox(), null, 8, 112, 144);
			chkGroupBy = (CheckBox)Place(gbColProp, new CheckBox(), "Group by", 8, 140, 144);
			chkColVisible = (CheckBox)Place(gbColProp, new CheckBox(), "Visible", 8, 164, 144);

			// Paging
			chkAllowPaging = (CheckBox)Place(Paging, new CheckBox(), "Allow paging", 8, 8, 200);
			Caption(Paging, "Page size:", 8, 36);
			txtSize = (TextBox)Place(Paging, new TextBox(), null, 140, 36, 160);
			Caption(Paging, "Pager position:", 8, 64);
			cbPagePos = Combo(Paging, 140, 64, Enum.GetNames(typeof(PagerAppearance)));
			Caption(Paging, "Pager mode:", 8, 92);
			cbPageMode = Combo(Paging, 140, 92, Enum.GetNames(typeof(PagerStyleMode)));
			Caption(Paging, "Alignment:", 8, 120);
			cbAlign = Combo(Paging, 140, 120, Enum.GetNames(typeof(PagerAlignment)));
			Caption(Paging, "Next page text:", 8, 148);
			txtNextPage = (TextBox)Place(Paging, new TextBox(), null, 140, 148, 160);
			Caption(Paging, "Previous page text:", 8, 176);
			txtPrevPage = (TextBox)Place(Paging, new TextBox(), null, 140, 176, 160);

			// Borders
			Caption(Borders, "Cell padding:", 8, 8);
			txtCellPad = (TextBox)Place(Borders, new TextBox(), null, 140, 8, 60);
			Caption(Borders, "Cell spacing:", 8, 36);
			txtCellSpace = (TextBox)Place(Borders, new TextBox(), null, 140, 36, 60);
			Caption(Borders, "Grid lines:", 8, 64);
			cbGridLines = Combo(Borders, 140, 64, Enum.GetNames(typeof(UltraGridLines)));
			Caption(Borders, "Border width:", 8, 92);
			txtBorderWidth = (TextBox)Place(Borders, new TextBox(), null, 140, 92, 60);
			// Unit suffixes that Unit.Parse reads; PropertyBuilder_Load writes these texts.
			cbWidthUnit = Combo(Borders, 206, 92, "px", "pt", "pc", "in", "mm", "cm", "em", "ex");
			cbWidthUnit.Width = 60;
			cbWidthUnit.SelectedIndex = 0;
			Caption(Borders, "Border color:", 8, 120);
			txtBordercolor = (TextBox)Place(Borders, new TextBox(), null, 140, 120, 100);
			txtBordercolor.ReadOnly = true;
			btnBordercolor = (Button)Place(Borders, new Button(), "...", 245, 119, 30);
			resetBorderColor = (Button)Place(Borders, new Button(), "Reset", 280, 119, 60);

			OK = (Button)Place(this, new Button(), "OK", 296, 384, 75);
			Cancel = (Button)Place(this, new Button(), "Cancel", 376, 384, 75);
			Apply = (Button)Place(this, new Button(), "Apply", 456, 384, 75);
			Apply.Enabled = false;

			// Handlers
			Load += new EventHandler(PropertyBuilder_Load);
			tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
			OK.Click += new EventHandler(OK_Click);
			Cancel.Click += new EventHandler(Cancel_Click);
			Apply.Click += new EventHandler(Apply_Click);

			EventHandler changed = new EventHandler(ValueChanged);
			foreach (CheckBox check in new CheckBox[] { chkHeader, chkFooter, chkExpandable, chkViewState, chkAllowSort, chkAllowAddNew, chkAllowDel })
				check.CheckedChanged += changed;
			foreach (TextBox text in new TextBox[] { txtColWidth, txtRowHeight, txtIndent, txtImageDir, txtJavaName, txtSize, txtNextPage, txtPrevPage, txtCellPad, txtCellSpace, txtBorderWidth })
				text.TextChanged += changed;
			foreach (ComboBox combo in new ComboBox[] { cmbViewType, cbPagePos, cbPageMode, cbAlign, cbGridLines, cbWidthUnit })
				combo.SelectedIndexChanged += changed;
			allowUpdateComboBox.SelectedIndexChanged += new EventHandler(allowUpdateComboBox_SelectedIndexChanged);
			allowUpdateComboBoxData.SelectedIndexChanged += new EventHandler(allowUpdateComboBoxData_SelectedIndexChanged);

			treeView1.BeforeSelect += new TreeViewCancelEventHandler(treeView1_BeforeSelect);
			treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
			treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
			btnForecolor.Click += new EventHandler(btnForecolor_Click);
			btnResetForecolor.Click += new EventHandler(btnResetForecolor_Click);
			btnBackcolor.Click += new EventHandler(btnBackcolor_Click);
			btnResetBackcolor.Click += new EventHandler(btnResetBackcolor_Click);
			btnFont.Click += new EventHandler(btnFont_Click);
			txtFont.TextChanged += new EventHandler(txtFont_TextChanged);
			txtFontSize.TextChanged += new EventHandler(txtFontSize_TextChanged);
			chkBold.CheckedChanged += new EventHandler(chkBold_CheckedChanged);
			chkItalic.CheckedChanged += new EventHandler(chkItalic_CheckedChanged);
			chkStrike.CheckedChanged += new EventHandler(chkStrike_CheckedChanged);
			chkUnder.CheckedChanged += new EventHandler(chkUnder_CheckedChanged);
			cbFormatAlign.SelectedIndexChanged += new EventHandler(cbFormatAlign_SelectedIndexChanged);

			lstAvailCols.DoubleClick += new EventHandler(lstAvailCols_DoubleClick);
			btnPickCol.Click += new EventHandler(btnPickCol_Click);
			btnDelCol.Click += new EventHandler(btnDelCol_Click);
			btnMoveUp.Click += new EventHandler(btnMoveUp_Click);
			btnMoveDn.Click += new EventHandler(btnMoveDn_Click);
			lstSelCols.SelectedIndexChanged += new EventHandler(lstSelCols_SelectedIndexChanged);
			txtHeaderTxt.TextChanged += new EventHandler(txtHeaderTxt_TextChanged);
			txtFooterTxt.TextChanged += new EventHandler(txtFooterTxt_TextChanged);
			chkGroupBy.CheckedChanged += new EventHandler(chkGroupBy_CheckedChanged);
			chkColVisible.CheckedChanged += new EventHandler(chkColVisible_CheckedChanged);

			chkAllowPaging.CheckedChanged += new EventHandler(chkAllowPaging_CheckedChanged);

			// Both cell boxes take digits only and fall back to 0 on leaving.
			txtCellPad.KeyPress += new KeyPressEventHandler(txtCellPad_KeyPress);
			txtCellSpace.KeyPress += new KeyPressEventHandler(txtCellPad_KeyPress);
			txtCellPad.Leave += new EventHandler(txtCellPad_Leave);
			txtCellSpace.Leave += new EventHandler(txtCellSpace_Leave);
			btnBordercolor.Click += new EventHandler(btnBordercolor_Click);
			resetBorderColor.Click += new EventHandler(resetBorderColor_Click);

			AcceptButton = OK;
			CancelButton = Cancel;
			ClientSize = new Size(540, 416);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = SR.GetString("PropertyBuilder");
		}
	}
}
