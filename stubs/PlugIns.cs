// Stands in for the shared library: plug-in renderers that other components add to a control's
// output (the control consumes factories, each factory makes one renderer per render).
using System.Web.UI;

namespace Infragistics.WebUI
{
	/// <summary>
	/// Where a plug-in's output goes in the host's markup.
	/// </summary>
	public enum RenderLocation
	{
		Top,
		Bottom
	}

	/// <summary>
	/// Writes markup to the writer.
	/// </summary>
	public delegate void RenderDelegate( HtmlTextWriter writer );

	/// <summary>
	/// A control that takes plug-in factories.
	/// </summary>
	public interface IPlugInConsumer
	{
		void AddFactory( IPlugInFactory factoryImpl );
		void RemoveFactory( IPlugInFactory factoryImpl );
	}

	/// <summary>
	/// Makes a renderer each time the consumer renders.
	/// </summary>
	public interface IPlugInFactory
	{
		IPlugInRender CreateExternalRenderer();
	}

	/// <summary>
	/// Renders once at its location and is then disposed; skipped tells it whether it was left out
	/// because its location did not match.
	/// </summary>
	public interface IPlugInRender
	{
		RenderLocation Location { get; }
		bool Render( HtmlTextWriter writer );
		void Dispose( bool skipped );
	}
}
