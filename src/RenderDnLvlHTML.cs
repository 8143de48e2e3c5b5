using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Renders the grid as plain HTML, with no grid script, for browsers that do not run it.
	/// </summary>
	internal class RenderDnLvlHTML : GridRendererBase
	{
		public RenderDnLvlHTML( UltraGridLayout lo ) : base( lo )
		{
		}

		public override void VisitObjects( HtmlTextWriter output )
		{
			o = output;
		}
	}
}
