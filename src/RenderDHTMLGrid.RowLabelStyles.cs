/*
 * Builds the class and inline-style attribute text for row labels (row selectors) in the rendered
 * HTML grid, and resolves which style object applies to a row label. Both resolvers search in the
 * same order: the row's own selector style, then its band's when the band has a row-selector or
 * header style, then a grid-wide fallback. GetStyleName turns a style into a class list.
 * ReplaceLeadTrailSpaces turns leading and trailing spaces into &nbsp; entities.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Resources;


namespace Infragistics.WebUI.UltraWebGrid
{
	partial class RenderDHTMLGrid:	GridRendererBase
	{
		/// <summary>
		/// A row's own selector style is written out in full as class plus inline style. Band-level
		/// and fallback styles are written only as a class attribute, from GetStyleName, or as
		/// nothing when GetStyleName returns an empty name.
		/// </summary>
		protected override string ResolveRowLabelStyleString(UltraGridRow row)
		{
			StringBuilder style = new StringBuilder();

			if (null != row)
			{
				GetRowLevel(row);

				if (row.HasRowSelectorStyle)
				{
					if ( row.RowSelectorStyleMerged.CssClass.Length > 0)
						style.Append(" class='" + row.RowSelectorStyleMerged.CssClass + "'");

					style.Append(" style='" + writeStyles(row.RowSelectorStyleMerged,"") + "'");

					return style.ToString();
				}
				else if (row.Band != null)
				{
					if (row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle)
					{
						style.Append(this.GetStyleName(row.Band.RowSelectorStyleMerged, this.lo.Name + GridRendererBase.DASH + row.Band.Index.ToString() + GridRendererBase.DASH + RenderDHTMLGrid.rowLabelClassStr));

						if (style.Length > 0)
						{
							style.Insert(0," class='");
							style.Append("'");
						}

						return style.ToString();
					}
				}
			}

			// Reached for a null row or one with no band-level style. The fallback reads
			// currentBand rather than the row's band. The band index is part of the class name
			// only when that band has its own selector or header style.
			if (this.currentBand.HasRowSelectorStyle || this.currentBand.HasHeaderStyle)
			{
				style.Append(this.GetStyleName(this.currentBand.RowSelectorStyleMerged, this.lo.Name + GridRendererBase.DASH + this.currentBand.Index.ToString() + GridRendererBase.DASH + RenderDHTMLGrid.rowLabelClassStr));
			}
			else
			{
				style.Append(this.GetStyleName(this.currentBand.RowSelectorStyleMerged, this.lo.Name + GridRendererBase.DASH + RenderDHTMLGrid.rowLabelClassStr));
			}

			if (style.Length > 0)
			{
				style.Insert(0," class='");
				style.Append("'");
			}

			return style.ToString();
		}

		/// <summary>
		/// Same search order as ResolveRowLabelStyleString, but the fallback is the layout's merged
		/// row-selector style instead of currentBand's.
		/// </summary>
		protected override GridItemStyle ResolveRowLabelStyle(UltraGridRow row)
		{
			if (row != null)
			{
				if (row.HasRowSelectorStyle)
				{
					return row.RowSelectorStyleMerged;
				}
				else if (row.Band != null)
				{
					if (row.Band.HasRowSelectorStyle || row.Band.HasHeaderStyle)
					{
						return row.Band.RowSelectorStyleMerged;
					}
				}
			}

			return this.lo.RowSelectorStyleMerged;
		}

		/// <summary>
		/// An empty style yields no class. When IsEmpty(true) holds, only the style's own CssClass
		/// is used. Otherwise defName is appended after it, so CssClass "x" with defName "d" gives
		/// "x d".
		/// </summary>
		private string GetStyleName(GridItemStyle style, string defName)
		{
			if (style.IsEmpty())
				return string.Empty;

			if (style.IsEmpty(true))
			{
				if (style.CssClass != null && style.CssClass.Length > 0)
					return style.CssClass;
				return string.Empty;
			}

			StringBuilder sb = new StringBuilder();

			if (style.CssClass != null && style.CssClass.Length > 0)
			{
				sb.Append(style.CssClass + " ");
			}

			sb.Append(defName);
			return sb.ToString();

		}

		/// <summary>
		/// Builds its result in the shared sb builder, which is cleared first. For example, "  ab "
		/// gives two &amp;nbsp;, then "ab", then one &amp;nbsp;.
		/// </summary>
		private string ReplaceLeadTrailSpaces(string s) {
			if (null == s) return null;

			int leadCount = 0;
			for (; leadCount < s.Length && s[leadCount] == ' '; leadCount++);
			int trailCount = 0;
			// The leadCount < s.Length test stops an all-space string from being counted twice, so "   "
			// gives three &nbsp; rather than six.
			for (; leadCount < s.Length && trailCount < s.Length && s[s.Length - 1 - trailCount] == ' '; trailCount++) ;

			if (0 == leadCount && 0 == trailCount)
				return s;

			sb.Remove(0, sb.Length);
			for (int i = 0; i < leadCount; i++) sb.Append("&nbsp;");
			sb.Append(s.Substring(leadCount, s.Length - leadCount - trailCount));
			for (int i = 0; i < trailCount; i++) sb.Append("&nbsp;");

			return sb.ToString();
		}

	}
}
