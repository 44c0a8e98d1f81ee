// Stand-in for the maker's Infragistics.Shared assembly, which cannot be had: written from what this project calls.

using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of an enumerator over the items of the collection handed to its constructor.
	/// </summary>
	public abstract class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private IEnumerator enumerator;

		/// <summary>
		/// Creates an enumerator over the items of the collection.
		/// </summary>
		protected DisposableObjectEnumeratorBase( IEnumerable collection )
		{
			this.enumerator = collection.GetEnumerator( );
		}

		object IEnumerator.Current
		{
			get { return this.enumerator.Current; }
		}

		/// <summary>
		/// Moves to the next item; returns false past the last one.
		/// </summary>
		public bool MoveNext( )
		{
			return this.enumerator.MoveNext( );
		}

		/// <summary>
		/// Moves back before the first item.
		/// </summary>
		public void Reset( )
		{
			this.enumerator.Reset( );
		}

		/// <summary>
		/// Releases the enumerator of the collection.
		/// </summary>
		public void Dispose( )
		{
			IDisposable disposable = this.enumerator as IDisposable;

			if ( null != disposable )
				disposable.Dispose( );
		}
	}
}
