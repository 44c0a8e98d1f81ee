// Stand-in for the maker's Infragistics.Shared assembly, which cannot be had: written from what this project calls.

using System.Collections;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of a collection of sub objects: a list that derived collections fill through the protected members.
	/// </summary>
	public abstract class SubObjectsCollectionBase : IEnumerable
	{
		#region Private Vars

		private ArrayList list;
		private object tag;

		#endregion // Private Vars

		#region Properties

		/// <summary>
		/// Gets the capacity the list is created with.
		/// </summary>
		protected virtual int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// Gets the list that holds the items.
		/// </summary>
		protected IList List
		{
			get
			{
				if ( null == this.list )
					this.list = new ArrayList( this.InitialCapacity );

				return this.list;
			}
		}

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public virtual int Count
		{
			get { return this.List.Count; }
		}

		/// <summary>
		/// Gets or sets all the items as an object array.
		/// </summary>
		public virtual object[] All
		{
			get
			{
				object[] items = new object[ this.List.Count ];
				this.List.CopyTo( items, 0 );
				return items;
			}
			set
			{
				this.InternalClear( );

				foreach ( object item in value )
					this.InternalAdd( item );
			}
		}

		/// <summary>
		/// Returns true if the collection is read-only.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets an object that the user keeps with the collection.
		/// </summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		protected object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// Adds an item to the list.
		/// </summary>
		protected void InternalAdd( object item )
		{
			this.List.Add( item );
		}

		/// <summary>
		/// Removes an item from the list.
		/// </summary>
		protected void InternalRemove( object item )
		{
			this.List.Remove( item );
		}

		/// <summary>
		/// Removes every item from the list.
		/// </summary>
		protected void InternalClear( )
		{
			this.List.Clear( );
		}

		/// <summary>
		/// Returns true if the item is in the collection.
		/// </summary>
		public bool Contains( object item )
		{
			return this.List.Contains( item );
		}

		/// <summary>
		/// Returns the index of the item in the collection, or -1.
		/// </summary>
		public virtual int IndexOf( object item )
		{
			return this.List.IndexOf( item );
		}

		/// <summary>
		/// Adds the <see cref="Tag"/>, if any, to the serialized data.
		/// </summary>
		protected void SerializeTag( SerializationInfo info )
		{
			if ( null != this.tag )
				info.AddValue( "Tag", this.tag );
		}

		/// <summary>
		/// Reads the <see cref="Tag"/> back from its serialized entry.
		/// </summary>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tag = entry.Value;
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			return this.List.GetEnumerator( );
		}

		#endregion // Methods
	}
}
