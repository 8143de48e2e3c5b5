/*
 * Writes the client-side script data that describes a grid's bands. RenderBandsArray writes a
 * script array named from lo.Name, holding one positional sub-array of settings per band.
 * RenderColumnsArrays then calls RenderColumnArray once per band. Both methods use the same band
 * count: only the first band when lo.ViewType is Flat, otherwise every band in lo.Bands. Keeping
 * that shared bound means there is one column array for each band entry.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        #region rendering

        /// <summary>
        /// Builds the array literal "igtbl_" + lo.Name + "_Bands = [ ... ];". It writes a
        /// descriptive comment line first, then one entry per band inside an indent/outdent pair.
        /// </summary>
        protected override void RenderBandsArray()
        {
            // render array of settings
            iwl ("igtbl_" + lo.Name + "_Bands = [");
            // This comment is written into the emitted script and names the fields of each entry
            // in order. Anyone reordering, adding or removing a value in the entry below should
            // edit this list to match.
            iwl ("// Key, AllowAdd, AllowColSizing, AllowDelete, AllowSort, BandItemClass, BandAltItemClass, AllowUpdate, CellClickAction, ColHeadersVisible, ColFootersVisible, CollapseImage, CurrentRowImage, DefRowHeight, EditCellClass, Expandable, ExpandImage, FooterClass, GroupByRowClass, GroupCount, HeaderClass, NonSelHeaderClass, HeaderClickAction, Visible, IsGroupped, ExpAreaClass, RowLabelClass, SelGroupByRowClass, SelHeadClass, SelCellClass, RowSizing, SelectTypeCell, SelectTypeColumn, SelectTypeRow, RowSelectors, NullText, RowTemplateName, RowExpandEffects, ColumnMove, ClientSideSort, Indentation, RowLabelWidth");
            indent ();
            // Sets how many bands are emitted. For example, a Flat grid with three bands emits
            // only band 0, while any other view type with three bands emits bands 0, 1 and 2.
            for ( int i = 0; i < ((ViewType.Flat == lo.ViewType) ? 1 : lo.Bands.Count); i++ )
            {
                // render an array for a band

                UltraGridBand band = lo.Bands[i];

                // Becomes the GroupCount field. It is counted only in OutlookGroupBy view and
                // stays 0 in every other view.
                int groupedColsCount = 0;

                // count the grouped columns of the band
                if ( ViewType.OutlookGroupBy == lo.ViewType )
                {
                    // Counts each column flagged IsGroupByColumn. For example, columns A, B and C
                    // with A and C grouped give 2.
                    for ( int b = 0; b < band.Columns.Count; b++ )
                    {
                        if ( band.Columns[b].IsGroupByColumn )
                        {
                            groupedColsCount++;
                        }
                    }
                }

                // Most class fields follow one pattern. When the band has the style, the value is
                // the merged CssClass plus a space (if non-empty), then lo.Name-index-suffix;
                // otherwise it is "". For example, lo.Name "G1", band 1 and class "x" give "x
                // G1-1-" + itemClassStr. NonSelHeaderClass instead falls back to the grid-level
                // header class, without a band index. Enums are cast to int, and booleans are
                // lower-cased to script true/false. DefRowHeight falls back to lo.RowHeightDefault
                // when the band's height is Unit.Empty. The effects sub-array is empty unless a
                // RowEditTemplate and expand effects both exist.
                iw ("[" + QUOTE + band.Key + QUOTE + COMMA + (int)band.AllowAdd + COMMA + (int)band.AllowColSizing + COMMA + (int)band.AllowDelete + COMMA + (int)band.AllowSorting + COMMA + 
                    QUOTE + (band.HasRowStyle || !band.Layout.RowStyleDefault.IsEmpty(true) && (UltraGridLines.None != band.GridLines) ? ((band.RowStyleMerged.CssClass.Length == 0) ? "" : band.RowStyleMerged.CssClass + " ") + lo.Name + 
                    DASH + band.Index + DASH + itemClassStr : "") + QUOTE + COMMA + QUOTE + (band.HasRowAlternateStyle || (band.Layout.HasRowAlternateStyleDefault && ( UltraGridLines.None != band.GridLines )) ? (( band.RowAlternateStyleMerged.CssClass != null && band.RowAlternateStyleMerged.CssClass.Length != 0) ? band.RowAlternateStyleMerged.CssClass + " " : "") + lo.Name +
                    DASH + band.Index + DASH + altItemClassStr : "") + QUOTE + COMMA + (int)band.AllowUpdate + COMMA + (int)band.CellClickAction + COMMA + (int)band.ColHeadersVisibleResolved + COMMA + 
                    (int)band.ColFootersVisibleResolved + COMMA + QUOTE + band.CollapseImageResolved + QUOTE + COMMA + QUOTE + band.CurrentRowImageResolved + QUOTE + COMMA + QUOTE + band.CurrentEditRowImageResolved + 
                    QUOTE + COMMA + QUOTE + ((band.DefaultRowHeight == Unit.Empty) ? lo.RowHeightDefault : band.DefaultRowHeight).ToString() + QUOTE + COMMA + QUOTE + ( band.HasEditCellStyle ? ( band.EditCellStyle.CssClass != null && band.EditCellStyle.CssClass.Length != 0 ? band.EditCellStyle.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + editCellClassStr : "" ) + QUOTE + COMMA + (int)band.Expandable + COMMA + QUOTE + band.ExpandImageResolved + QUOTE + COMMA + QUOTE + 
                    ( band.HasFooterStyle || band.HasHeaderStyle ? (( band.FooterStyleMerged.CssClass != null && band.FooterStyleMerged.CssClass.Length != 0 ) ? band.FooterStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + footerClassStr : "" ) + QUOTE + COMMA + QUOTE + ( band.HasGroupByRowStyle ? (( band.GroupByRowStyleMerged.CssClass != null && band.GroupByRowStyleMerged.CssClass.Length != 0 ) ? band.GroupByRowStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + groupByRowClassStr : "" ) + QUOTE + COMMA + 
                    groupedColsCount + COMMA  + QUOTE + (band.HasHeaderStyle ?  (( band.HeaderStyleMerged.CssClass != null && band.HeaderStyleMerged.CssClass.Length != 0 ) ? band.HeaderStyleMerged.CssClass + " " : "") + lo.Name 
                    + DASH + band.Index + DASH + headerClassStr : "" )  + QUOTE + COMMA + (int)band.HeaderClickAction + COMMA + (!band.Hidden).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture) + COMMA + (band.IsGrouped()).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture) + COMMA + 
                    QUOTE + ( band.HasRowExpAreaStyle ? (( band.RowExpAreaStyleMerged.CssClass != null && band.RowExpAreaStyleMerged.CssClass.Length != 0 ) ? band.RowExpAreaStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + expAreaClassStr : "" ) + QUOTE + COMMA + QUOTE + (!band.HasHeaderStyle ? (( lo.HeaderStyleMerged.CssClass.Length != 0 ) ? lo.HeaderStyleMerged.CssClass + " " : "") + lo.Name + DASH + headerClassStr : ( (( band.HeaderStyleMerged.CssClass != null && band.HeaderStyleMerged.CssClass.Length != 0 ) ? band.HeaderStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + headerClassStr ) ) + QUOTE + COMMA + QUOTE + (band.HasRowSelectorStyle || band.HasHeaderStyle ? (( band.RowSelectorStyleMerged.CssClass != null && band.RowSelectorStyleMerged.CssClass.Length != 0 ) ? band.RowSelectorStyleMerged.CssClass + " " : "") + lo.Name + DASH + band.Index + DASH + rowLabelClassStr : "") + 
                    QUOTE + COMMA + QUOTE + ( band.HasSelectedGroupByRowStyle ? (( band.SelectedGroupByRowStyleMerged.CssClass != null && band.SelectedGroupByRowStyleMerged.CssClass.Length != 0 ) ? band.SelectedGroupByRowStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + selectedGroupByRowClassStr : "") + QUOTE + COMMA + QUOTE + ( band.HasSelectedHeaderStyle ? (( band.SelectedHeaderStyleMerged.CssClass != null && band.SelectedHeaderStyleMerged.CssClass.Length != 0 ) ? band.SelectedHeaderStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + selectedHeaderClassStr : "") + QUOTE + COMMA + QUOTE + ( band.HasSelectedRowStyle ? (( band.SelectedRowStyleMerged.CssClass != null && band.SelectedRowStyleMerged.CssClass.Length != 0 ) ? band.SelectedRowStyleMerged.CssClass + " " : "") + lo.Name + 
                    DASH + band.Index + DASH + selectedItemClassStr : "") + QUOTE + COMMA + (int)band.RowSizing + COMMA + (int)band.SelectTypeCell + COMMA + (int)band.SelectTypeCol + COMMA + 
                    (int)band.SelectTypeRow + COMMA + (int)band.RowSelectors + COMMA + QUOTE + band.NullText + QUOTE + COMMA + QUOTE + (null == band.RowEditTemplate ? "" : lo.Name + "_rowtempl_" + ( i ).ToString()) + QUOTE + COMMA + "[" + 
                    ( (null == band.RowEditTemplate || !band.HasRowExpandEffects ) ? "" : band.RowExpandEffects.Delay + COMMA + band.RowExpandEffects.Duration + COMMA + band.RowExpandEffects.Opacity + COMMA + QUOTE +
                    "#" + tohex(band.RowExpandEffects.ShadowColor.ToArgb()) + QUOTE + COMMA +
                    band.RowExpandEffects.ShadowWidth + COMMA + QUOTE +
                    band.RowExpandEffects.Type.ToString() + QUOTE )
                    + "]" + COMMA + (int)band.AllowColumnMovingResolved + COMMA +
                    (band.AllowSortingResolved == AllowSorting.OnClient && allowClientSort).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture) + COMMA + 
                    ( band.IndentationResolved ) + COMMA +
                    QUOTE + band.RowSelectorStyleMerged.Width.ToString() + QUOTE + "]");
                // Writes a comma only between entries, so the last entry has no trailing comma.
                // This uses the same bound expression as the loop, so the two must change
                // together.
                if ( i < ( ((ViewType.Flat == lo.ViewType) ? 1 : lo.Bands.Count) - 1 ) )
                {
                    w (COMMA);
                }
                // Ends each band entry on its own line, including the last one.
                wl ();
            }
            // Restores the indentation raised before the loop, so the closing bracket lines up
            // with the opening statement.
            outdent ();
            // Closes the array literal and terminates the script statement.
            iwl ("];");
        }
    
        /// <summary>
        /// Emits column arrays for the same bands as RenderBandsArray. That means a single band in
        /// Flat view, and all bands otherwise.
        /// </summary>
        protected override void RenderColumnsArrays()
        {
            // render columns arrays
            for ( int b = 0; b < ((ViewType.Flat == lo.ViewType) ? 1 : lo.Bands.Count); b++ )
            {
                // Passes the band's index, not the band object, so RenderColumnArray looks the
                // band up again by position.
                RenderColumnArray( b );
            }
        }

        #endregion rendering
    }
}
