using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Renders the grid as plain HTML, with no grid script, for browsers that do not run it. The
	/// tables, cells, styles and footers are the DHTML renderer's; what its script does on the
	/// client is offered as links that post the grid's verbs (Page, Toggle, Sort, Select,
	/// SelectRow, Edit, Update, Cancel) through ASP.NET's __doPostBack.
	/// </summary>
	internal class RenderDnLvlHTML : RenderDHTMLGrid
	{
		public RenderDnLvlHTML( UltraGridLayout lo ) : base( lo )
		{
		}

		/// <summary>
		/// Registers ASP.NET's __doPostBack, which every link calls, and no grid script.
		/// </summary>
		public override string RenderGeneralJavaScript( Page page )
		{
			if ( page != null )
				page.ClientScript.GetPostBackEventReference( lo.Grid, "" );
			return null;
		}

		public override void RenderSpecificJavaScript()
		{
		}

		protected override void RenderPostJavaScript()
		{
		}

		protected override void RenderTableEvent()
		{
		}

		/// <summary>
		/// The frame: plug-ins, the pager above and below, and the table of the root rows.
		/// </summary>
		protected override void RenderTableFrame()
		{
			siw( "<table border='0' cellpadding='0' cellspacing='0' id='" + lo.Name + "_main'" );
			RenderTableFrameStyle();
			swl( ">" );
			indent();
			lo.Grid.mRendererConsumer.Location = RenderLocation.Top;
			lo.Grid.mRendererConsumer.RenderExternal( o );
			RenderPager( PagerAppearance.Top );
			siwl( "<tr><td>" );
			RenderTable( lo.Grid.Rows );
			siwl( "</td></tr>" );
			RenderPager( PagerAppearance.Bottom );
			lo.Grid.mRendererConsumer.Location = RenderLocation.Bottom;
			lo.Grid.mRendererConsumer.RenderExternal( o );
			outdent();
			siwl( "</table>" );
		}

		private void RenderPager( PagerAppearance place )
		{
			if ( !lo.Pager.AllowPaging || lo.Pager.PagerAppearance != place && lo.Pager.PagerAppearance != PagerAppearance.Both )
				return;
			siw( "<tr><td>" );
			lo.Pager.RenderPagerDnLvl( this, lo );
			siwl( "</td></tr>" );
		}

		/// <summary>
		/// The header row; a group-by level has none.
		/// </summary>
		protected override void RenderColumnsHeaders( RowsCollection rows )
		{
			if ( rows[0] is GroupByRow || currentBand.ColHeadersVisibleResolved == ShowMarginInfo.No )
				return;
			siw( "<thead><tr>" );
			RenderMargin( null, 'h' );
			swl( "" );
			indent();
			foreach ( UltraGridColumn column in currentBand.Columns )
				RenderColumnHeader( column );
			outdent();
			siwl( "</tr></thead>" );
		}

		/// <summary>
		/// A header cell; its text is a link that posts Sort (or Select) when the column sorts on
		/// the server (or is selected by a click).
		/// </summary>
		protected override void RenderColumnHeader( UltraGridColumn column )
		{
			if ( column.ServerOnly || column.IsGroupByColumn && lo.ViewType == ViewType.OutlookGroupBy
				&& ( currentBand.SortedColumns.IndexOf( column ) != currentBand.SortedColumns.Count - 1 || currentBand.GrouppedColumnsCount() != currentBand.Columns.Count ) )
				return;
			siw( "<th" );
			RenderColumnHeaderPreArea( column );
			if ( !column.WidthResolved.IsEmpty && lo.StationaryMargins != StationaryMargins.Header && lo.StationaryMargins != StationaryMargins.HeaderAndFooter )
				w( " width='" + column.WidthResolved.ToString() + "'" );
			w( ">" );
			if ( column is TemplatedColumn && ( (TemplatedColumn)column ).HeaderItem != null )
				( (TemplatedColumn)column ).HeaderItem.RenderControl( o );
			else
			{
				string text = column.SortIndicatorHTMLCode.Length == 0 ? column.HeaderText : concat( column.HeaderText, " ", column.SortIndicatorHTMLCode );
				string verb = column.IsSortable() ? "Sort:" : column.IsSelectable() ? "Select:" : null;
				w( verb == null ? text : writeLink( verb + currentBand.Index.ToString() + "_" + column.Index.ToString(), text ) );
			}
			swl( "</th>" );
		}

		/// <summary>
		/// The footer row, with each column's footer text or summary.
		/// </summary>
		protected override void RenderColumnsFooters( RowsCollection rows )
		{
			if ( rows[0] is GroupByRow || currentBand.ColFootersVisibleResolved != ShowMarginInfo.Yes )
				return;
			siw( "<tfoot><tr>" );
			RenderMargin( null, 'f' );
			swl( "" );
			indent();
			foreach ( UltraGridColumn column in currentBand.Columns )
				RenderColumnFooter( rows, column );
			outdent();
			siwl( "</tr></tfoot>" );
		}

		/// <summary>
		/// The cells left of a row's columns.
		/// </summary>
		protected override void RenderRowLabel( UltraGridRow row )
		{
			RenderMargin( row, 'r' );
		}

		/// <summary>
		/// Writes the cells left of the columns: the expander, the row selector and, where the band
		/// allows updating, the edit column. Kind 'r' is a row, with its Toggle, SelectRow and edit
		/// links; 'h' the header, with the edit column's caption; 'f' the footer and 'c' the row of
		/// a child table (row is its parent), with empty cells.
		/// </summary>
		private void RenderMargin( UltraGridRow row, char kind )
		{
			string tag = kind == 'h' || kind == 'f' ? "th" : "td";
			if ( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat )
				RenderMarginCell( tag, row, kind, false, kind == 'r' ? writeRowLink( row ) : "" );
			if ( currentBand.RowSelectorsResolved != RowSelectors.No )
			{
				SelectType select = currentBand.SelectTypeRow != SelectType.NotSet ? currentBand.SelectTypeRow : lo.SelectTypeRowDefault;
				RenderMarginCell( tag, row, kind, true, kind == 'r' && ( select == SelectType.Single || select == SelectType.Extended ) ? writeLink( "SelectRow:" + GetRowLevel( row, true ), "&gt;" ) : "&nbsp;" );
			}
			if ( currentBand.AllowUpdateResolved == AllowUpdate.Yes )
				RenderMarginCell( tag, row, kind, false, kind == 'r' ? writeRowText( row ) : kind == 'h' ? lo.Strings.DownLevelEditColumnHeader : "&nbsp;" );
		}

		private void RenderMarginCell( string tag, UltraGridRow row, char kind, bool selector, string text )
		{
			w( "<" + tag );
			if ( kind == 'h' && currentBand.HasHeaderStyle )
				RenderColumnNonSelHeaderBandStyleClass( currentBand );
			else if ( kind == 'h' )
				RenderColumnNonSelHeaderStyleClass();
			else if ( kind == 'f' && currentBand.HasFooterStyle )
				RenderColumnNonSelFooterBandStyleClass( currentBand );
			else if ( kind == 'f' )
				RenderColumnNonSelFooterStyleClass();
			else if ( selector )
				RenderRowLabelStyleClass( row );
			else
				writeCssClass( row );
			w( ">" + text + "</" + tag + ">" );
		}

		/// <summary>
		/// A cell of a row in edit mode (set by the Edit verb) is a text box named after the grid
		/// and the column, which the Update verb reads back.
		/// </summary>
		protected override void RenderCellText( UltraGridCell cell )
		{
			if ( cell.DataChanged && cell.IsEditable() )
				w( "<input type='text' name='" + lo.Grid.UniqueID + "_" + cell.Column.Index.ToString() + "' value=\"" + HttpUtility.HtmlAttributeEncode( Convert.ToString( cell.Value, CultureInfo.CurrentCulture ) ) + "\">" );
			else
				base.RenderCellText( cell );
		}

		protected override string RenderCellCheckbox( UltraGridCell cell, bool cellValue )
		{
			return "<input type='checkbox' disabled" + ( cellValue ? " checked" : "" ) + ">";
		}

		protected override string RenderCellButton( UltraGridCell cell )
		{
			return cell.Column.ConvertToBrowserFriendly( cell.GetText() );
		}

		/// <summary>
		/// Inline selected style for the cells of a selected row or column, which the DHTML
		/// renderer leaves to its script.
		/// </summary>
		protected override string ResolveStyleString( object obj )
		{
			UltraGridCell cell = obj as UltraGridCell;
			if ( cell == null || !lo.SelectedRows.Contains( cell.Row ) && !lo.SelectedColumns.Contains( cell.Column ) && !lo.SelectedCells.Contains( cell ) )
				return base.ResolveStyleString( obj );
			return " style='" + writeStyles( ResolveStyle( cell ), "" ) + ( cell.Column.Hidden && !cell.Column.ServerOnly ? "display:none;" : "" ) + "'";
		}

		/// <summary>
		/// The child table of an expanded row, beside the row's empty margin cells.
		/// </summary>
		protected override void RenderHiddenRow( UltraGridRow row )
		{
			if ( !row.Expanded )
				return;
			siw( "<tr>" );
			RenderMargin( row, 'c' );
			swl( "<td colspan='" + row.Band.Columns.Count.ToString() + "'>" );
			currentBand = lo.Bands[currentBand.Index + 1];
			RenderTable( row.Rows );
			currentBand = lo.Bands[currentBand.Index - 1];
			siwl( "</td></tr>" );
		}

		/// <summary>
		/// A group-by row: its toggle link and text, then its rows when expanded.
		/// </summary>
		protected override void RenderRowGroupBy( GroupByRow row )
		{
			siw( "<tr><td" );
			RenderGroupByRowStyleClass( row );
			swl( ">" + writeRowLink( row ) + "&nbsp;" + HttpUtility.HtmlEncode( row.Text ) + "</td></tr>" );
			if ( !row.Expanded )
				return;
			siwl( "<tr><td style='padding-left:" + currentBand.IndentationResolved.ToString() + "px;'>" );
			RenderTable( row.Rows );
			siwl( "</td></tr>" );
		}
	}
}
