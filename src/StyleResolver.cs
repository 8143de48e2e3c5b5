/*
 * Chooses the style for a grid cell, column header or column footer by trying settings from the
 * most specific owner to the layout-wide default. Selection is tested before any plain style.
 * Callers set Context before resolving a column, and the Footer context switches the lookup from
 * header styles to footer styles.
 */
using System;
using System.Web;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid 
{
	internal class StyleResolver : IResolveStyles
	{
		private UltraGridLayout _lo;
		private StyleContext _context;

		public StyleResolver( UltraGridLayout layout )
		{
			_lo = layout;
			_context = StyleContext.Default;
		}

		public StyleContext Context
		{
			get
			{
				return _context;
			}
			set
			{
				_context = value;
			}
		}
	
		public virtual GridItemStyle Resolve( UltraGridCell cell )
		{
			GridItemStyle style = null;


			// A cell counts as selected if it, its row or its column is selected. The column's
			// selected cell style wins over the band's selected row style, which wins over the
			// layout's.
			if ( _lo.SelectedCells.Contains( cell ) || _lo.SelectedRows.Contains( cell.Row ) || _lo.SelectedColumns.Contains( cell.Column ) )
			{
				style = _lo.SelectedRowStyleMerged;

				if ( cell.Column.HasSelectedCellStyle )
				{
					style = cell.Column.SelectedCellStyleMerged;
				}
				else if ( cell.Column.Band.HasSelectedRowStyle )
				{
					style = cell.Column.Band.SelectedRowStyleMerged;
				}
			}
			else if ( cell.HasStyle || cell.Row.HasStyle || cell.Column.HasCellStyle )
			{
				style = cell.StyleMerged;
			}
			else if ( cell.Row.Band.HasRowAlternateStyle && cell.Row.IsAlternate() )
			{
				style = cell.Row.Band.RowAlternateStyleMerged;
			}
			else if ( cell.Row.Band.HasRowStyle )
			{
				style = cell.Row.Band.RowStyleMerged;
			}
			else if ( _lo.HasRowAlternateStyleDefault && cell.Row.IsAlternate() )
			{
				style = _lo.RowAlternateStyleMerged;
			}
			else
			{
				style = _lo.RowStyleMerged;
			}

			return style;

		}

		public virtual GridItemStyle Resolve( UltraGridColumn column )
		{
			GridItemStyle style = new GridItemStyle();

			if ( _context != StyleContext.Footer )
			{
				if ( _lo.SelectedColumns.Contains( column ) )
				{
					style = _lo.SelectedHeaderStyleMerged;
					
					if ( column.HasSelectedHeaderStyle )
					{
						style = column.SelectedHeaderStyleMerged;
					}
					else if ( column.Band.HasSelectedHeaderStyle )
					{
						style = column.Band.SelectedHeaderStyleMerged;
					}
				}
				else if ( column.HasHeaderStyle )
				{
					style = column.HeaderStyleMerged;
				}
				else if ( column.Band.HasHeaderStyle )
				{
					style = column.Band.HeaderStyleMerged;
				}
				else
				{
					style = _lo.HeaderStyleMerged;
				}
			}
			else if( column.Band != null && column.HasFooterStyle )
			{
				style = column.FooterStyleMerged;
			}
			else if( column.Band != null && ( column.Band.HasFooterStyle || column.Band.HasHeaderStyle ) )
			{
				style = column.Band.FooterStyleMerged;
			}
			else
			{
				style = _lo.FooterStyleMerged;			
			}
			return style;
		}



	}
}
