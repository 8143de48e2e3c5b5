// Stands in for the shared library: the base of the renderers, a writer with an indent level and
// helpers that turn a style into CSS declarations.
using System;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Writes a control's markup to one HtmlTextWriter. Subclasses walk their objects in VisitObjects.
	/// </summary>
	public abstract class RendererBase
	{
		/// <summary>
		/// Line break used inside generated CSS.
		/// </summary>
		protected const string NEWLINE = "\n";

		/// <summary>
		/// The writer every helper targets; VisitObjects assigns it.
		/// </summary>
		protected HtmlTextWriter o;

		/// <summary>
		/// Separator written after each CSS declaration when output is not compact.
		/// </summary>
		protected string newLine = NEWLINE;

		private int indentLevel;

		protected RendererBase()
		{
		}

		/// <summary>
		/// Entry point: renders everything to output.
		/// </summary>
		public void Render( HtmlTextWriter output )
		{
			this.indentLevel = 0;
			this.VisitObjects( output );
		}

		public abstract void VisitObjects( HtmlTextWriter output );

		protected void indent()
		{
			this.indentLevel++;
		}

		protected void outdent()
		{
			if ( this.indentLevel > 0 )
				this.indentLevel--;
		}

		protected void w( string s )
		{
			this.o.Write( s );
		}

		protected void wl( string s )
		{
			this.o.WriteLine( s );
		}

		protected void wl()
		{
			this.o.WriteLine();
		}

		/// <summary>
		/// Writes the current indent (one tab per level).
		/// </summary>
		protected void wi()
		{
			for ( int i = 0; i < this.indentLevel; i++ )
				this.o.Write( '\t' );
		}

		protected void wi( StringBuilder sb )
		{
			sb.Append( '\t', this.indentLevel );
		}

		protected void iw( string s )
		{
			this.wi();
			this.o.Write( s );
		}

		protected void iwl( string s )
		{
			this.wi();
			this.o.WriteLine( s );
		}

		protected void iwl( StringBuilder sb, string s )
		{
			this.wi( sb );
			sb.Append( s );
			sb.Append( Environment.NewLine );
		}

		/// <summary>
		/// Writes string.Format output; markup is culture independent, so the invariant culture is used.
		/// </summary>
		protected void wf( string format, params object[] args )
		{
			this.o.Write( string.Format( CultureInfo.InvariantCulture, format, args ) );
		}

		protected bool HasCSSClass( System.Web.UI.WebControls.Style style )
		{
			return style != null && style.CssClass != null && style.CssClass.Length > 0;
		}

		/// <summary>
		/// Returns one " name:value;" + nl for each set property of the style; "" when none is set.
		/// </summary>
		protected string writeStyles( Style style, string nl )
		{
			if ( style == null )
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			sb.Append( this.WriteFont( style.Font, nl ) );
			AppendColor( sb, "color", style.ForeColor, nl );
			AppendColor( sb, "background-color", style.BackColor, nl );
			if ( style.BackgroundImage != null && style.BackgroundImage.Length > 0 )
				Append( sb, "background-image", "url(" + style.BackgroundImage + ")", nl );
			AppendColor( sb, "border-color", style.BorderColor, nl );
			if ( style.BorderStyle != BorderStyle.NotSet )
				Append( sb, "border-style", this.borderStyleToString( style.BorderStyle ), nl );
			AppendUnit( sb, "border-width", style.BorderWidth, nl );
			if ( style.HasBorderDetails )
			{
				BorderDetails b = style.BorderDetails;
				AppendColor( sb, "border-left-color", b.ColorLeft, nl );
				AppendColor( sb, "border-top-color", b.ColorTop, nl );
				AppendColor( sb, "border-right-color", b.ColorRight, nl );
				AppendColor( sb, "border-bottom-color", b.ColorBottom, nl );
				AppendUnit( sb, "border-left-width", b.WidthLeft, nl );
				AppendUnit( sb, "border-top-width", b.WidthTop, nl );
				AppendUnit( sb, "border-right-width", b.WidthRight, nl );
				AppendUnit( sb, "border-bottom-width", b.WidthBottom, nl );
			}
			AppendUnit( sb, "width", style.Width, nl );
			AppendUnit( sb, "height", style.Height, nl );
			WriteRect( sb, style.Margin, nl );
			WriteRect( sb, style.Padding, nl );
			if ( style.Cursor != Cursors.NotSet )
				Append( sb, "cursor", style.Cursor.ToString(), nl );
			if ( style.CustomRules != null && style.CustomRules.Length > 0 )
			{
				sb.Append( ' ' );
				sb.Append( style.CustomRules );
				sb.Append( nl );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Font declarations (family, size, weight, style, decoration), each followed by nl.
		/// </summary>
		protected string WriteFont( FontInfo font, string nl )
		{
			StringBuilder sb = new StringBuilder();
			if ( font == null )
				return string.Empty;
			if ( font.Names.Length > 0 )
				Append( sb, "font-family", string.Join( ",", font.Names ), nl );
			if ( !font.Size.IsEmpty )
				Append( sb, "font-size", font.Size.ToString( CultureInfo.InvariantCulture ).ToLowerInvariant(), nl );
			if ( font.Bold )
				Append( sb, "font-weight", "bold", nl );
			if ( font.Italic )
				Append( sb, "font-style", "italic", nl );
			string decoration = ( font.Underline ? " underline" : "" ) + ( font.Overline ? " overline" : "" ) + ( font.Strikeout ? " line-through" : "" );
			if ( decoration.Length > 0 )
				Append( sb, "text-decoration", decoration.Substring( 1 ), nl );
			return sb.ToString();
		}

		/// <summary>
		/// Appends " margin-left:…;" (or padding) for each set side of the rectangle.
		/// </summary>
		protected void WriteRect( StringBuilder sb, Rectangle rect )
		{
			WriteRect( sb, rect, string.Empty );
		}

		private static void WriteRect( StringBuilder sb, Rectangle rect, string nl )
		{
			if ( rect == null )
				return;
			AppendUnit( sb, rect.CssName + "-left", rect.Left, nl );
			AppendUnit( sb, rect.CssName + "-top", rect.Top, nl );
			AppendUnit( sb, rect.CssName + "-right", rect.Right, nl );
			AppendUnit( sb, rect.CssName + "-bottom", rect.Bottom, nl );
		}

		/// <summary>
		/// The CSS keyword of a border style; "" for NotSet.
		/// </summary>
		protected string borderStyleToString( BorderStyle style )
		{
			return style == BorderStyle.NotSet ? string.Empty : style.ToString().ToLowerInvariant();
		}

		private static void Append( StringBuilder sb, string name, string value, string nl )
		{
			sb.Append( ' ' );
			sb.Append( name );
			sb.Append( ':' );
			sb.Append( value );
			sb.Append( ';' );
			sb.Append( nl );
		}

		private static void AppendColor( StringBuilder sb, string name, System.Drawing.Color color, string nl )
		{
			if ( !color.IsEmpty && color != System.Drawing.Color.Transparent )
				Append( sb, name, System.Drawing.ColorTranslator.ToHtml( color ), nl );
		}

		private static void AppendUnit( StringBuilder sb, string name, Unit unit, string nl )
		{
			if ( !unit.IsEmpty )
				Append( sb, name, unit.ToString( CultureInfo.InvariantCulture ), nl );
		}
	}
}
