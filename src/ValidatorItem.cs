namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;    
	using System.Web;
	using System.Web.UI;
	using System.ComponentModel;
	

	/// <summary>
	/// Implements a single validator.
	/// </summary>
	public class ValidatorItem : IStateManager
	{
		private bool _isTrackingViewState = false;
		private StateBag _viewState;
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidatorItem"/> class.
		/// </summary>
		public ValidatorItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValidatorItem"/> class with the specified value.
		/// </summary>
		/// <param name="v">The Id of the validator to initialize this instance.</param>
		public ValidatorItem( String v)
		{
			Value = v;
		}
		#endregion //Constructor

		#region Public Properties

		#region Value
		/// <summary>
		/// Returns or sets the <c>Id</c> of the validator.
		/// </summary>
		public String Value
		{
			get
			{
				// The value lives only in the StateBag, so it survives a postback only while view
				// state is tracked and saved.
				object oText = ViewState["Value"];
				if( oText != null )
					return (string) oText;

				return null;
			}
			set
			{
				ViewState["Value"] = value;
			}
		}
		#endregion //Value
		#endregion //Public Properties

		#region Public Methods

		#region ToString
		/// <summary>
		/// Returns a string that represents the current item.
		/// </summary>
		/// <returns>Returns the property values of this item as a string. For example, the string
		/// representaton of this item which contains the value "BaseValidator1" for the <b>Value</b>
		/// property is "BaseValidator1"</returns>
		public override String ToString( )
		{
			// A missing value prints as an empty string, whereas Value returns null.
			if ( ViewState[ "Value" ] == null )
				return "";

			return (string) ViewState[ "Value" ];
		}
		#endregion //ToString
		
		#endregion //Public Methods

		#region Implementation of IStateManager Interface

		/// <summary>
		/// Notifies ValidatorItem that viewstate is being monitored.
		/// </summary>
		protected virtual void TrackViewState()
		{
			_isTrackingViewState = true;

			// A StateBag created later starts tracking in the ViewState getter, so either order
			// works.
			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();
		}

		/// <summary>
		/// Saves the changes to the ViewState.
		/// </summary>
		protected virtual object SaveViewState()
		{
			object result = null;
			
			if (_viewState != null)
				result = ((IStateManager)_viewState).SaveViewState();

			// Wrapped in a one-element array so LoadViewState can check the shape; nothing is
			// saved when the bag has no changes.
			if (result != null)
				return new object[1]{result};
			else
				return null;
		}

		/// <summary>
		/// Loads a previously saved State.
		/// </summary>
		/// <param name="savedState"></param>
		protected virtual void LoadViewState( object savedState )
		{
			if (savedState == null)
				return;

			object[] state = (object[])savedState;
			// Any other shape means the state did not come from SaveViewState, so it is rejected
			// rather than misread.
			if (state.Length != 1)
				throw new ArgumentException("Invalid ViewState");

			if (state[0] != null)
				((IStateManager)ViewState).LoadViewState (state[0]);
		}
		
		/// <summary>
		/// Returns an internal ViewState collection for managing state of the client-side properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					_viewState = new StateBag(false);
					// A bag created after tracking began must track too, or later changes would be
					// lost on save.
					if (_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}
		
		#region IStateManager Members

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}
		
		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void IStateManager.LoadViewState(object savedState)
		{
			LoadViewState(savedState);
		}


		bool IStateManager.IsTrackingViewState
		{
			get { return this._isTrackingViewState; }
		}

		#endregion
		
		/// <summary>
		/// Marks every stored key dirty so the whole item is written on the next save, not only the
		/// changes since tracking began.
		/// </summary>
		internal void SetDirty()
		{
			if (this._viewState != null)
			{
				foreach (string stringItem in this._viewState.Keys)
				{
					this._viewState.SetItemDirty(stringItem, true);
				}
			}
		}
		#endregion //Implementation of IStateManager Interface

	
	}
}
