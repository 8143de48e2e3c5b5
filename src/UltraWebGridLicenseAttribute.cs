/*
 * Supplies a license attribute for classes: the component name goes to the base constructor, and
 * LicensedWithProducts hands back a fixed product list.
 */
using System;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraWebGridLicenseAttribute : UltraLicenseAttributeBase
	{
		/// <summary>
		/// Static, so the single-entry array is built once and shared by every attribute instance.
		/// </summary>
		static private UltraProductInfoBase[] products = new UltraProductInfoBase[] {
				new UltraProductInfo("NetAdvantage", "Infragistics.NET.Advantage", "8409", new Guid("2353EDA0-6995-4113-807F-9EB2D7E31649"), true, ProductType.Class, 0x03, 0x00)
			};

		internal UltraWebGridLicenseAttribute(string componentName)
			: base(componentName)
		{ }

		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get { return products; }
		}
	}
}
