namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// The transition the browser plays when a row edit template is shown. The name is handed to
	/// the client script as it is.
	/// </summary>
	public enum ExpandEffectType
	{
		/// <summary>No transition.</summary>
		NotSet,
		/// <summary>Fades in.</summary>
		Fade,
		/// <summary>Opens like a barn door.</summary>
		Barn,
		/// <summary>Opens in blinds.</summary>
		Blinds,
		/// <summary>Opens in a checker board.</summary>
		CheckerBoard,
		/// <summary>A soft edged wipe.</summary>
		GradientWipe,
		/// <summary>Grows from a corner.</summary>
		Inset,
		/// <summary>Grows from the centre.</summary>
		Iris,
		/// <summary>Pixelates in.</summary>
		Pixelate,
		/// <summary>A radial wipe.</summary>
		RadialWipe,
		/// <summary>Random bars.</summary>
		RandomBars,
		/// <summary>Random dissolve.</summary>
		RandomDissolve,
		/// <summary>Slides in.</summary>
		Slide,
		/// <summary>Spirals in.</summary>
		Spiral,
		/// <summary>Stretches in.</summary>
		Stretch,
		/// <summary>Diagonal strips.</summary>
		Strips,
		/// <summary>Turns in like a wheel.</summary>
		Wheel,
		/// <summary>Zig zag.</summary>
		Zigzag
	}

	/// <summary>
	/// The effects used when a band's row edit template is shown: a delayed, timed transition, the
	/// template's opacity and its drop shadow.
	/// </summary>
	public class ExpandEffects : WebComponentBase
	{
		/// <summary>
		/// Milliseconds before the effect starts.
		/// </summary>
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_Delay")]
		public int Delay
		{
			get
			{
				object result = this.ViewState["Delay"];
				return (result != null) ? (int)result : 0;
			}
			set
			{
				this.ViewState["Delay"] = value;
			}
		}

		/// <summary>
		/// Milliseconds the transition lasts.
		/// </summary>
		[DefaultValue(500)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_Duration")]
		public int Duration
		{
			get
			{
				object result = this.ViewState["Duration"];
				return (result != null) ? (int)result : 500;
			}
			set
			{
				this.ViewState["Duration"] = value;
			}
		}

		/// <summary>
		/// Opacity of the template in percent, 0 (clear) to 100 (opaque).
		/// </summary>
		[DefaultValue(100)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_Opacity")]
		public int Opacity
		{
			get
			{
				object result = this.ViewState["Opacity"];
				return (result != null) ? (int)result : 100;
			}
			set
			{
				this.ViewState["Opacity"] = value;
			}
		}

		/// <summary>
		/// Colour of the drop shadow.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_ShadowColor")]
		public Color ShadowColor
		{
			get
			{
				object result = this.ViewState["ShadowColor"];
				return (result != null) ? (Color)result : Color.Empty;
			}
			set
			{
				this.ViewState["ShadowColor"] = value;
			}
		}

		/// <summary>
		/// Width of the drop shadow in pixels; 0 draws none.
		/// </summary>
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_ShadowWidth")]
		public int ShadowWidth
		{
			get
			{
				object result = this.ViewState["ShadowWidth"];
				return (result != null) ? (int)result : 0;
			}
			set
			{
				this.ViewState["ShadowWidth"] = value;
			}
		}

		/// <summary>
		/// The transition played; NotSet shows the template at once.
		/// </summary>
		[DefaultValue(ExpandEffectType.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects_P_Type")]
		public ExpandEffectType Type
		{
			get
			{
				object result = this.ViewState["Type"];
				return (result != null) ? (ExpandEffectType)result : ExpandEffectType.NotSet;
			}
			set
			{
				this.ViewState["Type"] = value;
			}
		}

		/// <summary>
		/// Copies the settings of passin into this object.
		/// </summary>
		public ExpandEffects CopyFrom(ExpandEffects passin)
		{
			if (passin == this)
				return this;

			this.Delay = passin.Delay;
			this.Duration = passin.Duration;
			this.Opacity = passin.Opacity;
			this.ShadowColor = passin.ShadowColor;
			this.ShadowWidth = passin.ShadowWidth;
			this.Type = passin.Type;

			return this;
		}

		/// <summary>
		/// Shown as the collapsed value in the property grid.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
	}
}
