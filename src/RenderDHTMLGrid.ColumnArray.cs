/*
 * Writes one band's columns to the client script as a JavaScript array named
 * igtbl_<grid>_Columns_<band>, with one nested array per column holding its settings, style class
 * names, value list entries, editor ID, default value and validator IDs. RenderColumnArray builds
 * each row through the iw/w/wl writers, works out the band's grid-line setting once as a CSS
 * border override and appends it to every column's inline cell style. FindControlOnPage is the
 * fallback search for a column's editor control when Page.FindControl finds nothing. The values
 * are positional, so adding or reordering one shifts every later value in the row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebGrid
{
    /// <summary>
    /// Render an Ultragrid using the Rich Client DHTML control provided by the Infragistics Grid for ASP.NET. 
    /// This will call into the client script to create the grid at runtime.
    /// </summary>

	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Each column becomes one output line. A comma follows every row except the last, and iwl
		/// at the end closes the array.
		/// </summary>
		protected override void RenderColumnArray(int bandNo)
		{
			iwl("igtbl_" + lo.Name + "_Columns_" + bandNo.ToString() + " = [");
			iwl("// Key, DataType, CellMultiline, Hidden, AllowGroupBy, AllowResize, AllowUpdate, Case, FieldLen, ButtonsDisplayStyle, HeaderClickAction, IsGroupBy, ItemClass, MaskDisplay, MaskInput, Selected, SortIndicator, Nullable, TabStop, NullText, ButtonClass, FooterClass, HeaderClass, SelCellClass, SelHeadClass, Type, ValueList, ValueListClass, EditorControlID, DefaultValue, TemplatedColumn, Validators, CssClass, Style, Width, AllowNull, Wrap, ServerOnly");
			indent();

			UltraGridBand band = lo.Bands[bandNo];

			// This stays empty when lines are Both, so cell styles then get no border override.
			string borderConstraint = "";
			if (band.GridLinesResolved != UltraGridLines.Both)
			{
				// For example, Horizontal zeroes only the left and right widths, so only the
				// horizontal lines still show.
				switch (band.GridLinesResolved)
				{
					case UltraGridLines.None:
						borderConstraint = "border-left-width:0px;border-top-width:0px;border-right-width:0px;border-bottom-width:0px;";
						break;
					case UltraGridLines.Horizontal:
						borderConstraint = "border-left-width:0px;border-right-width:0px;";
						break;
					case UltraGridLines.Vertical:
						borderConstraint = "border-top-width:0px;border-bottom-width:0px;";
						break;
				}

			}

			for (int i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn column = band.Columns[i];

				// The conditional operator binds more loosely than +, so a column without the
				// style gets an empty string. A column with the style gets its own CssClass plus a
				// space, if one is set, followed by a generated name made of the grid name, band
				// index, column index and class suffix joined by DASH.
				iw("[" 
					+ QUOTE + column.Key + QUOTE + COMMA
					+ QUOTE + column.HeaderText + QUOTE + COMMA
					+ column.DataTypeInt()+ COMMA
					+ ((int)column.CellMultiline) + COMMA
					// this needs to be lowercase for javascript
					+ column.Hidden.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA
					+ ((int)column.AllowGroupBy) + COMMA
					+ ((int)column.AllowResize) + COMMA
					+ ((int)column.AllowUpdate) + COMMA
					+ ((int)column.Case) + COMMA
					+ column.FieldLen + COMMA
					+ ((int)column.CellButtonDisplay) + COMMA
					+ ((int)column.HeaderClickAction) + COMMA
					// this needs to be lowercase for javascript
					+ column.IsGroupByColumn.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA
					+ QUOTE + column.Format + QUOTE + COMMA
					// this needs to be lowercase for javascript
					+ column.Selected.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA
					+ ((int)column.SortIndicator) + COMMA
					+ QUOTE + column.NullText + QUOTE + COMMA
					+ QUOTE + (!column.HasCellButtonStyle ? "" : (column.CellButtonStyle.CssClass != null && column.CellButtonStyle.CssClass.Length != 0 ? column.CellButtonStyle.CssClass + " " : "")  
						+ lo.Name + DASH + column.Band.Index + DASH + column.Index + DASH + cellButtonClassStr) + QUOTE + COMMA
					+ QUOTE
					+ (!column.HasSelectedCellStyle ? "" : (column.SelectedCellStyleMerged.CssClass != null && column.SelectedCellStyleMerged.CssClass.Length != 0 ? column.SelectedCellStyleMerged.CssClass + " " : "") 
						+ lo.Name + DASH + column.Band.Index + DASH + column.Index + DASH + selectedColumnItemClassStr)
					+ QUOTE + COMMA + QUOTE
					+ (!column.HasSelectedHeaderStyle ? "" : (column.SelectedHeaderStyleMerged.CssClass != null && column.SelectedHeaderStyleMerged.CssClass.Length != 0 ? column.SelectedHeaderStyleMerged.CssClass + " " : "") 
						+ lo.Name + DASH + column.Band.Index + DASH + column.Index + DASH + selectedColumnHeaderClassStr)
					+ QUOTE + COMMA 
					+ ((int)column.Type) + COMMA
					+ QUOTE + column.ValueList.Prompt+ QUOTE + COMMA
					+ "[");
				
				// Only DropDownList columns list their items. Every other type gets an empty inner
				// array, though the value list Prompt is still written above.
				if (column.Type == ColumnType.DropDownList)
				{
					// Each item becomes a [value, text] pair with double quotes escaped by a
					// backslash. The value slot uses DataValue when it is non-empty and falls back
					// to DisplayText.
					for (int v = 0; v < column.ValueList.ValueListItems.Count; v++)
					{
						if (column.ValueList.ValueListItems[v].DataValue != null && column.ValueList.ValueListItems[v].DataValue.ToString().Length != 0)
						{
							w("[" + QUOTE + column.ValueList.ValueListItems[v].DataValue.ToString().Replace("\"", @"\""") + QUOTE + COMMA);
						}
						else if (column.ValueList.ValueListItems[v].DisplayText != null && column.ValueList.ValueListItems[v].DisplayText.Length != 0)
						{
							w("[" + QUOTE + column.ValueList.ValueListItems[v].DisplayText.Replace("\"", @"\""") + QUOTE + COMMA);
						}

						// With DisplayStyle DataValue the display text is skipped and the data
						// value is written in both positions, unless the data value is empty.
						if (column.ValueList.ValueListItems[v].DisplayText != null && column.ValueList.ValueListItems[v].DisplayText.Length != 0 && (column.ValueList.DisplayStyle != ValueListDisplayStyle.DataValue || column.ValueList.ValueListItems[v].DataValue == null || column.ValueList.ValueListItems[v].DataValue.ToString().Length == 0))
						{
							// Example: DataValue 1 and DisplayText "One" give ["1","One"], or
							// ["1","1"] when the DisplayStyle is DataValue.
							w(QUOTE + column.ValueList.ValueListItems[v].DisplayText.Replace("\"", @"\""") + QUOTE + "]" + (v == column.ValueList.ValueListItems.Count - 1 ? string.Empty : COMMA));
						}
						else if (column.ValueList.ValueListItems[v].DataValue != null && column.ValueList.ValueListItems[v].DataValue.ToString().Length != 0)
						{
							w(QUOTE + column.ValueList.ValueListItems[v].DataValue.ToString().Replace("\"", @"\""") + QUOTE + "]" + (v == column.ValueList.ValueListItems.Count - 1 ? string.Empty : COMMA));
						}
					}
				}
				
				// The ID drops colons and turns underscores into x, so "Ctl1:Combo_A" becomes
				// "Ctl1ComboxA". Without a WebCombo it stays empty.
				string webComboClientID = "";
				if (column.ValueList.WebCombo != null)
				{
					webComboClientID = column.ValueList.WebCombo.UniqueID.Replace(":", "");
					webComboClientID = webComboClientID.Replace("_", "x");
				}
				
				// EditorClientID is set on the column only when the control is found, implements
				// IProvidesEmbeddableEditor and can edit the column's data type. The editor slot
				// written below reads that value.
				if (column.EditorControlID != null && column.EditorControlID.Length > 0)
				{
					Control ctl = lo.Grid.Page.FindControl(column.EditorControlID);
					if ( ctl == null)
						ctl = FindControlOnPage(lo.Grid.Page.Controls, column.EditorControlID);

					if ( ctl != null 
						&& ctl is Infragistics.WebUI.Shared.IProvidesEmbeddableEditor 
						&& ((Infragistics.WebUI.Shared.IProvidesEmbeddableEditor) ctl).CanEditType(Type.GetType(column.DataType)) )
						column.EditorClientID = ((Infragistics.WebUI.Shared.IProvidesEmbeddableEditor) ctl).EditorClientID;
				}

				// Custom columns with an EditorClientID write that ID; all other columns write the
				// WebCombo ID. A null default writes NullTextResolved. A DateTime default is
				// formatted with en-US so its text does not depend on the server culture.
				w("]" + COMMA
					+ QUOTE 
					+ GetStyleName(column.ValueList.Style, lo.Name + DASH + valueListClassStr + DASH 
					+ band.Index + DASH 
					+ i) 
					+ QUOTE 
					+ COMMA
					+ QUOTE 
					+ ((column.Type == ColumnType.Custom) && column.EditorClientID != null && column.EditorClientID.Length > 0 ? column.EditorClientID : webComboClientID ) 
					+ QUOTE + COMMA
					+ QUOTE 
					+ (column.DefaultValue == null ? column.NullTextResolved : (column.DefaultValue is DateTime ? ((DateTime)column.DefaultValue).ToString(CultureInfo.CreateSpecificCulture("en-US")) : column.DefaultValue.ToString())) 
					+ QUOTE + COMMA 
					+ ((column is TemplatedColumn).ToString().ToLower(CultureInfo.CurrentCulture))  // this needs to be lowercase for javascript
					+ COMMA + "[" );

				// Render the validators for this column
				bool rendered = false;
				// A page validator is written only if it is a BaseValidator whose ID matches one
				// of the column's validator items, sits in a naming container with the grid's ID,
				// and is enabled with client script. If the column lists the same ID twice, that
				// validator is written twice.
				for (int v = 0; v < column.Validators.Count; v++)
				{
					for (int q = 0; q < lo.Grid.Page.Validators.Count; q++)
					{
						if (lo.Grid.Page.Validators[q] is BaseValidator)
						{
							BaseValidator validator = (BaseValidator) lo.Grid.Page.Validators[q];
							if (((ValidatorItem)column.Validators[v]).Value == validator.ID 
								&& lo.Grid.NamingContainer.ID == validator.NamingContainer.ID
								&& validator.Enabled && validator.EnableClientScript)
							{
								// The rendered flag puts a comma between entries, never before the
								// first one.
								if (rendered)
									w(COMMA);

								rendered = true;
								// Colons in the UniqueID become underscores.
								w(QUOTE + validator.UniqueID.Replace(":", "_") + QUOTE);
							}
						}
					}
				}

				// The border override is added only when the column has a cell style. Wrap is true
				// if either the cell style or the band's merged row style wraps.
				w("]" + COMMA 
					+ QUOTE + (column.HasCellStyle ? column.CellStyle.CssClass : "") + QUOTE + COMMA
					+ QUOTE
					+ (!column.HasCellStyle ? "" : writeStyles(column.CellStyle, "") + borderConstraint) 
					+ QUOTE + COMMA
					+ QUOTE + column.WidthResolved.ToString() + QUOTE + COMMA
					+ column.AllowNull.ToString().ToLower() + COMMA
					+ ((column.HasCellStyle && column.CellStyle.Wrap) || column.Band.RowStyleMerged.Wrap).ToString().ToLower() + COMMA
					+ column.ServerOnly.ToString().ToLower() + "]"
					);

				if (i < band.Columns.Count - 1)
					w(COMMA);

				wl();
			}
			outdent();
			iwl("];");
		}

		/// <summary>
		/// Searches depth first and returns the first control in collection order whose ID matches,
		/// or null if none does. It only goes into the children of UserControl and HtmlForm, so
		/// controls inside other containers are not found.
		/// </summary>
		internal static Control FindControlOnPage(ControlCollection controls, string controlID)
		{
			for (int i = 0; i < controls.Count; i++)
			{
				if (controls[i].ID == controlID)
					return controls[i];
				else if ((controls[i] is UserControl) || (controls[i] is HtmlForm))
				{
					Control found = FindControlOnPage(controls[i].Controls, controlID);
					if (found != null)
						return found;
				}
			}

			return null;
		}
	}
}
