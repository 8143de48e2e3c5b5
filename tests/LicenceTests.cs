/*
 * Constructing a grid while no licence is granted must throw LicenseException.
 */
using System.ComponentModel;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class LicenceTests
	{
		[Fact]
		public void WithoutALicenceTheConstructorRefuses()
		{
			Assert.Throws<LicenseException>(() => new UltraWebGrid("G"));
		}
	}
}
