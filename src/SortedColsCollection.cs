using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A collection of <see cref="UltraGridColumn"/> objects representing columns a band is sorted on.
	/// </summary>
	/// <seealso cref="ColumnsCollection"/>
	[ PersistenceMode( PersistenceMode.InnerProperty ), Serializable() ]
	public class SortedColsCollection : ColumnsCollection, IStateManager
	{
        #region Members

        /// <summary>
        /// Reported through IStateManager.IsTrackingViewState and set once TrackViewState runs;
        /// nothing in this class clears it again.
        /// </summary>
        private bool _isTrackingViewState = false;

        /// <summary>
        /// Column indexes as strings, held between LoadViewState and RestoreFromStrings; null when
        /// nothing is waiting to be restored.
        /// </summary>
        private ArrayList serStrings = null;

        /// <summary>
        /// Always true in the code shown, so SaveViewState always builds the index list.
        /// </summary>
        private bool _saveAll = true;

        #endregion //Members

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedColsCollection"/> class.
		/// </summary>
		public SortedColsCollection(  ) : base(  )
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		/// <summary>
		/// Adds an object to the end of the list.
		/// </summary>
		/// <param Name="webGridColumn">The <see cref="UltraGridColumn"/> to sort by.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>non-group by columns will always be added to the end of the sorted list.</p>
		/// <seealso cref="Insert"/>
		/// </remarks>
		public override int Add( UltraGridColumn webGridColumn )
		{
			// don't add the same group by column twice
			//
			if ( webGridColumn.IsGroupByColumn && 
				this.IndexOf( webGridColumn ) != -1 )
				return -1;
			
			// regular columns are sorted rather than grouped, so a new regular column will replace 
			// the previous sorted column if the band's headerclickaction is sortsingle
			//
			if ( !webGridColumn.IsGroupByColumn && this.Band != null && base.Count > 0 )
			{
				// An explicit SortSingle on the band wins; NotSet falls back to the layout's
				// HeaderClickActionDefault.
				if ( (this.Band.HeaderClickAction == HeaderClickAction.SortSingle) 
					|| (this.Band.HeaderClickAction == HeaderClickAction.NotSet
						&& this.Band.Layout.HeaderClickActionDefault == HeaderClickAction.SortSingle) )
				{
					// remove any regular columns from the sortedcollection
					//
					while ( this.Count > 0 
						&& !this[this.Count - 1].IsGroupByColumn)
					{
						// Group-by columns are kept at the front, so trimming from the end removes
						// only regular columns and stops at the first group-by one.
						this.RemoveAt( this.Count - 1 ); // remove the last column, which is guaranteed to be one regular column
					}
				}
			}
			
			// Only group-by columns are checked for duplicates above, so a regular column already
			// present can be added a second time here.
			int index = InternalAdd(webGridColumn);
			// Without a band the column is added but its primary collection is left unset.
			if (this.Band != null)
				webGridColumn.setPrimaryCollection(this.Band.Columns);
			return index;
		}

		/// <summary>
		/// Adds an object to the end of the list.
		/// </summary>
		/// <param Name="webGridColumn">The <see cref="UltraGridColumn"/> to sort by.</param>
		/// <param name="performSort">specifies whether to perform the sort, default is true.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b>non-group by columns will always be added to the end of the sorted list.</p>
		/// <seealso cref="Insert"/>
		/// </remarks>
		public int Add( UltraGridColumn webGridColumn, bool performSort )
		{
			// Returns -1 when a group-by column is already in the list; in that case no regroup is
			// requested.
			int i = Add( webGridColumn );
			if ( i != -1 
				&& this.Band != null 
				&& this.Band.Layout != null 
				&& performSort )
			{
				// Only raises a flag; the regrouping itself happens later, when the grid acts on
				// it.
				this.Band.Layout.Grid.needPerformGroupRows = true;
			}
			return i;
		}

		/// <summary>
		/// Adds an object at the specified position.  For sorted column collections, the default behavior is to add the column in the proper sorted column position.  If you wish to add regular (non-group by) column to the front of sorted list, call Insert with an index of 0.
		/// </summary>
		/// <param name="index">The indexed position of the object.</param>
		/// <param Name="webGridColumn">The <see cref="UltraGridColumn"/> to sort by.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		public override void Insert( int index, UltraGridColumn webGridColumn )
		{
			// ignore dups
			//
			if ( this.index( webGridColumn ) != -1 )
				return;

			// Without a band, the SortSingle trimming and the primary-collection link are both
			// skipped, and only the placement rules below apply.
			if ( this.Band != null )
			{
			
				// regular columns are sorted rather than grouped, so a new regular column will replace 
				// the previous sorted column if the band's headerclickaction is sortsingle
				//
				if ( !webGridColumn.IsGroupByColumn && base.Count > 0 )
				{
					// Same single-sort rule as in Add: a new regular column replaces the regular
					// columns already at the end of the list.
					if ( (this.Band.HeaderClickAction == HeaderClickAction.SortSingle) 
						|| (this.Band.HeaderClickAction == HeaderClickAction.NotSet
						&& this.Band.Layout.HeaderClickActionDefault == HeaderClickAction.SortSingle) )
					{
						// remove any regular columns from the sortedcollection
						//
						while ( this.Count > 0 
							&& !this[this.Count - 1].IsGroupByColumn)
						{
							this.RemoveAt( this.Count - 1 ); // remove the last column, which is guaranteed to be one regular column
						}
					}
				}

				// set the primary collection 
				webGridColumn.setPrimaryCollection( this.Band.Columns );
			}

			// determine where to insert the column, group by columns are always to the front,
			// SortedColumnsCollection can only insert or add at index 0 or upwards.
			//
			int groupIndex = -1;

			// find the end of the group by columns
			//
			while( this.Count > 0 && 
				groupIndex < this.Count - 1 
				&& this[groupIndex + 1].IsGroupByColumn )
				groupIndex++;

			// apply our little insertion rules
			//
			if ( ( webGridColumn.IsGroupByColumn && index > groupIndex + 1 ) 
				||
				( !webGridColumn.IsGroupByColumn && index < groupIndex + 1 ) )
				InternalInsert( groupIndex + 1, webGridColumn );
			else
				InternalInsert( index, webGridColumn );
		}

		/// <summary>
		/// Adds an object at the specified position.  For sorted column collections, the default behavior is to add the column in the proper sorted column position.  If you wish to add regular (non-group by) column to the front of sorted list, call Insert with an index of 0.
		/// </summary>
		/// <param name="index">The indexed position of the object.</param>
		/// <param Name="webGridColumn">The <see cref="UltraGridColumn"/> to sort by.</param>
		/// <param name="performSort">specifies whether to perform the sort, default is true.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		public void Insert( int index, UltraGridColumn webGridColumn,  bool performSort )
		{
			// if it's already in the collection get out of Dodge
			//
			if ( this.index( webGridColumn ) != -1 )
				return;

			// Insert ignores duplicates, so the check above keeps a duplicate from setting the
			// regroup flag.
			this.Insert( index, webGridColumn );

			if ( this.Band != null 
				&& this.Band.Layout != null 
				&& performSort )
			{
				// Unlike Add(column, performSort), this sets the flag without checking whether
				// anything was inserted.
				this.Band.Layout.Grid.needPerformGroupRows = true;
			}
		}

		/// <summary>
		/// Removes the first occurrence of a specific object.  For sorted column collections, you can now call Remove() with a <see cref="UltraGridColumn"/> for remove rather than performing two step remove, i.e., RemoveAt(IndexOf(column)).
		/// </summary>
		/// <param Name="webGridColumn">The object to remove.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		public override void Remove( UltraGridColumn webGridColumn )
		{
			// Never sets the regroup flag; use the performSort overload when the grouping must be
			// rebuilt.
			InternalRemove( webGridColumn );
		}

		/// <summary>
		/// Removes the first occurrence of a specific object.  For sorted column collections, you can now call Remove() with a <see cref="UltraGridColumn"/> for remove rather than performing two step remove, i.e., RemoveAt(IndexOf(column)).
		/// </summary>
		/// <param Name="webGridColumn">The object to remove.</param>
		/// <param name="performSort">specifies whether to perform the sort, default is true.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		public void Remove( UltraGridColumn webGridColumn,  bool performSort )
		{
			// The flag below is set even if the column was not in the list.
			InternalRemove( webGridColumn );

			if ( this.Band != null 
				&& this.Band.Layout != null 
				&& performSort )
			{
				this.Band.Layout.Grid.needPerformGroupRows = true;
			}
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="index">The indexed position to remove the object.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		public override void RemoveAt( int index )
		{
			// An index out of range is ignored silently, so the trimming loops in Add and Insert
			// can call this freely.
			if ( index < this.List.Count && index >= 0 )
				InternalRemoveAt( index );
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="index">The indexed position to remove the object.</param>
        /// <param name="performSort">specifies whether to perform the sort, default is true.</param>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="RemoveAt"/>
		/// <seealso cref="Clear"/>
		protected void RemoveAt( int index, bool performSort )
		{
            // Out-of-range index returns before the regroup flag is touched.
            if ( index >= this.List.Count || index < 0 )
                return;

            InternalRemoveAt( index );

            if ( this.Band != null 
                && this.Band.Layout != null 
                && performSort )
            {
				this.Band.Layout.Grid.needPerformGroupRows = true;
			}
		}

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public override void Clear() 
		{ 
            // Leaves the regroup flag alone, as Remove does.
            InternalClear();
        }

		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		/// <param name="performSort">specifies whether to perform the sort, default is true.</param>
		public void Clear( bool performSort ) 
		{ 
            InternalClear();

            if ( this.Band != null 
                && this.Band.Layout != null 
                && performSort )
            {
				this.Band.Layout.Grid.needPerformGroupRows = true;
			}
		}

		#endregion //Base Class Overrides

        #region Methods

        /// <summary>
        /// Turns the saved column indexes back into columns of this band. For example, "2" restores
        /// Band.Columns[2]. The list is used once and then dropped.
        /// </summary>
        internal void RestoreFromStrings()
        {
            if ( this.serStrings == null ) return;
            
            for(int i=0; i<(serStrings.Count); i++)
            {
                // Needs Band to be set and every entry to parse as an int. A null column is
                // skipped. Each restored column passes through Add, so the SortSingle trimming
                // applies again.
                UltraGridColumn c = this.Band.Columns[int.Parse((String) serStrings[i])];
                if(c != null)
                    this.Add(c);
            }

            serStrings.Clear();
            serStrings = null;
        }
		#endregion //Methods

        
        #region IStateManager Interface Implementation

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return _isTrackingViewState;
            }
        }

        void IStateManager.LoadViewState( object savedState )
        {
            if ( savedState == null )
                return;

			ArrayList _arList = ( ArrayList )savedState;
            // An empty saved list leaves the current columns in place.
            if ( _arList.Count > 0 )
                this.Clear( );

			// Columns are not rebuilt here; they are added only when RestoreFromStrings runs.
			serStrings = _arList;
		}		
        void IStateManager.TrackViewState( )
        {
            _isTrackingViewState = true;

            // Turns on tracking for each column already in the list. Columns added later are not
            // switched on here.
            foreach( UltraGridColumn _UltraGridColumn in base.InnerList )
                ( ( IStateManager )_UltraGridColumn ).TrackViewState( );
        }
		
        object IStateManager.SaveViewState( )
        {
            // An empty list saves as null. LoadViewState then returns early, so the columns
            // already present are kept.
            if ( _saveAll )
            {
                if ( this.InnerList.Count == 0 )
                    return null;

                ArrayList _arList = new ArrayList( this.Count );

                for ( int i = 0; i < this.Count; i++ )
                {
                    // Stores each column's position in Band.Columns, the same index that
                    // RestoreFromStrings reads back. This requires Band to be set.
                    _arList.Add ( (this.Band.Columns.IndexOf( this[i] )).ToString( ) );
                }
                
                if ( _arList.Count > 0 )
                    return _arList;
            }
            
            return null;
        }	
			
		#endregion
	}
}
