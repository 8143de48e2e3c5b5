using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The naming container a TemplatedColumn's CellTemplate is instantiated in, one per cell.
	/// Binding expressions reach the cell through it, e.g. &lt;%# Container.Value %&gt;.
	/// </summary>
	[ToolboxItem(false)]
	public class CellItem : Control, INamingContainer
	{
		private UltraGridCell cell;

		/// <summary>
		/// Creates the container of a cell.
		/// </summary>
		public CellItem(UltraGridCell cell)
		{
			this.cell = cell;
		}

		/// <summary>
		/// The cell the template shows.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return cell; }
		}

		/// <summary>
		/// The cell's value; also what Eval and Container.DataItem bind to.
		/// </summary>
		public object Value
		{
			get { return cell.Value; }
		}

		/// <summary>
		/// The cell's value as text, formatted by its column.
		/// </summary>
		public string Text
		{
			get { return cell.Text; }
		}

		/// <summary>
		/// The cell's value, for binding expressions that use Container.DataItem.
		/// </summary>
		public object DataItem
		{
			get { return cell.Value; }
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return cell.Column; }
		}

		/// <summary>
		/// The row of the cell.
		/// </summary>
		public UltraGridRow Row
		{
			get { return cell.Row; }
		}
	}

	/// <summary>
	/// The naming container a TemplatedColumn's HeaderTemplate is instantiated in.
	/// </summary>
	[ToolboxItem(false)]
	public class HeaderItem : Control, INamingContainer
	{
		private UltraGridColumn column;

		/// <summary>
		/// Creates the header container of a column.
		/// </summary>
		public HeaderItem(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// The column whose header the template shows.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return column; }
		}
	}

	/// <summary>
	/// The naming container a TemplatedColumn's FooterTemplate is instantiated in.
	/// </summary>
	[ToolboxItem(false)]
	public class FooterItem : Control, INamingContainer
	{
		private UltraGridColumn column;
		private string footerSummary = "";

		/// <summary>
		/// Creates the footer container of a column.
		/// </summary>
		public FooterItem(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// The column whose footer the template shows.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return column; }
		}

		/// <summary>
		/// The column's footer total (see UltraGridColumn.FooterTotal) as text. The renderer sets
		/// it just before the footer is drawn; a new value rebinds the template so that
		/// &lt;%# Container.FooterSummary %&gt; shows it.
		/// </summary>
		public string FooterSummary
		{
			get { return footerSummary; }
			set
			{
				if (value == footerSummary)
					return;
				footerSummary = value;
				DataBind();
			}
		}
	}

	/// <summary>
	/// The naming container a band's RowEditTemplate is instantiated in.
	/// </summary>
	[ToolboxItem(false)]
	public class RowEditItem : Control, INamingContainer
	{
		private UltraGridBand band;

		/// <summary>
		/// Creates the row edit container of a band.
		/// </summary>
		public RowEditItem(UltraGridBand band)
		{
			this.band = band;
		}

		/// <summary>
		/// The band the template edits rows of.
		/// </summary>
		public UltraGridBand Band
		{
			get { return band; }
		}
	}
}
