using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Resolves the style that applies to a cell or a column in the current context.
	/// </summary>
	public interface IResolveStyles
	{
		/// <summary>
		/// Returns the style the cell is drawn with.
		/// </summary>
		GridItemStyle Resolve(UltraGridCell cell);

		/// <summary>
		/// Returns the style of the column's header, or of its footer when Context is Footer.
		/// </summary>
		GridItemStyle Resolve(UltraGridColumn column);

		/// <summary>
		/// The part of the grid the column styles are resolved for.
		/// </summary>
		StyleContext Context
		{
			get;
			set;
		}
	}
}
