using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class TemplateTests : IClassFixture<WebSite>
	{
		readonly WebSite site;

		public TemplateTests(WebSite site)
		{
			this.site = site;
			site.UserAgent = WebSite.OldIE;
		}

		[Fact]
		public void DeclaredCellTemplateShowsEachRowsValueAgainAfterAPostback()
		{
			// Templates.aspx: a TemplatedColumn on Name with a header and a cell template.
			const string cards = "(?s)id='Gridc_0_0'[^>]*><b>head</b>.*id='Gridrc_0_0'[^>]*><b>card:Customer1</b>" +
				".*id='Gridrc_1_0'[^>]*><b>card:Customer2</b>.*id='Gridrc_2_0'[^>]*><b>card:Customer3</b>";
			Assert.Matches(cards, site.Get(typeof(TemplateTests), null, page: "Templates.aspx"));
			Assert.Matches(cards, site.Post());
		}
	}
}
