/*
 * Backs a WinForms property dialog for an UltraWebGrid. On load it builds a tree of style
 * categories, fills the dialog's controls from the grid's `lo` settings, and stores a
 * `GridItemStyle` copy of the matching grid style in each selectable node's Tag. The formatting
 * handlers then write into whichever copy hangs on the selected node and report the edit through
 * `ValueChanged`. Keyboard handling steers selection around the unselectable Items group node, and
 * the Leave handlers normalize numeric text boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebGrid;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class PropertyBuilder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mutable record of a name, address, age and salary; the constructor sets all four.
		/// </summary>
		private class Person
		{
			public Person(string name, string address, int age, float salary)
			{
				this.name = name;
				this.address = address;
				this.age = age;
				this.salary = salary;
			}
			private string name = "";
			public string Name
			{
				set{ name = value; }
				get{ return name; }
			}
		
			private string address = "";
			public string Address
			{
				set{ address = value; }
				get{ return address; }
			}
		
			private int age = 0;
			public int Age
			{
				set{ age = value; }
				get{ return age; }
			}
		
			private float salary = 0;
			public float Salary
			{
				set{ salary = value; }
				get{ return salary; }
			}
		}
		
		/// <summary>
		/// Nodes are added before any Tag is assigned so that the fixed indices exist: 0 Frame, 1
		/// Header, 2 Footer, 3 Pager, 4 Items, and under Items 0 Normal, 1 Alternating, 2 Selected,
		/// 3 Edit Mode. Each style is copied with `CopyFrom` into a new object, so edits made in
		/// the dialog change these copies, not `grid.lo`'s styles.
		/// </summary>
		private void PropertyBuilder_Load(object sender, System.EventArgs e)
		{
			treeView1.Nodes.Add(SR.GetString("PBTreeFrame"));
			treeView1.Nodes.Add(SR.GetString("PBTreeHeader"));
			treeView1.Nodes.Add(SR.GetString("PBTreeFooter"));
			treeView1.Nodes.Add(SR.GetString("PBTreePager"));
			treeView1.Nodes.Add(SR.GetString("PBTreeItems"));
			treeView1.Nodes[4].Nodes.Add(SR.GetString("PBTreeItemsNormal"));
			treeView1.Nodes[4].Nodes.Add(SR.GetString("PBTreeItemsAlternating"));
			treeView1.Nodes[4].Nodes.Add(SR.GetString("PBTreeItemsSelected"));
			treeView1.Nodes[4].Nodes.Add(SR.GetString("PBTreeItemsEditMode"));

			chkHeader.Checked = grid.lo.ColHeadersVisibleDefault == ShowMarginInfo.Yes;
			chkFooter.Checked = grid.lo.ColFootersVisibleDefault == ShowMarginInfo.Yes;
			// Maps `AllowUpdate` to a combo index: Yes gives 1, RowTemplateOnly gives 2, and any
			// other value gives 0. The same mapping fills `allowUpdateComboBoxData` further down.
			allowUpdateComboBox.SelectedIndex = grid.lo.AllowUpdateDefault == AllowUpdate.Yes?1:
				grid.lo.AllowUpdateDefault == AllowUpdate.RowTemplateOnly?2:0;
			chkExpandable.Checked = grid.lo.ExpandableDefault != Expandable.No;
			chkViewState.Checked = grid.EnableViewState;
			// The enum is cast straight to an index, so the combo's items must be listed in the
			// enum's order; the pager and grid-lines combos below rely on the same rule.
			cmbViewType.SelectedIndex = (int)grid.lo.ViewType; 
			txtColWidth.Text = grid.lo.ColWidthDefault.ToString();
			txtRowHeight.Text = grid.lo.RowHeightDefault.ToString(); 
			txtIndent.Text = grid.lo.IndentationDefault.ToString();
			txtImageDir.Text = grid.lo.ImageUrls.ImageDirectory;
			txtJavaName.Text = grid.lo.JavaScriptFileName;

			GridItemStyle frameStyle = new GridItemStyle();
			frameStyle.CopyFrom(grid.lo.FrameStyle);
			treeView1.Nodes[0].Tag = frameStyle;

			GridItemStyle headerStyle = new GridItemStyle(); 
			headerStyle.CopyFrom(grid.lo.HeaderStyleDefault);
			treeView1.Nodes[1].Tag = headerStyle;

			GridItemStyle footerStyle = new GridItemStyle(); 
			footerStyle.CopyFrom(grid.lo.FooterStyleDefault);
			treeView1.Nodes[2].Tag = footerStyle;

			GridItemStyle pagerStyle = new GridItemStyle();
			pagerStyle.CopyFrom(grid.lo.Pager.Style);
			treeView1.Nodes[3].Tag = pagerStyle;

			GridItemStyle rowStyle = new GridItemStyle();
			rowStyle.CopyFrom(grid.lo.RowStyleDefault);
			treeView1.Nodes[4].Nodes[0].Tag = rowStyle;

			GridItemStyle rowAltStyle = new GridItemStyle();
            rowAltStyle.CopyFrom(grid.lo.RowAlternateStyleDefault);
			treeView1.Nodes[4].Nodes[1].Tag = rowAltStyle;

			GridItemStyle rowSelStyle = new GridItemStyle(); 
			rowSelStyle.CopyFrom(grid.lo.SelectedRowStyleDefault);
			treeView1.Nodes[4].Nodes[2].Tag = rowSelStyle;

			GridItemStyle rowEditStyle = new GridItemStyle(); 
			rowEditStyle.CopyFrom(grid.lo.EditCellStyleDefault);
			treeView1.Nodes[4].Nodes[3].Tag = rowEditStyle;

			// Selects the frame node and then calls the AfterSelect handler directly with null
			// sender and args, so that handler must not depend on them.
			treeView1.SelectedNode = treeView1.Nodes[0];
			treeView1_AfterSelect(null,null);

			chkAllowSort.Checked = grid.lo.AllowSortingDefault == AllowSorting.Yes;
			chkAllowAddNew.Checked = grid.lo.AllowAddNewDefault == AllowAddNew.Yes;
			chkAllowDel.Checked = grid.lo.AllowDeleteDefault == AllowDelete.Yes;
			allowUpdateComboBoxData.SelectedIndex = grid.lo.AllowUpdateDefault == AllowUpdate.Yes ? 1 :
				grid.lo.AllowUpdateDefault == AllowUpdate.RowTemplateOnly ? 2 : 0;

			chkAllowPaging.Checked = grid.lo.Pager.AllowPaging;
			txtSize.Text = grid.lo.Pager.PageSize.ToString(); 
			cbPagePos.SelectedIndex = (int)grid.lo.Pager.PagerAppearance;
			cbPageMode.SelectedIndex = (int)grid.lo.Pager.StyleMode; 
			cbAlign.SelectedIndex = (int)grid.lo.Pager.Alignment;
			txtNextPage.Text = grid.lo.Pager.NextText;
			txtPrevPage.Text = grid.lo.Pager.PrevText;
			// Called directly with null arguments so the paging controls take the state matching
			// the loaded `AllowPaging` value.
			chkAllowPaging_CheckedChanged(null,null);

			txtCellPad.Text = grid.lo.CellPaddingDefault.ToString();
			txtCellSpace.Text = grid.lo.CellSpacingDefault.ToString();
			cbGridLines.SelectedIndex = (int)grid.lo.GridLinesDefault;

			// The width is truncated to an int, so 1.5px shows as "1". Percentage leaves the unit
			// box as it was. Any type without a case uses its lowercased enum name, for example
			// `UnitType.Em` gives "em".
			txtBorderWidth.Text = ((int)grid.lo.RowStyleDefault.BorderWidth.Value).ToString();
			switch (grid.lo.RowStyleDefault.BorderWidth.Type)
			{
				case UnitType.Pixel:
					cbWidthUnit.Text = "px";
					break;
				case UnitType.Point:
					cbWidthUnit.Text = "pt";
					break;
				case UnitType.Pica:
					cbWidthUnit.Text = "pc";
					break;
				case UnitType.Inch:
					cbWidthUnit.Text = "in";
					break;
				case UnitType.Percentage:
					break;
				default:
					cbWidthUnit.Text = grid.lo.RowStyleDefault.BorderWidth.Type.ToString().ToLower(CultureInfo.CurrentCulture);
					break;
			}
			// Shown as "R,G,B" with alpha dropped, so pure red becomes "255,0,0". Empty or
			// Transparent gives an empty box.
			txtBordercolor.Text = (grid.lo.RowStyleDefault.BorderColor != Color.Empty && 
				grid.lo.RowStyleDefault.BorderColor != Color.Transparent)?
				grid.lo.RowStyleDefault.BorderColor.R.ToString() + "," +
				grid.lo.RowStyleDefault.BorderColor.G.ToString() + "," +
				grid.lo.RowStyleDefault.BorderColor.B.ToString() : "";
			// Disabled last, after all the control assignments above, because those assignments
			// can raise change events that run through `ValueChanged`.
			Apply.Enabled = false; 
		}

		/// <summary>
		/// Acts only when the box has text. Unlike the fore and back color resets, it touches no
		/// style object; the border color is held here only in the text box.
		/// </summary>
		private void resetBorderColor_Click(object sender, System.EventArgs e)
		{
			if (txtBordercolor.Text != null && txtBordercolor.Text.Length > 0)
			{
				txtBordercolor.Text = "";
				ValueChanged(sender, e); 
			} 
		 
		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// The Items group node is matched by its localized text and never gets a Tag. Blocking
			// it keeps the handlers that cast `SelectedNode.Tag` working on one of its four
			// children.
			if (e.Node.Text == SR.GetString("PBTreeItems"))
				e.Cancel = true;
		}

		private void btnResetForecolor_Click(object sender, System.EventArgs e)
		{
			// Clears the color to `Color.Empty` on the selected node's style copy, and only when
			// the box currently has text.
			if (txtFColor.Text != null && txtFColor.Text.Length > 0)
			{
				GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
				txtFColor.Text = "";
				gridStyle.ForeColor = Color.Empty;
				ValueChanged(sender, e); 
			} 
		}

		private void btnResetBackcolor_Click(object sender, System.EventArgs e)
		{
			if (txtBColor.Text != null && txtBColor.Text.Length > 0)
			{
				GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
				txtBColor.Text = "";
				gridStyle.BackColor = Color.Empty;
				ValueChanged(sender, e); 
			} 
		}

		/// <summary>
		/// Each edit goes to the style copy of whichever node is selected, so switching nodes
		/// switches the target of every format control.
		/// </summary>
		private void txtFont_TextChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			gridStyle.Font.Name = txtFont.Text;
			ValueChanged(sender, e); 
		}

		/// <summary>
		/// Text that `FontUnit` cannot parse, such as "abc" or a half-typed value, returns early.
		/// The previous size stays in place and `ValueChanged` is not called.
		/// </summary>
		private void txtFontSize_TextChanged(object sender, System.EventArgs e)
		{
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			try
			{
				gridStyle.Font.Size = new FontUnit(txtFontSize.Text);
			}
			catch (System.FormatException)
			{
				return;
			}
			catch (System.ArgumentException)
			{
				return;
			}
			ValueChanged(sender, e); 
		}

		private void chkBold_CheckedChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			gridStyle.Font.Bold = chkBold.Checked;
			ValueChanged(sender, e); 
		}

		private void chkItalic_CheckedChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			gridStyle.Font.Italic = chkItalic.Checked;
			ValueChanged(sender, e); 
		}

		private void chkStrike_CheckedChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			gridStyle.Font.Strikeout = chkStrike.Checked;
			ValueChanged(sender, e); 
		}

		private void chkUnder_CheckedChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			gridStyle.Font.Underline = chkUnder.Checked;
			ValueChanged(sender, e); 
		}

		private void cbFormatAlign_SelectedIndexChanged(object sender, System.EventArgs e)
		{ 
			GridItemStyle gridStyle = (GridItemStyle) treeView1.SelectedNode.Tag; 
			// The index is cast to `HorizontalAlign`, so the combo must follow that enum's order:
			// NotSet, Left, Center, Right, Justify.
			gridStyle.HorizontalAlign = (HorizontalAlign)cbFormatAlign.SelectedIndex;
			ValueChanged(sender, e); 
		}

		/// <summary>
		/// Down on Pager expands Items and selects its first child, skipping the Items node itself.
		/// Up on Normal selects `Nodes[Count - 2]`; with five top-level nodes that is index 3,
		/// Pager. PageDown and End jump to the last child of Items (Edit Mode). Home, Left and
		/// Right fall through to default handling.
		/// </summary>
		private void treeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case	Keys.Down:
					if (treeView1.SelectedNode.Text == SR.GetString("PBTreePager"))
					{ 	
	 					System.Windows.Forms.TreeNode node = treeView1.Nodes[ treeView1.Nodes.Count - 1];
						node.Expand();
						treeView1.SelectedNode=node.Nodes[0];
						e.Handled = true; 
					}
					break;
				case	Keys.Up: 
					if (treeView1.SelectedNode.Text == SR.GetString("PBTreeItemsNormal"))
					{ 
						System.Windows.Forms.TreeNode node = treeView1.Nodes[ treeView1.Nodes.Count - 2];  
						treeView1.SelectedNode = node;
						e.Handled = true; 
					}
					break;
				case	Keys.PageDown:
				case	Keys.End: 
					System.Windows.Forms.TreeNode node1 = treeView1.Nodes[treeView1.Nodes.Count - 1]; 
					node1.Expand();  
					treeView1.SelectedNode=node1.Nodes[node1.Nodes.Count - 1];
					e.Handled = true; 
					break;
				case	Keys.Home:
				case	Keys.Left:
				case	Keys.Right: 
					break;
			}
		}

		/// <summary>
		/// Keeps the two update combos in step. Setting the other combo to an equal index raises no
		/// further change event, so the pair does not loop back and forth.
		/// </summary>
		private void allowUpdateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
 			allowUpdateComboBoxData.SelectedIndex = allowUpdateComboBox.SelectedIndex;
			ValueChanged(sender, e); 
		}

		private void allowUpdateComboBoxData_SelectedIndexChanged(object sender, System.EventArgs e)
		{ 
			allowUpdateComboBox.SelectedIndex = allowUpdateComboBoxData.SelectedIndex;
			ValueChanged(sender, e); 
		}

		/// <summary>
		/// Runs on focus loss and rewrites the box as a plain integer. `Int32.Parse` accepts
		/// surrounding whitespace, so " 7 " becomes "7". Non-numeric or out-of-range text, such as
		/// "12a" or "99999999999", becomes "0". `ValueChanged` is not called here.
		/// </summary>
		private void txtCellPad_Leave(object sender, System.EventArgs e)
		{
 			int val = 0;
			try
			{
				val = System.Int32.Parse(txtCellPad.Text);
			}
			catch (System.FormatException)
			{
				val = 0;
			}
			catch (System.OverflowException )
			{
				val = 0;
			}
			txtCellPad.Text = val.ToString();
		}

		/// <summary>
		/// Same normalization as cell padding: non-numeric or overflowing text becomes "0".
		/// </summary>
		private void txtCellSpace_Leave(object sender, System.EventArgs e)
		{
			int val = 0;
			try
			{
				val = System.Int32.Parse(txtCellSpace.Text);
			}
			catch (System.FormatException)
			{
				val = 0;
			}
			catch (System.OverflowException )
			{
				val = 0;
			}
			txtCellSpace.Text = val.ToString();
		}
	}
}
