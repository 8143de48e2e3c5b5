using System;
using System.Collections;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Base of the bands and columns collections: their typed add and remove, view state and
	/// rollback. Only this assembly derives from it; each kind says how its items attach and are made.
	/// </summary>
	/// <remarks>
	/// While tracking view state the collection logs every add and remove, so items added at run time
	/// are created again from view state on postback, before their own state is loaded by position.
	/// </remarks>
	public abstract class TrackedCollectionBase : KeyedObjectCollectionBase, IStateManager, ISupportRollback
	{
		private bool isTrackingViewState = false;
		// Triplets from UltraWebGrid.CreateCollectionChangeTriplet; the object type is ObjectTypeOf's.
		private ArrayList changes = new ArrayList();
		// Set by CreateBackup: the items and the change log as they were then.
		private ArrayList backupItems = null;
		private ArrayList backupChanges = null;

		internal TrackedCollectionBase()
		{
		}

		internal bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// The item at the index, or null when the index is out of range.
		/// </summary>
		internal KeyedObjectBase GetItem(int index)
		{
			if (index < 0 || index >= this.Count)
				return null;
			return (KeyedObjectBase)this.List[index];
		}

		/// <summary>
		/// Appends the item and attaches it (it takes this collection as its primary collection). An
		/// item already in the collection is not added again and -1 is returned.
		/// </summary>
		internal int AddItem(KeyedObjectBase item)
		{
			if (this.List.IndexOf(item) != -1)
				return -1;
			this.LogAdd(this.Count, item);
			int i = this.InternalAdd(item);
			this.Attach(item);
			return i;
		}

		/// <summary>
		/// Inserts the item at the index, as AddItem does. An item already in the collection is ignored.
		/// </summary>
		internal void InsertItem(int index, KeyedObjectBase item)
		{
			if (this.List.IndexOf(item) != -1)
				return;
			this.LogAdd(index, item);
			this.InternalInsert(index, item);
			this.Attach(item);
		}

		/// <summary>
		/// Removes the item when it is in the collection.
		/// </summary>
		internal void RemoveItem(KeyedObjectBase item)
		{
			this.RemoveAt(this.List.IndexOf(item));
		}

		/// <summary>
		/// Removes the item at the index; an index out of range is ignored.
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
		/// Removes every item.
		/// </summary>
		public virtual void Clear()
		{
			// One removal at index 0 per item, so a replay empties the collection from the front.
			if (this.isTrackingViewState)
				for (int i = 0; i < this.Count; i++)
					this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Remove, 0, 0));
			this.InternalClear();
		}

		/// <summary>
		/// Makes this collection the item's primary collection (and whatever more the kind needs),
		/// when the item is added or put back by Rollback.
		/// </summary>
		internal abstract void Attach(KeyedObjectBase item);

		/// <summary>
		/// A new item of the kind the object type of a logged add names.
		/// </summary>
		internal abstract KeyedObjectBase CreateItem(ushort objectType);

		/// <summary>
		/// The object type logged with the item's add; CreateItem makes that kind again.
		/// </summary>
		internal virtual ushort ObjectTypeOf(KeyedObjectBase item)
		{
			return 0;
		}

		/// <summary>
		/// Marks all the item's values dirty.
		/// </summary>
		internal abstract void SetDirty(KeyedObjectBase item);

		// The item's own rollback; these go through its ISupportRollback unless the kind overrides them.
		internal virtual bool ItemHasChanges(KeyedObjectBase item)
		{
			return ((ISupportRollback)item).HasChanges;
		}

		internal virtual void ItemCreateBackup(KeyedObjectBase item)
		{
			((ISupportRollback)item).CreateBackup();
		}

		internal virtual void ItemCommit(KeyedObjectBase item)
		{
			((ISupportRollback)item).Commit();
		}

		internal virtual void ItemRollback(KeyedObjectBase item)
		{
			((ISupportRollback)item).Rollback();
		}

		private void LogAdd(int index, KeyedObjectBase item)
		{
			if (!this.isTrackingViewState)
				return;
			if (!((IStateManager)item).IsTrackingViewState)
				((IStateManager)item).TrackViewState();
			this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet((ushort)ViewStateOperationType.Add, (uint)index, this.ObjectTypeOf(item)));
			// An item added while tracking saves all its values, not only later changes.
			this.SetDirty(item);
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
			foreach (KeyedObjectBase item in this.InnerList)
				((IStateManager)item).TrackViewState();
		}

		/// <summary>
		/// Slot 0 is the add/remove log, slot 1 one entry per item (null when the item has nothing
		/// to save); null when both are empty.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] state = new object[2];
			if (this.changes.Count > 0)
				state[0] = this.changes;

			ArrayList itemStates = new ArrayList(this.Count);
			bool any = false;
			foreach (KeyedObjectBase item in this.InnerList)
			{
				object itemState = ((IStateManager)item).SaveViewState();
				any |= itemState != null;
				itemStates.Add(itemState);
			}
			if (any)
				state[1] = itemStates;

			return (state[0] != null || state[1] != null) ? state : null;
		}

		/// <summary>
		/// Replays the logged adds and removes, so the collection has the items it had when saved,
		/// then loads each item's state by position.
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
						KeyedObjectBase item = this.CreateItem(UltraWebGrid.GetObjectTypeFromCollectionChangeTriplet(change));
						if (index >= this.Count)
							this.AddItem(item);
						else
							this.InsertItem(index, item);
					}
					else
						this.RemoveAt(index);
				}
			}

			if (state[1] != null)
			{
				ArrayList itemStates = (ArrayList)state[1];
				for (int i = 0; i < itemStates.Count && i < this.Count; i++)
				{
					if (itemStates[i] != null)
						((IStateManager)this.GetItem(i)).LoadViewState(itemStates[i]);
				}
			}
		}

		#endregion IStateManager

		#region ISupportRollback

		/// <summary>
		/// True when items were added, removed or moved since CreateBackup, or an item changed.
		/// </summary>
		bool ISupportRollback.HasChanges
		{
			get
			{
				if (this.backupItems != null && !SameItems(this.backupItems, this.InnerList))
					return true;
				foreach (KeyedObjectBase item in this.InnerList)
					if (this.ItemHasChanges(item))
						return true;
				return false;
			}
		}

		/// <summary>
		/// Remembers the items, their order and the change log, and backs up each item.
		/// </summary>
		void ISupportRollback.CreateBackup()
		{
			this.backupItems = new ArrayList(this.InnerList);
			this.backupChanges = new ArrayList(this.changes);
			foreach (KeyedObjectBase item in this.backupItems)
				this.ItemCreateBackup(item);
		}

		void ISupportRollback.Commit()
		{
			if (this.backupItems == null)
				return;
			foreach (KeyedObjectBase item in this.backupItems)
				this.ItemCommit(item);
			this.backupItems = null;
			this.backupChanges = null;
		}

		/// <summary>
		/// Puts back the items present at CreateBackup, in their order, and undoes their edits;
		/// items added since are dropped.
		/// </summary>
		void ISupportRollback.Rollback()
		{
			if (this.backupItems == null)
				return;
			this.InternalClear();
			foreach (KeyedObjectBase item in this.backupItems)
			{
				this.InternalAdd(item);
				this.Attach(item);
				this.ItemRollback(item);
			}
			this.changes = this.backupChanges;
			this.backupItems = null;
			this.backupChanges = null;
		}

		private static bool SameItems(ArrayList a, ArrayList b)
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
