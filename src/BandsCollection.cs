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
	public class BandsCollection : TrackedCollectionBase
	{
		/// <summary>
		/// The layout the bands belong to; Add gives it to each band when set.
		/// </summary>
		internal UltraGridLayout lo = null;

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
			get { return (UltraGridBand)this.GetItem(index); }
		}

		/// <summary>
		/// Appends the band and attaches it. A band already in the collection is not added again
		/// and -1 is returned.
		/// </summary>
		public virtual int Add(UltraGridBand band)
		{
			return this.AddItem(band);
		}

		/// <summary>
		/// Inserts the band at the index, as Add does. A band already in the collection is ignored.
		/// </summary>
		public virtual void Insert(int index, UltraGridBand band)
		{
			this.InsertItem(index, band);
		}

		/// <summary>
		/// Removes the band when it is in the collection.
		/// </summary>
		public virtual void Remove(UltraGridBand band)
		{
			this.RemoveItem(band);
		}

		/// <summary>
		/// Makes this collection the band's primary collection and gives it the layout.
		/// </summary>
		internal override void Attach(KeyedObjectBase item)
		{
			UltraGridBand band = (UltraGridBand)item;
			band.setPrimaryCollection(this);
			if (this.lo != null)
				band.Layout = this.lo;
		}

		internal override KeyedObjectBase CreateItem(ushort objectType)
		{
			return new UltraGridBand(this.IsTrackingViewState);
		}

		internal override void SetDirty(KeyedObjectBase item)
		{
			((UltraGridBand)item).SetDirty();
		}
	}
}
