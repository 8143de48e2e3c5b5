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
			this.Name = name;
			this.Id = id;
			this.ProductType = productType;
			this.MajorVersion = majorVersion;
			this.MinorVersion = minorVersion;
		}

		public string Name { get; private set; }
		public Guid Id { get; private set; }
		public ProductType ProductType { get; private set; }
		public int MajorVersion { get; private set; }
		public int MinorVersion { get; private set; }
	}

	/// <summary>
	/// Product entry with its registry name, product code and whether it is a suite.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo( string name, string registryName, string productCode, Guid id, bool isSuite, ProductType productType, int majorVersion, int minorVersion )
			: base( name, id, productType, majorVersion, minorVersion )
		{
			this.RegistryName = registryName;
			this.ProductCode = productCode;
			this.IsSuite = isSuite;
		}

		public string RegistryName { get; private set; }
		public string ProductCode { get; private set; }
		public bool IsSuite { get; private set; }
	}

	/// <summary>
	/// Names a licensed component and the products it is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private readonly string componentName;

		protected UltraLicenseAttributeBase( string componentName )
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return this.componentName; }
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// A licence granted for one component type. It carries no key.
	/// </summary>
	public class UltraLicense : License
	{
		private readonly Type licensedType;

		public UltraLicense( Type licensedType )
		{
			this.licensedType = licensedType;
		}

		public Type LicensedType
		{
			get { return this.licensedType; }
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
