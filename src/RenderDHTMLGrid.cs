#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

#endregion

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Class that implements IGridRenderer interface used to render Grid in pure HTML
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		private bool allowClientSort = true;

		/// <summary>
		/// specify whether to enable client side sorting
		/// </summary>
		private bool enableClientSideSorting = false;

		/// <summary>
		/// used by RenderRowTD to store cells that have been merged
		/// </summary>
		private ArrayList mergedCells = new ArrayList();

        // Initialize to false by default in case no bands, bands with 
        // no columns, or database does not exist
        //
		private bool addNewIncl = false;

        /// <summary>
        /// Rows to show in the group by box
        /// </summary>
        internal RowsCollection groupByRows = null;

		private StringBuilder sb = new StringBuilder();

		#region Css Class Names

		/// <summary>
		/// Css class name for normal-style item
		/// </summary>
		private const string itemClassStr = "ic";
		/// <summary>
		/// Css class name for selected-style item
		/// </summary>
		private const string selectedItemClassStr = "sic";
		/// <summary>
		/// Css class name for selected-style column item
		/// </summary>
		private const string selectedColumnItemClassStr = "scic";
		/// <summary>
		/// Css class name for alt-style item
		/// </summary>
		private const string altItemClassStr = "aic";
		/// <summary>
		/// Css class name for expanded-style item
		/// </summary>
		private const string expAreaClassStr = "eac";
		/// <summary>
		/// Css class name for group-by row
		/// </summary>
		private const string groupByRowClassStr = "grc";
		/// <summary>
		/// Css class name for group-by row selected
		/// </summary>
		private const string selectedGroupByRowClassStr = "sgrc";
		/// <summary>
		/// Css class name for group-by box and band label
		/// </summary>
		private const string groupByBoxBandLabelClassStr = "gblc";
		/// <summary>
		/// Css class name for AddNewBox and AddNewButton classes
		/// </summary>
		private const string addNewBoxButtonClassStr = "anbc";
		/// <summary>
		/// Css class name for column header class name
		/// </summary>
		private const string headerClassStr = "hc";
		/// <summary>
		/// Css class name for selected header class name
		/// </summary>
		private const string selectedHeaderClassStr = "shc";
		/// <summary>
		/// Css class name for selected column header class name
		/// </summary>
		private const string selectedColumnHeaderClassStr = "schc";
		/// <summary>
		/// Css class name for footer class name
		/// </summary>
		private const string footerClassStr = "fc";
		/// <summary>
		/// Css class name for row selector label class name
		/// </summary>
		private const string rowLabelClassStr = "rlc";
		/// <summary>
		/// Css class name for edit-in-place cells
		/// </summary>
		private const string editCellClassStr = "ecc";
		/// <summary>
		/// Css class name for value list class name
		/// </summary>
		private const string valueListClassStr = "vlc";
		/// <summary>
		/// Css class name for Colmun Button class name
		/// </summary>
		private const string cellButtonClassStr = "cbc";

		#endregion Css Class Names

        /// <summary>
        /// Constructor
        /// </summary>
		public RenderDHTMLGrid( UltraGridLayout lo ) : base( lo ) { }

		#region Public Method

		/// <summary>
		/// implements VisitObjects of IGridRenderer
		/// </summary>
		public override void VisitObjects( HtmlTextWriter output )
		{
			if ( lo == null ) return;

			this.o = output;

			PreBuildAll();   // insert before calling any render method!

			if ( lo.Grid.Bands.Count == 0
				||  lo.Grid.Bands[0].Columns == null 
				||  lo.Grid.Bands[0].Columns.Count == 0 )
			{
				if ( lo.NoDataMessage != null && lo.NoDataMessage.Length > 0 )
				{
					siw( "<div align='center'" );
					RenderTableFrameStyle();
                    this.wl(">" + lo.NoDataMessage + "</div>");
				}
				return;
			}

			// in Net6, we need to add an overflow:hidden style rule for each style
			// that is not constructed using merging
			//
			if( lo.Browser == BrowserTarget.Net6 )
			{
				// unfortunately, the behavior of overflow:hidden is modified when we specify
				// a width on a td. Therefore, we need to add this as long as we don't
				// merge styles
				lo.RowStyleDefault.CustomRules = lo.RowStyleDefault.CustomRules + "overflow:hidden;";

				// if we aren't merging styles, we need to add the overflow:hidden to each style
				if(!lo.MergeStyles)
				{
					lo.FooterStyleDefault.CustomRules = lo.FooterStyleDefault.CustomRules + "overflow:hidden;";
					lo.GroupByRowStyleDefault.CustomRules = lo.GroupByRowStyleDefault.CustomRules + "overflow:hidden;";
					lo.HeaderStyleDefault.CustomRules = lo.HeaderStyleDefault.CustomRules + "overflow:hidden;";
					lo.RowAlternateStyleDefault.CustomRules = lo.RowAlternateStyleDefault.CustomRules + "overflow:hidden;";
					lo.SelectedGroupByRowStyleDefault.CustomRules = lo.SelectedGroupByRowStyleDefault.CustomRules + "overflow:hidden;";
					lo.SelectedHeaderStyleDefault.CustomRules = lo.SelectedHeaderStyleDefault.CustomRules + "overflow:hidden;";
					lo.SelectedRowStyleDefault.CustomRules = lo.SelectedRowStyleDefault.CustomRules + "overflow:hidden;";
				}
			}

			RenderCSSClasses();
			RenderSpecificJavaScript();

			RenderTableFrame();
            RenderPostJavaScript();
		}

		#endregion  // Public Method

		#region Protected Methods

		/// <summary>
		/// prebuild stuffs before rendering
		/// </summary>
		protected override void PreBuildAll()
		{
			// init for once and for all
			currentBand = lo.Bands[0];
			addNewIncl = lo.AllowAddNewDefault == AllowAddNew.Yes;
			for ( int i = 0; i < lo.Bands.Count && addNewIncl == false; i++ )
				addNewIncl = lo.Bands[i].AllowAdd == AllowAddNew.Yes; // true if one band yes
		}

		/// <summary>
		/// main routine for rendering grid
		/// </summary>
		protected override void RenderTableFrame()
		{
			if ( lo.Grid.Bands.Count == 0
				||  lo.Grid.Bands[0].Columns == null 
				||  lo.Grid.Bands[0].Columns.Count == 0 )
				return;

			indent();

			// The state field starts empty: LoadPostData reads any value as the client's XML, and the
			// scroll position is restored by the startup script (RenderPostJavaScript).
            siwl("<input type='hidden' id='" + lo.Name + "' name='" + lo.Name + "' value=\"\">" );

			// render table
            siw("<table border='0' cellpadding='0' cellspacing='0' id='" + lo.Name + "_main'");

            RenderTableFrameStyle( );
			
			if ( lo.ReadOnly == ReadOnly.NotSet )
			{
	            w(" onfocus=\"igtbl_activate('" + lo.Name + "');\"");
	            w(" onresize=\"igtbl_onResize('" + lo.Name + "');\" onmousemove=\"igtbl_tableMouseMove(event,'" + lo.Name + "');\" onmouseup=\"igtbl_tableMouseUp(event,'" + lo.Name + "');\"");
			}

			swl(">");

			indent();

			lo.Grid.mRendererConsumer.Location = RenderLocation.Top;
			lo.Grid.mRendererConsumer.RenderExternal( o );

			// render Pager at the top
			if ( lo.Pager != null && lo.Pager.AllowPaging == true )
				if ( lo.Pager.PagerAppearance == PagerAppearance.Top
					|| lo.Pager.PagerAppearance == PagerAppearance.Both )
						lo.Pager.RenderPager( this, lo, true );

			// render Heading area
			RenderHeadingArea( );

            siw("<tr><td style=\"");
            if ( lo.Browser != BrowserTarget.Net6 || lo.FrameStyle.Height.Type == UnitType.Percentage )
            {
                w("width:100%;");
                if (lo.FrameStyle.Height != Unit.Empty)
                    w("height:100%;");
            }
            else
            {
                if (lo.FrameStyle.Width != Unit.Empty) writeStyle(lo.FrameStyle, "width");
                if (lo.FrameStyle.Height != Unit.Empty) writeStyle(lo.FrameStyle, "height");
            }
            w("\">");

			w("<div ");
            w("id=\"" + lo.Name + "_div\"");
			w(" style=\"");
			switch ( lo.ScrollBarView )
			{
				case ScrollBarView.Horizontal: w("overflow:hidden;");w("overflow-x:"); break;
				case ScrollBarView.Vertical: w("overflow:hidden;");w("overflow-y:"); break;
				default: w("overflow:"); break;
			}
			switch ( lo.ScrollBar )
			{
				case ScrollBar.Always: w("scroll;"); break;
				case ScrollBar.Never: w("hidden;"); break;
				default: w("auto;"); break;
			}
			w("width:100%;");
			if (lo.FrameStyle.Height != Unit.Empty)
                w("height:100%;");

            w("\" tabIndex='" + lo.Grid.TabIndex.ToString() + "' hideFocus='true'");
			
			if ( lo.ReadOnly == ReadOnly.NotSet )
			{
				if ( lo.ActivationObject.AllowActivation )
				{
					w( " onkeydown='igtbl_onKeyDown(event,\"" + lo.Name + "\");'" );
					w( " onkeyup='igtbl_onKeyUp(event,\"" + lo.Name + "\");'" );
				}

				w( " onscroll='igtbl_onScroll(\"" + lo.Name + "\");' onfocus=\"igtbl_activate('" + lo.Name + "');\"" );
			}
			else if ( lo.ReadOnly == ReadOnly.LevelTwo
				&& lo.StationaryMargins != StationaryMargins.No )
			{
				w( " onscroll='igtblro_onScrollResize(\"" + lo.Name + "\");' onresize=\"igtblro_onScrollResize('" + lo.Name + "');\"");
			}

			swl(">");
			RenderTable( lo.Grid.Rows );
			
			if ( lo.ReadOnly == ReadOnly.NotSet ) // add element for editing in place
			{
				bool renderDdl = false, renderTb = false, renderTa = false, renderBt = false;
				for ( int i = 0; i < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) && ( !renderDdl || !renderTb || !renderTa || !renderBt ); i++ )
				{
					for ( int c = 0; c < lo.Bands[i].Columns.Count && ( !renderDdl || !renderTb || !renderTa || !renderBt ); c++ )
					{
						if ( lo.Bands[i].Columns[c].ValueList.ValueListItems.Count > 0
							&& lo.Bands[i].Columns[c].Type == ColumnType.DropDownList ) renderDdl = true;

						if ( lo.Bands[i].Columns[c].IsEditable() )
						{
							if ( lo.Bands[i].Columns[c].CellMultiline == CellMultiline.Yes )
								renderTa = true;
							else
								renderTb = true;
						}

						if ( lo.Bands[i].Columns[c].Type == ColumnType.Button
							&& lo.Bands[i].Columns[c].CellButtonDisplay == CellButtonDisplay.OnCellActivate ) renderBt = true;
					}
				}

				if ( renderDdl && !lo.IsMiddleLevelBrowser() )
				{
					siwl("<select id=\"" + lo.Name + "_vl\" size=\"1\" style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" onkeydown=\"igtbl_dropDownListKeyDown(event,'" + lo.Name + "');\" onkeyup=\"igtbl_editBoxKeyUp(event,'" + lo.Name + "');\" onblur=\"igtbl_dropDownListFocusOut(event,'" + lo.Name + "');\" onchange=\"igtbl_dropDownChange(event,'" + lo.Name + "');\">");
					siwl("</select>");
				}

				if ( renderTb && !lo.IsMiddleLevelBrowser() )
				{
                    siwl("<input type='text' id=\"" + lo.Name + "_tb\" style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" class=" + lo.Name + GridRendererBase.DASH + editCellClassStr + " onkeydown=\"igtbl_editBoxKeyDown(event,'" + lo.Name + "');\" onkeyup=\"igtbl_editBoxKeyUp(event,'" + lo.Name + "');\" onblur=\"igtbl_editBoxFocusOut(event,'" + lo.Name + "');\">");
				}

				if ( renderTa && !lo.IsMiddleLevelBrowser() )
				{
                    siwl("<textarea id=\"" + lo.Name + "_ta\" style=\"overflow:auto;position:absolute;left:0px;top:0px;display:none;\" class=" + lo.Name + GridRendererBase.DASH + editCellClassStr + " onkeydown=\"igtbl_editBoxMLKeyDown(event,'" + lo.Name + "');\" onkeyup=\"igtbl_editBoxMLKeyUp(event,'" + lo.Name + "');\" onblur=\"igtbl_editBoxMLFocusOut(event,'" + lo.Name + "');\"></textarea>");
				}

				if ( renderBt )
				{
                    siwl("<input type='button' id=\"" + lo.Name + "_bt\" style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" onclick=\"igtbl_colButtonClick(event,'" + lo.Name + "');\" onmouseout=\"igtbl_colButtonMouseOut('" + lo.Name + "');\" onblur=\"igtbl_colButtonMouseOut('" + lo.Name + "');\" onkeydown='igtbl_colButtonEvent(event,\"" + lo.Name + "\")'>");
				}
			}

			siw("</div>");
			w("</td>");
			wl("</tr>");

			// render StatusLine
			RenderStatusLineArea();

			// render Pager at the bottom
			if ( lo.Pager != null && lo.Pager.AllowPaging == true )
				if ( lo.Pager.PagerAppearance == PagerAppearance.Bottom
					|| lo.Pager.PagerAppearance == PagerAppearance.Both )
						lo.Pager.RenderPager( this, lo, false );


			lo.Grid.mRendererConsumer.Location = RenderLocation.Bottom;
			lo.Grid.mRendererConsumer.RenderExternal( o );

			outdent();
			
			siwl("</table>");

			RenderRowEditTemplates();

			// Allow column moving on the server so we can preserve changes to the layout
			bool serverColumnMove = false;
			for ( int i = 0; i < (lo.ViewType == ViewType.Flat ? 1 : lo.Bands.Count) && !serverColumnMove; i++ )
			{
				if ( lo.Bands[i].AllowColumnMovingResolved == Infragistics.WebUI.UltraWebGrid.AllowColumnMoving.OnServer )
					serverColumnMove = true;
			}

			if ( lo.ViewType == ViewType.OutlookGroupBy 
				|| serverColumnMove == true)
			{
                // added alt attribute for accessibility
                // 
                siwl("<img src='" + lo.ImageUrls.GroupUpArrowResolved + "' border='0' width='10' height='12' id=\"" + lo.Name + "_pimgUp\"" + (lo.Section508Complaint ? " alt=''":"") + " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\">" );
                siwl("<img src='" + lo.ImageUrls.GroupDownArrowResolved + "' border='0' width='10' height='12' id=\"" + lo.Name + "_pimgDn\"" + (lo.Section508Complaint ? " alt=''":"") + " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\">" );
			}

			outdent();
		}

		/// <summary>
		/// implement RenderTableFrameStyle() from base class
		/// </summary>
		protected override void RenderTableFrameStyle()
		{
            w(" style=\"");
			// this will make sure the grid will expand
			// when there is no scrollbar or scrollable
			w("overflow:hidden;"); 
			w( "table-layout:fixed;" );

			if( lo.Grid.Attributes.CssStyle["Z-INDEX"] != null ) 
			{
				w("z-index:" + lo.Grid.Attributes.CssStyle["Z-INDEX"] + ";");
			}

			if ( lo.Position != null && lo.Position.Equals( "absolute" ) )
			{
                if( this.DesignTime == false ) // don't specify in design time
    				w("position:absolute;");

				w("left:" + lo.Left + ";top:" + lo.Top + ";");
			}

			if ( lo.FrameStyle.Width != Unit.Empty ) writeStyle( lo.FrameStyle, "width" );
			if ( lo.FrameStyle.Height != Unit.Empty ) writeStyle( lo.FrameStyle, "height" );

			writeStyle(lo.FrameStyle, "font");
			writeStyle(lo.FrameStyle, "background");
			writeStyle(lo.FrameStyle, "border-color");
			writeStyle(lo.FrameStyle, "border-left-color");
			writeStyle(lo.FrameStyle, "border-top-color");
			writeStyle(lo.FrameStyle, "border-right-color");
			writeStyle(lo.FrameStyle, "border-bottom-color");
			writeStyle(lo.FrameStyle, "color");
			writeStyle(lo.FrameStyle, "border-style");
			writeStyle(lo.FrameStyle, "border-width");
			writeStyle(lo.FrameStyle, "border-left-width");
			writeStyle(lo.FrameStyle, "border-top-width");
			writeStyle(lo.FrameStyle, "border-right-width");
			writeStyle(lo.FrameStyle, "border-bottom-width");
			writeStyle(lo.FrameStyle, "margin");
			writeStyle(lo.FrameStyle, "padding");
			writeStyle(lo.FrameStyle, "cursor");
			writeStyle(lo.FrameStyle, "background-image");
			writeStyle(lo.FrameStyle, "");

			w("\"");

			if ( lo.FrameStyle.CssClass.Length > 0 )
			{
				w(" class=\"" + lo.FrameStyle.CssClass + "\"");
			}
		}
		
		#region RenderRowEditTemplates

		/// <summary>
		///  RenderRowEditTemplate
		///  render each RowEditTemplate for each band if there is one
		/// </summary>
		protected override void RenderRowEditTemplates()
		{
			if ( lo.ReadOnly != ReadOnly.NotSet ) return;  // render only when it's allow to update

			for ( int i = 0; i < lo.Bands.Count; i++ )
			{
				if ( lo.Bands[i].RowEditTemplate != null && lo.Bands[i].RowEditItem != null )
				{
					siwl("<div id='" + lo.Name + "_rowtempl_" + i.ToString() + "' style='z-index:10000;overflow:hidden;position:absolute;display:none;" + writeStyles( lo.Bands[i].RowTemplateStyleMerged, "" ) + "'>");
					lo.Bands[i].RowEditItem.RenderControl(o);
					siwl("</div>");
				}
			}
		}

		#endregion RenderRowEditTemplates

		/// <summary>
		/// base method overriden to render GroupByBox per grid kind
		/// </summary>
		protected override void RenderHeadingArea()
		{
			if ( lo.ViewType == ViewType.OutlookGroupBy
				&& lo.GroupByBox.Location == BoxLocation.Top
				&& lo.GroupByBox.Hidden == false )
				RenderGroupByBox();

			if ( addNewIncl && lo.AddNewBox.Location == BoxLocation.Top )
				RenderAddNewBox();

			// render header stations
			if ( currentBand.HasStationaryHeader )
				if ( lo.ReadOnly == ReadOnly.NotSet || lo.ReadOnly == ReadOnly.LevelTwo )
					RenderHeaderStationary();
		}

		/// <summary>
		/// implement RenderGroupByBox of base class for rendering GroupByBox
		/// </summary>
		protected override void RenderGroupByBox()
		{
			ArrayList groupByList = new ArrayList();
			for (int i = 0; i < lo.Bands.Count; i++)
			{
				// true if group-by column count more than 0 in the band as logged in groupByList
				int groupByColCount = 0;
				for (int j = 0; j < lo.Bands[i].SortedColumns.Count; j++)
				{
					if (lo.Bands[i].SortedColumns[j].IsGroupByColumn)
					{
						groupByList.Add(lo.Bands[i].SortedColumns[j]);
						groupByColCount++;
					}
				}

				if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.All)
					groupByList.Add(lo.Bands[i]);
				else if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.AllWithGroupByColumnsOnly && groupByColCount > 0)
					groupByList.Add(lo.Bands[i]);
				else if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || lo.GroupByBox.ShowBandLabels == ShowBandLabels.None)
				{
					if (groupByColCount > 0 && i < lo.Bands.Count - 1)
					{
						groupByList.Add(lo.Bands[i]);
					}
				}
			}

			// move the last band to the end due to last band is no need to show
			if (lo.GroupByBox.ShowBandLabels == ShowBandLabels.IntermediateBandsOnly || lo.GroupByBox.ShowBandLabels == ShowBandLabels.None)
			{
				if (groupByList.Count > 0 && groupByList[groupByList.Count - 1] is UltraGridBand)
					groupByList.Remove(groupByList[groupByList.Count - 1]);
			}


			siw("<tr");
			if ( lo.FrameStyle.Height == Unit.Empty )
			{
				if (lo.GroupByBox.Style.Height != Unit.Empty)
				{
					w(" style='");
					writeStyle( lo.GroupByBox.StyleMerged, "height" );
					w("'");
				}
			}
			else
			{
				w(" style='");
				if (lo.GroupByBox.Style.Height != Unit.Empty)
					writeStyle( lo.GroupByBox.StyleMerged, "height" );
				else
					w("height:1%;");

				w("'");
			}			

			w("><td id=\"" + lo.Name + "_groupBox\" style=\"overflow:auto;");
			
			writeStyle(lo.GroupByBox.StyleMerged, "font");
			writeStyle(lo.GroupByBox.StyleMerged, "background");
			writeStyle(lo.GroupByBox.StyleMerged, "border-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-left-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-top-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-right-color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-bottom-color");
			writeStyle(lo.GroupByBox.StyleMerged, "color");
			writeStyle(lo.GroupByBox.StyleMerged, "border-style");
			writeStyle(lo.GroupByBox.StyleMerged, "border-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-left-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-top-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-right-width");
			writeStyle(lo.GroupByBox.StyleMerged, "border-bottom-width");
			writeStyle(lo.GroupByBox.StyleMerged, "margin");
			writeStyle(lo.GroupByBox.StyleMerged, "padding");
			writeStyle(lo.GroupByBox.StyleMerged, "cursor");
			writeStyle(lo.GroupByBox.StyleMerged, "background-image");
			writeStyle(lo.GroupByBox.StyleMerged, "vertical-align");
			writeStyle(lo.GroupByBox.StyleMerged, "text-overflow");
			writeStyle(lo.GroupByBox.StyleMerged, "");

			w("width:100%;");
			w("padding:5;\"");

			if ( lo.GroupByBox.Style.CssClass.Length != 0 )
			{
				w(" class=\"" + lo.GroupByBox.Style.CssClass + "\"");
			}

			swl(" onfocus=\"igtbl_activate('" + lo.Name + "');\" groupInfo='top'>");
			
			indent();

			if ( groupByList.Count == 0 )  // no group, show message
			{
				siwl("&nbsp;" + lo.GroupByBox.Prompt );
			}
			else
			{
				siwl("<table border=0 cellpadding=0 cellspacing=0" +
					" onmousedown='igtbl_headerClickDown(event,\"" + lo.Name + "\")'" +
					" onmouseup='igtbl_headerClickUp(event,\"" + lo.Name + "\")'" + 
					" onmouseout='igtbl_headerMouseOut(event,\"" + lo.Name + "\")'" + 
					" onmousemove='igtbl_headerMouseMove(event,\"" + lo.Name + "\")'" + 
					" onmouseover='igtbl_headerMouseOver(event,\"" + lo.Name + "\")'>");
				indent();

				int i, j;
				for ( i = 0; i < groupByList.Count; i++ )
				{
					siw("<tr>");
					for ( j = 0; j < groupByList.Count; j++ )
					{
						w("<td");
						if ( j == i )
						{
							UltraGridColumn column = null;
							UltraGridBand band = null;
							if ( groupByList[i] is UltraGridBand )
								band = (UltraGridBand)groupByList[i];
							else
							{
								column = (UltraGridColumn)groupByList[i];
								band = column.Band;
							}

							w(" style='padding-right:5;'>");
							if ( groupByList[i] is UltraGridColumn )
								RenderGroupByBoxItemColumn( band, column );
							else
								RenderGroupByBoxItemBand( band );
						}
						else if ( j == i - 1 )
						{
							w(">");

							if ( BorderStyle.NotSet != lo.GroupByBox.ButtonConnectorStyle )
							{
								w("<table width=100% height=100% border=0 cellpadding=0 cellspacing=0 style='font-size:XX-Small;'><tr height=50%><td width=50%></td><td style='border-style:" + lo.GroupByBox.ButtonConnectorStyle.ToString() + ";" +
									(lo.GroupByBox.ButtonConnectorColor == Color.Empty || lo.GroupByBox.ButtonConnectorColor == Color.Transparent ? "" : "border-color:" + writeColor(lo.GroupByBox.ButtonConnectorColor) + ";") +
									"border-left-width:1;border-top-width:0;border-right-width:0;border-bottom-width:1;'>&nbsp;</td></tr><tr><td></td><td></td></tr></table>");
							}
						}
						else
						{
							w(">");
						}

						w("</td>");
					}
					swl("</tr>");
				}  // for

				outdent();
				siwl("</table>");
			}

			outdent();
			siwl("</td></tr>");
		}

		protected override void RenderGroupByBoxItemColumn( UltraGridBand band, UltraGridColumn column )
		{
			w("<div id='" + lo.Name + "cg_" + band.Index.ToString() + "_" + band.Columns.IndexOf( column ).ToString() + "'");

			// faster rendering
			RenderGroupByBoxItemColumnStyleClass();

			w(" groupInfo='col:" + band.Index.ToString() + ":" + band.Columns.IndexOf( column ).ToString() + "'>" );
			// use HeaderItem if there is one
			if ( column is Infragistics.WebUI.UltraWebGrid.TemplatedColumn && ((Infragistics.WebUI.UltraWebGrid.TemplatedColumn)column).HeaderItem != null )
			{
				((Infragistics.WebUI.UltraWebGrid.TemplatedColumn)column).HeaderItem.RenderControl(o);
			}
			else
			{
				if ( lo.IsMiddleLevelBrowser() )
					w( "<a href=\"javascript:igtbl_doPostBack('" + lo.Grid.UniqueID + "','GroupByDrop:ungroup:" + band.Index.ToString() + ":" + band.Columns.IndexOf( column ).ToString() + "');\"><img src=\"" + lo.ImageUrls.UnGroupByImageResolved + "\" border='0'" + (lo.Section508Complaint ? " alt=''" : "") + " onmouseup=\"return igtbl_cancelEvent(event);\"></a>" );

                w("&nbsp;" + column.HeaderText + "&nbsp;" +
                    "<img src='" + ( column.SortIndicator == SortIndicator.Ascending ? lo.ImageUrls.SortAscendingResolved : lo.ImageUrls.SortDescendingResolved ) + "' border='0' width='12' height='12' imgType='sort'" + ( lo.Section508Complaint ? " alt=''" : "" ) + ">" );
			}
			w("</div>" );
		}

		/// <summary>
		/// method to render class style for group by box item
		/// </summary>
		protected override void RenderGroupByBoxItemColumnStyleClass()
		{
			if ( lo.HeaderStyleMerged.IsEmpty() ) return;

			string styleClass = GetStyleName( lo.HeaderStyleMerged, lo.Name + GridRendererBase.DASH + headerClassStr );
			if ( styleClass.Length > 0 ) w(" class='"+ styleClass + "'");
		}

		#endregion // Protected Methods
	}
}
