using System.Linq;
using System.Text.RegularExpressions;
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

		[Fact]
		public void ButtonInBandZeroRaisesItsClickOnTheFirstPostbackWhenBandOneHasTemplatesToo()
		{
			// Buttons.aspx: a button in band 0's cell template, a templated column in band 1 as well; the
			// last customer's button is named after the items of the other customers' orders.
			string html = site.Get(typeof(TemplateTests), null, page: "Buttons.aspx");
			string last = Regex.Matches(html, "<input type=\"submit\" name=\"([^\"]*)\" value=\"go\"").Cast<Match>().Last().Groups[1].Value;
			site.Post(last, "go");
			Assert.Equal(new[] { "Customer3" }, site.Log);
		}
	}
}
