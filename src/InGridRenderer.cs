/*
 * Adapts a render callback into a plug-in renderer that reports the location given at construction
 * and passes the writer to the callback when asked to render.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System.Web.UI;

	public class InGridRenderer: IPlugInRender
	{
		private RenderDelegate fnCallBack;
		private RenderLocation mWhere;

		public InGridRenderer(RenderDelegate renderCallBack, RenderLocation where)
		{
			fnCallBack = renderCallBack;
			mWhere = where;
		}

		RenderLocation IPlugInRender.Location
		{
			get
			{
				return(mWhere);
			}
		}

		bool IPlugInRender.Render(HtmlTextWriter writer)
		{
			fnCallBack(writer);
            // Success is reported whatever the callback did.
            return true;
		}

		void IPlugInRender.Dispose(bool skipped) 
		{
		}
	}
}
