using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The bands of a grid; band 0 holds the top-level rows.
	/// </summary>
	/// <remarks>
	/// While tracking view state the collection logs every add and remove, so bands added at run
	/// time are created again from view state on postback; each band then loads its own state,
	/// which creates its run-time columns the same way. The layout loads the bands before the rows.
	/// </remarks>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class BandsCollection : KeyedObjectCollectionBase, IStateManager, ISupportRollback
	{
		/// <summary>
		/// The layout the bands belong to; Add gives it to each band when set.
		/// </summary>
		internal UltraGridLayout lo = null;

		private bool isTrackingViewState = false;
		private ArrayList changes = new ArrayList();
		// Set by CreateBackup: the bands and the change log as they were then.
		private ArrayList backupBands = null;
		private ArrayList backupChanges = null;

		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public BandsCollection()
		{
		}

		/// <summary>
		/// The band at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridBand this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
					return null;
				return (UltraGridBand)this.List[index];
			}
		}

		/// <summary>
		/// Appends the band, makes this collection its primary collection and gives it the
		/// layout. A band already in the collection is not added again and -1 is returned.
		/// </summary>
		public int Add(UltraGridBand band)
		{
			if (this.List.IndexOf(band) != -1)
				return -1;
			this.LogAdd(this.Count, band);
			int i = this.InternalAdd(band);
			this.Attach(band);
			return i;
		}

		/// <summary>
		/// Inserts the band at the index, as Add does. A band already in the collection is ignored.
		/// </summary>
		public void Insert(int index, UltraGridBand band)
		{
			if (this.List.IndexOf(band) != -1)
				return;
			this.LogAdd(index, band);
			this.InternalInsert(index, band);
			this.Attach(band);
		}

		/// <summary>
		/// Removes the band when it is in the collection.
		/// </summary>
		public void Remove(UltraGridBand band)
		{
			this.RemoveAt(this.List.IndexOf(band));
		}

		/// <summary>
		/// Removes the band at the index; an index out of range is ignored.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.Count)
				return;
			if (this.isTrackingViewState)
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Remove, (uint)index, 0));
			this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes every band.
		/// </summary>
		public void Clear()
		{
			if (this.isTrackingViewState)
				for (int i = 0; i < this.Count; i++)
					this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Remove, 0, 0));
			this.InternalClear();
		}

		private void Attach(UltraGridBand band)
		{
			band.setPrimaryCollection(this);
			if (this.lo != null)
				band.Layout = this.lo;
		}

		private void LogAdd(int index, UltraGridBand band)
		{
			if (!this.isTrackingViewState)
				return;
			if (!((IStateManager)band).IsTrackingViewState)
				((IStateManager)band).TrackViewState();
			this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Add, (uint)index, 0));
			// A band added while tracking saves all its values, not only later changes.
			band.SetDirty();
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
			foreach (UltraGridBand band in this.InnerList)
				((IStateManager)band).TrackViewState();
		}

		/// <summary>
		/// Slot 0 is the add/remove log, slot 1 one entry per band (null when the band has nothing
		/// to save); null when both are empty.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] state = new object[2];
			if (this.changes.Count > 0)
				state[0] = this.changes;

			ArrayList bandStates = new ArrayList(this.Count);
			bool any = false;
			foreach (UltraGridBand band in this.InnerList)
			{
				object bandState = ((IStateManager)band).SaveViewState();
				any |= bandState != null;
				bandStates.Add(bandState);
			}
			if (any)
				state[1] = bandStates;

			return (state[0] != null || state[1] != null) ? state : null;
		}

		/// <summary>
		/// Replays the logged adds and removes, then loads each band's state (with its columns) by
		/// position.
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
						UltraGridBand band = new UltraGridBand(this.isTrackingViewState);
						if (index >= this.Count)
							this.Add(band);
						else
							this.Insert(index, band);
					}
					else
						this.RemoveAt(index);
				}
			}

			if (state[1] != null)
			{
				ArrayList bandStates = (ArrayList)state[1];
				for (int i = 0; i < bandStates.Count && i < this.Count; i++)
				{
					if (bandStates[i] != null)
						((IStateManager)this[i]).LoadViewState(bandStates[i]);
				}
			}
		}

		#endregion IStateManager

		#region ISupportRollback

		/// <summary>
		/// True when bands were added, removed or moved since CreateBackup, or a band changed.
		/// </summary>
		bool ISupportRollback.HasChanges
		{
			get
			{
				if (this.backupBands != null && !ColumnsCollection.SameItems(this.backupBands, this.InnerList))
					return true;
				foreach (UltraGridBand band in this.InnerList)
					if (band.HasChanges)
						return true;
				return false;
			}
		}

		/// <summary>
		/// Remembers the bands and their order, and backs up each band (with its columns).
		/// </summary>
		void ISupportRollback.CreateBackup()
		{
			this.backupBands = new ArrayList(this.InnerList);
			this.backupChanges = new ArrayList(this.changes);
			foreach (UltraGridBand band in this.backupBands)
				band.CreateBackup();
		}

		void ISupportRollback.Commit()
		{
			if (this.backupBands == null)
				return;
			foreach (UltraGridBand band in this.backupBands)
				band.Commit();
			this.backupBands = null;
			this.backupChanges = null;
		}

		/// <summary>
		/// Puts back the bands present at CreateBackup, in their order, and undoes their edits;
		/// bands added since are dropped.
		/// </summary>
		void ISupportRollback.Rollback()
		{
			if (this.backupBands == null)
				return;
			this.InternalClear();
			foreach (UltraGridBand band in this.backupBands)
			{
				this.InternalAdd(band);
				this.Attach(band);
				band.Rollback();
			}
			this.changes = this.backupChanges;
			this.backupBands = null;
			this.backupChanges = null;
		}

		#endregion ISupportRollback
	}
}
