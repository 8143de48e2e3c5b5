/*
 * Turns a grid layout into the markup, style text and script that render it, as the shared base of
 * the grid's renderers. Most members are empty virtual hooks or null-returning resolvers that each
 * subclass overrides. The filled-in helpers build the down-level post-back links and expand or
 * collapse images, turn GridItemStyle values into CSS declarations and colors, and write through
 * the base renderer's writers. The swl, siw and siwl variants drop line breaks and indentation
 * when the layout targets Net6 or uses compact rendering. concat reuses one buffer per renderer,
 * and two static lookup tables are built on first use and shared by every instance.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Grid's Renderer.
	/// </summary>
	internal abstract class GridRendererBase : Infragistics.WebUI.Shared.RendererBase
	{
		protected static internal string COMMA = ",";
		protected static internal string QUOTE = "\"";
		protected static internal string DASH	= "-";

		/// <summary>
		/// Starts as DownLevel and is replaced by the layout's browser in the constructor; the
		/// s-prefixed writers and writeColor read lo.Browser directly rather than this field.
		/// </summary>
		protected BrowserTarget	browser = BrowserTarget.DownLevel;
		/// <summary>
		/// The layout that supplies the grid, bands, image URLs, prompt strings and browser target
		/// read by every helper below; set only by the constructor.
		/// </summary>
		protected UltraGridLayout lo = null;
		protected UltraGridBand currentBand = null;
		/// <summary>
		/// The grid name wrapped in single quotes, filled by PreBuildID; it stays null until that
		/// runs.
		/// </summary>
		protected string preID;

		/// <summary>
		/// Fixed at 30 slots, so any index of 30 or more throws IndexOutOfRangeException.
		/// </summary>
		public int[] levelCounters = new int[30];		

		/// <summary>
		/// Scratch buffer for the instance concat. Each call clears it first, so only the returned
		/// string lasts, and two calls running at once on one renderer would write into the same
		/// buffer.
		/// </summary>
		protected internal StringBuilder sbConcat = new StringBuilder();

		/// <summary>
		/// Both tables are static, so all renderers share them; writeColor and writeStyleString
		/// build them the first time they find them null.
		/// </summary>
		private static Hashtable _namedSystemColors = null;
		private static Hashtable _styleNameIds = null;

		public GridRendererBase( UltraGridLayout	lo )
		{
			this.lo = lo;
			this.browser = lo.Browser;
		}

		private bool designTime = false;

		internal bool DesignTime
		{
			get { return this.designTime; }
			set { this.designTime = value; }
		}

		public virtual string RenderGeneralJavaScript( Page page )
		{
			return null;
		}

		public virtual void RenderSpecificJavaScript()
		{
		}

		/// <summary>
		/// This hook and the empty virtual hooks below do nothing here, so a subclass that does not
		/// override one writes nothing for that part of the grid.
		/// </summary>
		protected virtual void PreBuildAll()
		{}

		//Better performance of renderer by storing it as string and pre-built at init.
		protected void PreBuildID()
		{
			// For a grid named G1 this stores 'G1', quoted for use as a script string argument.
			preID = concat( "'", this.lo.Name, "'" );
		}

		protected virtual void RenderTableFrame( )
		{}

		protected virtual void RenderTableFrameStyle( )
		{}

		protected virtual void RenderRowEditTemplates()
		{}
		
		protected virtual void RenderHeadingArea()
		{}

		protected virtual void RenderStatusLineArea()
		{}

		protected virtual void RenderGroupByBox()
		{}

		protected virtual void RenderGroupByBoxItemColumn( UltraGridBand band, UltraGridColumn column )
		{}

		protected virtual void RenderGroupByBoxItemBand( UltraGridBand band )
		{}

		protected virtual void RenderAddNewBox()
		{}

		protected virtual void RenderAddNewBoxItemBand( UltraGridBand band )
		{}

		protected virtual void RenderAddNewBoxItemBandStyleClass()
		{}

		protected virtual void RenderTable( RowsCollection rows )
		{}

		protected virtual void RenderTableData( RowsCollection rows )
		{}

		protected virtual void RenderTableEvent()
		{}

		protected virtual void RenderGroupByHeader()
		{}

		protected virtual void RenderRowPreArea( UltraGridRow row )
		{}

		protected virtual void RenderRowLabel( UltraGridRow row )
		{}

		protected virtual void RenderRowExpAreaStyleClass()
		{}

		protected virtual void RenderRowExpAreaBandStyleClass( UltraGridBand band )
		{}

		protected virtual void RenderRowLabelStyleClass( UltraGridRow row )
		{}

		protected virtual void RenderRowData( UltraGridRow row )
		{}

		protected virtual void RenderRowGroupBy( GroupByRow row )
		{}

		protected virtual void RenderRowEvent( UltraGridRow row )
		{}

		protected virtual void RenderHiddenRow( UltraGridRow row )
		{}

		/// <summary>
		/// The resolvers return null unless overridden, so callers on a renderer that does not
		/// override them get null rather than a style.
		/// </summary>
		protected virtual string ResolveStyleString( object obj )
		{
			return null;
		}

		protected virtual GridItemStyle ResolveStyle( object obj )
		{
			return null;
		}

		protected virtual string ResolveColumnFooterStyleString( UltraGridColumn column )
		{
			return null;
		}

		protected virtual GridItemStyle ResolveColumnFooterStyle( UltraGridColumn column )
		{
			return null;
		}
		protected virtual string ResolveRowLabelStyleString( UltraGridRow row )
		{
			return null;
		}

		protected virtual GridItemStyle ResolveRowLabelStyle( UltraGridRow row )
		{
			return null;
		}
		
		protected virtual void RenderColumnsHeaders( RowsCollection rows )
		{}

		protected virtual void RenderColumnHeader( UltraGridColumn column )
		{}

		protected virtual void RenderColumnHeaderPreArea( UltraGridColumn column )
		{}

		protected virtual void RenderColumnHeaderBeforeText( UltraGridColumn column )
		{}

		protected virtual void RenderColumnHeaderAfterText( UltraGridColumn column )
		{}

		protected virtual void RenderColumnNonSelHeaderStyleClass()
		{}

		protected virtual void RenderColumnNonSelHeaderBandStyleClass( UltraGridBand band )
		{}

		protected virtual void RenderColumnsFooters( RowsCollection rows )
		{}

		protected virtual void RenderColumnFooter( RowsCollection rows, UltraGridColumn column )
		{}

		protected virtual void RenderColumnFooterPreArea( RowsCollection rows, UltraGridColumn column )
		{}

		protected virtual void RenderColumnFooterBeforeText( RowsCollection rows, UltraGridColumn column )
		{}

		protected virtual void RenderColumnFooterAfterText( RowsCollection rows, UltraGridColumn column )
		{}

		protected virtual void RenderColumnFooterStyleClass( UltraGridColumn column )
		{}
		protected virtual void RenderColumnNonSelFooterStyleClass()
		{}

		protected virtual void RenderColumnNonSelFooterBandStyleClass( UltraGridBand band )
		{}


		protected virtual void RenderHeaderStationary()
		{}

		protected virtual void RenderFooterStationary()
		{}


		protected virtual void RenderCell( UltraGridRow row, UltraGridColumn column )
		{}


		protected virtual void RenderCellText( UltraGridCell cell )
		{}

		protected virtual void RenderCellPreArea( UltraGridRow row, UltraGridColumn column )
		{}

		protected virtual void RenderCellBeforeText( UltraGridCell cell )
		{}

		protected virtual void RenderCellAfterText( UltraGridCell cell )
		{}

		protected virtual void RenderGroupByRowStyleClass( UltraGridRow row )
		{}

		protected virtual void RenderSelectedGroupByRowStyleClass( UltraGridBand band )
		{}

		protected virtual void RenderGroupByBoxItemColumnStyleClass()
		{}

		protected virtual void RenderGroupByBoxBandLabelStyleClass()
		{}

		protected virtual void RenderBandsArray()
		{}

		protected virtual void RenderColumnsArrays()
		{}

		protected virtual void RenderColumnArray( int bandNo )
		{}

		protected virtual void RenderGridPropertiesArray()
		{}

		protected virtual void RenderClientSideEventsArray()
		{}

		protected virtual void RenderPostJavaScript()
		{}
		
		protected virtual void RenderCSSClasses()
		{}

		protected virtual void RenderCSSClass( GridItemStyle style, string name )
		{}

		/// <summary>
		/// A link that posts the grid's verb back through ASP.NET's __doPostBack.
		/// </summary>
		protected string writeLink( string verb, string text )
		{
			// GetPostBackClientHyperlink yields a javascript: URL that calls __doPostBack with the
			// grid and the verb. The text is inserted as given, which lets callers pass markup
			// such as an image tag. The grid must be on a page for lo.Grid.Page to be reachable.
			return concat( "<a href=\"", this.lo.Grid.Page.ClientScript.GetPostBackClientHyperlink( this.lo.Grid, verb ), "\">", text, "</a>" );
		}

		/// <summary>
		/// The expand or collapse image of a row that can show child rows, as a link that posts
		/// Toggle with the row's path; empty for any other row.
		/// </summary>
		protected virtual string writeRowLink( UltraGridRow row )
		{
			// A link is written when the row shows an expander under a set LoadOnDemand, or when
			// it has child rows in an expandable band and is a group-by row or its child band is
			// visible. The bands lookup at Index + 1 is reached only for rows that are not
			// group-by rows, because the || short-circuits.
			if ( !( row.ShowExpand && this.lo.LoadOnDemand != LoadOnDemand.NotSet )
				&& !( row.Rows.Count > 0 && row.Band.ExpandableResolved == Expandable.Yes && ( row is GroupByRow || !this.lo.Bands[row.Band.Index + 1].Hidden ) ) )
				return "";
			// The image shows the action, not the state: an expanded row gets the collapse image.
			// Both states post the same Toggle verb with the row's path.
			return writeLink( "Toggle:" + RenderDHTMLGrid.GetRowLevel( row, true ), row.Expanded ? writeCollapseImage() : writeExpandImage() );
		}
				
		/// <summary>
		/// The edit commands of a row: Edit, or Update and Cancel while the row is edited. Each
		/// posts its verb with the row's path.
		/// </summary>
		protected virtual string writeRowText( UltraGridRow row )
		{
			StringBuilder sb = new StringBuilder();
			// The path is computed once and shared by whichever links follow.
			string path = RenderDHTMLGrid.GetRowLevel( row, true );
			// Only a DataChanged value of Modified gives Update and Cancel; every other value
			// gives the single Edit link.
			if ( row.DataChanged == DataChanged.Modified )
			{
				sb.Append( writeLink( "Update:" + path, this.lo.Strings.DownLevelUpdatePrompt ) );
				sb.Append( "&nbsp;" );
				sb.Append( writeLink( "Cancel:" + path, this.lo.Strings.DownLevelCancelPrompt ) );
			}
			else
				sb.Append( writeLink( "Edit:" + path, this.lo.Strings.DownLevelEditPrompt ) );
			return sb.ToString();
		}      

		/// <summary>
		/// Writes the class of the expansion area beside a row: its band's when the band has a
		/// header style, otherwise the grid's.
		/// </summary>
		protected void writeCssClass( UltraGridRow row )
		{
			if ( row.Band.HasHeaderStyle )
				RenderRowExpAreaBandStyleClass( row.Band );
			else
				RenderRowExpAreaStyleClass();
		}

		/// <summary>
		/// Returns an empty string whatever the row.
		/// </summary>
		protected string writeIslandLevelClass( UltraGridRow row )
		{
			return "";
		}

		internal string writeStyles( GridItemStyle style, string newLine )
		{
			// Starts from the base renderer's declarations and adds alignment and text overflow,
			// each followed by newLine.
			StringBuilder sb = new StringBuilder(base.writeStyles(style, newLine));

			if ( style.HorizontalAlign != HorizontalAlign.NotSet )
			{
				sb.Append( " text-align:" );
				// Enum names are lower-cased into CSS keywords, for example HorizontalAlign.Center
				// gives " text-align:center;".
				sb.Append( style.HorizontalAlign.ToString().ToLower( CultureInfo.CurrentCulture ) );
				sb.Append( ";" );
				sb.Append( newLine );
			}

			if ( style.VerticalAlign != VerticalAlign.NotSet )
			{
				sb.Append( " vertical-align:" );
				sb.Append( style.VerticalAlign.ToString().ToLower( CultureInfo.CurrentCulture ) );
				sb.Append( ";" );
				sb.Append( newLine );
			}

			// Clip is treated as the default and writes nothing. Any other value also writes
			// overflow:hidden, because CSS text-overflow has no effect while overflow stays
			// visible; Ellipsis gives " overflow:hidden;" then " text-overflow:ellipsis;".
			if ( style.TextOverflow != TextOverflow.Clip )
			{
				sb.Append( " overflow:hidden;" );
				sb.Append( newLine );
				sb.Append( " text-overflow:" );
				sb.Append( style.TextOverflow.ToString().ToLower( CultureInfo.CurrentCulture ) );
				sb.Append( ";" );
				sb.Append( newLine );
			}

			return sb.ToString();
		}

		protected string writeCollapseImage()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append( "<img " );

			sb.Append( "src=\"" );
			// A URL starting with /, ./ or ../ is used as is; any other is put after
			// ImageDirectory, so minus.gif with directory /img/ becomes /img/minus.gif.
			if ( !this.lo.ImageUrls.CollapseImage.StartsWith( "/" ) && !this.lo.ImageUrls.CollapseImage.StartsWith( "./" ) && !this.lo.ImageUrls.CollapseImage.StartsWith( "../" ) )
				sb.Append( this.lo.ImageUrls.ImageDirectory );
			sb.Append( this.lo.ImageUrls.CollapseImage );
			sb.Append( "\">" );

			return sb.ToString();
		}

		protected string writeExpandImage()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append( "<img " );

			sb.Append( " src=\"" );
			// Uses the same prefix rule as writeCollapseImage, applied to the expand image URL.
			if ( !this.lo.ImageUrls.ExpandImage.StartsWith( "/" ) && !this.lo.ImageUrls.ExpandImage.StartsWith( "./" ) && !this.lo.ImageUrls.ExpandImage.StartsWith( "../" ) )
				sb.Append( this.lo.ImageUrls.ImageDirectory );
			sb.Append( this.lo.ImageUrls.ExpandImage );
			sb.Append( "\">" );
				
			return sb.ToString();
		}

		protected internal string concat( params string[] sa )
		{
			// Clearing first means earlier contents never leak into the result. Nested calls still
			// work, because inner calls finish and return their strings before the outer call
			// clears the buffer.
			sbConcat.Remove(0, sbConcat.Length);
			
			foreach ( string s in sa )
				sbConcat.Append( s );	
			
			return sbConcat.ToString();
		}

		protected internal static string concat( StringBuilder sb, params string[] sa )
		{
			// Uses the caller's builder instead of sbConcat and clears it, so anything the caller
			// had in it is lost.
			sb.Remove(0, sb.Length);
			
			foreach ( string s in sa )
				sb.Append( s );	
			
			return sb.ToString();
		}

		internal void swl( string t )
		{
			// Net6 or compact rendering writes the text with no line break; otherwise it is
			// written as a full line.
			if ( this.lo.Browser != BrowserTarget.Net6 && this.lo.CompactRendering==false )
				base.wl(t);
			else
				base.w(t);
		}

		internal void swl()
		{
			// In Net6 or compact mode this writes nothing at all.
			if ( this.lo.Browser != BrowserTarget.Net6  && this.lo.CompactRendering==false  )
				base.wl();
		}

		internal void siw( string t )
		{
			// The indented write is used only in normal mode; Net6 and compact mode write the bare
			// text.
			if ( this.lo.Browser != BrowserTarget.Net6 && this.lo.CompactRendering==false  )
				base.iw(t);
			else
				base.w(t);
		}

		internal void siw( StringBuilder s, string t )
		{
			// Indentation is added to s only in normal mode, while t is appended in both modes.
			if ( this.lo.Browser != BrowserTarget.Net6 && this.lo.CompactRendering==false  )
				base.wi(s);
			s.Append(t);
		}

		internal void siwl( string t )
		{
			// Normal mode writes an indented line; Net6 and compact mode fall back to a plain
			// write with neither indent nor line break.
			if ( this.lo.Browser != BrowserTarget.Net6 && this.lo.CompactRendering==false  )
				base.iwl(t);
			else
				base.w(t);
		}

		internal string writeColor( Color color )
		{
			if ( _namedSystemColors == null )
			{
				// Numbers the System.Drawing system color names so the switch below can map each
				// one to a CSS system color keyword.
				Hashtable table = new Hashtable( 54, 0.5f );

				table.Add( "ActiveBorder", 		0 );
				table.Add( "ActiveCaption", 	1 );
				table.Add( "ActiveCaptionText", 2 );
				table.Add( "AppWorkspace", 		3 );
				table.Add( "Control", 			4 );
				table.Add( "ControlDark", 		5 );
				table.Add( "ControlDarkDark", 	6 );
				table.Add( "ControlLight", 		7 );
				table.Add( "ControlLightLight", 8 );
				table.Add( "ControlText", 		9 );
				table.Add( "Desktop", 			10 );
				table.Add( "GrayText", 			11 );
				table.Add( "Highlight", 		12 );
				table.Add( "HighlightText", 	13 );
				table.Add( "HotTrack", 			14 );
				table.Add( "InactiveBorder", 	15 );
				table.Add( "InactiveCaption", 	16 );
				table.Add( "InactiveCaptionText", 17 );
				table.Add( "Info", 18 );
				table.Add( "InfoText", 19 );
				table.Add( "Menu", 20 );
				table.Add( "MenuText", 21 );
				table.Add( "Scrollbar", 22 );
				table.Add( "Window", 23 );
				table.Add( "WindowFrame", 24 );
				table.Add( "WindowText", 25 );

				_namedSystemColors = table;
			}

			string name = string.Empty;

			// Net6, Net4 and any color that is not a system color are written as six hex digits.
			// For example, Color.Red has ARGB 0xFFFF0000 and gives "#FF0000".
			if ( lo.Browser == BrowserTarget.Net6 || lo.Browser == BrowserTarget.Net4 || !color.IsSystemColor )
			{
				name = concat("#", tohex(color.ToArgb()) );
			}
			else
			{
				// A system Color's Name is its known-color name, for example "Control", which maps
				// to 4 and writes "threedface". Names not in the table fall to -1 and the default
				// case.
				object colorId = ( color.Name != null ? _namedSystemColors[ color.Name ] : null );

				switch( colorId != null ? (int)colorId : -1 )
				{
					// these should really be locale dependant lower-case, but since IE is lower case always just use lowercase
					case 0: name = "activeborder"; break;
					case 1: name = "activecaption"; break;
					case 2: name = "captiontext"; break;
					case 3: name = "appworkspace"; break;
					case 4: name = "threedface"; break;
					case 5: name = "threedshadow"; break;
					case 6: name = "threeddarkshadow"; break;
					case 7: name = "threedlightshadow"; break;
					case 8: name = "threedhighlight"; break;
					case 9: name = "buttontext"; break;
					case 10: name = "background"; break;
					case 11: name = "graytext"; break;
					case 12: name = "highlight"; break;
					case 13: name = "highlighttext"; break;
					// HotTrack has no keyword in this mapping and is written as its hex value, as
					// unlisted names are.
					case 14: name = concat("#",tohex(color.ToArgb())); break;
					case 15: name = "inactiveborder"; break;
					case 16: name = "inactivecaption"; break;
					case 17: name = "inactivecaptiontext"; break;
					case 18: name = "infobackground"; break;
					case 19: name = "infotext"; break;
					case 20: name = "menu"; break;
					case 21: name = "menutext"; break;
					case 22: name = "scrollbar"; break;
					case 23: name = "window"; break;
					case 24: name = "windowframe"; break;
					case 25: name = "windowtext"; break;
					default :  name = concat("#",tohex(color.ToArgb())); break;
				}
			}
			return name;
		}

		
		/// <summary>
		/// Takes the low 24 bits as six uppercase hex digits and drops alpha; 0xFF336699 gives
		/// "336699". At step i the mask is 0xF shifted left 4*i bits, and shifting the masked value
		/// back by 4*i leaves an index from 0 to 15. Any negative input therefore still gives a
		/// valid digit.
		/// </summary>
		public string tohex(int val) 
		{
			int shifter=15;
			string hexValue = "";

			char[] hexDigits= { '0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

			for (int i=0; i<6; i++) 
			{
				hexValue = hexDigits[((val & shifter) >> (4*i))] + hexValue;
				shifter = shifter << 4;
			}
			
			return hexValue;
	 }
	
		internal void writeStyle( GridItemStyle style, string styleToWrite )
		{
			// Writes the single declaration produced by writeStyleString, which may be empty.
			w( writeStyleString( style, styleToWrite ) );
		}
		
		/// <summary>
		/// Same as the overload above, but appends to the caller's builder instead of the output.
		/// </summary>
		internal void writeStyle( StringBuilder sb, GridItemStyle style, string styleToWrite )
		{
			sb.Append( writeStyleString( style, styleToWrite ) );
		}

		internal string writeStyleString( GridItemStyle style, string styleToWrite )
		{
			// Maps CSS property names to case numbers. The table is built before the null-style
			// check, so even a call with a null style fills it.
			if ( _styleNameIds == null )
			{
				Hashtable table = new Hashtable( 46, 0.5f );

				table.Add( "font", 0 );
				table.Add( "background", 1 );
				table.Add( "border-color", 2 );
				table.Add( "border-left-color", 3 );
				table.Add( "border-top-color", 4 );
				table.Add( "border-right-color", 5 );
				table.Add( "border-bottom-color", 6 );
				table.Add( "color", 7 );
				table.Add( "border-style", 8 );
				table.Add( "border-width", 9 );
				table.Add( "border-left-width", 10 );
				table.Add( "border-top-width", 11 );
				table.Add( "border-right-width", 12 );
				table.Add( "border-bottom-width", 13 );
				table.Add( "width", 14 );
				table.Add( "height", 15 );
				table.Add( "margin", 16 );
				table.Add( "padding", 17 );
				table.Add( "cursor", 18 );
				table.Add( "background-image", 19 );
				table.Add( "vertical-align", 20 );
				table.Add( "text-overflow", 21 );

				_styleNameIds = table;
			}

			// A null style writes nothing, whatever property is asked for.
			if ( style == null )
				return String.Empty;

			// A null or unlisted property name gives -1 and falls to the default case, which
			// writes the style's custom rules.
			object styleId = ( styleToWrite != null ? _styleNameIds[ styleToWrite ] : null );

			switch( styleId != null ? (int)styleId : -1 )
			{
				// Each case returns one name:value; declaration when its value is set. An unset
				// value breaks out and ends with an empty string. For example, "width" with a
				// Width of 100px gives "width:100px;".
				case 0:

					if ( !style.IsFontEmpty() )
					{
						return WriteFont( style.Font, "" );
					}
					break;

				case 1:

					// Empty and transparent colors write nothing. The background is always written
					// as hex, even where writeColor would write a system color keyword.
					if ( style.BackColor != Color.Empty && style.BackColor != Color.Transparent )
					{
						return concat( "background:#", tohex(style.BackColor.ToArgb()), ";" );
					}
					break;

				case 2:

					if ( style.BorderColor != Color.Empty && style.BorderColor != Color.Transparent )
					{
						return concat( "border-color:", writeColor( style.BorderColor ), ";" );
					}
					break;

				case 3:

					// The per-side cases need border details to exist and a non-empty,
					// non-transparent color or a non-empty width; their colors go through
					// writeColor.
					if ( style.HasBorderDetails && !style.BorderDetails.ColorLeft.IsEmpty && ! style.BorderDetails.ColorLeft.Equals(Color.Transparent ) )
					{
						return concat( "border-left-color:", this.writeColor( style.BorderDetails.ColorLeft ), ";" );
					}
					break;

				case 4:

					if ( style.HasBorderDetails && !style.BorderDetails.ColorTop.IsEmpty && !style.BorderDetails.ColorTop.Equals(Color.Transparent ) )
					{
						return concat( "border-top-color:", this.writeColor( style.BorderDetails.ColorTop ), ";" );
					}
					break;

				case 5:

					if ( style.HasBorderDetails && !style.BorderDetails.ColorRight.IsEmpty && !style.BorderDetails.ColorRight.Equals(Color.Transparent) )
					{
						return concat( "border-right-color:", this.writeColor( style.BorderDetails.ColorRight ), ";" );
					}
					break;

				case 6:

					if ( style.HasBorderDetails && !style.BorderDetails.ColorBottom.IsEmpty && !style.BorderDetails.ColorBottom.Equals(Color.Transparent) )
					{
						return concat( "border-bottom-color:", this.writeColor( style.BorderDetails.ColorBottom ), ";" );
					}
					break;

				case 7:

					if ( style.ForeColor != Color.Empty && style.ForeColor != Color.Transparent )
					{
						return concat( "color:", this.writeColor( style.ForeColor ), ";" );
					}
					break;

				case 8:

					if ( style.BorderStyle != BorderStyle.NotSet )
					{
						return concat( "border-style:", borderStyleToString(style.BorderStyle), ";" );
					}
					break;

				case 9:

					if ( style.BorderWidth != Unit.Empty )
					{
						return concat( "border-width:", style.BorderWidth.ToString(), ";" );
					}
					break;

				case 10:

					if ( style.HasBorderDetails && !style.BorderDetails.WidthLeft.IsEmpty )
					{
						return concat( "border-left-width:", style.BorderDetails.WidthLeft.ToString(), ";" );
					}
					break;

				case 11:

					if ( style.HasBorderDetails && !style.BorderDetails.WidthTop.IsEmpty )
					{
						return concat( "border-top-width:", style.BorderDetails.WidthTop.ToString(), ";" );
					}
					break;

				case 12:

					if ( style.HasBorderDetails && !style.BorderDetails.WidthRight.IsEmpty )
					{
						return concat( "border-right-width:", style.BorderDetails.WidthRight.ToString(), ";" );
					}
					break;

				case 13:

					if ( style.HasBorderDetails && !style.BorderDetails.WidthBottom.IsEmpty )
					{
						return concat( "border-bottom-width:", style.BorderDetails.WidthBottom.ToString(), ";" );
					}
					break;

				case 14:

					if ( style.Width != Unit.Empty )
					{
						return concat( "width:", style.Width.ToString(), ";" );
					}
					break;

				case 15:

					if ( style.Height != Unit.Empty )
					{
						return concat( "height:", style.Height.ToString(), ";" );
					}
					break;

				case 16:

					// Margin and padding have no set-value test here and return whatever WriteRect
					// produces, which may be empty.
					return writeMargin( style.Margin );

				case 17:

					return writePadding( style.Padding );

				case 18:

					if ( style.Cursor != Cursors.NotSet )
					{
						return concat( "cursor:", style.Cursor.ToString(), ";" );
					}
					break;
				
				case 19:

					// Both null and empty strings skip the declaration. The URL is inserted
					// unquoted inside url().
					if ( style.BackgroundImage != null && style.BackgroundImage.Length > 0 )
					{
						return concat( "background-image:url(", style.BackgroundImage, ");" );
					}
					break;				

				case 20:

					if ( style.VerticalAlign != VerticalAlign.NotSet )
					{
						return concat( "vertical-align:", style.VerticalAlign.ToString().ToLower( CultureInfo.CurrentCulture ), ";" );
					}
					break;

				case 21:

					if ( style.TextOverflow != TextOverflow.Clip )
					{
						// Returns two declarations in one string, because text-overflow needs
						// overflow hidden to take effect.
						return concat( "overflow:hidden;text-overflow:", style.TextOverflow.ToString().ToLower( CultureInfo.CurrentCulture ), ";" );
					}
					break;

				default:

					//unknown style
					if ( style.CustomRules != null && style.CustomRules.Length > 0 )
						return style.CustomRules;
					break;
			}

			return String.Empty;
		}

		internal string writeMargin( Infragistics.WebUI.Shared.Margin m )
		{
			// Builds into a new builder, not sbConcat, so the result does not depend on the shared
			// buffer.
			StringBuilder sb = new StringBuilder();
			WriteRect(sb, m);
			return sb.ToString();
		}

		internal string writePadding( Infragistics.WebUI.Shared.Padding p )
		{
			StringBuilder sb = new StringBuilder();
			WriteRect(sb, p);
			return sb.ToString();
		}

		internal void wl( string t )
		{
			// These pass straight through to the base renderer's writers. The s-prefixed methods
			// above call the base directly instead.
			base.wl( t );
		}

		internal void w( string t )
		{
			base.w( t );
		}

		internal void iw( string t )
		{
			base.iw( t );
		}

		internal string WriteFont( System.Web.UI.WebControls.FontInfo font, string newLine )
		{
			return base.WriteFont( font, newLine );
		}

	};
}
