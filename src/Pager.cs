/*
 * Holds a grid pager's settings and writes its HTML. Most settings live in a view-state bag keyed
 * by property name and fall back to a fixed default when unset. The style object and the custom
 * label list are kept in fields instead, and SaveViewState saves them as separate slots that
 * LoadViewState restores. RenderPager and RenderPagerDnLvl build the same page-link markup for the
 * chosen StyleMode, then put that markup and the page numbers into the Pattern template before
 * writing it out. CopyFrom copies each public setting, while CopyFromSerializable copies only the
 * values that differ from their defaults.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Resources;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Pager is a class representing the grid's paging mechanism object.  It contains
	/// properties for paging layout, pre/next paging, user customization of the page
	/// pattern, and other properties.
	/// </summary>
	public class Pager : WebComponentBase
	{
		#region Private and Internal Member Variables

		/// <summary>
		/// Tokens that the render methods look for in Pattern; "[default]" is replaced by the
		/// generated link markup and the other three by the current page, page count and page size.
		/// </summary>
		private const string defaultPattern			= "[default]";
		private const string currentIndexPattern	= "[currentpageindex]";
		private const string pageCountPattern		= "[pagecount]";
		private const string pageSizePattern		= "[pagesize]";
		
		/// <summary>
		/// Fallback link texts returned when PrevText or NextText has nothing stored;
		/// CopyFromSerializable also compares against these to decide what counts as non-default.
		/// </summary>
		internal const string prevText				= "Prev";
		internal const string nextText				= "Next";

		private bool _isTrackingViewState = false;

		private StateBag _viewState = null;

		// our style
		internal GridItemStyle	pagerStyle					= null;
		/// <summary>
		/// Cache for the style combined with the layout's frame style; it is built on first read
		/// and then kept until the setter replaces it.
		/// </summary>
		private GridItemStyle	pagerStyleMerged			= null;
		/// <summary>
		/// Held in a field, not in the view-state bag, so SaveViewState stores it in its own slot
		/// and only when it holds strings.
		/// </summary>
		private IEnumerable		customLabels				= null;
		/// <summary>
		/// Layout that PagerStyleMerged reads for MergeStyles and FrameStyle, so it must be
		/// assigned before that property is first read.
		/// </summary>
		internal UltraGridLayout lo							= null;

		#endregion //Private and Internal Member Variables

		#region Constructor
		public Pager()
		{

			// A localized text is stored only when it differs from the built-in default, so a
			// matching text leaves the bag empty and the getter's fallback supplies the same
			// value.
			String localizedNextText = SR.GetString("IV_Pager_P_Next");
			if (localizedNextText != Pager.nextText)
				this.NextText = localizedNextText;

			String localizedPrevText = SR.GetString("IV_Pager_P_Prev");
			if (localizedPrevText != Pager.prevText)
				this.PrevText = localizedPrevText;
		}
		#endregion //Constructor

		#region Public Members

		#region Style
		[
			LocalizedDescription("LD_Pager_P_Style"),
			NotifyParentProperty(true),
			Editor(typeof(StyleEditor), typeof(UITypeEditor)),
			PersistenceMode(PersistenceMode.InnerProperty)
		]
		public GridItemStyle Style
		{
			get
			{
				if (pagerStyle == null) 
				{
					// Created on demand so that a pager with no style set carries no style object;
					// HasStyle relies on this to report false without creating one.
					pagerStyle = new GridItemStyle(IsTrackingViewState);
				}

				return pagerStyle;
			}
			set { pagerStyle = value; }
		}
		#endregion //Style

		#region PagerStyleMerged
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle PagerStyleMerged
		{
			get
			{
				if (pagerStyleMerged == null)
				{
					// Starts from an empty style, copies the pager's own style if one is set, then
					// merges in only the listed text and background properties of the layout's
					// frame style when the layout asks for merged styles.
					pagerStyleMerged = new GridItemStyle();
					if (HasStyle)
						pagerStyleMerged.CopyFrom(Style);
		          
					if (lo.MergeStyles)
						pagerStyleMerged.MergeWith(lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}

				return pagerStyleMerged;
			}
			set
			{
				this.pagerStyleMerged = value;
			}
		}
		#endregion //PagerStyleMerged	

		#region Behavior
		#region PageSize
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_PageSize"),
			DefaultValue(8)
		]
		public int PageSize
		{
			get
			{
				// Like the other bag-backed properties, only an explicitly set value is stored; a
				// missing key yields the default, here 8 rows per page.
				object val = this.ViewState["PageSize"];
				
				if (val != null)
					return (int)val;

				return 8;
			}
			set
			{
				this.ViewState["PageSize"] = value;
			}
		}
		#endregion //PageSize

		#region HasStyle

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)
		]
		public bool HasStyle
		{
			get
			{			
				// Checks the field rather than the Style property so that asking does not create
				// an empty style as a side effect.
				if (pagerStyle == null)
					return false;
				
				return !pagerStyle.IsEmpty();
			}
		}

		#endregion //HasStyle	
				
		#region CurrentPageIndex
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_CurrentPageIndex"),
			DefaultValue(1),
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int CurrentPageIndex 
		{
			get
			{
				// Page numbers are 1-based throughout this class; an unset index reads as page 1.
				object val = this.ViewState["CurrentPageIndex"];
				if (val != null)
					return (int) val;

				return 1;
			}
			set
			{
				this.ViewState["CurrentPageIndex"] = value;
			}
		}
		#endregion //CurrentPageIndex

		#region PageCount
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_PageCount"),
			DefaultValue(1),
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int PageCount
		{
			get
			{
				object val = this.ViewState["PageCount"];
				if (val != null)
					return (int) val;

				return 1;
			}
			set
			{
				this.ViewState["PageCount"] = value;
			}
		}
		#endregion //PageCount

		#region AllowCustomPaging
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_AllowCustomPaging"),
			DefaultValue(false)
		]
		public bool AllowCustomPaging
		{
			get
			{
				object val = this.ViewState["AllowCustomPaging"];
				if (val != null)
					return (bool) val;
	
				return false;
			}
			set
			{
				this.ViewState["AllowCustomPaging"] = value;
			}
		}
		#endregion //AllowCustomPaging

		#region AllowPaging
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_AllowPaging"),
			DefaultValue(false)
		]
		public bool AllowPaging
		{
			get
			{
				object val = this.ViewState["AllowPaging"];
				if (val != null)
					return (bool) val;

				return false;
			}
			set
			{
				this.ViewState["AllowPaging"] = value;
			}
		}
		#endregion //AllowPaging

		#region StyleMode
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_StyleMode"),
			DefaultValue(typeof(PagerStyleMode), "Numeric")
		]
		public PagerStyleMode StyleMode
		{
			get
			{
				object val = this.ViewState["StyleMode"];
				if (val != null)
					return (PagerStyleMode) val;

				return PagerStyleMode.Numeric;
			}
			set
			{
				this.ViewState["StyleMode"] = value;
			}
		}
		#endregion //StyleMode

		#region PagerAppearance

		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_PagerAppearance"),
			DefaultValue(typeof(PagerAppearance), "Bottom")
		]
		public PagerAppearance PagerAppearance
		{
			get
			{
				object val = this.ViewState["PagerAppearance"];
				
				if (val != null)
					return (PagerAppearance)val;

				return PagerAppearance.Bottom;
			}
			set
			{
				this.ViewState["PagerAppearance"] = value;
			}
		}

		#endregion //PagerAppearance		

		#region Alignment
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_Alignment"),
			DefaultValue(typeof(PagerAlignment), "Right")
		]
		public PagerAlignment Alignment
		{
			get
			{
				object val = this.ViewState["Alignment"];
				if (val != null)
					return (PagerAlignment) val;

				return PagerAlignment.Right;
			}
			set
			{
				this.ViewState["Alignment"] = value;
			}
		}
		#endregion //Alignment

		#region PrevText
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_PrevText"),
			DefaultValue("Prev"),
			Localizable(true)
		]
		public string PrevText
		{
			get
			{
				object val = this.ViewState["PrevText"];
				if (val != null)
					return (string) val;

				return Pager.prevText;
			}
			set { this.ViewState["PrevText"] = value; }
		}
		#endregion //PrevText

		#region NextText
		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_NextText"),
			DefaultValue("Next"),
			Localizable(true)
		]
		public string NextText
		{
			get
			{
				object val = this.ViewState["NextText"];
				if (val != null)
					return (string)val;

				return Pager.nextText;
			}
			set { this.ViewState["NextText"] = value; }
		}
		#endregion //NextText

		#region CustomLabels
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false),
			DefaultValue(null),
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_CustomLabels")
		]
		public IEnumerable CustomLabels
		{
			get
			{
				return customLabels;
			}
			set
			{
				this.customLabels = value;
			}
		}		
		#endregion //CustomLabels

		#region ChangeLinkColor

		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_ChangeLinksColor"),
			DefaultValue(false)
		]
		public bool ChangeLinksColor
		{
			get
			{
				object val = this.ViewState["ChangeLinksColor"];
				if (val != null)
					return (bool) val;

				return false;
			}
			set
			{
				this.ViewState["ChangeLinksColor"] = value;
			}
		}

		#endregion //ChangeLinkColor

		#region QuickPages

		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_QuickPages"),
			DefaultValue(2)
		]
		public int QuickPages
		{
			get
			{
				object val = this.ViewState["QuickPages"];
				
				if (val != null)
					return (int)val;

				return 2;
			}
			set
			{
				// Zero or negative values are ignored silently, so the property keeps its previous
				// value, or 2 if none was set.
				if (value > 0)
					this.ViewState["QuickPages"] = value;
			}	
		}

		#endregion //QuickPages

		#region Pattern

		[
			NotifyParentProperty(true),
			LocalizedDescription("LD_Pager_P_Pattern"),
			DefaultValue(Pager.defaultPattern)
		]
		public string Pattern
		{
			get
			{
				object val = this.ViewState["Pattern"];

				if (val != null)
					return (string)val;

				return Pager.defaultPattern;
			}
			set
			{
				this.ViewState["Pattern"] = value;
			}
		}

		#endregion //Pattern
		#endregion //Behavior

		#region Run-time Methods

		public override string ToString()
		{
			return "";
		}

		internal int PageOfRow( UltraGridRow row, bool internalManagement )
		{
			// Walks up to the top-level ancestor so that a child row is placed on the same page as
			// the root row that contains it.
			int rowi = row.Index;
			while ( row.ParentRow != null ) 
			{
				row = row.ParentRow;
				rowi = row.Index;
			}
			// With internal paging the index counts from the first row, so index 17 with PageSize
			// 8 gives 17 / 8 + 1 = 3; otherwise the index is taken as relative to the current
			// page, so index 5 on page 3 gives 3 + 0 = 3.
			if (internalManagement && !this.AllowCustomPaging)
				return rowi / this.PageSize + 1;
			return this.CurrentPageIndex + rowi / this.PageSize;
		}
		#endregion //Run-time Methods

		#endregion //Public Members

		#region Methods

		public override void Reset()
		{
			base.Reset();

			// Dropping the bag makes every bag-backed property read its default again; the style
			// and labels are cleared so HasStyle and CustomLabels report nothing set.
			this._viewState = null;
			
			this.pagerStyle = null;
			this.customLabels = null;
		}

		public Pager CopyFrom(Pager passin)
		{
			// see if we're being copied to ourself
			if (passin == this)
				return this;

			this.AllowPaging		= passin.AllowPaging;
			this.AllowCustomPaging	= passin.AllowCustomPaging;
			this.CurrentPageIndex	= passin.CurrentPageIndex;
			this.NextText			= passin.NextText;
			this.PageCount			= passin.PageCount;
			this.Alignment			= passin.Alignment;
			this.PagerAppearance	= passin.PagerAppearance;

			// Clears this pager's own style first so that entries absent from the source do not
			// survive the copy.
			if(this.HasStyle)
				this.Style.Reset();
			
			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style); // is a clone

			this.StyleMode				= passin.StyleMode;
			this.PageSize				= passin.PageSize;
			this.PrevText				= passin.PrevText;
			// Both pagers share the same label collection afterwards, so a change made through one
			// is seen by the other.
			this.CustomLabels			= passin.CustomLabels; // this is just a reference no need to clone it
			
			
			this.ChangeLinksColor		= passin.ChangeLinksColor;
			this.QuickPages				= passin.QuickPages;
			this.Pattern				= passin.Pattern;

			return this;
		}
		

		public Pager Clone()
		{
			// The constructor applies localized link texts, which CopyFrom then overwrites with
			// the source's values.
			Pager temp = new Pager();
			temp.CopyFrom(this);
			return temp;
		}

		public Pager CopyFromSerializable(Pager passin)
		{
			// see if we're being copied to ourself
			if (passin == this)
				return this;

			// Each setting is copied only when the source holds a non-default value, so a source
			// PageSize of 8 leaves the target's PageSize of, say, 20 unchanged; CustomLabels is
			// not copied at all.
			if (passin.AllowPaging)  
				this.AllowPaging = passin.AllowPaging;

			if (passin.AllowCustomPaging)  
				this.AllowCustomPaging = passin.AllowCustomPaging;

			if (passin.CurrentPageIndex != 1)  
				this.CurrentPageIndex = passin.CurrentPageIndex;

			if (passin.NextText != Pager.nextText)  
				this.NextText = passin.NextText;

			if (passin.PageCount != 1)  
				this.PageCount = passin.PageCount;

			if (passin.Alignment != PagerAlignment.Right)  
				this.Alignment = passin.Alignment;

            if (passin.PagerAppearance != PagerAppearance.Bottom)
				this.PagerAppearance = passin.PagerAppearance;

			// Unlike CopyFrom, the target's existing style is not reset first, so the source style
			// is applied on top of it.
			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style);

			if (passin.StyleMode != PagerStyleMode.Numeric)
				this.StyleMode = passin.StyleMode;

			if (passin.PageSize != 8)
				this.PageSize = passin.PageSize;
			
			if (passin.PrevText != Pager.prevText)
				this.PrevText = passin.PrevText;

			if (passin.ChangeLinksColor)
				this.ChangeLinksColor = passin.ChangeLinksColor;

			if (passin.QuickPages != 2)
				this.QuickPages = passin.QuickPages;

			if (passin.Pattern != Pager.defaultPattern)
				this.Pattern = passin.Pattern;

			return this;
		}

		/// <summary>
		/// Renders component for non-down-level html clients
		/// </summary>
		/// <param name="render"></param>
		/// <param name="lo"></param>
		/// <param name="renderTop"></param>
		internal void RenderPager(RenderDHTMLGrid render, UltraGridLayout lo, bool renderTop)
		{
			int prevPageIndex;

			// On page 1 the previous index equals the current one, which makes the PrevNext branch
			// write the previous text as plain text instead of a link.
			if (this.CurrentPageIndex == 1)
				prevPageIndex = this.CurrentPageIndex;
			else
				prevPageIndex = (this.CurrentPageIndex - 1);

			int nextPageIndex;

			// On the last page, or when PageCount is 0, the next index equals the current one, so
			// the next text is written without a link.
			if (this.CurrentPageIndex == this.PageCount || this.PageCount == 0)
				nextPageIndex = this.CurrentPageIndex;
			else
				nextPageIndex = (this.CurrentPageIndex + 1);

			render.wl("");
			render.siw("<tr");
			// With no frame height, a height is written only when the pager style sets one; with a
			// frame height the row always gets a style, using the pager height or a minimal 1%
			// height.
			if (lo.FrameStyle.Height == Unit.Empty)
			{
				if (lo.Pager.Style.Height != Unit.Empty)
				{
					render.w(" style='");
					render.writeStyle(lo.Pager.PagerStyleMerged, "height");
					render.w("'");
				}
			}
			else
			{
				render.w(" style='");
				if (lo.Pager.Style.Height != Unit.Empty)
				{
					render.writeStyle(lo.Pager.PagerStyleMerged, "height");
				}
				else
					render.w("height:1%");
				render.w("'");
			}
			render.w("><td align=");
			render.w(this.Alignment.ToString());
			if (this.Style.CssClass.Length > 0)
				render.w(render.concat(" class=\"", this.Style.CssClass, GridRendererBase.QUOTE));
			// The border on the side facing the grid is zeroed: the bottom border for a pager
			// drawn above the grid, the top border for one drawn below it.
			render.w(render.concat(" style=\"", render.writeStyles(this.Style, ""), !renderTop ? "border-top-width:0px;\"" : "border-bottom-width:0px;\""));
			render.w(">");

			string pat = this.Pattern;
			// A null or empty Pattern writes an empty cell, and no link markup is built at all.
			if (pat != null && pat.Length > 0)
			{
				StringBuilder bld = new StringBuilder();

				if (this.StyleMode == PagerStyleMode.Numeric)
				{
					// Writes one entry per page from 1 to PageCount; each page except the current
					// one is a link that posts back the grid's UniqueID with the argument
					// "Page:N".
					for (int i = 1; i <= this.PageCount; i++)
					{
						if (this.CurrentPageIndex != i)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							// Colours the link inline with the merged pager style's ForeColor,
							// written as hex after the '#' character.
							if (this.ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
						else
						{
							bld.Append(i.ToString());
							bld.Append(" ");
						}

					}
				} // end Numeric
				else if (this.StyleMode == PagerStyleMode.CustomLabels && this.CustomLabels != null)
				{
					IEnumerator en = this.CustomLabels.GetEnumerator();

					// Stops at whichever runs out first, the pages or the labels, so 5 pages with
					// 3 labels give only 3 entries; the label at position i stands for page i.
					for (int i = 1; i <= this.PageCount && en.MoveNext(); i++)
					{

						if (this.CurrentPageIndex != i)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");
							
							if (this.ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(en.Current.ToString());
							bld.Append("</a> ");
						}
						else
						{
							bld.Append(en.Current.ToString());
							bld.Append(" ");
						}
					}
				} // end CustomLabels
				else if (this.StyleMode == PagerStyleMode.PrevNext)
				{
					// Writes text such as "3 of 7" using the localized joining word, followed by a
					// run of non-breaking spaces before the two links.
					bld.Append(this.CurrentPageIndex.ToString());
					bld.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
					bld.Append(this.PageCount.ToString());
					bld.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
							
					if (CurrentPageIndex != prevPageIndex)
					{
						bld.Append("<a href=\"javascript:__doPostBack('");
						bld.Append(lo.Grid.UniqueID);
						bld.Append("','Page:");
						bld.Append(prevPageIndex.ToString());
						bld.Append("')\"");
						
						if (this.ChangeLinksColor)
							bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

						bld.Append(">");
						bld.Append(this.PrevText);
						bld.Append("</a> ");
					}
					else
					{
						bld.Append(this.PrevText);
						bld.Append(" ");
					}

					if (CurrentPageIndex != nextPageIndex)
					{
						bld.Append("<a href=\"javascript:__doPostBack('");
						bld.Append(lo.Grid.UniqueID);
						bld.Append("','Page:");
						bld.Append(nextPageIndex.ToString());
						bld.Append("')\"");

						if (this.ChangeLinksColor)
							bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

						bld.Append(">");
						bld.Append(this.NextText);
						bld.Append("</a> ");
					}
					else
					{
						bld.Append(this.NextText);
						bld.Append(" ");
					}

				} // end PrevNext
				else if (this.StyleMode == PagerStyleMode.QuickPages)
				{
					// Writes up to QuickPages links before the current page and up to QuickPages
					// after it, skipping numbers below 1 or above PageCount; for page 5 of 6 with
					// QuickPages 2, that gives links 3 and 4, plain 5, link 6, and page 7 is
					// skipped.
					for (int i = this.CurrentPageIndex - this.QuickPages; i < this.CurrentPageIndex; i++)
					{
						if (i > 0)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
					}

					bld.Append(this.CurrentPageIndex.ToString());
					bld.Append(" ");
						
					for (int i = CurrentPageIndex + 1; i <= CurrentPageIndex + this.QuickPages; i++)
					{
						if (i <= PageCount)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
					}

				} // end QuickPages
				else if (this.StyleMode == PagerStyleMode.ComboBox)
				{
					// The drop-down posts back selectedIndex + 1, so option i, labelled i + 1,
					// maps to 1-based page i + 1; the current page's option is marked selected.
					bld.Append(render.concat("<select onchange=\"__doPostBack('", lo.Grid.UniqueID, "','Page:'+(this.selectedIndex+1).toString());\">"));
					for (int i = 0; i < this.PageCount; i++)
					{
						bld.Append("<option");
						if (i+1 == this.CurrentPageIndex)
							bld.Append(" selected");
						
						bld.Append(">");
						bld.Append((i+1).ToString());
					}
					bld.Append("</select>");
				} // end ComboBox


				// Each token is replaced wherever it occurs; for example, "Page [currentpageindex]
				// of [pagecount]: [default]" on page 2 of 4 becomes "Page 2 of 4: " followed by
				// the link markup.
				string pager = pat;
				if (pager.IndexOf(Pager.defaultPattern) >= 0) 
				{
					pager = pager.Replace(Pager.defaultPattern, bld.ToString());
				}
				if (pager.IndexOf(Pager.currentIndexPattern) >= 0) 
				{
					pager = pager.Replace(Pager.currentIndexPattern, this.CurrentPageIndex.ToString());
				}
				if (pager.IndexOf(Pager.pageCountPattern) >= 0) 
				{
					pager = pager.Replace(Pager.pageCountPattern, this.PageCount.ToString());
				}
				if (pager.IndexOf(Pager.pageSizePattern) >= 0) 
				{
					pager = pager.Replace(Pager.pageSizePattern, this.PageSize.ToString());
				}

				render.w(pager);
			}
			else
			{
				render.w("");
			}

			render.siw("</td>");
			render.swl("</tr>");
		}

		/// <summary>
		/// Renders component for down-level html clients
		/// </summary>
		/// <param name="render"></param>
		/// <param name="lo"></param>
		internal void RenderPagerDnLvl(RenderDnLvlHTML render, UltraGridLayout lo)
		{
			// The previous and next indexes follow the same rules as in RenderPager.
			int prevPageIndex;

			if (this.CurrentPageIndex == 1)
				prevPageIndex = this.CurrentPageIndex;
			else
				prevPageIndex = (this.CurrentPageIndex - 1);

			int nextPageIndex;

			if (this.CurrentPageIndex == this.PageCount || this.PageCount == 0)
				nextPageIndex = this.CurrentPageIndex;
			else
				nextPageIndex = (this.CurrentPageIndex + 1);

			render.wl("");
			// Older clients get the pager wrapped in its own full-width table instead of a row of
			// the grid's table.
			render.iw("<table width=100% border=0 cellpadding=0 cellspacing=0><tr><td align=");
			render.w(this.Alignment.ToString());
			render.w(render.concat(" style=\"", render.writeStyles(this.Style, ""), "\">"));

			// A font element carries the style's font and colour for these clients; it is opened
			// only when a font is set or the fore colour is neither empty nor transparent.
			if (!this.Style.IsFontEmpty() || (this.Style.ForeColor != Color.Empty && this.Style.ForeColor != Color.Transparent))
			{
				render.w("<font style='");
				if (!this.Style.IsFontEmpty())
				{
					render.w(render.WriteFont(this.Style.Font, ""));
				}
				if (this.Style.ForeColor != Color.Empty)
				{
					render.w(render.concat("color:", render.writeColor(this.Style.ForeColor), ";"));
				}
				render.w("'>");
			}

			string pat = this.Pattern;
			if (pat != null && pat.Length > 0)
			{
				StringBuilder bld = new StringBuilder();

				// The markup built from here to the token replacement matches RenderPager's branch
				// for branch.
				if (this.StyleMode == PagerStyleMode.Numeric)
				{
					for (int i = 1; i <= this.PageCount; i++)
					{
						if (this.CurrentPageIndex != i)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (this.ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
						else
						{
							bld.Append(i.ToString());
							bld.Append(" ");
						}

					}
				} // end Numeric
				else if (this.StyleMode == PagerStyleMode.CustomLabels && this.CustomLabels != null)
				{
					IEnumerator en = this.CustomLabels.GetEnumerator();

					for (int i = 1; i <= this.PageCount && en.MoveNext(); i++)
					{

						if (this.CurrentPageIndex != i)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (this.ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(en.Current.ToString());
							bld.Append("</a> ");
						}
						else
						{
							bld.Append(en.Current.ToString());
							bld.Append(" ");
						}
					}
				} // end CustomLabels
				else if (this.StyleMode == PagerStyleMode.PrevNext)
				{
					bld.Append(this.CurrentPageIndex.ToString());
					bld.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
					bld.Append(this.PageCount.ToString());
					bld.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
							
					if (CurrentPageIndex != prevPageIndex)
					{
						bld.Append("<a href=\"javascript:__doPostBack('");
						bld.Append(lo.Grid.UniqueID);
						bld.Append("','Page:");
						bld.Append(prevPageIndex.ToString());
						bld.Append("')\"");

						if (this.ChangeLinksColor)
							bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

						bld.Append(">");
						bld.Append(this.PrevText);
						bld.Append("</a> ");
					}
					else
					{
						bld.Append(this.PrevText);
						bld.Append(" ");
					}

					if (CurrentPageIndex != nextPageIndex)
					{
						bld.Append("<a href=\"javascript:__doPostBack('");
						bld.Append(lo.Grid.UniqueID);
						bld.Append("','Page:");
						bld.Append(nextPageIndex.ToString());
						bld.Append("')\"");

						if (this.ChangeLinksColor)
							bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

						bld.Append(">");
						bld.Append(this.NextText);
						bld.Append("</a> ");
					}
					else
					{
						bld.Append(this.NextText);
						bld.Append(" ");
					}

				} // end PrevNext
				else if (this.StyleMode == PagerStyleMode.QuickPages)
				{
					for (int i = this.CurrentPageIndex - this.QuickPages; i < this.CurrentPageIndex; i++)
					{
						if (i > 0)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
					}

					bld.Append(this.CurrentPageIndex.ToString());
					bld.Append(" ");
						
					for (int i = CurrentPageIndex + 1; i <= CurrentPageIndex + this.QuickPages; i++)
					{
						if (i <= PageCount)
						{
							bld.Append("<a href=\"javascript:__doPostBack('");
							bld.Append(lo.Grid.UniqueID);
							bld.Append("','Page:");
							bld.Append(i.ToString());
							bld.Append("')\"");

							if (ChangeLinksColor)
								bld.Append(render.concat(" style='color:#", render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));

							bld.Append(">");
							bld.Append(i.ToString());
							bld.Append("</a> ");
						}
					}

				} // end QuickPages
				else if (this.StyleMode == PagerStyleMode.ComboBox)
				{
					bld.Append(render.concat("<select onchange=\"__doPostBack('", lo.Grid.UniqueID, "','Page:'+(this.selectedIndex+1).toString());\">"));
					for (int i = 0; i < this.PageCount; i++)
					{
						bld.Append("<option");
						if (i+1 == this.CurrentPageIndex)
							bld.Append(" selected");
						
						bld.Append(">");
						bld.Append((i+1).ToString());
					}
					bld.Append("</select>");
				} // end ComboBox


				string pager = pat;
				if (pager.IndexOf(Pager.defaultPattern) >= 0) 
				{
					pager = pager.Replace(Pager.defaultPattern, bld.ToString());
				}
				if (pager.IndexOf(Pager.currentIndexPattern) >= 0) 
				{
					pager = pager.Replace(Pager.currentIndexPattern, this.CurrentPageIndex.ToString());
				}
				if (pager.IndexOf(Pager.pageCountPattern) >= 0) 
				{
					pager = pager.Replace(Pager.pageCountPattern, this.PageCount.ToString());
				}
				if (pager.IndexOf(Pager.pageSizePattern) >= 0) 
				{
					pager = pager.Replace(Pager.pageSizePattern, this.PageSize.ToString());
				}

				render.w(pager);
			}
			else
			{
				render.w("");
			}

			// Closes the font element opened before the pager text.
			if (!this.Style.IsFontEmpty() || (this.Style.ForeColor != Color.Empty))
			{
				render.w("</font>");
			}

			// end table
			render.iw("</td></tr></table>");
			render.wl("");
		}


		#region ViewState Serialization

		/// <summary>
		/// Stores the component's properties in ViewState
		/// </summary>
		/// <returns>An object reference representing the ViewState.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]
		public override object SaveViewState() 
		{
			// this is an array of multiple states
			object styleState = null, customLabelsState = null;

			// The result is a three-slot array of base state, style state and label state, or null
			// when all three are null.
			object baseState = base.SaveViewState();

			if (this.HasStyle)
				styleState = ((IStateManager) this.Style).SaveViewState();

			// Labels are kept only when every item is a string; the first non-string item empties
			// the list, and an empty list is saved as null, so labels of other types are not
			// restored on postback.
			if (this.CustomLabels != null)
			{
				customLabelsState = new ArrayList();

				IEnumerator en = this.CustomLabels.GetEnumerator();

				en.Reset();
				while(en.MoveNext())
					if (en.Current is string)
						((ArrayList)customLabelsState).Add(en.Current);
					else
					{
						((ArrayList)customLabelsState).Clear();
						break;
					}

				if (customLabelsState != null && ((ArrayList)customLabelsState).Count == 0)
					customLabelsState = null;
			}
			
			if (baseState != null || styleState != null || customLabelsState != null)
			{
				object[] allStates = new object [3];
				allStates[0] = baseState;
				allStates[1] = styleState;
				allStates[2] = customLabelsState;
				return allStates;
			}
			else
				return null;
		}
	
		/// <summary>
		/// Loads ViewState information into the component
		/// </summary>
		/// <param name="savedState">ViewState object containing the component's properties</param>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]
		public override void LoadViewState(object savedState) 
		{
			// this is an array of multiple states
			object[] myState = null;

			if (savedState == null) 
				return;
		
			myState = (object[])savedState;

			// Only the three-slot array written by SaveViewState is accepted; any other length
			// raises ArgumentException.
			if (myState.Length != 3) 
				throw new System.ArgumentException("Invalid ViewState");

			if ( myState[0] != null ) // base
				base.LoadViewState(myState[0]);
			if ( myState[1] != null ) // style
				((IStateManager) Style ).LoadViewState(myState[1]);
 
			if ( myState[2] != null ) // customLabel
				this.customLabels = (ArrayList)myState[2];

		}
		#endregion

		#region TrackViewState
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]
		public override void TrackViewState() 
		{
			base.TrackViewState();

			// The style is told to track changes only if it already holds settings; a style
			// created later is built with the tracking flag current at that time.
			if (this.HasStyle)
				((IStateManager) this.Style).TrackViewState();

			// Label collections that do not manage their own state are skipped; their contents are
			// saved only through SaveViewState's string list.
			if (this.CustomLabels != null && this.CustomLabels is IStateManager)
				((IStateManager)this.CustomLabels).TrackViewState();
		}

		#endregion //TrackViewState

		#region Property Management Methods
		//
		//	Property Management Methods
		//		used to create and commit modifications
		//		to this and all contained objects

		//	Make sure that you define CreateBackup, Commit, and Rollback
		//	to support this feature for style subobjects.

		#region CreateBackup
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]		
		public override void CreateBackup()
		{
			base.CreateBackup();

			// The backup, commit and rollback calls reach the style only when it holds settings,
			// so an unset style is never created by these calls.
			if (this.HasStyle)
				this.Style.CreateBackup();
		}
		#endregion //CreateBackup

		#region Commit
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]
		public override void Commit() 
		{
			base.Commit ();

			// Commits the style's pending changes along with the base state, matching the earlier
			// CreateBackup.
			if(this.HasStyle)
				this.Style.Commit();
		}
		#endregion //Commit

		#region Rollback
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ]
		public override void Rollback() 
		{
			base.Rollback ();

			// Restores the style from the backup taken in CreateBackup along with the base state.
			if(this.HasStyle)
				this.Style.Rollback();
		}
		#endregion //Rollback

		#endregion Property Management Methods
		#endregion Methods

 
	}
}
