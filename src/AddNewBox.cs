/*
 * Keeps the settings of the grid's add-new box (prompt, location, view, hidden) in ViewState, and
 * returns the default for any key that was never set. A button style is created only when it is
 * first read or assigned. That style takes part in view-state tracking, saving, loading, change
 * detection and backup/commit/rollback after the base class has done its own part, and only while
 * the style exists. The style the grid renders is built once from ButtonStyle, merged with
 * lo.HeaderStyleMerged when lo.MergeStyles is true, and kept until it is set to null.
 * SaveViewState and LoadViewState exchange either null or an array of two slots.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.WebUI.Design;

	using ComponentModel = System.ComponentModel;

	/// <summary>
	/// The box above or below the grid that holds one add-new button per band.
	/// </summary>
	public class AddNewBox : SpecialBoxBase
	{
		internal const string promptDefault = "Add...";
		/// <summary>
		/// Stays null until ButtonStyle is first read or assigned, and HasButtonStyle tests it, so
		/// a box whose style was never used saves null in its slot of the view state.
		/// </summary>
		private GridItemStyle buttonStyle = null;
		/// <summary>
		/// A cache that ButtonStyleMerged fills the first time it is read; nothing in this class
		/// clears it except its own setter.
		/// </summary>
		private GridItemStyle buttonStyleMerged = null;

		public AddNewBox() : base()
		{
			// As in GroupByBox, a localized prompt is stored only when it differs from the
			// default, so an unlocalized box keeps ViewState empty.
			string prompt = SR.GetString("IV_AddNewBox_P_Prompt");

			// A null lookup result leaves the default prompt in place.
			if ( prompt != null && prompt != promptDefault )
				Prompt = prompt;
		}

		#region Properties
		[
		ComponentModel.DefaultValue(promptDefault),
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.Localizable(true),
		LocalizedDescription("LD_AddNewBox_P_Prompt")
		]
		public string Prompt
		{
			get
			{
				object temp = ViewState["Prompt"];
				// Until Prompt is assigned it reads "Add..." and nothing is stored; assigning
				// "Add..." explicitly still stores a value.
				return temp != null ? (string)temp : promptDefault;
			}
			set
			{
				ViewState["Prompt"] = value;
			}
		}

		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(BoxLocation.Bottom),
		LocalizedDescription("LD_AddNewBox_P_Location")
		]
		public BoxLocation Location
		{
			get
			{
				object temp = ViewState["Location"];
				// The fallback values here and in View and Hidden match the DefaultValue
				// attributes, so the designer does not persist a property while it reads its
				// default.
				return temp != null ? (BoxLocation)temp : BoxLocation.Bottom;
			}
			set
			{
				ViewState["Location"] = value;
			}
		}

		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(AddNewBoxView.Full),
		LocalizedDescription("LD_AddNewBox_P_View")
		]
		public AddNewBoxView View
		{
			get
			{
				object temp = ViewState["View"];
				return temp != null ? (AddNewBoxView)temp : AddNewBoxView.Full;
			}
			set
			{
				ViewState["View"] = value;
			}
		}

		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(false),
		LocalizedDescription("LD_AddNewBox_P_Hidden")
		]
		public bool Hidden
		{
			get
			{
				object temp = ViewState["Hidden"];
				return ( temp != null ) ? (bool)temp : false;
			}
			set
			{
				ViewState["Hidden"] = value;
			}
		}

		/// <summary>
		/// Appearance of the band buttons.
		/// </summary>
		[
		ComponentModel.NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		ComponentModel.Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor)),
		LocalizedDescription("LD_AddNewBox_P_ButtonStyle")
		]
		public GridItemStyle ButtonStyle
		{
			get
			{
				if ( buttonStyle == null )
					buttonStyle = new GridItemStyle(this.IsTrackingViewState);
				return buttonStyle;
			}
			set
			{
				// Assigning a new style does not rebuild a ButtonStyleMerged that is already
				// cached.
				buttonStyle = value;
			}
		}

		[
		ComponentModel.Browsable(false),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		public bool HasButtonStyle
		{
			// Tests the field instead of reading ButtonStyle, whose getter would create an empty
			// style.
			get { return buttonStyle != null; }
		}

		/// <summary>
		/// The button style the grid renders: ButtonStyle over the layout's header style, so the
		/// buttons look like column headers unless set otherwise. Cached until set to null.
		/// </summary>
		[
		ComponentModel.Browsable(false),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		internal GridItemStyle ButtonStyleMerged
		{
			get
			{
				if ( buttonStyleMerged == null )
				{
					buttonStyleMerged = new GridItemStyle();
					if ( HasButtonStyle )
						buttonStyleMerged.CopyFrom(this.ButtonStyle);
					if ( lo.MergeStyles )
						buttonStyleMerged.MergeWith(lo.HeaderStyleMerged);
				}
				return buttonStyleMerged;
			}
			set
			{
				buttonStyleMerged = value;
			}
		}
		#endregion Properties

		#region Base Class Overrides

		public override void Reset()
		{
			base.Reset();
			// Dropping the object makes HasButtonStyle false, so the next SaveViewState writes
			// null in the style slot; the cached merged style is left alone.
			buttonStyle = null;
		}

		public override SpecialBoxBase CopyFrom(SpecialBoxBase source)
		{
			// Only another AddNewBox can be copied, as for GroupByBox.
			if ( !(source is AddNewBox) ) return null;
			// Without this return, a copy onto itself would reset its own ButtonStyle and then
			// copy from the emptied style.
			if ( source == this ) return this;

			AddNewBox sourceBox = (AddNewBox)source;
			base.CopyFrom(sourceBox);

			// The existing style is reset first, so a source without a button style leaves this
			// box with an empty style rather than its old values.
			if ( HasButtonStyle )
				ButtonStyle.Reset();
			if ( sourceBox.HasButtonStyle )
				ButtonStyle.CopyFrom(sourceBox.ButtonStyle);

			// The source's getters return the defaults for unset keys, so a source that never set
			// Prompt makes this box store "Add..." explicitly.
			Prompt = sourceBox.Prompt;
			Location = sourceBox.Location;
			View = sourceBox.View;
			Hidden = sourceBox.Hidden;
			return this;
		}

		public override String ToString()
		{
			return "";
		}

		#region IStateManager Implementation

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override void TrackViewState()
		{
			base.TrackViewState();
			// A style created after this call gets the tracking flag from the ButtonStyle getter
			// instead.
			if ( HasButtonStyle )
				((IStateManager)ButtonStyle).TrackViewState();
		}

		/// <summary>
		/// Loads the two-slot array SaveViewState builds: base state, then button style.
		/// </summary>
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override void LoadViewState(object savedState)
		{
			if ( savedState == null )
				return;

			object[] savedValues = (object[])savedState;
			// Anything other than the two-slot array from SaveViewState throws here; a value that
			// is not an object array already fails at the cast above.
			if ( savedValues.Length != 2 )
				throw new ArgumentException("Invalid ViewState");

			base.LoadViewState(savedValues[0]);
			// A null slot leaves the style uncreated; a non-null slot creates it through
			// ButtonStyle before loading.
			if ( savedValues[1] != null )
				((IStateManager)ButtonStyle).LoadViewState(savedValues[1]);
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			// With no button style the result is either null or { baseState, null }.
			object buttonState = HasButtonStyle ? ((IStateManager)ButtonStyle).SaveViewState() : null;

			// Null when nothing changed, so an untouched box adds nothing to the page.
			if ( baseState == null && buttonState == null )
				return null;
			return new object[] { baseState, buttonState };
		}

		[
		ComponentModel.Browsable(false),
		ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		public override bool HasChanges
		{
			get { return base.HasChanges || (HasButtonStyle && ButtonStyle.HasChanges); }
		}

		#endregion IStateManager Implementation

		#region ISupportRollback Implementation

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void CreateBackup()
		{
			base.CreateBackup();
			// Only an existing style is backed up, so a style first created after CreateBackup has
			// no backup of its own for Rollback.
			if ( HasButtonStyle )
				ButtonStyle.CreateBackup();
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void Commit()
		{
			base.Commit();
			if ( HasButtonStyle )
				ButtonStyle.Commit();
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void Rollback()
		{
			base.Rollback();
			if ( HasButtonStyle )
				ButtonStyle.Rollback();
		}

		#endregion ISupportRollback Implementation

		#endregion Base Class Overrides
	}
}
