/*
 * Extends the shared style with four grid-cell settings (wrap, horizontal and vertical alignment,
 * and text overflow), each stored in ViewState under its own key and read back with a default when
 * the key is absent. The emptiness, reset, copy and merge overrides first delegate to the base
 * style and then apply the same treatment to these four keys, so the settings travel with the base
 * style properties. MergeWith fills only the properties this style leaves unset from another
 * style. It is driven by a list of CSS property names that a lazily built static table maps to
 * switch cases. Merge and CopyFrom instead let the other style's non-default values win.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Collections;
	using System.ComponentModel;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
	#endregion Using directives

	/// <summary>
	///   Style for grid items, adding wrapping, alignment and text overflow settings.
	/// </summary>
	public class GridItemStyle : Shared.Style, IStateManager
	{
		#region Fields

		/// <summary>
		/// Shared by every instance: maps a CSS property name to the case number handled in
		/// MergeWith. It stays null until the first MergeWith call builds it, and is reused
		/// unchanged after that.
		/// </summary>
		private static Hashtable s_hashStyles;

		#endregion

		#region Constructors

		/// <summary>
		/// Does not call TrackViewState itself; the overload below lets the caller choose.
		/// </summary>
		public GridItemStyle() {}

		//the purpose of this contructor is to allow default stylesheets
		//to prevent Viewstate tracking, and later allow to enable 
		//viewstate tracking
		public GridItemStyle(bool bTrackViewState) : base()
		{
			// Until TrackViewState runs, ViewState changes are not recorded as dirty, so values
			// assigned before tracking starts stay out of the saved state.
			if (bTrackViewState) {TrackViewState();}
		}

		#endregion

		#region Public Properties

        //These(Wrap and HorizontalAlign) are used form GridItemStyle, 
        //instead of saving values in CellStyle and RowStyle
        //it's more natural to keep all the prop inheritance 
        //in one place, and don't replicate the same code everywhere

		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GridItemStyle_P_Wrap")]
		[DefaultValue(false)]
		public bool Wrap
		{
			get 
			{
				// An absent key means never set, or removed by Reset, and reads as false. An
				// explicit false still occupies the key, which HasData notices and IsEmpty does
				// not.
				object val = this.ViewState["Wrap"];
				return (val != null ? (bool) val : false); 
			}
			set { this.ViewState["Wrap"] = value;  }
		}

		[LocalizedDescription("LD_GridItemStyle_P_HorizontalAlign")]
		[NotifyParentProperty(true)]
		[DefaultValue(HorizontalAlign.NotSet)]
		public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
		{
			get 
			{
				object val = this.ViewState["HorizontalAlign"];
				// Same pattern as Wrap: the enum is boxed in ViewState, and NotSet is returned
				// when the key is missing.
				return (val != null ? (System.Web.UI.WebControls.HorizontalAlign) val : System.Web.UI.WebControls.HorizontalAlign.NotSet); 
			}
			set { this.ViewState["HorizontalAlign"] = value;  }
		}

		[LocalizedDescription("LD_GridItemStyle_P_VerticalAlign")]
		[NotifyParentProperty(true)]
		[DefaultValue(VerticalAlign.NotSet)]
		public System.Web.UI.WebControls.VerticalAlign VerticalAlign
		{
			get 
			{
				object val = this.ViewState["VerticalAlign"];
				return (val != null ? (System.Web.UI.WebControls.VerticalAlign) val : System.Web.UI.WebControls.VerticalAlign.NotSet); 
			}
			set { this.ViewState["VerticalAlign"] = value;  }
		}

		[NotifyParentProperty(true)]
		[DefaultValue(TextOverflow.Clip)]
		[LocalizedDescription("LD_GridItemStyle_P_TextOverflow")]
		public TextOverflow TextOverflow
		{
			get 
			{
				object val = this.ViewState["TextOverflow"];
				// Clip is the fallback here, so Clip is what IsEmpty, CopyFrom, Merge and
				// MergeWith treat as unset.
				return ( val != null ? ( TextOverflow )val : TextOverflow.Clip ); 
			}
			set { this.ViewState["TextOverflow"] = value; }
		}
		#endregion 

		#region Public Methods

		/// <summary>
		/// Judges by values, not by key presence. A style whose alignments were explicitly set to
		/// NotSet and whose Wrap was set to false is still empty, provided the base style is empty
		/// too.
		/// </summary>
		public override bool IsEmpty()
		{
			if (!base.IsEmpty())
				return false;

			if (this.HorizontalAlign != HorizontalAlign.NotSet)
				return false;

			if (this.VerticalAlign != VerticalAlign.NotSet)
				return false;

			if (this.Wrap )
				return false;

			if  ( this.TextOverflow != TextOverflow.Clip )
				return false;

			return true;
		}

		//NOTE: unlike the other IsEmpty(Boolean ignoreWC) functions
		//this is NOT an override, but an overload. it DOES NOT relate
		//to the public virtual IsEmpty() function on the base class
		//since we are allowing to ignore the visual class, there is no
		//way to override it without changing the behaviour, so it's only
		//used internally
		internal bool IsEmpty(bool ignoreWC) 
		{
			// CssClass is blanked only for the duration of the check and restored on both
			// branches, so callers see the class unchanged afterwards. For example, a style with
			// only CssClass set reports empty here but not from IsEmpty().
			if (ignoreWC)
			{
				string savedCssClass = this.CssClass;
				this.CssClass = string.Empty;
				if (this.IsEmpty())
				{
					this.CssClass = savedCssClass;
					return true;
				}
				else
				{
					this.CssClass = savedCssClass;
					return false;
				}
			}
			else
				return this.IsEmpty();
		}


		public override void Reset() 
		{
			base.Reset();
			// Removing the keys, rather than storing defaults, puts the getters back on their
			// fallback values and makes HasData report no data for these four settings.
			if(ViewState["Wrap"] != null) 
				ViewState.Remove("Wrap");
			if(ViewState["HorizontalAlign"] != null) 
				ViewState.Remove("HorizontalAlign");
			if(ViewState["VerticalAlign"] != null) 
				ViewState.Remove("VerticalAlign");
			if(ViewState["TextOverflow"] != null)
				ViewState.Remove("TextOverflow");
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style style) 
		{
			// Copying onto itself is skipped before base.CopyFrom runs.
			if (style == this) return;

			base.CopyFrom(style);
			if (style is GridItemStyle)
			{
				GridItemStyle src = (GridItemStyle) style;
				// Only non-default source values are copied, so a copy does not clear a setting.
				// Copying from a source with Wrap false leaves this.Wrap true if it was true.
				if (src.HorizontalAlign != HorizontalAlign.NotSet)
					this.HorizontalAlign = src.HorizontalAlign;
				if (src.VerticalAlign != VerticalAlign.NotSet)
					this.VerticalAlign = src.VerticalAlign;
				if (src.Wrap)
					this.Wrap = src.Wrap;
				if ( src.TextOverflow != TextOverflow.Clip )
					this.TextOverflow = src.TextOverflow;
			}
		}

		internal void MergeWith(GridItemStyle mergeStyle)
		{
			// Default property list. Width, height and the separate font sub-properties are not in
			// it, so this overload does not fill Width or Height; font details come through the
			// font shorthand. The trailing semicolon yields an empty final token that matches no
			// table entry, so it reaches the CustomRules step.
			MergeWith( mergeStyle,  
				"background;border-color;border-left-color;border-top-color;" +
				"border-right-color;border-bottom-color;border-style;border-width;" +
				"border-left-width;border-top-width;border-right-width;border-bottom-width;" +
				"font;color;margin;padding;cursor;background-image;" +
				"text-align;vertical-align;white-space;text-overflow;");
		}
		
		/// <summary>
		/// Fill-in merge: for each name in styles, this style keeps any value it already has and
		/// takes mergeStyle's value only where its own is unset. A value that is empty, NotSet,
		/// Clip, false or Transparent counts as unset on either side. Names are matched exactly,
		/// case included, against s_hashStyles.
		/// </summary>
		internal void MergeWith( GridItemStyle mergeStyle, string styles )
		{
			if (s_hashStyles == null) 
			{
				// Sized with capacity 60 and load factor 0.5 for 29 entries. The table is assigned
				// to s_hashStyles only after it is fully filled.
				Hashtable trans = new Hashtable(60, .5F);
				
				//default colors wouldn't be marked as empty
				//but will be handled by the non-default test

				//background = background-color and background-image
				trans.Add("background", 0); 

				//border properties
				trans.Add("border-color", 1);
				trans.Add("border-left-color", 2);
				trans.Add("border-top-color", 3);
				trans.Add("border-right-color", 4);
				trans.Add("border-bottom-color", 5);
				trans.Add("border-style", 6);
				trans.Add("border-width", 7);
				trans.Add("border-left-width", 8);
				trans.Add("border-top-width", 9);
				trans.Add("border-right-width", 10);
				trans.Add("border-bottom-width", 11);

				//font properties, default values count as "non-default"
				trans.Add("font", 12); //(already handles subproperties)
				trans.Add("font-family", 13);
				trans.Add("font-weight", 14);
				trans.Add("font-style", 15);
				trans.Add("text-decoration", 16);
				trans.Add("font-size", 17);

				//color
				trans.Add("color", 18);

				//width / height
				trans.Add("width", 19);
				trans.Add("height", 20);

				//margin, padding
				trans.Add("margin", 21);
				trans.Add("padding", 22);

				//cursor
				trans.Add("cursor", 23);

				//background-image
				trans.Add("background-image", 24);

                //my class properties
                trans.Add("text-align", 25);
                trans.Add("vertical-align", 26);
                trans.Add("white-space", 27);
                trans.Add("text-overflow", 28); 
				s_hashStyles = trans;
			}

			// Inside the switch, continue moves to the next token, and break is followed by the
			// continue after the switch. A recognized name therefore never reaches the CustomRules
			// step below; only names absent from the table do.
			foreach (string _s in styles.Split(';'))
			{
				object tcode = _s ;
				if (tcode != null)
				{
					tcode = s_hashStyles[tcode];
					if (tcode != null)
					{
						switch ((int)tcode)
						{
							case 0: //background
								// Example: this.BackColor Transparent and mergeStyle.BackColor Red
								// gives Red. If this is Blue, it keeps Blue whatever mergeStyle
								// holds.
								if (
									( !this.BackColor.IsEmpty && 
									this.BackColor != Color.Transparent ) ||
									mergeStyle.BackColor.IsEmpty ||
									mergeStyle.BackColor == Color.Transparent)
									continue;
								this.BackColor = mergeStyle.BackColor;
								break;
							case 1: //border color
								if (
									( !this.BorderColor.IsEmpty &&
									this.BorderColor != Color.Transparent ) ||
									mergeStyle.BorderColor.IsEmpty ||
									mergeStyle.BorderColor == Color.Transparent)
									continue;
								this.BorderColor = mergeStyle.BorderColor;
								break;
							case 2: //border left color
								// By operator precedence the test reads: (this has border details
								// and a visible left color) or mergeStyle has no details or
								// mergeStyle's left color is empty or transparent. Any of these
								// skips the name.
								if ( this.HasBorderDetails &&
									(!this.BorderDetails.ColorLeft.IsEmpty &&
									this.BorderDetails.ColorLeft != Color.Transparent) 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.ColorLeft.IsEmpty ||
									mergeStyle.BorderDetails.ColorLeft == Color.Transparent)
									continue;
								this.BorderDetails.ColorLeft = mergeStyle.BorderDetails.ColorLeft;
								break;
							case 3: //border top color
								if ( this.HasBorderDetails &&
									(!this.BorderDetails.ColorTop.IsEmpty &&
									this.BorderDetails.ColorTop != Color.Transparent) 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.ColorTop.IsEmpty ||
									mergeStyle.BorderDetails.ColorTop == Color.Transparent)
									continue;
								this.BorderDetails.ColorTop = mergeStyle.BorderDetails.ColorTop;
								break;
							case 4: //border right color
								if ( this.HasBorderDetails &&
									(!this.BorderDetails.ColorRight.IsEmpty &&
									this.BorderDetails.ColorRight != Color.Transparent) 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.ColorRight.IsEmpty ||
									mergeStyle.BorderDetails.ColorRight == Color.Transparent)
									continue;
								this.BorderDetails.ColorRight = mergeStyle.BorderDetails.ColorRight;
								break;
							case 5: //border bottom color
								if ( this.HasBorderDetails &&
									(!this.BorderDetails.ColorBottom.IsEmpty &&
									this.BorderDetails.ColorBottom != Color.Transparent) 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.ColorBottom.IsEmpty ||
									mergeStyle.BorderDetails.ColorBottom == Color.Transparent)
									continue;
								this.BorderDetails.ColorBottom = mergeStyle.BorderDetails.ColorBottom;
								break;
							case 6: //border style
								if (this.BorderStyle != BorderStyle.NotSet ||
									mergeStyle.BorderStyle == BorderStyle.NotSet)
									continue;
								this.BorderStyle = mergeStyle.BorderStyle;
								break;
							case 7: //border width
								if (this.BorderWidth != Unit.Empty
									||
									mergeStyle.BorderWidth == Unit.Empty)
									continue;
								this.BorderWidth = mergeStyle.BorderWidth;
								break;
							case 8: //border left width
								// Same grouping as the border color cases, but only emptiness is
								// tested, since widths have no transparent value.
								if ( this.HasBorderDetails && 
									!this.BorderDetails.WidthLeft.IsEmpty 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.WidthLeft.IsEmpty) 
									continue;
								this.BorderDetails.WidthLeft = mergeStyle.BorderDetails.WidthLeft;
								break;
							case 9: //border top width
								if ( this.HasBorderDetails && 
									!this.BorderDetails.WidthTop.IsEmpty 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.WidthTop.IsEmpty
									) 
									continue;
								this.BorderDetails.WidthTop = mergeStyle.BorderDetails.WidthTop;
								break;
							case 10: //border right width
								if ( this.HasBorderDetails && 
									!this.BorderDetails.WidthRight.IsEmpty 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.WidthRight.IsEmpty) 
									continue;
								this.BorderDetails.WidthRight = mergeStyle.BorderDetails.WidthRight;
								break;
							case 11: //border bottom width
								if ( this.HasBorderDetails && 
									!this.BorderDetails.WidthBottom.IsEmpty 
									||
									!mergeStyle.HasBorderDetails ||
									mergeStyle.BorderDetails.WidthBottom.IsEmpty) 
									continue;
								this.BorderDetails.WidthBottom = mergeStyle.BorderDetails.WidthBottom;
								break;
							case 12: //font (also handles subproperties)
								// The font shorthand fills the name and size when they are empty
								// and turns on each flag that mergeStyle has on. A flag that is
								// false on mergeStyle, or already true on this, is left alone, so
								// merging can set bold but never clear it.
								if ((this.Font.Name == null || this.Font.Name.Length == 0) &&
									(mergeStyle.Font.Name != null && mergeStyle.Font.Name.Length > 0))
									this.Font.Name = mergeStyle.Font.Name;
									
								if (!this.Font.Bold && mergeStyle.Font.Bold)
									this.Font.Bold = mergeStyle.Font.Bold;

								if (!this.Font.Italic && mergeStyle.Font.Italic)
									this.Font.Italic = mergeStyle.Font.Italic;

								if (!this.Font.Overline && mergeStyle.Font.Overline)
									this.Font.Overline = mergeStyle.Font.Overline;

								if (this.Font.Size.IsEmpty)
								{
									if (!mergeStyle.Font.Size.IsEmpty)
										this.Font.Size = mergeStyle.Font.Size;
								}

								if (!this.Font.Strikeout && mergeStyle.Font.Strikeout)
									this.Font.Strikeout = mergeStyle.Font.Strikeout;

								if (!this.Font.Underline && mergeStyle.Font.Underline)
									this.Font.Underline = mergeStyle.Font.Underline;
								break;
							case 13: // font family name
								if ( (this.Font.Name == null || this.Font.Name.Length == 0) &&
									(mergeStyle.Font.Name != null && mergeStyle.Font.Name.Length > 0) )
									this.Font.Name = mergeStyle.Font.Name;
								break;
							case 14: // font weight bold / normal
								// Only a true mergeStyle flag gets past this test, so the
								// assignment always sets true.
								if (this.Font.Bold || !mergeStyle.Font.Bold)
									continue;
								this.Font.Bold = mergeStyle.Font.Bold; //true
								break;
							case 15: // font style italic / normal
								if (this.Font.Italic ||	!mergeStyle.Font.Italic)
									continue;
								this.Font.Italic = mergeStyle.Font.Italic; // true
								break;
							case 16: // font text-decoration: strikethrough | overline | underline
								// text-decoration covers three independent flags, each switched on
								// separately.
								if ( !this.Font.Overline && mergeStyle.Font.Overline)
									this.Font.Overline = mergeStyle.Font.Overline;
								if ( !this.Font.Strikeout && mergeStyle.Font.Strikeout)
									this.Font.Strikeout = mergeStyle.Font.Strikeout;
								if ( !this.Font.Underline && mergeStyle.Font.Underline)
									this.Font.Underline = mergeStyle.Font.Underline;
								break;
							case 17: // font size
								if (!this.Font.Size.IsEmpty || mergeStyle.Font.Size.IsEmpty)
									continue;
								this.Font.Size = mergeStyle.Font.Size;
								break; 
							case 18: // color
								if (!this.ForeColor.IsEmpty &&
									this.ForeColor != Color.Transparent || 
									mergeStyle.ForeColor.IsEmpty ||
									mergeStyle.ForeColor == Color.Transparent)
									continue;
								this.ForeColor = mergeStyle.ForeColor;
								break;
							case 19: //width
								if (this.Width != Unit.Empty ||	
									mergeStyle.Width == Unit.Empty)
									continue;
								this.Width = mergeStyle.Width;
								break;
							case 20: //height
								if (this.Height != Unit.Empty || 
									mergeStyle.Height == Unit.Empty)
									continue;
								this.Height = mergeStyle.Height;
								break;
							case 21: // margin
								// Margin and padding are taken as a whole through Copy, and only
								// when this style's own IsEmpty() reports true. Otherwise the
								// existing margin is kept as it is.
								if (!this.Margin.IsEmpty() || 
									mergeStyle.Margin.IsEmpty() )
									continue;
								this.Margin.Copy(mergeStyle.Margin);
								break;
							case 22: // padding
								if (!this.Padding.IsEmpty() || 
									mergeStyle.Padding.IsEmpty() )
									continue;
								this.Padding.Copy(mergeStyle.Padding);
								break;
							case 23: // cursor
								if (this.Cursor != Shared.Cursors.NotSet || 
									mergeStyle.Cursor == Shared.Cursors.NotSet)
									continue;
								this.Cursor = mergeStyle.Cursor;
								break;
							case 24: // background image
								// A null or zero-length image path on this counts as unset.
								if ( !( this.BackgroundImage  == null ||
									this.BackgroundImage.Length == 0 ||
									this.BackgroundImage == String.Empty ) || 
									 mergeStyle.BackgroundImage == null ||
									mergeStyle.BackgroundImage.Length == 0 )
									continue;
								this.BackgroundImage = mergeStyle.BackgroundImage;
								break;
							case 25: //horizontal alignment
								if ( this.HorizontalAlign != HorizontalAlign.NotSet || 
									mergeStyle.HorizontalAlign == HorizontalAlign.NotSet)
									continue;
								this.HorizontalAlign = mergeStyle.HorizontalAlign;
								break;
							case 26: //vertkical alignment
								if ( this.VerticalAlign != VerticalAlign.NotSet || 
									mergeStyle.VerticalAlign == VerticalAlign.NotSet)
									continue;
								this.VerticalAlign = mergeStyle.VerticalAlign;
								break;
							case 27: // wrap
								if (this.Wrap 
									|| !mergeStyle.Wrap)
									continue;
								this.Wrap = mergeStyle.Wrap;
								break;
							case 28: //text overflow mode:
								// A mergeStyle with Clip never overrides, and any non-Clip mode
								// already on this is kept.
								if ( this.TextOverflow != TextOverflow.Clip ||
									mergeStyle.TextOverflow == TextOverflow.Clip )
									continue;
								this.TextOverflow = mergeStyle.TextOverflow;
								break;
							default:
								break;
						}
						continue;
					}
				}

				// CustomRules are copied whole, only when this style has none, and this step is
				// reached once per unmatched token.
				if (this.CustomRules == null || this.CustomRules.Length == 0)
				{
					if ( mergeStyle.CustomRules != null )
						this.CustomRules = mergeStyle.CustomRules;
				}
			}

			// Runs once after the loop whatever names were given, so CssClass is filled from
			// mergeStyle even when styles lists no known property.
			if (this.CssClass == null || this.CssClass.Length == 0)
			{
				if (mergeStyle.CssClass.Length > 0)
					this.CssClass = mergeStyle.CssClass;
			}
		}

		/// <summary>
		/// Unlike IsEmpty, this tests key presence: a Wrap explicitly set to false still counts as
		/// data.
		/// </summary>
		protected override bool HasData(bool control)
		{
			if (base.HasData(control))
				return true;

			if ( this.ViewState["Wrap"] != null )
				return true;

			if ( this.ViewState["HorizontalAlign"] != null )
				return true;

			if ( this.ViewState["VerticalAlign"] != null )
				return true;

			if ( this.ViewState["TextOverflow"] != null )
				return true;

			return false;
		}

		/// <summary>
		/// Opposite precedence to MergeWith: base.Merge runs first, then every non-default value on
		/// s overwrites this one. The reset flag is passed only to the base, and defaults on s
		/// never clear these four settings.
		/// </summary>
		public override void Merge( Infragistics.WebUI.Shared.Style s, bool reset) 
		{
			base.Merge(s, reset);
			if (s is GridItemStyle) 
			{
				GridItemStyle c = (GridItemStyle)s;
				if (c.Wrap)
					this.Wrap = c.Wrap;
				if (c.HorizontalAlign != HorizontalAlign.NotSet)
					this.HorizontalAlign = c.HorizontalAlign;
				if (c.VerticalAlign != VerticalAlign.NotSet)
					this.VerticalAlign = c.VerticalAlign;
				if ( c.TextOverflow != TextOverflow.Clip )
					this.TextOverflow = c.TextOverflow;
			}// if

		} //Merge

		#endregion
		  
	} //GridItemStyle
} // namespace Infragistics.WebUI.UltraWebGrid
