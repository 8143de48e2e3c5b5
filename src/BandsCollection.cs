using System.Web.UI;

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
	public class BandsCollection : TrackedCollectionBase<UltraGridBand>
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
		/// Makes this collection the band's primary collection and gives it the layout.
		/// </summary>
		internal override void Attach(UltraGridBand band)
		{
			band.setPrimaryCollection(this);
			if (this.lo != null)
				band.Layout = this.lo;
		}

		internal override UltraGridBand CreateItem(ushort objectType)
		{
			return new UltraGridBand(this.IsTrackingViewState);
		}

		internal override void SetDirty(UltraGridBand band)
		{
			band.SetDirty();
		}
	}
}
