using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Design;
namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// ValueListItemsCollection
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class ValueListItemsCollection : KeyedObjectCollectionBase, IStateManager, IEnumerable
	{
		/// <summary>
		/// Set by TrackViewState; items added after that are made to track by Add and Insert.
		/// </summary>
		private bool _isTrackingViewState;
        private ValueList valueList = null;

		// Our custom enumerator, which only returns ValueListItem elements when enumerated
		private class ValueListItemEnumerator : IEnumerator
		{
			private ValueListItemsCollection theValueListItems;
			private int location;

			public ValueListItemEnumerator( ValueListItemsCollection theValueListItems )
			{
				this.theValueListItems = theValueListItems;

				// Put the enumerator at the beginning of the list
				location = -1;
			}

			/// <summary>
			/// MoveNext
			/// </summary>
			public bool MoveNext()
			{
				// The count is read on every step, so the enumerator follows items added or
				// removed while it runs instead of failing.
				location ++;
				if( location >= theValueListItems.Count )
					return false;

				return true;
			}

			/// <summary>
			/// Current
			/// </summary>
			public object Current
			{
				get
				{
					if( location >= theValueListItems.Count )
						return null;
					return theValueListItems[ location ];
				}
			}

			/// <summary>
			/// Reset
			/// </summary>
			public void Reset()
			{
				location = -1;
			}
		}

		/// <summary>
		/// Enumerator
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new ValueListItemEnumerator( this );
		}

		/// <summary>
		/// ValueListItemsCollection
		/// </summary>
		public ValueListItemsCollection () : base()
		{
		}
		
		/// <summary>
		/// IsReadOnly - Always returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This indexer allows a caller to access an item from the collection
		/// at a certain location.
		/// </summary>
		public ValueListItem this[int index]
		{
			get
			{
				// An index out of range returns null instead of throwing.
				if ( index >= Count || index < 0 )
					return null;

				return ( ValueListItem ) List[index];
			}
		}

		/// <summary>
		/// ValueList
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ValueList ValueList
		{
			get
			{
				return valueList;
			}
			set
			{
				valueList = value;
			}
		}


		/// <summary>
		/// Add
		/// </summary>
		public int Add(ValueListItem valueListItem)
		{
			Track( valueListItem );
			return ( InternalAdd( valueListItem ) );
		}

		/// <summary>
		/// Add new item
		/// </summary>
		public ValueListItem Add( object dataValue )
		{
			ValueListItem vli = new ValueListItem();
			vli.DataValue = dataValue;
			Add( vli );
			return (vli);
		}
		
		/// <summary>
		/// Add new item
		/// </summary>
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem vli = new ValueListItem();
			vli.DataValue = dataValue;
			vli.DisplayText = displayText;
			Add( vli );
			return (vli);
		}
		
		/// <summary>
		/// Insert
		/// </summary>
		public void Insert(int index, object dataValue, string displayText)
		{
			ValueListItem vli = new ValueListItem();
			vli.DataValue = dataValue;
			vli.DisplayText = displayText;
			Insert( index, vli );
		}
		
		/// <summary>
		/// Insert
		/// </summary>
		public void Insert(int index, ValueListItem valueListItem)
		{
			Track( valueListItem );
      InternalInsert( index, valueListItem );
		}

		/// <summary>
		/// An item added after tracking began tracks too, with all its values dirty, so that the
		/// next SaveViewState keeps it.
		/// </summary>
		private void Track( ValueListItem valueListItem )
		{
			if ( !_isTrackingViewState || ((IStateManager)valueListItem).IsTrackingViewState )
				return;
			((IStateManager)valueListItem).TrackViewState();
			valueListItem.SetDirty();
		}

		/// <summary>
		/// Remove
		/// </summary>
		public void Remove( ValueListItem valueListItem )
		{
			InternalRemove( valueListItem );
		}


		/// <summary>
		/// RemoveAt
		/// </summary>
		new protected void RemoveAt( int index )
		{
			InternalRemoveAt( index );
		}

        /// <summary>
        /// Clear
        /// </summary>
		public void Clear()
		{
			InternalClear();
		}

		/// <summary>
		/// This method returns the index of the specified item within the collection
		/// </summary>
		internal int index( ValueListItem valueListItem )
		{
			return ( List.IndexOf( valueListItem ) );
		}


    bool System.Web.UI.IStateManager.IsTrackingViewState {
      get {
        return(_isTrackingViewState);
      }
    }


		void System.Web.UI.IStateManager.LoadViewState(object savedState) 
		{
      if ( savedState == null ) return;

			ArrayList state = (ArrayList)savedState;
			// Each entry is the saved state of one item, in order.
			int count = state.Count;

			// existing items keep their data and load their saved state by position
			for (int i = 0; i < count; i++)
			{
				ValueListItem valueListItem = this[i];
				if ( valueListItem == null )
				{
					valueListItem = new ValueListItem();

					// A new item must track before it loads, or the values it loads would not be saved
					// again on the next postback.
					if (_isTrackingViewState)
						((IStateManager)valueListItem).TrackViewState();

					// Added before loading, so the item is already in the collection while its state
					// loads.
					this.Add(valueListItem);
				}

				((IStateManager)valueListItem).LoadViewState(state[i]);
			}

			// the state holds an entry for every item there was, so items past them go
			while ( this.Count > count )
				this.RemoveAt( this.Count - 1 );
		}


		void System.Web.UI.IStateManager.TrackViewState() 
		{
		  _isTrackingViewState = true;
			foreach ( ValueListItem valueListItem in InnerList )
			{
				((IStateManager) valueListItem).TrackViewState();
			}
		}

        
    object System.Web.UI.IStateManager.SaveViewState() 
		{
			if ( Count == 0 )
				return (null);

			ArrayList valueListItemsState = new ArrayList(Count);

			bool anyItemState = false;
			for (int i = 0; i < Count; i++)
			{
				ValueListItem valueListItem = (ValueListItem)List[i];
				object valueListItemState = ((IStateManager)valueListItem).SaveViewState();

				if (valueListItemState != null)
					anyItemState = true;

				// Null entries are kept so that each position still matches an item; for example,
				// three items where only the second changed save [null, state, null].
				valueListItemsState.Add(valueListItemState);
			}

			if ( valueListItemsState.Count > 0 )
			{
				// When no item had anything to save, null is returned instead of an array of
				// nulls.
				if ( anyItemState )
					return (valueListItemsState);
			} 

			return (null);
		}
	}
}
