namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	#endregion

	/// <summary>
	// Class:
	// ActivationObject 
	//
	// Derived From:
	// WebComponentBase
	//
	// Description:
	// The ActivationObject class exposes the border appearance of the active Cell and whether Cells may become active.
	/// </summary>
	public class ActivationObject : WebComponentBase
	{
		private Color borderColor;
		private Unit borderWidth;

		#region public properties
		/// <summary>
		// Property:
		// ActivationObject.BorderColor
		// Type:
		// Color
		// Description:
		// Contains the color of the Active cell borders.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ActivationObject_P_BorderColor")]
		public Color BorderColor 
		{			
			get
			{
				// A value in ViewState overrides the default, and an absent entry falls back to
				// the value in the DefaultValue attribute.
				Object result = this.ViewState["BorderColor"];
				
				return (result != null) ? (Color)result : Color.Black;
			}
			set
			{
				this.ViewState["BorderColor"] = value;
			}
		}
		/// <summary>
		// Property:
		// ActivationObject.BorderWidth
		// Type:
		// Unit
		// Description:
		// Contains the width of the Active cell borders.
		/// </summary>
		[DefaultValue(typeof(Unit), "1px")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ActivationObject_P_BorderWidth")]
		public Unit BorderWidth
		{
			get
			{
				Object result = this.ViewState["BorderWidth"];

				return (result == null) ? new Unit("1px") : (Unit)result;
			}
			set
			{
				this.ViewState["BorderWidth"] = value;
			}
		}
		/// <summary>
		// Property:
		// ActivationObject.AllowActivation
		// Type:
		// bool
		// Description:
		// Gets or sets a value indicating whether a Cell may become Active by user interaction.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ActivationObject_P_AllowActivation")]
		public bool AllowActivation 
		{
			get
			{
				Object result = this.ViewState["AllowActivation"];
				
				return (result != null) ? (bool) result : true;
			}
			set
			{
				this.ViewState["AllowActivation"] = value;
			}
		}
		/// <summary>
		// Property:
		// ActivationObject.BorderStyle
		// Type:
		// BorderStyle
		// Description:
		// Gets or sets the border style for active cells.
		/// </summary>
		[DefaultValue(BorderStyle.Solid)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ActivationObject_P_BorderStyle")]
		public BorderStyle BorderStyle
		{
			get
			{
				Object result = this.ViewState["BorderStyle"];
				
				// Solid is returned only when no style has been stored.
				return (result != null) ? (BorderStyle) result : BorderStyle.Solid;
			}
			set
			{
				this.ViewState["BorderStyle"] = value;
			}
		}
		#endregion

		/// <summary>
		// Method:
		// ActivationObject.ToString()
		// Returns:
		// string
		// Description:
		// String representaton of class.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		#region private methods
		#endregion
	
		/// <summary>
		// Method:
		// ActivationObject.Reset()
		// Parameters:
		// none
		// Returns:
		// void - No Value.
		// Description:
		// Resets Properties to default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.AllowActivation = true;
			// Reset writes Solid, matching the getter's fallback and DefaultValue, so the
			// two agree after a Reset.
			this.BorderStyle = BorderStyle.Solid;
			this.BorderColor = Color.Black;
			this.BorderWidth = new Unit("1px");
		}
		/// <summary>
		/// Copies the contents into this object.
		/// </summary>
		/// <param name="passin"></param>
		public ActivationObject CopyFrom( ActivationObject passin )
		{
			// Copying an object onto itself would only write its values back, so it returns
			// straight away.
			if ( passin == this )
				return this;

			this.AllowActivation = passin.AllowActivation;
			this.BorderStyle = passin.BorderStyle;
			this.BorderColor = passin.BorderColor;
			this.BorderWidth = passin.BorderWidth;

			return this;
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public ActivationObject Clone()
		{
			ActivationObject ret = new ActivationObject();

			// The clone gets the four property values through CopyFrom; other base state is not
			// copied.
			ret.CopyFrom(this);

			return ret;
		}
	}
	/// <summary>
	// Class:
	// SpecialBoxBase
	//
	// Derived From:
	// WebComponentBase Object
	//
	// Description:
	// The SpecialBoxBase is a base class that provides the common style and button connector properties of special boxes.
	/// </summary>
	public class SpecialBoxBase : WebComponentBase 
	{
		private GridItemStyle style = null;
		private GridItemStyle styleMerged = null;
		internal UltraGridLayout lo = null;

		/// <summary>
		/// SpecialBoxBase
		/// </summary>
		public SpecialBoxBase() : base()
		{
		}

		#region public properties
		/// <summary>
		// Property:
		// SpecialBoxBase.Style
		// Type:
		// GridItemStyle
		// Description:
		// Appearance information.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_SpecialBoxBase_P_Style")]
		public GridItemStyle Style 
		{
			get
			{
				if ( this.style == null ) 
				{
					// A new style starts tracking view state when this box already tracks it, so
					// later changes to it are saved.
					this.style = new GridItemStyle(IsTrackingViewState);
				}
				
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		/// <summary>
		// Property:
		// SpecialBoxBase.StyleMerged
		// Type:
		// GridItemStyle
		// Description:
		// This is the merged styles and is what the grid uses for rendering.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle StyleMerged
		{
			get
			{
				// Merged once and cached. Later changes to Style or the frame style are not picked
				// up until styleMerged is set to null. lo must be set before the first read.
				if (this.styleMerged == null)
				{
					styleMerged = new GridItemStyle();

					if (HasStyle)
						styleMerged.CopyFrom(this.Style);

					if (this.lo.MergeStyles)
						styleMerged.MergeWith(this.lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}

				return this.styleMerged;
			}
			set
			{
				this.styleMerged = value;
			}
		}

		/// <summary>
		// Property:
		// SpecialBoxBase.ButtonConnectorColor
		// Type:
		// Color
		// Description:
		// Get/Set the ButtonConnectorColor Color.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorColor")]
		public Color ButtonConnectorColor 
		{
			get
			{
				Object result = this.ViewState["ButtonConnectorColor"];
				
				return (result != null) ? (System.Drawing.Color) result : System.Drawing.Color.Empty;
			}
			set
			{
				this.ViewState["ButtonConnectorColor"] = value;
			}
		}

		/// <summary>
		// Property:
		// SpecialBoxBase.ButtonConnectorStyle
		// Type:
		// BorderStyle
		// Description:
		// Get/Set the ButtonConnectorStyle BorderStyle.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorStyle")]
		public BorderStyle ButtonConnectorStyle 
		{
			get
			{
				Object result = this.ViewState["ButtonConnectorStyle"];
				
				return (result != null) ? (BorderStyle) result : BorderStyle.NotSet;
			}
			set
			{
				this.ViewState["ButtonConnectorStyle"] = value;
			}
		}
		
		/// <summary>
		// Property:
		// SpecialBoxBase.HasStyle
		// Type:
		// bool
		// Description:
		// Returns a value indicating whether the box has had a Style class created for it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasStyle
		{
			get
			{
				return (this.style != null);
			}
		}		
		#endregion

		/// <summary>
		/// SpecialBoxBase reset.
		/// </summary>
		public override void Reset()
		{
			// Dropping the style makes HasStyle false, so SaveViewState leaves style state out.
			this.style = null;
			base.Reset();
		}
		/// <summary>
		/// CopyFrom
		/// </summary>
		/// <param name="passin"></param>
		/// <returns></returns>
		public virtual SpecialBoxBase CopyFrom( SpecialBoxBase passin )
		{
			if ( passin == this )
				return this;
	
			// The target style is reset first so that no values from an earlier style remain, even
			// when passin has no style.
			if (this.HasStyle) this.Style.Reset();
			if (passin.HasStyle) this.Style.CopyFrom( passin.Style );

			this.ButtonConnectorColor = passin.ButtonConnectorColor;
			this.ButtonConnectorStyle = passin.ButtonConnectorStyle;

			return this;
		}

		/// <summary>
		/// Access only.
		/// </summary>
		/// <param name="savedState"></param>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override void LoadViewState( object savedState)
		{
			if ( savedState == null )
				return;

			object[] states = (object[])savedState;
			// The state must be the two-item array built by SaveViewState; any other shape is
			// rejected.
			if ( states.Length != 2 )
				throw new ArgumentException("Invalid ViewState");

			if ( states[0] != null ) 
			{
				base.LoadViewState(states[0]);
			}
			// Reading Style creates the style when needed, so saved style state can always be
			// restored.
			if ( states[1] != null ) 
			{
				((IStateManager)this.Style).LoadViewState(states[1]);
			}
		}
		/// <summary>
		/// Access only.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override object SaveViewState()
		{
			object baseState = null;
			object styleState = null;

			baseState = base.SaveViewState();

			if ( this.HasStyle )
			{
				styleState = ((IStateManager)this.Style ).SaveViewState();
			}

			// Returns null when neither part has state, so an unchanged box adds nothing to the
			// page state.
			if ( baseState != null || styleState != null ) 
			{
				object[] allStates = new object[2];

				allStates[0] = baseState;
				allStates[1] = styleState;

                return allStates;
			}
			return null;
		}
	}
}
