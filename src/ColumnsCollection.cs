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
	/// their own state and the rows are loaded. A logged add of object type 1 is a TemplatedColumn,
	/// 0 a plain column.
	/// </remarks>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class ColumnsCollection : TrackedCollectionBase
	{
		private UltraGridBand band = null;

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

		/// <summary>
		/// The column at the index, or null when the index is out of range.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.GetItem(index); }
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
		/// Appends the column and attaches it. A column already in the collection is not added
		/// again and -1 is returned.
		/// </summary>
		public virtual int Add(UltraGridColumn column)
		{
			return this.AddItem(column);
		}

		/// <summary>
		/// Inserts the column at the index, as Add does. A column already in the collection is
		/// ignored.
		/// </summary>
		public virtual void Insert(int index, UltraGridColumn column)
		{
			this.InsertItem(index, column);
		}

		/// <summary>
		/// Removes the column when it is in the collection.
		/// </summary>
		public virtual void Remove(UltraGridColumn column)
		{
			this.RemoveItem(column);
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
				UltraGridColumn column = (UltraGridColumn)this.CreateItem(this.ObjectTypeOf(source[i]));
				this.Add(column);
				column.CopyFrom(source[i]);
			}
			return this;
		}

		private void RequestRegroup()
		{
			if (this.band != null && this.band.Layout != null && this.band.Layout.Grid != null)
				this.band.Layout.Grid.needPerformGroupRows = true;
		}

		internal override void Attach(KeyedObjectBase item)
		{
			((UltraGridColumn)item).setPrimaryCollection(this);
		}

		internal override KeyedObjectBase CreateItem(ushort objectType)
		{
			return (objectType == 1) ? new TemplatedColumn(this.IsTrackingViewState) : new UltraGridColumn(this.IsTrackingViewState);
		}

		internal override ushort ObjectTypeOf(KeyedObjectBase item)
		{
			return (ushort)((item is TemplatedColumn) ? 1 : 0);
		}

		internal override void SetDirty(KeyedObjectBase item)
		{
			((UltraGridColumn)item).SetDirty();
		}

		// A column has the rollback members but not the interface.
		internal override bool ItemHasChanges(KeyedObjectBase item)
		{
			return ((UltraGridColumn)item).HasChanges;
		}

		internal override void ItemCreateBackup(KeyedObjectBase item)
		{
			((UltraGridColumn)item).CreateBackup();
		}

		internal override void ItemCommit(KeyedObjectBase item)
		{
			((UltraGridColumn)item).Commit();
		}

		internal override void ItemRollback(KeyedObjectBase item)
		{
			((UltraGridColumn)item).Rollback();
		}
	}
}
