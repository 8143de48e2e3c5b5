// Stands in for the shared library: the licence types a licensed control names. The check stays in
// force: the provider grants no licence by itself, so LicenseManager.Validate throws
// LicenseException. Only a test's own code may turn GrantForTests on.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Kind of a licensed product.
	/// </summary>
	public enum ProductType
	{
		Class
	}

	/// <summary>
	/// A product a component can be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		protected UltraProductInfoBase( string name, Guid id, ProductType productType, int majorVersion, int minorVersion )
		{
		}
	}

	/// <summary>
	/// A product entry of the shared library, made by the grid's licence attribute.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo( string name, string registryName, string productCode, Guid id, bool isSuite, ProductType productType, int majorVersion, int minorVersion )
			: base( name, id, productType, majorVersion, minorVersion )
		{
		}
	}

	/// <summary>
	/// Names a licensed component and the products it is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		protected UltraLicenseAttributeBase( string componentName )
		{
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// A licence granted for one component type. It carries no key.
	/// </summary>
	public class UltraLicense : License
	{
		public UltraLicense( Type licensedType )
		{
		}

		public override string LicenseKey
		{
			get { return string.Empty; }
		}

		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// A component that holds the licence it was validated with.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// Grants no licence: GetLicense returns null in every context, so LicenseManager.Validate
	/// throws LicenseException. The one exception is GrantForTests, set only by a test's own code.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// When true, GetLicense returns a licence for the type. Only tests set it.
		/// </summary>
		public static bool GrantForTests;

		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			return GrantForTests ? new UltraLicense( type ) : null;
		}
	}
}
