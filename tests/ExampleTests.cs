/*
 * Fetches the site's example page as an old Internet Explorer and checks that its markup settings
 * let "Ada" show but not "Dmitri", and that Grid1's client-script properties are written.
 */
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class ExampleTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		public ExampleTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		[Fact]
		public void ExamplePageAppliesItsMarkupSettingsAndBinds()
		{
			string html = site.GetExample();
			Assert.Contains("Ada", html);
			Assert.DoesNotContain("Dmitri", html);
			Assert.Contains("igtbl_Grid1_GridProps", html);
		}
	}
}
