namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.Web.UI;  
	using System.Web.UI.WebControls;
	using System.ComponentModel;

	/// <summary>
	/// Implements <see cref="ArrayList"/> for storing the validtors.
	/// </summary>
	public class ValidatorItemsCollection : System.Collections.ArrayList, IStateManager
	{
	
		private bool _isTrackingViewState = false;
		private StateBag _viewState;
		internal UltraGridColumn column = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ValidatorItemsCollection"/> class.
		/// </summary>
		public ValidatorItemsCollection()
		{
		}

		#region Public Members
		#region Add

		
		/// <summary>
		/// Adds a validator to the underlying array list.
		/// </summary>
		/// <param name="item"><see cref="ValidatorItem"/> to add.</param>
		/// <returns>The index position of the added validator.</returns>
		public int Add (ValidatorItem item)
		{
			// Prevent couple of identical validators from validitors list.
			for (int i = 0; i < this.Count; i++ )
			{
				// Items are compared by Value, so two null values also count as duplicates.
				ValidatorItem vi = (ValidatorItem)this[i];
				if ( vi.Value == item.Value)
				{
					// A duplicate is not added and -1 is returned instead of an index.
					return -1;
				}
			}
			Track(item);
			return base.Add( item );
		}

		/// <summary>
		/// An item added once its column tracks state (e.g. in InitializeLayout) is saved whole, or
		/// it would come back from the next postback without its validator Id.
		/// </summary>
		private void Track(ValidatorItem item)
		{
			if (_isTrackingViewState)
			{
				((IStateManager)item).TrackViewState();
				item.SetDirty();
			}
		}

		/// <summary>
		/// Adds a validator to the underlying array list.
		/// </summary>
		/// <param name="bv"><see cref="BaseValidator"/> to add.</param>
		/// <returns>The index position of the added validator.</returns>
		public int Add (BaseValidator bv)
		{
			// The generated ID joins layout name, column index and current count, e.g.
			// "Layout1vd_2_0" for the first validator on column 2. This requires column to be set,
			// or it throws NullReferenceException.
			if (bv.ID == null || bv.ID.Length == 0)
				bv.ID = this.column.Band.Layout.Name + "vd_" + this.column.Index + "_" + this.Count;
			// ensure that the ControlToValidate is the formitted name
			bv.ControlToValidate = this.column.Band.Layout.Grid.ID;
			int index = this.Add ( new ValidatorItem(bv.ID ) );
			// A validator is placed beside the grid only when it was really added and has no
			// parent yet, so the page never gets it twice.
			if (index != -1 && bv.Parent == null)
				this.column.Band.Layout.Grid.Parent.Controls.Add(bv);
			return index;
		}

		#endregion //Add

		#region Insert

		
		/// <summary>
		/// Inserts a validator item to the underlying collection.
		/// </summary>
		/// <param name="index">Index where the validator will be inserted.</param>
		/// <param name="item">ValidatorItem to insert.</param>
		public void Insert (int index,ValidatorItem item)
		{
			// Insert skips the duplicate check that Add performs.
			Track(item);
			base.Insert ( index, item );
		}
		#endregion //Insert


		#region Remove
		
		/// <summary>
		/// Removes a specified item from the collection.
		/// </summary>
		/// <param name="item">ValidatorItem to remove from the collection. </param>
		public void Remove (ValidatorItem item)
		{
			base.Remove ( item );
		}
		#endregion //Remove

		#region CopyTo
		
		/// <summary>
		/// Copies the elements of the collection into the specified array.
		/// </summary>
		/// <param name="items">Target array where the ValidatorItems in this collection should be copied.</param>
		/// <param name="index">Index where the copy operation should begin.</param>
		public void CopyTo (ValidatorItem[] items, int index)
		{
			base.CopyTo( items, index); 
		}
		#endregion //CopyTo

		#region Contains
		
		/// <summary>
		/// Checks whether the collection contains the specified item.
		/// </summary>
		/// <param name="item">ValidatorItem to dheck for its presence in the collection.</param>
		/// <returns><b>True</b> if the collection contains the specified item, otherwise <b>false</b>. </returns>
		public bool Contains (ValidatorItem item)
		{
			return base.Contains( item );
		}
		#endregion //Contains

		#region IndexOf
		
		/// <summary>
		/// Returns the index where a ValitatorItem is located in the underlying collection.
		/// </summary>
		/// <param name="item">ValidatorItem</param>
		/// <returns>
		/// The index value of the first occurence for a specified ValidatorItem within the collection. If there is no match found then it returns <b>-1</b>.
		/// </returns>
		public new int IndexOf (ValidatorItem item)
		{
			return base.IndexOf ( item );
		}
		#endregion //IndexOf

		#endregion Public Members

		#region Private Members

		#region ViewState

		/// <summary>
		/// Returns the internal ViewState object for the collection that implements <see cref="IStateManager"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					_viewState = new StateBag(false);
					if (_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}
		#endregion //ViewState

		#region Implementation of IStateManager Interface

		/// <summary>
		/// Notifies that the state should be tracked for the collection that implements <see cref="IStateManager"/>.
		/// </summary>
		protected virtual void TrackViewState()
		{
			_isTrackingViewState = true;

			foreach(ValidatorItem item in this)
			{
				((IStateManager)item).TrackViewState();
			}
		}

		/// <summary>
		/// Saves the changes that happen between the tracking of the state of the collection, as object array containing
		/// one entry for each item in the collection that implements <see cref="IStateManager"/>.
		/// </summary>
		/// <returns>A saved state object that was created by a previous call to the TrackViewState in the collection that implements <see cref="IStateManager"/> </returns>
		protected virtual object SaveViewState()
		{
			// An empty collection saves nothing; on load a null state leaves the collection as it
			// is.
			if ( this.Count == 0)
				return null;

			ArrayList states = new ArrayList(this.Count);

			for (int i = 0; i < this.Count; i++)
			{
				ValidatorItem item = (ValidatorItem)this[i];
				// Entries may be null for unchanged items; they keep their slot so positions match
				// on load.
				states.Add(((IStateManager)item).SaveViewState());
			}

			// Always true here because Count was above zero.
			if ( states.Count > 0 )
				return states;

			return null;
		}

		/// <summary>
		/// Initializes the <see cref="ValidatorsCollection"/> object to the specified state as an object array
		/// containing the saved states for each item in <see cref="ValidatorsCollection"/>
		/// </summary>
		/// <param name="savedState">The saved state of the <see cref="ValidatorsCollection"/>, as an array of objects.</param>
		protected virtual void LoadViewState( object savedState )
		{
			if (savedState == null)
				return;

			// Items are appended, not replaced, so loading into a non-empty collection keeps the
			// old items in front.
			ArrayList savedArray = (ArrayList)savedState;

			int savedCnt = savedArray.Count;

			for (int i = 0; i < savedCnt; i++)
			{
				//Load each child object

				ValidatorItem item = new ValidatorItem();
				
				//add it to the validator collection
				base.Add (item);
				// Tracking starts before loading so the loaded values are seen as changes and are
				// saved again on the next round trip.
				if (_isTrackingViewState)
					((IStateManager)item).TrackViewState();
				
				((IStateManager)item).LoadViewState (savedArray[i]);	
			}

		}

		#region IStateManager Members

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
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

		#endregion //Implementation of IStateManager Interface

		#endregion Private Members
		
		
	}
}
