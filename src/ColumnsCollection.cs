using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The columns of a band.
	/// </summary>
	/// <remarks>
	/// While tracking view state the collection logs every add and remove, so columns added at run
	/// time (for example by data binding) are created again from view state on postback, before
	/// their own state and the rows are loaded.
	/// </remarks>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class ColumnsCollection : KeyedObjectCollectionBase, IStateManager, ISupportRollback
	{
		private UltraGridBand band = null;
		private bool isTrackingViewState = false;
		// Triplets from UltraWebGrid.CreateCollectionChangeTriplet; object type 1 marks a
		// TemplatedColumn, 0 a plain column.
		private ArrayList changes = new ArrayList();
		// Set by CreateBackup: the columns and the change log as they were then.
		private ArrayList backupColumns = null;
		private ArrayList backupChanges = null;

		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public ColumnsCollection()
		{
		}

		/// <summary>
		/// The band the columns belong to.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		internal void setBand(UltraGridBand band)
		{
			this.band = band;
		}

		internal bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// The column at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
					return null;
				return (UltraGridColumn)this.List[index];
			}
		}

		/// <summary>
		/// The first column with the key, or null.
		/// </summary>
		public UltraGridColumn this[string key]
		{
			get { return this.FromKey(key); }
		}

		/// <summary>
		/// The first column with the key, or null.
		/// </summary>
		public UltraGridColumn FromKey(string key)
		{
			return this[this.IndexOf(key)];
		}

		internal int index(UltraGridColumn column)
		{
			return this.List.IndexOf(column);
		}

		/// <summary>
		/// True when the column is in the collection.
		/// </summary>
		public bool Contains(UltraGridColumn column)
		{
			return this.List.Contains(column);
		}

		/// <summary>
		/// Appends the column and makes this collection its primary collection. A column already
		/// in the collection is not added again and -1 is returned.
		/// </summary>
		public virtual int Add(UltraGridColumn column)
		{
			if (this.index(column) != -1)
				return -1;
			this.LogAdd(this.Count, column);
			int i = this.InternalAdd(column);
			column.setPrimaryCollection(this);
			return i;
		}

		/// <summary>
		/// Inserts the column at the index and makes this collection its primary collection. A
		/// column already in the collection is ignored.
		/// </summary>
		public virtual void Insert(int index, UltraGridColumn column)
		{
			if (this.index(column) != -1)
				return;
			this.LogAdd(index, column);
			this.InternalInsert(index, column);
			column.setPrimaryCollection(this);
		}

		/// <summary>
		/// Inserts the column; with performSort the grid sorts and groups its rows again before
		/// rendering.
		/// </summary>
		public void Insert(int index, UltraGridColumn column, bool performSort)
		{
			this.Insert(index, column);
			if (performSort)
				this.RequestRegroup();
		}

		/// <summary>
		/// Removes the column when it is in the collection.
		/// </summary>
		public virtual void Remove(UltraGridColumn column)
		{
			this.RemoveAt(this.index(column));
		}

		/// <summary>
		/// Removes the column at the index; an index out of range is ignored.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			if (index < 0 || index >= this.Count)
				return;
			if (this.isTrackingViewState)
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Remove, (uint)index, 0));
			this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes the column at the index; with performSort the grid sorts and groups its rows
		/// again before rendering.
		/// </summary>
		public void RemoveAt(int index, bool performSort)
		{
			this.RemoveAt(index);
			if (performSort)
				this.RequestRegroup();
		}

		/// <summary>
		/// Removes every column.
		/// </summary>
		public virtual void Clear()
		{
			// One removal at index 0 per column, so a replay empties the collection from the front.
			if (this.isTrackingViewState)
				for (int i = 0; i < this.Count; i++)
					this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Remove, 0, 0));
			this.InternalClear();
		}

		/// <summary>
		/// Replaces the columns with copies of the source's columns, in the source's order.
		/// Templated columns stay templated.
		/// </summary>
		public ColumnsCollection CopyFrom(ColumnsCollection source)
		{
			if (source == this)
				return this;
			this.Clear();
			for (int i = 0; i < source.Count; i++)
			{
				UltraGridColumn column = (source[i] is TemplatedColumn) ?
					new TemplatedColumn(this.isTrackingViewState) : new UltraGridColumn(this.isTrackingViewState);
				this.Add(column);
				column.CopyFrom(source[i]);
			}
			return this;
		}

		private void LogAdd(int index, UltraGridColumn column)
		{
			if (!this.isTrackingViewState)
				return;
			if (!((IStateManager)column).IsTrackingViewState)
				((IStateManager)column).TrackViewState();
			this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(
				(ushort)ViewStateOperationType.Add, (uint)index, (ushort)((column is TemplatedColumn) ? 1 : 0)));
			// A column added while tracking saves all its values, not only later changes.
			column.SetDirty();
		}

		private void RequestRegroup()
		{
			if (this.band != null && this.band.Layout != null && this.band.Layout.Grid != null)
				this.band.Layout.Grid.needPerformGroupRows = true;
		}

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			if (!this.isTrackingViewState)
				this.changes.Clear();
			this.isTrackingViewState = true;
			foreach (UltraGridColumn column in this.InnerList)
				((IStateManager)column).TrackViewState();
		}

		/// <summary>
		/// Slot 0 is the add/remove log, slot 1 one entry per column (null when the column has
		/// nothing to save); null when both are empty.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] state = new object[2];
			if (this.changes.Count > 0)
				state[0] = this.changes;

			ArrayList columnStates = new ArrayList(this.Count);
			bool any = false;
			foreach (UltraGridColumn column in this.InnerList)
			{
				object columnState = ((IStateManager)column).SaveViewState();
				any |= columnState != null;
				columnStates.Add(columnState);
			}
			if (any)
				state[1] = columnStates;

			return (state[0] != null || state[1] != null) ? state : null;
		}

		/// <summary>
		/// Replays the logged adds and removes, so the collection has the columns it had when
		/// saved, then loads each column's state by position.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			object[] state = (object[])savedState;
			if (state.Length != 2)
				throw new ArgumentException("Invalid ViewState");

			if (state[0] != null)
			{
				foreach (ulong change in (ArrayList)state[0])
				{
					int index = (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet(change);
					if (UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet(change) == (ushort)ViewStateOperationType.Add)
					{
						UltraGridColumn column = (UltraWebGrid.GetObjectTypeFromCollectionChangeTriplet(change) == 1) ?
							new TemplatedColumn(this.isTrackingViewState) : new UltraGridColumn(this.isTrackingViewState);
						if (index >= this.Count)
							this.Add(column);
						else
							this.Insert(index, column);
					}
					else
						this.RemoveAt(index);
				}
			}

			if (state[1] != null)
			{
				ArrayList columnStates = (ArrayList)state[1];
				for (int i = 0; i < columnStates.Count && i < this.Count; i++)
				{
					if (columnStates[i] != null)
						((IStateManager)this[i]).LoadViewState(columnStates[i]);
				}
			}
		}

		#endregion IStateManager

		#region ISupportRollback

		/// <summary>
		/// True when columns were added, removed or moved since CreateBackup, or a column changed.
		/// </summary>
		bool ISupportRollback.HasChanges
		{
			get
			{
				if (this.backupColumns != null && !SameItems(this.backupColumns, this.InnerList))
					return true;
				foreach (UltraGridColumn column in this.InnerList)
					if (column.HasChanges)
						return true;
				return false;
			}
		}

		void ISupportRollback.CreateBackup()
		{
			this.backupColumns = new ArrayList(this.InnerList);
			this.backupChanges = new ArrayList(this.changes);
			foreach (UltraGridColumn column in this.backupColumns)
				column.CreateBackup();
		}

		void ISupportRollback.Commit()
		{
			if (this.backupColumns == null)
				return;
			foreach (UltraGridColumn column in this.backupColumns)
				column.Commit();
			this.backupColumns = null;
			this.backupChanges = null;
		}

		/// <summary>
		/// Puts back the columns present at CreateBackup, in their order, and undoes their edits.
		/// </summary>
		void ISupportRollback.Rollback()
		{
			if (this.backupColumns == null)
				return;
			this.InternalClear();
			foreach (UltraGridColumn column in this.backupColumns)
			{
				this.InternalAdd(column);
				column.setPrimaryCollection(this);
				column.Rollback();
			}
			this.changes = this.backupChanges;
			this.backupColumns = null;
			this.backupChanges = null;
		}

		internal static bool SameItems(ArrayList a, ArrayList b)
		{
			if (a.Count != b.Count)
				return false;
			for (int i = 0; i < a.Count; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		#endregion ISupportRollback
	}
}
