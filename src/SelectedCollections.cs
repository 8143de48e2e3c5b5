using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the selected rows, cells and columns of a layout. The items stay in their own
	/// collections: adding one here does not change its parent.
	/// </summary>
	/// <remarks>
	/// View state holds each item as a path string (PathOf), whether or not tracking has started;
	/// RestoreFromStrings turns the paths back into items (FromPath) once the rows have been rebuilt.
	/// Only this assembly derives from it.
	/// </remarks>
	public abstract class SelectedCollectionBase : CollectionBase, IStateManager
	{
		internal UltraGridLayout lo = null;
		private bool isTrackingViewState = false;
		private ArrayList serStrings = null;

		internal SelectedCollectionBase(UltraGridLayout layout)
		{
			this.lo = layout;
		}

		/// <summary>
		/// The item at the index, or null when the index is out of range.
		/// </summary>
		internal object GetItem(int index)
		{
			return (index >= 0 && index < this.Count) ? this.InnerList[index] : null;
		}

		/// <summary>
		/// Adds the item unless it is already selected; returns its position, or -1 for a duplicate.
		/// </summary>
		public int Add(object item)
		{
			return this.InnerList.Contains(item) ? -1 : this.InnerList.Add(item);
		}

		/// <summary>
		/// Takes the item out of the selection.
		/// </summary>
		public void Remove(object item)
		{
			this.InnerList.Remove(item);
		}

		/// <summary>
		/// True when the item is selected.
		/// </summary>
		public bool Contains(object item)
		{
			return this.InnerList.Contains(item);
		}

		/// <summary>
		/// The item's path for view state, or null when it cannot have one (it is then not saved).
		/// </summary>
		internal abstract string PathOf(object item);

		/// <summary>
		/// The item the path names in the layout, or null when it is not there.
		/// </summary>
		internal abstract object FromPath(string path);

		/// <summary>
		/// Adds the items whose paths were loaded from view state.
		/// </summary>
		internal void RestoreFromStrings()
		{
			if (this.serStrings == null || this.lo == null)
				return;
			foreach (string path in this.serStrings)
			{
				object item = this.FromPath(path);
				if (item != null)
					this.Add(item);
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
			foreach (object item in this.InnerList)
			{
				string path = this.PathOf(item);
				if (path != null)
					paths.Add(path);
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
	/// The selected rows of a layout.
	/// </summary>
	/// <remarks>
	/// View state holds each row as its path of indexes ("_0_2": child row 2 of top-level row 0).
	/// </remarks>
	public class SelectedRowsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedRowsCollection() : base(null)
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's rows.
		/// </summary>
		public SelectedRowsCollection(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>
		/// The row at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.GetItem(index); }
		}

		internal override string PathOf(object item)
		{
			return RenderDHTMLGrid.GetRowLevel((UltraGridRow)item, true);
		}

		internal override object FromPath(string path)
		{
			string[] parts = path.Substring(1).Split('_');
			return RowFromPath(this.lo, parts, parts.Length);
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
	}

	/// <summary>
	/// The selected cells of a layout.
	/// </summary>
	/// <remarks>
	/// View state holds each cell as its row's path followed by its position in the row
	/// ("_0_2_3": cell 3 of that row).
	/// </remarks>
	public class SelectedCellsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedCellsCollection() : base(null)
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's cells.
		/// </summary>
		public SelectedCellsCollection(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>
		/// The cell at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get { return (UltraGridCell)this.GetItem(index); }
		}

		/// <summary>
		/// The position of the cell within its row (not within this selection), or -1 when it has
		/// no row.
		/// </summary>
		internal int index(UltraGridCell cell)
		{
			return (cell.Row != null) ? cell.Row.Cells.index(cell) : -1;
		}

		internal override string PathOf(object item)
		{
			UltraGridCell cell = (UltraGridCell)item;
			return (cell.Row != null) ? RenderDHTMLGrid.GetRowLevel(cell.Row, true) + "_" + this.index(cell).ToString() : null;
		}

		internal override object FromPath(string path)
		{
			string[] parts = path.Substring(1).Split('_');
			UltraGridRow row = SelectedRowsCollection.RowFromPath(this.lo, parts, parts.Length - 1);
			int cellIndex;
			return (row != null && int.TryParse(parts[parts.Length - 1], out cellIndex)) ? row.Cells[cellIndex] : null;
		}
	}

	/// <summary>
	/// The selected columns of a layout.
	/// </summary>
	/// <remarks>
	/// View state holds each column as "band_column" indexes.
	/// </remarks>
	public class SelectedColsCollection : SelectedCollectionBase
	{
		/// <summary>
		/// Creates an empty selection.
		/// </summary>
		public SelectedColsCollection() : base(null)
		{
		}

		/// <summary>
		/// Creates an empty selection of the layout's columns.
		/// </summary>
		public SelectedColsCollection(UltraGridLayout layout) : base(layout)
		{
		}

		/// <summary>
		/// The column at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.GetItem(index); }
		}

		internal override string PathOf(object item)
		{
			UltraGridColumn column = (UltraGridColumn)item;
			return (column.Band != null) ? column.Band.Index.ToString() + "_" + column.Index.ToString() : null;
		}

		internal override object FromPath(string path)
		{
			string[] parts = path.Split('_');
			int bandIndex, columnIndex;
			if (parts.Length == 2 && int.TryParse(parts[0], out bandIndex) && int.TryParse(parts[1], out columnIndex)
				&& this.lo.Bands[bandIndex] != null)
				return this.lo.Bands[bandIndex].Columns[columnIndex];
			return null;
		}
	}
}
