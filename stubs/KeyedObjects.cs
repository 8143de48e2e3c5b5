// Stands in for the shared library: objects with a key, and the collections that hold them. Items
// remember the first collection they join (their primary collection); collections may have an owner.
// These types sit in the parent namespace Infragistics.WebUI because the grid files that derive from
// them (RowsCollection.cs, UltraGridRow.cs, UltraGridCell.cs, ValueList*.cs) import no shared namespace.
using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.WebUI
{
	/// <summary>
	/// An object that can be found in a collection by its key.
	/// </summary>
	public interface IKeyedObject
	{
		/// <summary>
		/// The key; may be null or empty.
		/// </summary>
		string Key { get; }
	}

	/// <summary>
	/// Base of the keyed items: a key and the collection the item belongs to.
	/// </summary>
	public abstract class KeyedObjectBase : IKeyedObject
	{
		private string key;
		private KeyedObjectCollectionBase primaryCollection;

		/// <summary>
		/// The key of the item.
		/// </summary>
		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The collection that owns the item: the first one it was added to, unless set otherwise.
		/// Other collections may hold the item too (a sorted or selected list) without owning it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyedObjectCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
			set { this.primaryCollection = value; }
		}

		/// <summary>
		/// Called after the item has been added to a collection.
		/// </summary>
		protected virtual void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
		}

		internal void NotifyAdded( KeyedObjectCollectionBase collection )
		{
			if ( this.primaryCollection == null )
				this.primaryCollection = collection;
			this.OnAddedToCollection( collection );
		}
	}

	/// <summary>
	/// Base of the keyed collections. Derived classes offer typed Add/Remove members built on the
	/// protected Internal* methods. The IList members serve page parsing and designers.
	/// </summary>
	public abstract class KeyedObjectCollectionBase : IList
	{
		private ArrayList list = new ArrayList();
		private object owner;

		/// <summary>
		/// The object the collection belongs to (a parent row for child rows), or null.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Sets the object the collection belongs to.
		/// </summary>
		public void SetOwner( object owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Number of items.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// True when the collection cannot be changed.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The items, as a list.
		/// </summary>
		protected IList List
		{
			get { return this.list; }
		}

		/// <summary>
		/// The items.
		/// </summary>
		protected ArrayList InnerList
		{
			get { return this.list; }
		}

		/// <summary>
		/// Position of the item, or -1.
		/// </summary>
		public int IndexOf( IKeyedObject item )
		{
			return this.list.IndexOf( item );
		}

		/// <summary>
		/// Position of the first item with the key (compared exactly), or -1.
		/// </summary>
		public int IndexOf( string key )
		{
			for ( int i = 0; i < this.list.Count; i++ )
			{
				if ( ((IKeyedObject)this.list[i]).Key == key )
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Enumerates the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		/// <summary>
		/// Appends the item; it takes this collection as its primary collection when it has none.
		/// Returns its position.
		/// </summary>
		protected int InternalAdd( KeyedObjectBase item )
		{
			int index = this.list.Add( item );
			item.NotifyAdded( this );
			return index;
		}

		/// <summary>
		/// Inserts the item at the position, as InternalAdd does.
		/// </summary>
		protected void InternalInsert( int index, KeyedObjectBase item )
		{
			this.list.Insert( index, item );
			item.NotifyAdded( this );
		}

		/// <summary>
		/// Removes the item if present. Its primary collection is left as it is.
		/// </summary>
		protected void InternalRemove( KeyedObjectBase item )
		{
			this.list.Remove( item );
		}

		/// <summary>
		/// Removes the item at the position.
		/// </summary>
		protected void InternalRemoveAt( int index )
		{
			this.list.RemoveAt( index );
		}

		/// <summary>
		/// Removes every item.
		/// </summary>
		protected void InternalClear()
		{
			this.list.Clear();
		}

		#region IList

		object IList.this[int index]
		{
			get { return this.list[index]; }
			set { this.list[index] = value; }
		}

		bool IList.IsFixedSize { get { return false; } }

		int IList.Add( object value ) { return this.InternalAdd( (KeyedObjectBase)value ); }

		void IList.Insert( int index, object value ) { this.InternalInsert( index, (KeyedObjectBase)value ); }

		void IList.Remove( object value ) { this.list.Remove( value ); }

		void IList.RemoveAt( int index ) { this.list.RemoveAt( index ); }

		void IList.Clear() { this.list.Clear(); }

		bool IList.Contains( object value ) { return this.list.Contains( value ); }

		int IList.IndexOf( object value ) { return this.list.IndexOf( value ); }

		void ICollection.CopyTo( Array array, int index ) { this.list.CopyTo( array, index ); }

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this.list.SyncRoot; } }

		#endregion IList
	}
}
