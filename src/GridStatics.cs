using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Tables shared by every grid in the application domain.
	/// </summary>
	internal class GridStatics
	{
		/// <summary>
		/// Maps a .NET type name to its position in the data type table. Built on first use by
		/// UltraGridColumn.DataTypeInt and only read after that.
		/// </summary>
		internal static Hashtable DataTypeIndexes = null;
	}
}
