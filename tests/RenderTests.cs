using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class RenderTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		public RenderTests(WebSite site) { this.site = site; site.UserAgent = WebSite.OldIE; }

		[Fact]
		public void BoundDataSetRendersBothBands()
		{
			string html = site.Get(typeof(RenderTests), null);
			Assert.Contains("Customer1", html);
			Assert.Contains("Customer3", html);
		}
	}
}
