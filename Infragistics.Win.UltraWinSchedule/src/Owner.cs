#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A person or resource that appointments belong to.
	/// </summary>
	[ Serializable() ]
	public class Owner
	{
		private string name;
		/// <summary>
		/// Starts false, so a new owner's appointments can be dragged.
		/// </summary>
		private bool locked;

		/// <summary>
		/// Initializes a new <see cref="Owner"/> instance.
		/// </summary>
		/// <param name="name">The name of the owner.</param>
		public Owner( string name )
		{
			this.name = name;
		}

		/// <summary>
		/// Gets the name of the owner.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets or sets whether the owner's appointments are locked: none can be dragged from or to it.
		/// </summary>
		public bool Locked
		{
			get { return this.locked; }
			set { this.locked = value; }
		}
	}
}
