using System.ComponentModel;
using System.Web.UI;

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
	public class ColumnsCollection : TrackedCollectionBase<UltraGridColumn>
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
				UltraGridColumn column = this.CreateItem(this.ObjectTypeOf(source[i]));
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

		internal override void Attach(UltraGridColumn column)
		{
			column.setPrimaryCollection(this);
		}

		internal override UltraGridColumn CreateItem(ushort objectType)
		{
			return (objectType == 1) ? new TemplatedColumn(this.IsTrackingViewState) : new UltraGridColumn(this.IsTrackingViewState);
		}

		internal override ushort ObjectTypeOf(UltraGridColumn column)
		{
			return (ushort)((column is TemplatedColumn) ? 1 : 0);
		}

		internal override void SetDirty(UltraGridColumn column)
		{
			column.SetDirty();
		}

		// A column has the rollback members but not the interface.
		internal override bool ItemHasChanges(UltraGridColumn column)
		{
			return column.HasChanges;
		}

		internal override void ItemCreateBackup(UltraGridColumn column)
		{
			column.CreateBackup();
		}

		internal override void ItemCommit(UltraGridColumn column)
		{
			column.Commit();
		}

		internal override void ItemRollback(UltraGridColumn column)
		{
			column.Rollback();
		}
	}
}
