namespace Infragistics.WebUI.UltraWebGrid
{
  using System;
  using System.Text;
  using System.Web;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		// The fields of the GridProps array in their order, written into the page as a script comment.
		private const string IGTBL_GRIDENUM = "AddNewBoxVisible, AddNewBoxView, AllowAddNew, AllowColSizing, AllowDelete, AllowSort, ItemClass, AltItemClass, AllowUpdate, CellClickAction, EditCellClass, Expandable, FooterClass, GroupByRowClass, GroupCount, HeaderClass, HeaderClickAction, Indentation, NullText, ExpAreaClass, RowLabelClass, SelGroupByRowClass, SelHeadClass, SelCellClass, RowSizing, SelectTypeCell, SelectTypeColumn, SelectTypeRow, ShowBandLabels, ViewType, AllowPaging, PageCount, CurrentPageIndex, PageSize, CollapseImage, ExpandImage, CurrentRowImage, CurrentEditRowImage, NewRowImage, BlankImage, SortAscImage, SortDscImage, Activation, CurrencySeparators, RowSelectors, UniqueID, StationaryMargins, LoadOnDemand, RowLabelBlankImage, EnableInternalRowsManagement, TabDirection";

		protected override void RenderGridPropertiesArray()
		{
			//GetRowCount; this is here to preserve existing algorithm

			int groupByRowCount = 0;
			int i, j;

			int cnt;
			int bandCount;

			// In OutlookGroupBy view groupByRowCount counts group-by columns plus band label
			// lines; for example two bands where band 0 has two group-by columns and band 1 has
			// none, with ShowBandLabels.None, gives 2 + 1 for band 0 and nothing for the last band,
			// so 3.
			if (lo.ViewType == ViewType.OutlookGroupBy)
			{
				for (i = 0; i < lo.Bands.Count; i++)
				{
					// Snapshot of the running total so the band-label rules below can tell whether
					// this band added any group-by column.
					cnt = groupByRowCount;
					for (j = 0; j < lo.Bands[i].Columns.Count; j++)
					{

						// Merged cells in any column of any band turn off client-side sorting for
						// the whole grid; this view checks every column even after sorting is
						// already off.
						if (lo.Bands[i].Columns[j].IsGroupByColumn)
							groupByRowCount++;
						//allow client sort if no col merge in any cell
						if (lo.Bands[i].Columns[j].MergeCells)
							allowClientSort = false;

					}

					//Toolbar did not display the content in Bands with no columns
					if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || lo.GroupByBox.ShowBandLabels == ShowBandLabels.None)
					{
						// A band that added group-by columns gets one more line for its label.
						if (cnt != groupByRowCount)
							groupByRowCount++;
						else
						{	// in case that there is no GroupColumns on intermediate bands put 1 string
							// A band without group-by columns still gets one label line unless it
							// is the last band.
							if (i < lo.Bands.Count - 1)
								groupByRowCount++;
						}
					}
						// The Toolbar didn't show the entire content in Outlook GroupBy view.
					else
						if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly)
					{
						// With AllWithGroupByColumnsOnly only bands that contributed group-by
						// columns get a label line.
						if (cnt != groupByRowCount)
							groupByRowCount++;
					}
						// Text renders in GroupByBox when ShowBandLabels is set to All.
					else groupByRowCount++;
				}
			}
			else
			{
				//allow client sort if no col merge in any cell
				bandCount = this.lo.Bands.Count;
				// Outside group-by view the loops stop at the first merged column because the
				// count is not needed.
				for (i = 0; i < bandCount && this.allowClientSort; i++) 
				{
					for (j = 0; j < lo.Bands[i].Columns.Count && this.allowClientSort; j++) 
					{
						//allow client sort if no col merge in any cell
						if (lo.Bands[i].Columns[j].MergeCells)
							this.allowClientSort = false;
					}
				}
			}
			
			//VERSION 4.3
			//	for the Render = False this should always be 0!
			//	when running in web farm the Rendered property will always remain False, but the scripts should still be rendered
			//	this is required in both "DHTML" and "DHTMLCalc"
			if (this.lo.Rendered == true)
				groupByRowCount = 0;
			
			//////EDIT THE COMMENT BELOW IF YOU EDIT THE IGTBL_GRIDENUM AT THE TOP!!!!!!!
			//	AND PLEASE ADD NEW ITEMS TO THE BOTTOM OF THE LIST ONLY!
			this.iwl("// " + IGTBL_GRIDENUM);
			// The element order of this array is positional and read by index on the client, so
			// each value must stay in its slot; strings are wrapped in QUOTE without escaping, so
			// a quote inside NullTextDefault or a URL ends the string early.
			this.iwl("igtbl_"+lo.Name+"_GridProps = [" + 					// add one JavaScript property
				addNewIncl.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA + 	// add AddNewBoxVisible
				(int) lo.AddNewBox.View + COMMA + 							// then add GridAddNewBoxView property
				(int) lo.AllowAddNewDefault + COMMA + 								// then add AllowAddNew property
				(int) lo.AllowColSizingDefault + COMMA + 							// then add AllowColSizing property
				(int) lo.AllowDeleteDefault + COMMA + 								// then add AllowDelete property
				(int) lo.AllowSortingDefault + COMMA + 								// then add AllowSort property
				QUOTE + GetStyleName(lo.RowStyleMerged, lo.Name + DASH + itemClassStr) + QUOTE + COMMA + 		// then add Default Row Style
				QUOTE + (!lo.HasRowAlternateStyleDefault ? "" : ((HasCSSClass(lo.RowAlternateStyleMerged) ? lo.RowAlternateStyleMerged.CssClass + " " : "") + lo.Name + DASH + altItemClassStr)) + QUOTE + COMMA + 	// then add Default Alternative Item Style
				(int)lo.AllowUpdateDefault + COMMA +							// then add AllowUpdate property
				(int)lo.CellClickActionDefault + COMMA +  						// then add CellClickAction
				QUOTE + (!lo.HasEditCellStyleDefault ? "" : ((HasCSSClass(lo.EditCellStyleDefault) ? lo.EditCellStyleDefault.CssClass + " " : "") + lo.Name + DASH + editCellClassStr)) + QUOTE + COMMA + // then add Default Edit Cell Style
				(int)this.lo.ExpandableDefault + COMMA + 						// then add Expandable property
				QUOTE + GetStyleName(lo.FooterStyleMerged, lo.Name + DASH + footerClassStr) + QUOTE + COMMA + 	// then add Default Footer Style
				QUOTE + GetStyleName(lo.GroupByRowStyleMerged, lo.Name + DASH + groupByRowClassStr) + QUOTE + COMMA + 	// then add Default GroupBy Row Style
				groupByRowCount + COMMA + 									// then add group count
				QUOTE + GetStyleName(lo.HeaderStyleMerged, lo.Name + DASH + headerClassStr) + QUOTE + COMMA + 	// then add Default Header Style
				(int)lo.HeaderClickActionDefault + COMMA +							// then add HeaderClickAction property
				lo.IndentationDefault + COMMA +								// then add Default Indentation
				QUOTE + lo.NullTextDefault + QUOTE + COMMA + 							// then add Default Text for NULLS
				QUOTE + GetStyleName(lo.RowExpAreaStyleMerged, lo.Name + DASH + expAreaClassStr) + QUOTE + COMMA +	// then add Default expansion area Style
				QUOTE + GetStyleName(lo.RowSelectorStyleMerged, lo.Name + DASH + rowLabelClassStr) + QUOTE + COMMA +	// then add Default RowLabel Style
				QUOTE + GetStyleName(lo.SelectedGroupByRowStyleMerged, lo.Name + DASH + selectedGroupByRowClassStr) + QUOTE + COMMA + // then add Default selected GroupBy row style
				QUOTE + GetStyleName(lo.SelectedHeaderStyleMerged, lo.Name + DASH + selectedHeaderClassStr) + QUOTE + COMMA + 		// then add Default selected header Style
				QUOTE + GetStyleName(lo.SelectedRowStyleMerged, lo.Name + DASH + selectedItemClassStr) + QUOTE + COMMA +	// then add Default selected Style
				(int)lo.RowSizingDefault + COMMA +  								// then add RowSizing
				(int)lo.SelectTypeCellDefault + COMMA +  							// then add SelectTypeCell
				(int)lo.SelectTypeColDefault + COMMA +  							// then add SelectTypeColumn
				(int)lo.SelectTypeRowDefault + COMMA +  							// then add SelectTypeRow
				(int)lo.GroupByBox.ShowBandLabels + COMMA + 							// then add ShowBandLabels property
				(int)lo.ViewType + COMMA +									// then add ViewType
				lo.Pager.AllowPaging.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA + 	// then add allow paging
				lo.Pager.PageCount + COMMA +									// then add page count
				lo.Pager.CurrentPageIndex + COMMA +								// then add current page index
				lo.Pager.PageSize + COMMA +									// then add page size
				QUOTE + lo.ImageUrls.CollapseImageResolved + QUOTE + COMMA +					// then add the url for DirCollapse
				QUOTE + lo.ImageUrls.ExpandImageResolved + QUOTE + COMMA +					// then add URL for DirExpand
				QUOTE + lo.ImageUrls.CurrentRowImageResolved + QUOTE + COMMA +					// then add URL for CurrentRow
				QUOTE + lo.ImageUrls.CurrentEditRowImageResolved + QUOTE + COMMA +				// then add URL for CurrentEditRow
				QUOTE + lo.ImageUrls.NewRowImageResolved + QUOTE + COMMA +					// then add URL for NewRow
				QUOTE + lo.ImageUrls.BlankImageResolved + QUOTE + COMMA +					// then add URL for Blank
				QUOTE + lo.ImageUrls.SortAscendingResolved + QUOTE + COMMA +					// then add URL for SortAscending
				QUOTE + lo.ImageUrls.SortDescendingResolved + QUOTE + COMMA + 					// then add URL for SortDescending
				"[" +												// add activation object
					lo.ActivationObject.AllowActivation.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA + //AllowActivation
					QUOTE + "#" + lo.ActivationObject.BorderColor.ToArgb().ToString("x8").Substring(2, 6) + QUOTE + COMMA + //BorderCorlor
					QUOTE + lo.ActivationObject.BorderStyle + QUOTE + COMMA + //BorderStyle
					QUOTE + lo.ActivationObject.BorderWidth + QUOTE + //BorderWidth
				"]" + COMMA +												
				QUOTE +
					NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator +
					"|" +
					NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator +
				QUOTE + COMMA +
				(int) lo.RowSelectorsDefault + COMMA +	// then add RowSelectorsDefault
				QUOTE + lo.Grid.UniqueID + QUOTE + COMMA + // add UniqueID to grid props on rendered output
				((this.lo.Browser == BrowserTarget.IE6 || this.lo.Browser == BrowserTarget.IE5 ) ? (int)lo.StationaryMargins : (int)StationaryMargins.No) + COMMA +   // configuration setting
				(int)lo.LoadOnDemand + COMMA +
				QUOTE + (lo.ImageUrls.RowLabelBlankImage == "ig_tblBlank.gif" ? "" : lo.ImageUrls.RowLabelBlankImageResolved) + QUOTE + COMMA +
				lo.EnableInternalRowsManagement.ToString().ToLower(CultureInfo.CurrentCulture) + COMMA + // added in 4.3 for render=false
				(int)lo.TabDirection +
			"];");
		}

		/// <summary>
		/// Writes a single style block holding grid-wide, per-band and per-column classes; nothing
		/// is written when the first band has no columns.
		/// </summary>
		protected override void RenderCSSClasses()
		{
			// The checks run left to right so Bands[0] is only read when at least one band exists
			// and Columns is only counted when it is not null.
			if(lo.Grid.Bands.Count == 0 ||  lo.Grid.Bands[0].Columns == null ||  lo.Grid.Bands[0].Columns.Count == 0)
				return;

			wl(newLine);
			//Begin CSS Code
			
			this.iwl("<style type=\"text/css\"><!--");

//	ITEMS
		RenderItemCSSClass();

//	ALTERNATIVE ITEMS
		RenderAlternativeItemCSSClass();

//  EXPANSION AREAS
		RenderExpAreaCSSClass();

//  GROUP BY ROWS
		if (lo.ViewType == ViewType.OutlookGroupBy)
		{
			this.RenderCSSClass(lo.GroupByRowStyleMerged, groupByRowClassStr);

			this.RenderCSSClass(lo.GroupByBox.BandLabelStyleMerged, groupByBoxBandLabelClassStr);

			this.RenderCSSClass(lo.SelectedGroupByRowStyleMerged, selectedGroupByRowClassStr);
		}
			
//  ADD NEW BOX
		if (addNewIncl)
			this.RenderCSSClass(lo.AddNewBox.ButtonStyleMerged, addNewBoxButtonClassStr);

//  SELECTED ROWS
		this.RenderSelectedItemCSSClass();
//	Get CSS styles for headers
		bool editCellStyle = lo.AllowUpdateDefault == AllowUpdate.Yes;
		// These flags start from grid defaults and any band or column can switch them on; the
		// shared classes are written once after the band loop.
		bool headerStyle = (lo.ColHeadersVisibleDefault != ShowMarginInfo.No);
		bool footerStyle = (lo.ColFootersVisibleDefault == ShowMarginInfo.Yes);
		bool rowLabelStyle = (lo.RowSelectorsDefault == RowSelectors.Yes);

    int bandIndex=0;
		// Flat view styles only band 0; other views style every band.
		for(; bandIndex<((lo.ViewType == ViewType.Flat) ? 1 : lo.Bands.Count); bandIndex++)
		{
			StringBuilder sb = new StringBuilder();
			// Border overrides for the band's grid lines are collected here and appended inside
			// the band's row and alternate row classes.
			if (lo.Bands[bandIndex].GridLines != UltraGridLines.NotSet)
			{
				switch (lo.Bands[bandIndex].GridLines)
				{
					case UltraGridLines.None:
						sb.Append(" border-left-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE + " ");
						sb.Append("border-top-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE + " ");
						sb.Append("border-right-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE + " ");
						sb.Append("border-bottom-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE);
						break;
					case UltraGridLines.Horizontal:
						sb.Append(" border-left-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE + " ");
						sb.Append("border-right-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE);
						break;
					case UltraGridLines.Vertical:
						sb.Append(" border-top-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE + " ");
						sb.Append("border-bottom-width:0px;");
						sb.Append(lo.CompactRendering?"":NEWLINE);
						break;
					case UltraGridLines.Both:
						// Both keeps every border, so only spacing is added; that still makes sb
						// non-empty and forces the grid row style to be written under the band's
						// class.
						sb.Append(lo.CompactRendering?" ":NEWLINE);
						break;
					default:
						break;
				}
			}

			// Without a band row style the grid row style is copied under the band's class only
			// when there is a border override to attach to it.
			if (lo.Bands[bandIndex].HasRowStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].RowStyleMerged, bandIndex + DASH + itemClassStr, sb.ToString());
			else if (!lo.RowStyleMerged.IsEmpty(true) && sb.Length > 0)
				this.RenderCSSClass(lo.RowStyleMerged, bandIndex + DASH + itemClassStr, sb.ToString());

			if (lo.Bands[bandIndex].HasRowAlternateStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].RowAlternateStyleMerged, bandIndex + DASH + altItemClassStr, sb.ToString());
			else if (lo.HasRowAlternateStyleDefault && sb.Length > 0)
				this.RenderCSSClass(lo.RowAlternateStyleMerged, bandIndex + DASH + altItemClassStr, sb.ToString());

			if (lo.Bands[bandIndex].HasHeaderStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].HeaderStyleMerged, bandIndex + DASH + headerClassStr);
			else if (lo.Bands[bandIndex].ColHeadersVisible != ShowMarginInfo.No)
				headerStyle = true;

			// A band header style also forces the band footer and row selector classes, so they
			// are written from the band's merged styles.
			if (lo.Bands[bandIndex].HasFooterStyle || lo.Bands[bandIndex].HasHeaderStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].FooterStyleMerged, bandIndex + DASH + footerClassStr);
			else if (lo.Bands[bandIndex].ColFootersVisible == ShowMarginInfo.Yes)
				footerStyle = true;

			if (lo.Bands[bandIndex].HasRowSelectorStyle || lo.Bands[bandIndex].HasHeaderStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].RowSelectorStyleMerged, bandIndex + DASH + rowLabelClassStr);
			else if (lo.Bands[bandIndex].RowSelectors == RowSelectors.Yes)
				rowLabelStyle = true; 

			if (lo.Bands[bandIndex].HasEditCellStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].EditCellStyleMerged, bandIndex + DASH + editCellClassStr);
			else if (lo.Bands[bandIndex].AllowUpdate == AllowUpdate.Yes)
				editCellStyle = true;

			if (lo.Bands[bandIndex].HasSelectedRowStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].SelectedRowStyle, bandIndex + DASH + selectedItemClassStr);

			if(lo.Bands[bandIndex].HasSelectedHeaderStyle)
				this.RenderCSSClass(lo.Bands[bandIndex].SelectedHeaderStyle,  bandIndex + DASH + selectedHeaderClassStr);

			this.RenderExpAreaBandCSSClass(lo.Bands[bandIndex]);

			if (lo.ViewType == ViewType.OutlookGroupBy)
			{
				if (lo.Bands[bandIndex].HasGroupByRowStyle)
					this.RenderCSSClass(lo.Bands[bandIndex].GroupByRowStyleMerged, bandIndex + DASH + groupByRowClassStr);

				if (lo.Bands[bandIndex].HasSelectedGroupByRowStyle)
					this.RenderCSSClass(lo.Bands[bandIndex].SelectedGroupByRowStyle, bandIndex + DASH + selectedGroupByRowClassStr);
			}
			
			for (int colIndex = 0; colIndex < lo.Bands[bandIndex].Columns.Count; colIndex++)
			{
				// Any updatable column needs the shared edit cell class, even when band and grid
				// do not allow updates.
				if (lo.Bands[bandIndex].Columns[colIndex].AllowUpdate == AllowUpdate.Yes)
					editCellStyle = true;

				if (lo.Bands[bandIndex].Columns[colIndex].HasValueList)
				{
					// A value list class is written only when it has a style and at least one
					// item; the name puts band and column indexes after the value list prefix.
					if (lo.Bands[bandIndex].Columns[colIndex].ValueList.HasStyle)
						if (lo.Bands[bandIndex].Columns[colIndex].ValueList.ValueListItems.Count > 0)
							this.RenderCSSClass(lo.Bands[bandIndex].Columns[colIndex].ValueList.Style,
								valueListClassStr  + DASH + bandIndex + DASH + colIndex);
				}
				
				// Button styles apply only to button columns, so a style set on other column types
				// is not written.
				if (lo.Bands[bandIndex].Columns[colIndex].HasCellButtonStyle 
					&& lo.Bands[bandIndex].Columns[colIndex].Type == ColumnType.Button)
				{
					this.RenderCSSClass(lo.Bands[bandIndex].Columns[colIndex].CellButtonStyle, 
						bandIndex + DASH + colIndex + DASH + cellButtonClassStr);
				}
				
				if (lo.Bands[bandIndex].Columns[colIndex].HasSelectedCellStyle)
				{
					this.RenderCSSClass(lo.Bands[bandIndex].Columns[colIndex].SelectedCellStyle, 
						bandIndex + DASH + colIndex + DASH + selectedColumnItemClassStr);
				}

				if (lo.Bands[bandIndex].Columns[colIndex].HasSelectedHeaderStyle)
				{
					this.RenderCSSClass(lo.Bands[bandIndex].Columns[colIndex].SelectedHeaderStyle, 
						bandIndex + DASH + colIndex + DASH + selectedColumnHeaderClassStr);
				}
			}	// end for colIndex
		}	// end for bandIndex

		if (editCellStyle)
			this.RenderCSSClass(lo.EditCellStyleDefault, editCellClassStr);

		if (headerStyle)
		{
			this.RenderCSSClass(lo.HeaderStyleMerged, headerClassStr);
			this.RenderCSSClass(lo.SelectedHeaderStyleMerged, selectedHeaderClassStr);
		}

		if (footerStyle)
			this.RenderCSSClass(lo.FooterStyleMerged, footerClassStr);

		if (rowLabelStyle)
			this.RenderCSSClass(lo.RowSelectorStyleMerged, rowLabelClassStr);
		
		wl();
		this.iwl("--></style>");
		}

		/// <summary>
		/// Walks rows depth first, writing row selector classes named by each row's level with its
		/// first character removed.
		/// </summary>
		private void RenderRowCellCSSClasses(RowsCollection rows)
		{
			//Render css for each cell
			for (int rowIndex =0; rowIndex<rows.Count;rowIndex++)
			{
				//save the row level
				string rowLevel = GetRowLevel(rows[rowIndex]);
				//strip off leading character first
				rowLevel = rowLevel.Substring(1, rowLevel.Length-1);
				
				//render the css for the row selector cells
				if (rows[rowIndex].HasRowSelectorStyle && rows.Band.RowSelectorsResolved == RowSelectors.Yes)
					this.RenderCSSClass(rows[rowIndex].RowSelectorStyleMerged, rowLevel + DASH + rowLabelClassStr);
				
				// Recursion ends at rows with no child rows.
				if(rows[rowIndex].Rows != null && rows[rowIndex].Rows.Count > 0)
				{
					this.RenderRowCellCSSClasses(rows[rowIndex].Rows);
				}
			}
		}

		/// <summary>
		/// Empty styles write nothing, so callers can pass any style without checking; the class
		/// name is the grid name, a dash, then the given name.
		/// </summary>
		protected override void RenderCSSClass(GridItemStyle style, string name)
		{
			if (style.IsEmpty(true))
				return;
			
			//Begin CSS Code
			this.swl("." + lo.Name + DASH + name);
			//Begin CSS Code
			this.swl("{");

			this.w(writeStyles(style, lo.CompactRendering?"":newLine));
			
			//End CSS Code
			this.swl("}");
		}
		
		/// <summary>
		/// Same as the two-argument form, but addString is written after the style entries inside
		/// the braces; it is dropped along with the class when the style is empty.
		/// </summary>
		protected void RenderCSSClass(GridItemStyle style, string name, string addString)
		{
			if (style.IsEmpty(true))
				return;
			
			//Begin CSS Code
			this.swl("." + lo.Name + DASH + name);
			//Begin CSS Code
			this.swl("{");
			
			this.w(writeStyles(style, lo.CompactRendering?"":newLine));
			w(addString);
			
			//End CSS Code
			this.swl("}");
		}
	}
}
