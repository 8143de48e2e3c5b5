using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The selected rows of a layout. The rows stay in their own collections: adding one here does
	/// not change its parent.
	/// </summary>
	/// <remarks>
	/// View state holds each row as its path of indexes ("_0_2": child row 2 of top-level row 0),
	/// whether or not tracking has started; RestoreFromStrings turns the paths back into rows once
	/// the rows have been rebuilt.
	/// </remarks>
	public class SelectedRowsCollection : CollectionBase, IStateManager
	{
		internal UltraGridLayout lo = null;
		private bool isTrackingViewState = false;
		private ArrayList serStrings = null;

		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedRowsCollection()
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's rows.
		/// </summary>
		public SelectedRowsCollection(UltraGridLayout layout)
		{
			this.lo = layout;
		}

		/// <summary>
		/// The row at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return (index >= 0 && index < this.Count) ? (UltraGridRow)this.InnerList[index] : null; }
		}

		/// <summary>
		/// Adds the row unless it is already selected; returns its position, or -1 for a duplicate.
		/// </summary>
		public int Add(UltraGridRow row)
		{
			return this.InnerList.Contains(row) ? -1 : this.InnerList.Add(row);
		}

		/// <summary>
		/// Takes the row out of the selection.
		/// </summary>
		public void Remove(UltraGridRow row)
		{
			this.InnerList.Remove(row);
		}

		/// <summary>
		/// True when the row is selected.
		/// </summary>
		public bool Contains(UltraGridRow row)
		{
			return this.InnerList.Contains(row);
		}

		/// <summary>
		/// Adds the rows whose paths were loaded from view state.
		/// </summary>
		internal void RestoreFromStrings()
		{
			if (this.serStrings == null)
				return;
			foreach (string path in this.serStrings)
			{
				string[] parts = path.Substring(1).Split('_');
				UltraGridRow row = RowFromPath(this.lo, parts, parts.Length);
				if (row != null)
					this.Add(row);
			}
			this.serStrings = null;
		}

		/// <summary>
		/// The row reached by following the first count indexes from the layout's top-level rows,
		/// or null when a step is missing.
		/// </summary>
		internal static UltraGridRow RowFromPath(UltraGridLayout lo, string[] parts, int count)
		{
			if (lo == null || count < 1)
				return null;
			RowsCollection rows = lo.Rows;
			UltraGridRow row = null;
			for (int i = 0; i < count && rows != null; i++)
			{
				int index;
				if (!int.TryParse(parts[i], out index))
					return null;
				row = rows[index];
				if (row == null)
					return null;
				rows = (i < count - 1) ? row.Rows : null;
			}
			return row;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			if (this.Count == 0)
				return null;
			ArrayList paths = new ArrayList(this.Count);
			foreach (UltraGridRow row in this.InnerList)
				paths.Add(RenderDHTMLGrid.GetRowLevel(row, true));
			return paths;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			this.Clear();
			this.serStrings = (ArrayList)savedState;
		}
	}

	/// <summary>
	/// The selected cells of a layout. The cells stay in their rows: adding one here does not
	/// change its parent.
	/// </summary>
	/// <remarks>
	/// View state holds each cell as its row's path followed by its position in the row
	/// ("_0_2_3": cell 3 of that row), whether or not tracking has started.
	/// </remarks>
	public class SelectedCellsCollection : CollectionBase, IStateManager
	{
		internal UltraGridLayout lo = null;
		private bool isTrackingViewState = false;
		private ArrayList serStrings = null;

		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedCellsCollection()
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's cells.
		/// </summary>
		public SelectedCellsCollection(UltraGridLayout layout)
		{
			this.lo = layout;
		}

		/// <summary>
		/// The cell at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return (index >= 0 && index < this.Count) ? (UltraGridCell)this.InnerList[index] : null; }
		}

		/// <summary>
		/// Adds the cell unless it is already selected; returns its position, or -1 for a
		/// duplicate.
		/// </summary>
		public int Add(UltraGridCell cell)
		{
			return this.InnerList.Contains(cell) ? -1 : this.InnerList.Add(cell);
		}

		/// <summary>
		/// Takes the cell out of the selection.
		/// </summary>
		public void Remove(UltraGridCell cell)
		{
			this.InnerList.Remove(cell);
		}

		/// <summary>
		/// True when the cell is selected.
		/// </summary>
		public bool Contains(UltraGridCell cell)
		{
			return this.InnerList.Contains(cell);
		}

		/// <summary>
		/// The position of the cell within its row (not within this selection), or -1 when it has
		/// no row.
		/// </summary>
		internal int index(UltraGridCell cell)
		{
			return (cell.Row != null) ? cell.Row.Cells.index(cell) : -1;
		}

		/// <summary>
		/// Adds the cells whose paths were loaded from view state.
		/// </summary>
		internal void RestoreFromStrings()
		{
			if (this.serStrings == null)
				return;
			foreach (string path in this.serStrings)
			{
				string[] parts = path.Substring(1).Split('_');
				UltraGridRow row = SelectedRowsCollection.RowFromPath(this.lo, parts, parts.Length - 1);
				int cellIndex;
				if (row != null && int.TryParse(parts[parts.Length - 1], out cellIndex))
				{
					UltraGridCell cell = row.Cells[cellIndex];
					if (cell != null)
						this.Add(cell);
				}
			}
			this.serStrings = null;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			ArrayList paths = new ArrayList(this.Count);
			foreach (UltraGridCell cell in this.InnerList)
			{
				if (cell.Row != null)
					paths.Add(RenderDHTMLGrid.GetRowLevel(cell.Row, true) + "_" + this.index(cell).ToString());
			}
			return (paths.Count > 0) ? paths : null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			this.Clear();
			this.serStrings = (ArrayList)savedState;
		}
	}

	/// <summary>
	/// The selected columns of a layout. The columns stay in their bands: adding one here does not
	/// change its parent.
	/// </summary>
	/// <remarks>
	/// View state holds each column as "band_column" indexes, whether or not tracking has started.
	/// </remarks>
	public class SelectedColsCollection : CollectionBase, IStateManager
	{
		internal UltraGridLayout lo = null;
		private bool isTrackingViewState = false;
		private ArrayList serStrings = null;

		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedColsCollection()
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's columns.
		/// </summary>
		public SelectedColsCollection(UltraGridLayout layout)
		{
			this.lo = layout;
		}

		/// <summary>
		/// The column at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (index >= 0 && index < this.Count) ? (UltraGridColumn)this.InnerList[index] : null; }
		}

		/// <summary>
		/// Adds the column unless it is already selected; returns its position, or -1 for a
		/// duplicate.
		/// </summary>
		public int Add(UltraGridColumn column)
		{
			return this.InnerList.Contains(column) ? -1 : this.InnerList.Add(column);
		}

		/// <summary>
		/// Takes the column out of the selection.
		/// </summary>
		public void Remove(UltraGridColumn column)
		{
			this.InnerList.Remove(column);
		}

		/// <summary>
		/// True when the column is selected.
		/// </summary>
		public bool Contains(UltraGridColumn column)
		{
			return this.InnerList.Contains(column);
		}

		/// <summary>
		/// Adds the columns whose indexes were loaded from view state.
		/// </summary>
		internal void RestoreFromStrings()
		{
			if (this.serStrings == null || this.lo == null)
				return;
			foreach (string path in this.serStrings)
			{
				string[] parts = path.Split('_');
				int bandIndex, columnIndex;
				if (parts.Length == 2 && int.TryParse(parts[0], out bandIndex) && int.TryParse(parts[1], out columnIndex)
					&& this.lo.Bands[bandIndex] != null && this.lo.Bands[bandIndex].Columns[columnIndex] != null)
					this.Add(this.lo.Bands[bandIndex].Columns[columnIndex]);
			}
			this.serStrings = null;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			ArrayList paths = new ArrayList(this.Count);
			foreach (UltraGridColumn column in this.InnerList)
			{
				if (column.Band != null)
					paths.Add(column.Band.Index.ToString() + "_" + column.Index.ToString());
			}
			return (paths.Count > 0) ? paths : null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			this.Clear();
			this.serStrings = (ArrayList)savedState;
		}
	}
}
