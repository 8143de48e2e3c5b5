/*
 * Runs a design-time property dialog that edits a web grid's layout and pushes the values back to
 * the grid. Changing the tab shows one of five panels. Edits call ValueChanged, which enables the
 * Apply button, and Apply_Click copies every control's value into grid.lo and the grid, refreshes
 * the designer, then disables Apply again. Styles are GridItemStyle objects kept in the tree
 * nodes' Tag fields, and the colour and font buttons change the selected node's style directly.
 * The newColumns list holds the same columns in the same order as lstSelCols, and each reorder or
 * removal rebuilds the list box from it.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;

#endregion Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class PropertyBuilder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows only the panel whose position matches the tab index 0 to 4 and hides the other
		/// four; any other index leaves every panel as it was.
		/// </summary>
		internal void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabControl1.SelectedIndex == 0)
			{
				General.Visible = true; 
				Format.Visible = false; 
				Data.Visible = false;
				Paging.Visible = false;
				Borders.Visible = false; 		
			}
			else if(tabControl1.SelectedIndex == 1)
			{
				General.Visible = false; 
				Format.Visible = true; 
				Data.Visible = false;
				Paging.Visible = false;
				Borders.Visible = false; 			
			}
			else if (tabControl1.SelectedIndex == 2)
			{
				General.Visible = false; 
				Format.Visible = false; 
				Data.Visible = true;
				Paging.Visible = false;
				Borders.Visible = false; 
			
			}
			else if(tabControl1.SelectedIndex == 3)
			{
				General.Visible = false; 
				Format.Visible = false; 
				Data.Visible = false;
				Paging.Visible = true;
				Borders.Visible = false; 			
			}
			else if(tabControl1.SelectedIndex == 4)
			{
				General.Visible = false; 
				Format.Visible = false; 
				Data.Visible = false;
				Paging.Visible = false;
				Borders.Visible = true; 
			
			}
		}
		

		/// <summary>
		/// Closes without calling Apply_Click, so control values not yet applied are never copied
		/// to the grid.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Enables or disables all six pager fields together, so they can only be edited while
		/// paging is on, and then marks the form as changed.
		/// </summary>
		private void chkAllowPaging_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!chkAllowPaging.Checked)
			{
				txtSize.Enabled = false;
				cbPagePos.Enabled = false;
				cbPageMode.Enabled = false;
				cbAlign.Enabled = false;
				txtNextPage.Enabled = false;
				txtPrevPage.Enabled = false;
			}
			else
			{
				txtSize.Enabled = true;
				cbPagePos.Enabled = true;
				cbPageMode.Enabled = true;
				cbAlign.Enabled = true;
				txtNextPage.Enabled = true;
				txtPrevPage.Enabled = true;
			}
			ValueChanged(sender, e);
		}

		/// <summary>
		/// Apply_Click does nothing while the Apply button is disabled, so OK with no edits since
		/// the last apply just closes the dialog.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			Apply_Click(null, null);
			Close();
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			// Apply.Enabled is the only change flag: ValueChanged sets it and the end of this
			// block clears it.
			if (Apply.Enabled)
			{
				grid.lo.ColHeadersVisibleDefault = chkHeader.Checked ? ShowMarginInfo.Yes : ShowMarginInfo.No;
				grid.lo.ColFootersVisibleDefault = chkFooter.Checked ? ShowMarginInfo.Yes : ShowMarginInfo.No;
				grid.lo.AllowUpdateDefault = allowUpdateComboBox.SelectedIndex == 1 ? AllowUpdate.Yes : allowUpdateComboBox.SelectedIndex == 2 ? AllowUpdate.RowTemplateOnly : AllowUpdate.No;
				grid.lo.ExpandableDefault = chkExpandable.Checked ? Expandable.Yes : Expandable.No;
				grid.EnableViewState = chkViewState.Checked;
				// The cast uses the selected index as the enum value, so the combo's item order
				// must match the ViewType order.
				grid.lo.ViewType = (ViewType)cmbViewType.SelectedIndex;

				// Empty text clears the default width. Otherwise the Unit constructor parses text
				// such as "100px", and it throws on text it cannot parse, which stops the apply
				// with earlier settings already assigned.
				if (txtColWidth.Text == null || txtColWidth.Text.Length == 0)
				{
					grid.lo.ColWidthDefault = Unit.Empty;
				}
				else
				{
					grid.lo.ColWidthDefault = new Unit(txtColWidth.Text);
				}

				if (txtRowHeight.Text == null || txtRowHeight.Text.Length == 0)
				{
					grid.lo.RowHeightDefault = Unit.Empty;
				}
				else
				{
					grid.lo.RowHeightDefault = new Unit(txtRowHeight.Text);
				}

				// Empty text falls back to an indentation of 22; otherwise "30" gives 30.
				if (txtIndent.Text == null || txtIndent.Text.Length == 0)
				{
					grid.lo.IndentationDefault = 22;
				}
				else
				{
					grid.lo.IndentationDefault = Convert.ToInt32(txtIndent.Text);
				}

				grid.lo.ImageUrls.ImageDirectory = txtImageDir.Text;
				grid.lo.JavaScriptFileName = txtJavaName.Text;

				// Styles are read by fixed tree position: top nodes 0 to 3 are frame, header,
				// footer and pager, and node 4's children 0 to 3 are row, alternate row, selected
				// row and edit cell. Reordering the tree would assign the wrong styles.
				grid.lo.FrameStyle = (GridItemStyle)treeView1.Nodes[0].Tag;
				grid.lo.HeaderStyleDefault = (GridItemStyle)treeView1.Nodes[1].Tag;
				grid.lo.FooterStyleDefault = (GridItemStyle)treeView1.Nodes[2].Tag;
				grid.lo.Pager.Style = (GridItemStyle)treeView1.Nodes[3].Tag;
				grid.lo.RowStyleDefault = (GridItemStyle)treeView1.Nodes[4].Nodes[0].Tag;
				grid.lo.RowAlternateStyleDefault = (GridItemStyle)treeView1.Nodes[4].Nodes[1].Tag;
				grid.lo.SelectedRowStyleDefault = (GridItemStyle)treeView1.Nodes[4].Nodes[2].Tag;
				grid.lo.EditCellStyleDefault = (GridItemStyle)treeView1.Nodes[4].Nodes[3].Tag;

				grid.lo.AllowSortingDefault = chkAllowSort.Checked ? AllowSorting.Yes : AllowSorting.No;
				grid.lo.AllowAddNewDefault = chkAllowAddNew.Checked ? AllowAddNew.Yes : AllowAddNew.No;
				grid.lo.AllowDeleteDefault = chkAllowDel.Checked ? AllowDelete.Yes : AllowDelete.No;
				grid.lo.AllowUpdateDefault = allowUpdateComboBoxData.SelectedIndex == 1 ? AllowUpdate.Yes : allowUpdateComboBoxData.SelectedIndex == 2 ? AllowUpdate.RowTemplateOnly : AllowUpdate.No;

				if (chkAllowPaging.Checked)
					grid.lo.Pager.AllowPaging = true;
				else
					grid.lo.Pager.AllowPaging = false;

				// The page size text must be a whole number within Int16 range; for example "20"
				// gives 20, and other text throws.
				grid.lo.Pager.PageSize = Convert.ToInt16(txtSize.Text);
				// The pager combos and the grid-lines combo are cast from their indexes, so each
				// item order must follow its enum.
				grid.lo.Pager.PagerAppearance = (PagerAppearance)cbPagePos.SelectedIndex;
				grid.lo.Pager.StyleMode = (PagerStyleMode)cbPageMode.SelectedIndex;
				grid.lo.Pager.Alignment = (PagerAlignment)cbAlign.SelectedIndex;
				grid.lo.Pager.NextText = txtNextPage.Text;
				grid.lo.Pager.PrevText = txtPrevPage.Text;

				grid.lo.GridLinesDefault = (UltraGridLines)cbGridLines.SelectedIndex;
				// The width is the number text joined to the unit combo's text, so "2" and "px"
				// parse as "2px". It is set on the row style object assigned from the tree a few
				// lines above.
				if (txtBorderWidth.Text == null || txtBorderWidth.Text.Length == 0)
					grid.lo.RowStyleDefault.BorderWidth = Unit.Empty;
				else
					grid.lo.RowStyleDefault.BorderWidth = Unit.Parse(txtBorderWidth.Text + cbWidthUnit.Text);

				int red;
				int green;
				int blue;
				string[] colorStrings = null;
				// Border colour text is "R,G,B", for example "255,0,0" for red. Fewer than three
				// parts or a part outside 0 to 255 throws. A colour set on a row style whose
				// border style is NotSet also switches it to Solid so the border can show.
				if (txtBordercolor.Text != null && txtBordercolor.Text.Length > 0)
				{
					colorStrings = (txtBordercolor.Text).Split(new char[]{','});
				}
				if (colorStrings != null)
				{
					red = Convert.ToInt16(colorStrings[0]);
					green = Convert.ToInt16(colorStrings[1]);
					blue = Convert.ToInt16(colorStrings[2]);
					grid.lo.RowStyleDefault.BorderColor = System.Drawing.Color.FromArgb(red, green, blue);
					if (grid.lo.RowStyleDefault.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)
						grid.lo.RowStyleDefault.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
				}
				else
				{
					grid.lo.RowStyleDefault.BorderColor = System.Drawing.Color.Empty;
				}

				// Padding and spacing are set only for non-empty text, so a cleared field leaves
				// the grid's current value. txtCellPad_KeyPress limits typed input to digits.
				if (txtCellPad.Text != null && txtCellPad.Text.Length > 0)
				{
					grid.CellPadding = int.Parse(txtCellPad.Text);
				}
				if (txtCellSpace.Text != null && txtCellSpace.Text.Length > 0)
				{
					grid.CellSpacing = int.Parse(txtCellSpace.Text);
				}

				//Update changes
				if (grid != null)
				{
					grid.gridDesigner.UpdateDesignTimeHtml();
					grid.gridDesigner.RaiseComponentChanged();						
				}
	
				// Disarming Apply keeps OK or a second Apply from copying everything again until
				// another edit calls ValueChanged.
				Apply.Enabled = false;
			}
		}

		/// <summary>
		/// Assumes a tree node is selected. The dialog opens on that style's current colour, and on
		/// OK the colour is written both to the text box and straight to the style object.
		/// </summary>
		private void btnForecolor_Click(object sender, System.EventArgs e)
		{
			GridItemStyle style = (GridItemStyle)treeView1.SelectedNode.Tag;
			ForecolorDiag.Color = style.ForeColor;
			if (ForecolorDiag.ShowDialog() == DialogResult.OK)
			{
				// The text shows only red, green and blue, so the alpha channel does not appear.
				txtFColor.Text = ForecolorDiag.Color.R.ToString()+","+ForecolorDiag.Color.G.ToString()+","+ForecolorDiag.Color.B.ToString();
				style.ForeColor = ForecolorDiag.Color;
				ValueChanged(sender, e);			
			}
		}

		private void btnBackcolor_Click(object sender, System.EventArgs e)
		{
			GridItemStyle style = (GridItemStyle)treeView1.SelectedNode.Tag;
			BackcolorDiag.Color = style.BackColor;
			if (BackcolorDiag.ShowDialog() == DialogResult.OK)
			{
				txtBColor.Text = BackcolorDiag.Color.R.ToString()+","+BackcolorDiag.Color.G.ToString()+","+BackcolorDiag.Color.B.ToString();
				style.BackColor = BackcolorDiag.Color;
				ValueChanged(sender, e);
			}
		}

		/// <summary>
		/// The font dialog is seeded from the form's fields rather than from the style, using a
		/// fixed font name and 12 points when the fields are empty. Each ticked box adds a flag, so
		/// Bold and Italic give Bold | Italic.
		/// </summary>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			GridItemStyle style = (GridItemStyle)treeView1.SelectedNode.Tag;
			string fontName = "Times New Roman";
			if (txtFont.Text != null && txtFont.Text.Length > 0)
			{
				fontName = txtFont.Text;
			}
			float fontSize = 12;
			if (txtFontSize.Text != null && txtFontSize.Text.Length > 0)
			{
				// float.Parse uses the current culture, so the size text must use the local
				// decimal separator.
				fontSize = float.Parse(txtFontSize.Text);
			}
			FontStyle fontStyle = FontStyle.Regular;
			if (chkBold.Checked)
			{
				fontStyle |= FontStyle.Bold;
			}
			if (chkItalic.Checked)
			{
				fontStyle |= FontStyle.Italic;
			}
			if (chkStrike.Checked)
			{
				fontStyle |= FontStyle.Strikeout;
			}
			if (chkUnder.Checked)
			{
				fontStyle |= FontStyle.Underline;
			}

			FontDiag.Font = new System.Drawing.Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);

			if (FontDiag.ShowDialog() == DialogResult.OK)
			{
				// Each font setting is written to both its form control and the selected style,
				// which keeps the two in step for the next time the node is selected.
				txtFont.Text = FontDiag.Font.Name;
				style.Font.Name = FontDiag.Font.Name;

				txtFontSize.Text = FontDiag.Font.Size.ToString();
				style.Font.Size = new FontUnit(FontDiag.Font.Size.ToString());

				chkBold.Checked = FontDiag.Font.Bold;
				style.Font.Bold = FontDiag.Font.Bold;
				chkItalic.Checked = FontDiag.Font.Italic;
				style.Font.Italic = FontDiag.Font.Italic;
				chkStrike.Checked = FontDiag.Font.Strikeout;
				style.Font.Strikeout = FontDiag.Font.Strikeout;
				chkUnder.Checked = FontDiag.Font.Underline;
				style.Font.Underline = FontDiag.Font.Underline;
				ValueChanged(sender, e);			
			}
		}

		/// <summary>
		/// Loading a style into the controls can raise their change events. Saving Apply.Enabled
		/// first and restoring it at the end stops a plain selection from marking the form as
		/// changed.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			bool apply = Apply.Enabled;
			lblSelObj.Text = treeView1.SelectedNode.Text;
			gbAppearance.Visible = true;
			cbFormatAlign.Enabled = true;
			GridItemStyle style = (GridItemStyle)treeView1.SelectedNode.Tag;
			// Empty or Transparent colours show as blank text; any other colour shows as "R,G,B".
			txtFColor.Text = (style.ForeColor == System.Drawing.Color.Empty || style.ForeColor == System.Drawing.Color.Transparent)?"":style.ForeColor.R.ToString() + "," + style.ForeColor.G.ToString() + "," + style.ForeColor.B.ToString();
			txtBColor.Text = (style.BackColor == System.Drawing.Color.Empty || style.BackColor == System.Drawing.Color.Transparent)?"":style.BackColor.R.ToString() + "," + style.BackColor.G.ToString() + "," + style.BackColor.B.ToString();
			txtFont.Text = style.Font.Name;
			// Only the numeric value of the font size is shown and its unit type is dropped, so
			// "10pt" shows as 10.
			if (!style.Font.Size.Unit.IsEmpty)
				txtFontSize.Text = style.Font.Size.Unit.Value.ToString();
			else
				txtFontSize.Text = "";
			chkBold.Checked = style.Font.Bold;
			chkItalic.Checked = style.Font.Italic;
			chkStrike.Checked = style.Font.Strikeout;
			chkUnder.Checked = style.Font.Underline;
			// The alignment enum value is used as the combo index, so the combo's items must
			// follow the HorizontalAlign order.
			cbFormatAlign.SelectedIndex = (int)style.HorizontalAlign;
			Apply.Enabled = apply;
		}

		/// <summary>
		/// Parses the border colour text the same way Apply_Click does to seed the dialog. On OK
		/// only the text box changes, and the colour reaches the grid when Apply runs.
		/// </summary>
		private void btnBordercolor_Click(object sender, System.EventArgs e)
		{
			string[] colorStrings = null;
			int red;
			int green;
			int blue;
			if (txtBordercolor.Text != null && txtBordercolor.Text.Length > 0)
			{
				colorStrings = (txtBordercolor.Text).Split(new char[]{','});
			}
			if (colorStrings != null)
			{
				red = Convert.ToInt16(colorStrings[0]);
				green = Convert.ToInt16(colorStrings[1]);
				blue = Convert.ToInt16(colorStrings[2]);
				borderColorDiag.Color = System.Drawing.Color.FromArgb(red, green, blue);
			}
			else
			{
				borderColorDiag.Color = System.Drawing.Color.Empty;
			}
			if (borderColorDiag.ShowDialog() == DialogResult.OK)
			{
				txtBordercolor.Text = borderColorDiag.Color.R.ToString()+","+borderColorDiag.Color.G.ToString()+","+borderColorDiag.Color.B.ToString();
				ValueChanged(sender, e);
			}
		}

		/// <summary>
		/// Adds the new column to the end of both lstSelCols and newColumns so their positions stay
		/// equal. Selecting it raises lstSelCols_SelectedIndexChanged, which shows its properties.
		/// </summary>
		private void btnPickCol_Click(object sender, System.EventArgs e)
		{
			if (lstAvailCols.SelectedItem == null)
				return;
			UltraGridColumn newCol = new UltraGridColumn();
			newCol.Type = (ColumnType)lstAvailCols.SelectedItem;
			lstSelCols.Items.Add(newCol);
			lstSelCols.SelectedIndex = lstSelCols.Items.Count - 1;
			newColumns.Add(newCol);
		}

		/// <summary>
		/// Removes the column from newColumns and rebuilds the list box from it. The rebuilt list
		/// has no selection, so the property panel is hidden.
		/// </summary>
		private void btnDelCol_Click(object sender, System.EventArgs e)
		{
			if (lstSelCols.SelectedItem != null)
			{
				UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
				lstSelCols.Items.Clear();
				newColumns.Remove(selCol);
				foreach(UltraGridColumn ugc in newColumns)
				{
					lstSelCols.Items.Add(ugc);
				}
				gbColProp.Visible = false;
			}
		}

		private void lstSelCols_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The property panel is shown only while a column is selected.
			UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
			if (selCol == null)
			{
				gbColProp.Visible = false;
				return;
			}
			lblColType.Text = selCol.Type.ToString();
			txtHeaderTxt.Text = selCol.HeaderText;
			txtFooterTxt.Text = selCol.FooterText;
			chkGroupBy.Checked = selCol.IsGroupByColumn;
			chkColVisible.Checked = !selCol.Hidden;
			gbColProp.Visible = true;
		}

		/// <summary>
		/// Writes the header to the selected column as the user types. Refresh redraws the list so
		/// the item's shown text can follow the new header.
		/// </summary>
		private void txtHeaderTxt_TextChanged(object sender, System.EventArgs e)
		{
			UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
			selCol.HeaderText = txtHeaderTxt.Text;
			lstSelCols.Refresh();
		}

		private void txtFooterTxt_TextChanged(object sender, System.EventArgs e)
		{
			UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
			selCol.FooterText = txtFooterTxt.Text;
		}

		private void chkGroupBy_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
			selCol.IsGroupByColumn = chkGroupBy.Checked;
		}

		private void chkColVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
			selCol.Hidden = !chkColVisible.Checked;
		}

		/// <summary>
		/// A double-click adds a column the same way the pick button does.
		/// </summary>
		private void lstAvailCols_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstAvailCols.SelectedItem != null)
				btnPickCol_Click(null, null);
		}

		/// <summary>
		/// Moves a column up in newColumns by removing it and inserting it one place earlier, then
		/// rebuilds the list and reselects it. With [A,B,C] and C selected at 2, the list becomes
		/// [A,C,B] and the selection moves to 1.
		/// </summary>
		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			if (lstSelCols.SelectedItem != null)
			{
				if (lstSelCols.SelectedIndex != 0)
				{
					UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
					int selIndex = lstSelCols.SelectedIndex;
					newColumns.RemoveAt(selIndex);
					newColumns.Insert(selIndex - 1, selCol);
					lstSelCols.Items.Clear();
					foreach(UltraGridColumn col in newColumns)
					{
						lstSelCols.Items.Add(col);
					}
					lstSelCols.SelectedIndex = selIndex - 1;
				}
			}
		}

		/// <summary>
		/// Mirrors btnMoveUp_Click one place later and is skipped for the last item. With [A,B,C]
		/// and A selected, the list becomes [B,A,C] and the selection moves to 1.
		/// </summary>
		private void btnMoveDn_Click(object sender, System.EventArgs e)
		{
			if (lstSelCols.SelectedItem != null)
			{
				if (lstSelCols.SelectedIndex != lstSelCols.Items.Count - 1)
				{
					UltraGridColumn selCol = (UltraGridColumn)lstSelCols.SelectedItem;
					int selIndex = lstSelCols.SelectedIndex;
					newColumns.RemoveAt(selIndex);
					newColumns.Insert(selIndex + 1, selCol);
					lstSelCols.Items.Clear();
					foreach(UltraGridColumn col in newColumns)
					{
						lstSelCols.Items.Add(col);
					}
					lstSelCols.SelectedIndex = selIndex + 1;
				}
			}
		}

		/// <summary>
		/// Drops any typed key that is neither a digit nor a control character, so Backspace still
		/// works.
		/// </summary>
		private void txtCellPad_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
				e.Handled = true;
		}

		/// <summary>
		/// Shared change handler: enabling Apply is what lets Apply_Click and OK_Click copy the
		/// form's values to the grid.
		/// </summary>
		private void ValueChanged(object sender, System.EventArgs e)
		{
			Apply.Enabled = true;
		}
	}
}
