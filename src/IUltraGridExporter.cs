using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Implemented by a component that exports the rows of a grid. UltraWebGrid.Export calls
	/// BeginExport once, ProcessRow for each row in display order, then EndExport.
	/// </summary>
	public interface IUltraGridExporter
	{
		/// <summary>
		/// Called before the first row is processed.
		/// </summary>
		void BeginExport(UltraGridLayout layout, RowsCollection rows);

		/// <summary>
		/// Called for each row. The exporter sets the flags of the parameters (ProcessRowParams, in
		/// GroupByRow.cs) to steer the walk.
		/// </summary>
		void ProcessRow(UltraGridRow row, ref ProcessRowParams processRowParams);

		/// <summary>
		/// Called after the walk; terminated is true when the exporter stopped it early.
		/// </summary>
		void EndExport(bool terminated);
	}
}
