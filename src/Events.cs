using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	public delegate void ActiveCellChangeEventHandler(object sender, CellEventArgs e);
	public delegate void ActiveRowChangeEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowEventHandler(object sender, RowEventArgs e);
	public delegate void AddRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void ClickCellButtonEventHandler(object sender, CellEventArgs e);
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);
	public delegate void CollapseRowEventHandler(object sender, RowEventArgs e);
	public delegate void ColumnMoveEventHandler(object sender, ColumnEventArgs e);
	public delegate void ColumnSizeChangeEventHandler(object sender, ColumnEventArgs e);
	public delegate void DeleteRowEventHandler(object sender, RowEventArgs e);
	public delegate void DeleteRowBatchEventHandler(object sender, RowEventArgs e);
	public delegate void DemandLoadEventHandler(object sender, RowEventArgs e);
	public delegate void ExpandRowEventHandler(object sender, RowEventArgs e);
	public delegate void GroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void InitializeBandEventHandler(object sender, BandEventArgs e);
	public delegate void InitializeFooterEventHandler(object sender, FooterEventArgs e);
	public delegate void InitializeGroupByRowEventHandler(object sender, RowEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);
	public delegate void RowSizeChangeEventHandler(object sender, RowEventArgs e);
	public delegate void SelectedCellsChangeEventHandler(object sender, SelectedCellsEventArgs e);
	public delegate void SelectedColumnsChangeEventHandler(object sender, SelectedColumnsEventArgs e);
	public delegate void SelectedRowsChangeEventHandler(object sender, SelectedRowsEventArgs e);
	public delegate void SortColumnEventHandler(object sender, SortColumnEventArgs e);
	public delegate void UnGroupColumnEventHandler(object sender, ColumnEventArgs e);
	public delegate void UpdateCellEventHandler(object sender, CellEventArgs e);
	public delegate void UpdateCellBatchEventHandler(object sender, CellEventArgs e);
	public delegate void UpdateGridEventHandler(object sender, UpdateEventArgs e);

	/// <summary>
	/// Data for the cell events. UpdateCell and UpdateCellBatch also pass the value the cell
	/// had before; a handler undoes the change by putting it back into Cell.Value.
	/// </summary>
	public class CellEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;
		private object oldValue;

		public CellEventArgs(UltraGridCell cell)
		{
			this.cell = cell;
		}

		public CellEventArgs(UltraGridCell cell, object oldValue) : this(cell)
		{
			this.oldValue = oldValue;
		}

		public UltraGridCell Cell
		{
			get { return cell; }
		}

		public object OldValue
		{
			get { return oldValue; }
		}
	}

	/// <summary>
	/// Data for the row events. InitializeRow during binding also passes the data item the row
	/// was made from.
	/// </summary>
	public class RowEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private object data;

		public RowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}

		public RowEventArgs(UltraGridRow row, object data) : this(row)
		{
			this.data = data;
		}

		public UltraGridRow Row
		{
			get { return row; }
		}

		public object Data
		{
			get { return data; }
		}
	}

	/// <summary>
	/// Data for the column events. Value is the new index for ColumnMove and the new width in
	/// pixels for ColumnSizeChange.
	/// </summary>
	public class ColumnEventArgs : CancelEventArgs
	{
		private UltraGridColumn column;
		private object value;

		public ColumnEventArgs(UltraGridColumn column)
		{
			this.column = column;
		}

		public ColumnEventArgs(UltraGridColumn column, object value) : this(column)
		{
			this.value = value;
		}

		public UltraGridColumn Column
		{
			get { return column; }
		}

		public object Value
		{
			get { return value; }
		}
	}

	/// <summary>
	/// Data for PageIndexChanged; the indexes are 1-based.
	/// </summary>
	public class PageEventArgs : CancelEventArgs
	{
		private int newPageIndex;
		private int oldPageIndex;

		public PageEventArgs(int newPageIndex, int oldPageIndex)
		{
			this.newPageIndex = newPageIndex;
			this.oldPageIndex = oldPageIndex;
		}

		public int NewPageIndex
		{
			get { return newPageIndex; }
		}

		public int OldPageIndex
		{
			get { return oldPageIndex; }
		}
	}

	/// <summary>
	/// Data for SelectedRowsChange: the rows selected after the change.
	/// </summary>
	public class SelectedRowsEventArgs : CancelEventArgs
	{
		private SelectedRowsCollection selectedRows;

		public SelectedRowsEventArgs(SelectedRowsCollection selectedRows)
		{
			this.selectedRows = selectedRows;
		}

		public SelectedRowsCollection SelectedRows
		{
			get { return selectedRows; }
		}
	}

	/// <summary>
	/// Data for SelectedCellsChange: the cells selected after the change.
	/// </summary>
	public class SelectedCellsEventArgs : CancelEventArgs
	{
		private SelectedCellsCollection selectedCells;

		public SelectedCellsEventArgs(SelectedCellsCollection selectedCells)
		{
			this.selectedCells = selectedCells;
		}

		public SelectedCellsCollection SelectedCells
		{
			get { return selectedCells; }
		}
	}

	/// <summary>
	/// Data for SelectedColumnsChange: the columns selected after the change.
	/// </summary>
	public class SelectedColumnsEventArgs : CancelEventArgs
	{
		private SelectedColsCollection selectedColumns;

		public SelectedColumnsEventArgs(SelectedColsCollection selectedColumns)
		{
			this.selectedColumns = selectedColumns;
		}

		public SelectedColsCollection SelectedColumns
		{
			get { return selectedColumns; }
		}
	}

	/// <summary>
	/// Data for SortColumn: the band and column indexes (-1 when not known) and whether the
	/// shift key added the column to the sort.
	/// </summary>
	public class SortColumnEventArgs : CancelEventArgs
	{
		private int bandNo;
		private int columnNo;
		private bool shiftKey;

		public SortColumnEventArgs(int bandNo, int columnNo)
		{
			this.bandNo = bandNo;
			this.columnNo = columnNo;
		}

		public SortColumnEventArgs(int bandNo, int columnNo, bool shiftKey) : this(bandNo, columnNo)
		{
			this.shiftKey = shiftKey;
		}

		public int BandNo
		{
			get { return bandNo; }
		}

		public int ColumnNo
		{
			get { return columnNo; }
		}

		public bool ShiftKey
		{
			get { return shiftKey; }
		}
	}

	/// <summary>
	/// Data for Click and DblClick: the clicked row, column header or cell; the others are null.
	/// </summary>
	public class ClickEventArgs : EventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private UltraGridCell cell;

		public ClickEventArgs(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
			this.row = row;
			this.column = column;
			this.cell = cell;
		}

		public UltraGridRow Row
		{
			get { return row; }
		}

		public UltraGridColumn Column
		{
			get { return column; }
		}

		public UltraGridCell Cell
		{
			get { return cell; }
		}
	}

	/// <summary>
	/// Data for InitializeBand.
	/// </summary>
	public class BandEventArgs : EventArgs
	{
		private UltraGridBand band;

		public BandEventArgs(UltraGridBand band)
		{
			this.band = band;
		}

		public UltraGridBand Band
		{
			get { return band; }
		}
	}

	/// <summary>
	/// Data for InitializeFooter: the rows whose footer is being set up (a band's rows or a
	/// group-by row's rows).
	/// </summary>
	public class FooterEventArgs : EventArgs
	{
		private RowsCollection rows;

		public FooterEventArgs(RowsCollection rows)
		{
			this.rows = rows;
		}

		public RowsCollection Rows
		{
			get { return rows; }
		}
	}

	/// <summary>
	/// Data for InitializeLayout.
	/// </summary>
	public class LayoutEventArgs : EventArgs
	{
		private UltraGridLayout layout;

		public LayoutEventArgs(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get { return layout; }
		}
	}

	/// <summary>
	/// Data for UpdateGrid.
	/// </summary>
	public class UpdateEventArgs : EventArgs
	{
		private UltraWebGrid grid;

		public UpdateEventArgs(UltraWebGrid grid)
		{
			this.grid = grid;
		}

		public UltraWebGrid Grid
		{
			get { return grid; }
		}
	}
}
