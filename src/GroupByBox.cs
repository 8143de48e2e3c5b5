/*
 * Defines the grid's group-by box: its prompt, location, band label settings and hidden flag live
 * in ViewState with fixed defaults, while the band label style is a separate object created on
 * first read. Copying, view-state saving and loading, change checks and backup/commit/rollback
 * each pass through to the base class first and then, mostly only if it exists, to the band label
 * style. View state is saved as a two-slot array (base state, band label style state), and
 * LoadViewState expects that shape back.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Data;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	
	using Infragistics.WebUI.Design; 

	using ComponentModel = System.ComponentModel;
	

	/// <summary>
	/// GroupByBox
	/// </summary>
	
	public class GroupByBox : SpecialBoxBase
	{
		internal const string promptDefault = "Drag a column header here to group by that column";
		private GridItemStyle bandLabelStyle = null;
		private GridItemStyle bandLabelStyleMerged = null;
		
		public GroupByBox() : base()		
		{
			// The prompt is written to ViewState only when the resource text differs from the
			// default, so ViewState stays empty in the default case and the getter falls back to
			// promptDefault.
			string prompt = SR.GetString("IV_GroupByBox_P_Prompt");

			if  ( prompt != promptDefault )
				Prompt = prompt;
		}

		#region Properties 
		[
		ComponentModel.DefaultValue(promptDefault),
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.Localizable(true),
		LocalizedDescription("LD_GroupByBox_P_Prompt")
		]
		public string Prompt
		{
			get
			{
				object temp = ViewState["Prompt"];
				return temp != null ? (string)temp : promptDefault;
			}
			set
			{
				ViewState["Prompt"] = value;
			}
		}
	
		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(BoxLocation.Top),
		LocalizedDescription("LD_GroupByBox_P_Location")
		]
		public BoxLocation Location
		{
			get
			{
				object temp = ViewState["Location"];
				return temp != null ? (BoxLocation)temp : BoxLocation.Top;
			}
			set
			{
				ViewState["Location"] = value;
			}
		}

		[
		ComponentModel.NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		ComponentModel.Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor)),
		LocalizedDescription("LD_GroupByBox_P_BandLabelStyle")
		]
		public GridItemStyle BandLabelStyle
		{
			get 
			{
				// Reading this property creates the style, so after any read HasBandLabelStyle is
				// true even if nothing was set; the new style is given the box's current tracking
				// state.
				if ( bandLabelStyle == null )
					bandLabelStyle = new GridItemStyle(this.IsTrackingViewState);
				return bandLabelStyle;
			}
			set
			{
				bandLabelStyle = value;
			}
		}

		[
		ComponentModel.Browsable(false),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]		
		internal GridItemStyle BandLabelStyleMerged
		{
			get 
			{
				// The merged style is built once and cached; later changes to BandLabelStyle do
				// not show here until the setter assigns null and the next read rebuilds it.
				if ( bandLabelStyleMerged == null )
				{
					bandLabelStyleMerged = new GridItemStyle();
					if ( HasBandLabelStyle )
						bandLabelStyleMerged.CopyFrom(this.BandLabelStyle);
					if ( lo.MergeStyles )
						bandLabelStyleMerged.MergeWith(lo.HeaderStyleMerged);
				}
				return bandLabelStyleMerged;
			}
			set
			{
				bandLabelStyleMerged = value;
			}
		}
		[
		ComponentModel.Browsable(false),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		public bool HasBandLabelStyle
		{
			// Checks the field instead of the property, so it does not create the style.
			get { return bandLabelStyle != null; }
		}

		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(ShowBandLabels.Default),
		LocalizedDescription("LD_GroupByBox_P_ShowBandLabels")
		]
		public ShowBandLabels ShowBandLabels
		{
			get
			{
				object temp = ViewState["ShowBandLabels"];
				return temp != null ? (ShowBandLabels)temp : ShowBandLabels.Default;
			}
			set
			{
				ViewState["ShowBandLabels"] = value;
			}
		}
		[
		ComponentModel.NotifyParentProperty(true),
		ComponentModel.DefaultValue(false),
		LocalizedDescription("LD_GroupByBox_P_Hidden")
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
		#endregion Properties

		#region Base Class Overrides

		public override void Reset()
		{
			base.Reset ();
			// Dropping the style makes HasBandLabelStyle false again; the cached merged style is
			// left as it is.
			bandLabelStyle = null;
		}


		public override SpecialBoxBase CopyFrom(SpecialBoxBase source)
		{
			// A source of another type gives null, and copying from itself returns at once.
			if ( !(source is GroupByBox) ) return null;
			if ( source == this ) return this;
			
			GroupByBox sourceBox = (GroupByBox)source;
			base.CopyFrom (sourceBox);
			
			// The existing style is reset first, so a source with no band label style leaves this
			// one cleared instead of keeping old values.
			if ( HasBandLabelStyle )
				BandLabelStyle.Reset();
			if ( sourceBox.HasBandLabelStyle )
				BandLabelStyle.CopyFrom(sourceBox.BandLabelStyle);

			Prompt = sourceBox.Prompt;
			Location = sourceBox.Location;
			this.ShowBandLabels = sourceBox.ShowBandLabels;
			Hidden = sourceBox.Hidden;
			return this;
		}
		public override String ToString()
		{
			return "";
		}

		#region IStateManager Implementation

		/// <summary>
		/// Implementation of IStateManager.TrackViewState. Start state tracking.
		/// </summary>
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override void TrackViewState()
		{
			base.TrackViewState();
			// Only an existing style is told to track; a style created later gets the tracking
			// state through its constructor.
			if ( HasBandLabelStyle ) 
				((IStateManager)BandLabelStyle).TrackViewState();
		}
	
		/// <summary>
		/// IStateManager.LoadViewState
		/// </summary>
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override void LoadViewState(object savedState)
		{
			object[] savedValues = null;
			object baseState = null;

			if (savedState != null)
			{
				savedValues = (object[])savedState;
				// Any non-null state must be the two-slot array built by SaveViewState; slot 0
				// goes to the base and slot 1 to the band label style.
				if (savedValues.Length != 2)
				{
					throw new ArgumentException("Invalid ViewState");
				}
						
				baseState = savedValues[0];
			}
			// The base is loaded even when savedState is null, in which case it receives null.
			base.LoadViewState(baseState);

			if ( savedValues != null )
			{
				// Loading through the property creates the style if it was not there yet.
				if ( savedValues[1] != null )
					((IStateManager)BandLabelStyle).LoadViewState(savedValues[1]);
			}
		}

		/// <summary>
		/// IStateManager.SaveViewState
		/// </summary>
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		[ComponentModel.Browsable(false)]
		public override object SaveViewState()
		{
			object[] savedValues = null;
			object	 baseState = null;
			object	 bandLabelState = null;

			// baseState
			baseState = base.SaveViewState();

			// bandLabelStyle
			if ( HasBandLabelStyle )
			{
				bandLabelState = ((IStateManager)BandLabelStyle).SaveViewState();
			}

			// When neither part has state, null is returned and nothing is stored for this box.
			if ( baseState != null || bandLabelState != null )
			{
				savedValues = new object[2];
				savedValues[0] = baseState;
				savedValues[1] = bandLabelState;
			}
			return savedValues;
		}


		[
		ComponentModel.Browsable(false),
		ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),
		ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		public override bool HasChanges
		{
			// A style that was never created counts as unchanged.
			get { return base.HasChanges || (HasBandLabelStyle && BandLabelStyle.HasChanges); }
		}

		#endregion IStateManager Implementation
		
		#region IUltraStateManager Implementation

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void CreateBackup()
		{
			base.CreateBackup ();

			if ( HasBandLabelStyle )
				BandLabelStyle.CreateBackup();
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void Commit()
		{
			base.Commit ();

			if ( HasBandLabelStyle )
				BandLabelStyle.Commit();
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public override void Rollback()
		{
			base.Rollback ();

			// Unlike CreateBackup and Commit, this goes through the property without checking
			// HasBandLabelStyle, so it creates the style if none exists.
			BandLabelStyle.Rollback();

		}

		#endregion IUltraStateManager Implementation

		#endregion Base Class Overrides
	}
}
