// Stands in for the shared library: a web style with per-side borders, margin, padding, cursor,
// background image and custom CSS rules, kept in the style's view state, plus backup and rollback.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// CSS cursors. The member name is written as the CSS value (CSS keywords ignore case).
	/// </summary>
	public enum Cursors
	{
		NotSet,
		Default,
		Auto,
		Pointer,
		Crosshair,
		Move,
		Text,
		Wait,
		Help,
		Progress
	}

	/// <summary>
	/// Four sides of a box; the values live in the owning style's view state under Name + side.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Rectangle
	{
		private readonly StateBag viewState;
		private readonly string name;

		protected Rectangle( StateBag viewState, string name )
		{
			this.viewState = viewState;
			this.name = name;
		}

		internal string CssName
		{
			get { return this.name.ToLowerInvariant(); }
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Left
		{
			get { return this.Get( "Left" ); }
			set { this.viewState[this.name + "Left"] = value; }
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Top
		{
			get { return this.Get( "Top" ); }
			set { this.viewState[this.name + "Top"] = value; }
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Right
		{
			get { return this.Get( "Right" ); }
			set { this.viewState[this.name + "Right"] = value; }
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Bottom
		{
			get { return this.Get( "Bottom" ); }
			set { this.viewState[this.name + "Bottom"] = value; }
		}

		/// <summary>
		/// True when no side is set.
		/// </summary>
		public bool IsEmpty()
		{
			return this.Left.IsEmpty && this.Top.IsEmpty && this.Right.IsEmpty && this.Bottom.IsEmpty;
		}

		/// <summary>
		/// Takes the sides that are set in source; the others stay as they are.
		/// </summary>
		public void Copy( Rectangle source )
		{
			if ( source == null || source == this )
				return;
			if ( !source.Left.IsEmpty ) this.Left = source.Left;
			if ( !source.Top.IsEmpty ) this.Top = source.Top;
			if ( !source.Right.IsEmpty ) this.Right = source.Right;
			if ( !source.Bottom.IsEmpty ) this.Bottom = source.Bottom;
		}

		internal void Reset()
		{
			foreach ( string side in new string[] { "Left", "Top", "Right", "Bottom" } )
				this.viewState.Remove( this.name + side );
		}

		private Unit Get( string side )
		{
			object val = this.viewState[this.name + side];
			return val != null ? (Unit)val : Unit.Empty;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Outer spacing of an element (CSS margin).
	/// </summary>
	public class Margin : Rectangle
	{
		public Margin( StateBag viewState ) : base( viewState, "Margin" ) {}
	}

	/// <summary>
	/// Inner spacing of an element (CSS padding).
	/// </summary>
	public class Padding : Rectangle
	{
		public Padding( StateBag viewState ) : base( viewState, "Padding" ) {}
	}

	/// <summary>
	/// Colour and width of each border side; the values live in the owning style's view state.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderDetails
	{
		private static readonly string[] keys = {
			"BorderColorLeft", "BorderColorTop", "BorderColorRight", "BorderColorBottom",
			"BorderWidthLeft", "BorderWidthTop", "BorderWidthRight", "BorderWidthBottom" };

		private readonly StateBag viewState;

		public BorderDetails( StateBag viewState )
		{
			this.viewState = viewState;
		}

		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorLeft { get { return this.GetColor( "BorderColorLeft" ); } set { this.viewState["BorderColorLeft"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorTop { get { return this.GetColor( "BorderColorTop" ); } set { this.viewState["BorderColorTop"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorRight { get { return this.GetColor( "BorderColorRight" ); } set { this.viewState["BorderColorRight"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Color), "")]
		public Color ColorBottom { get { return this.GetColor( "BorderColorBottom" ); } set { this.viewState["BorderColorBottom"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthLeft { get { return this.GetUnit( "BorderWidthLeft" ); } set { this.viewState["BorderWidthLeft"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthTop { get { return this.GetUnit( "BorderWidthTop" ); } set { this.viewState["BorderWidthTop"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthRight { get { return this.GetUnit( "BorderWidthRight" ); } set { this.viewState["BorderWidthRight"] = value; } }

		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit WidthBottom { get { return this.GetUnit( "BorderWidthBottom" ); } set { this.viewState["BorderWidthBottom"] = value; } }

		/// <summary>
		/// True when no side has a colour or width.
		/// </summary>
		internal bool IsEmpty()
		{
			return this.ColorLeft.IsEmpty && this.ColorTop.IsEmpty && this.ColorRight.IsEmpty && this.ColorBottom.IsEmpty
				&& this.WidthLeft.IsEmpty && this.WidthTop.IsEmpty && this.WidthRight.IsEmpty && this.WidthBottom.IsEmpty;
		}

		/// <summary>
		/// Takes the sides that are set in source; the others stay as they are.
		/// </summary>
		internal void Copy( BorderDetails source )
		{
			if ( !source.ColorLeft.IsEmpty ) this.ColorLeft = source.ColorLeft;
			if ( !source.ColorTop.IsEmpty ) this.ColorTop = source.ColorTop;
			if ( !source.ColorRight.IsEmpty ) this.ColorRight = source.ColorRight;
			if ( !source.ColorBottom.IsEmpty ) this.ColorBottom = source.ColorBottom;
			if ( !source.WidthLeft.IsEmpty ) this.WidthLeft = source.WidthLeft;
			if ( !source.WidthTop.IsEmpty ) this.WidthTop = source.WidthTop;
			if ( !source.WidthRight.IsEmpty ) this.WidthRight = source.WidthRight;
			if ( !source.WidthBottom.IsEmpty ) this.WidthBottom = source.WidthBottom;
		}

		internal void Reset()
		{
			foreach ( string key in keys )
				this.viewState.Remove( key );
		}

		private Color GetColor( string key )
		{
			object val = this.viewState[key];
			return val != null ? (Color)val : Color.Empty;
		}

		private Unit GetUnit( string key )
		{
			object val = this.viewState[key];
			return val != null ? (Unit)val : Unit.Empty;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// A web style extended with the settings the shared renderers write as CSS. All added values
	/// are kept in the view state, so they are saved and loaded with the base settings.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style, ISupportRollback
	{
		private BorderDetails borderDetails;
		private Margin margin;
		private Padding padding;
		private Style backup;

		public Style()
		{
		}

		#region Properties

		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.Attribute)]
		public BorderDetails BorderDetails
		{
			get
			{
				if ( this.borderDetails == null )
					this.borderDetails = new BorderDetails( this.ViewState );
				return this.borderDetails;
			}
		}

		/// <summary>
		/// True when any border side has its own colour or width.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBorderDetails
		{
			get { return !this.BorderDetails.IsEmpty(); }
		}

		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.Attribute)]
		public Margin Margin
		{
			get
			{
				if ( this.margin == null )
					this.margin = new Margin( this.ViewState );
				return this.margin;
			}
		}

		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.Attribute)]
		public Padding Padding
		{
			get
			{
				if ( this.padding == null )
					this.padding = new Padding( this.ViewState );
				return this.padding;
			}
		}

		[NotifyParentProperty(true), DefaultValue(Cursors.NotSet)]
		public Cursors Cursor
		{
			get
			{
				object val = this.ViewState["Cursor"];
				return val != null ? (Cursors)val : Cursors.NotSet;
			}
			set { this.ViewState["Cursor"] = value; }
		}

		/// <summary>
		/// URL written into background-image:url(…) as given.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string BackgroundImage
		{
			get
			{
				object val = this.ViewState["BackgroundImage"];
				return val != null ? (string)val : string.Empty;
			}
			set { this.ViewState["BackgroundImage"] = value; }
		}

		/// <summary>
		/// CSS declarations written as given after the other settings, e.g. "overflow:hidden;".
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string CustomRules
		{
			get
			{
				object val = this.ViewState["CustomRules"];
				return val != null ? (string)val : string.Empty;
			}
			set { this.ViewState["CustomRules"] = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// True when no setting differs from its default.
		/// </summary>
		public new virtual bool IsEmpty()
		{
			return this.BackColor.IsEmpty && this.ForeColor.IsEmpty && this.BorderColor.IsEmpty
				&& this.BorderStyle == BorderStyle.NotSet && this.BorderWidth.IsEmpty
				&& this.Width.IsEmpty && this.Height.IsEmpty && this.CssClass.Length == 0
				&& this.IsFontEmpty() && this.BorderDetails.IsEmpty() && this.Margin.IsEmpty() && this.Padding.IsEmpty()
				&& this.Cursor == Cursors.NotSet && this.BackgroundImage.Length == 0 && this.CustomRules.Length == 0;
		}

		/// <summary>
		/// True when no font setting is made.
		/// </summary>
		public bool IsFontEmpty()
		{
			FontInfo f = this.Font;
			return f.Names.Length == 0 && f.Size.IsEmpty && !f.Bold && !f.Italic && !f.Underline && !f.Overline && !f.Strikeout;
		}

		/// <summary>
		/// True when any value is stored in the view state, even one equal to its default. The CSS
		/// class counts only when control is true.
		/// </summary>
		protected virtual bool HasData( bool control )
		{
			foreach ( string key in this.ViewState.Keys )
			{
				if ( key.StartsWith( "_!", StringComparison.Ordinal ) || ( !control && key == "CssClass" ) )
					continue;
				return true;
			}
			return false;
		}

		public override void Reset()
		{
			base.Reset();
			this.BorderDetails.Reset();
			this.Margin.Reset();
			this.Padding.Reset();
			this.ViewState.Remove( "Cursor" );
			this.ViewState.Remove( "BackgroundImage" );
			this.ViewState.Remove( "CustomRules" );
		}

		/// <summary>
		/// Copies the settings made in style, the added ones included.
		/// </summary>
		public override void CopyFrom( System.Web.UI.WebControls.Style style )
		{
			if ( style == this )
				return;
			base.CopyFrom( style );
			this.CopyAddedFrom( style as Style );
		}

		/// <summary>
		/// Settings made in s override those here; reset first clears this style.
		/// </summary>
		public virtual void Merge( Style s, bool reset )
		{
			if ( reset )
				this.Reset();
			if ( s == null || s == this )
				return;
			base.CopyFrom( s );
			this.CopyAddedFrom( s );
		}

		private void CopyAddedFrom( Style s )
		{
			if ( s == null )
				return;
			this.BorderDetails.Copy( s.BorderDetails );
			this.Margin.Copy( s.Margin );
			this.Padding.Copy( s.Padding );
			if ( s.Cursor != Cursors.NotSet )
				this.Cursor = s.Cursor;
			if ( s.BackgroundImage.Length > 0 )
				this.BackgroundImage = s.BackgroundImage;
			if ( s.CustomRules.Length > 0 )
				this.CustomRules = s.CustomRules;
		}

		#endregion

		#region ISupportRollback

		/// <summary>
		/// True once any view-state entry has been set while tracking.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges
		{
			get
			{
				foreach ( string key in this.ViewState.Keys )
					if ( this.ViewState.IsItemDirty( key ) )
						return true;
				return false;
			}
		}

		/// <summary>
		/// Keeps a copy of the current settings for Rollback and starts tracking changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			this.backup = (Style)Activator.CreateInstance( this.GetType(), true );
			this.backup.CopyFrom( this );
			this.TrackViewState();
		}

		/// <summary>
		/// Accepts the changes made since CreateBackup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			this.backup = null;
		}

		/// <summary>
		/// Restores the settings saved by CreateBackup; without a backup nothing changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			if ( this.backup == null )
				return;
			this.Reset();
			this.CopyFrom( this.backup );
			this.backup = null;
		}

		#endregion
	}
}
