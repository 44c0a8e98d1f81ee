#region Using directives

using System;
using System.Collections;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The appointments of an <see cref="UltraCalendarInfo"/>.
	/// </summary>
	public class AppointmentsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		#region Private Vars

		private UltraCalendarInfo	calendarInfo;
		/// <summary>
		/// Never reset. Each notify and each cache update adds one.
		/// </summary>
		private int					version;

		#endregion // Private Vars

		#region Constructor

		internal AppointmentsCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		#endregion // Constructor

		/// <summary>
		/// Occurs when the appointments or one of them changed.
		/// </summary>
		internal event EventHandler Changed;

		#region Properties

		/// <summary>
		/// Returns the appointment at the specified index.
		/// </summary>
		public Appointment this[ int index ]
		{
			get { return (Appointment)this.GetItem( index ); }
		}

		// Moves on with each change that what is kept against it (the variances' lists) must see.
		//
		internal int Version
		{
			get { return this.version; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds an appointment to the calendar.
		/// </summary>
		public void Add( Appointment appointment )
		{
			this.Add( appointment, true );
		}

		internal void Add( Appointment appointment, bool notify )
		{
			// The calendar is set only after the list holds the appointment. Until then IsVariance
			// is false.
			this.InternalAdd( appointment );
			appointment.InternalSetCalendarInfo( this.calendarInfo );

			if ( notify )
				this.InternalNotifyPropChange( PropertyIds.Appointment );
		}

		/// <summary>
		/// Adds the appointments to the calendar.
		/// </summary>
		public void AddRange( Appointment[] appointments )
		{
			// Adds without notifying and notifies once at the end, so Changed is raised once for
			// the whole range. An empty array still raises it.
			foreach ( Appointment appointment in appointments )
				this.Add( appointment, false );

			this.InternalNotifyPropChange( PropertyIds.Appointment );
		}

		/// <summary>
		/// Removes an appointment from the calendar.
		/// </summary>
		public void Remove( Appointment appointment )
		{
			this.RemoveHelper( appointment, true );
		}

		internal void RemoveHelper( Appointment appointment, bool notify )
		{
			this.InternalRemove( appointment );
			// Clearing the calendar sets IsRemoved, so GetOccurrence replaces a cached occurrence
			// that had become a variance and was removed.
			appointment.InternalSetCalendarInfo( null );

			if ( notify )
				this.InternalNotifyPropChange( PropertyIds.Appointment );
		}

		/// <summary>
		/// Returns true if this very appointment object is in the collection.
		/// </summary>
		public bool ContainsInstance( Appointment appointment )
		{
			return this.Contains( appointment );
		}

		internal void UpdateOptimizationCaches( Appointment appointment )
		{
			// Only moves the version on, so each variances list rebuilds on its next read. No
			// Changed event is raised.
			this.version++;
		}

		internal void InternalNotifyPropChange( PropertyIds propId )
		{
			// The version moves on before Changed is raised, so a handler that reads the variances
			// gets the rebuilt list.
			this.version++;

			if ( null != this.Changed )
				this.Changed( this, EventArgs.Empty );
		}

		#endregion // Methods
	}

	/// <summary>
	/// The appointments selected in the views of a calendar.
	/// </summary>
	public class SelectedAppointmentsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		internal SelectedAppointmentsCollection( )
		{
		}

		/// <summary>
		/// Selects an appointment.
		/// </summary>
		public void Add( Appointment appointment )
		{
			this.InternalAdd( appointment );
		}

		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void Clear( )
		{
			this.InternalClear( );
		}

		internal void ClearOtherCollections( )
		{
			// The calendar selects nothing but appointments: there is no other selection to clear.
		}
	}

	/// <summary>
	/// A read-only list of appointments.
	/// </summary>
	public class ReadOnlyAppointmentsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		internal ReadOnlyAppointmentsCollection( )
		{
		}

		/// <summary>
		/// Returns the appointment at the specified index.
		/// </summary>
		public Appointment this[ int index ]
		{
			get { return (Appointment)this.GetItem( index ); }
		}

		internal IList InternalList
		{
			get { return this.List; }
		}

		/// <summary>
		/// A copy of the selection as it is now; later changes to the selection don't show in it.
		/// </summary>
		internal static ReadOnlyAppointmentsCollection FromSelectedAppointmentsCollection( SelectedAppointmentsCollection selectedAppointments )
		{
			ReadOnlyAppointmentsCollection appointments = new ReadOnlyAppointmentsCollection( );

			foreach ( Appointment appointment in selectedAppointments )
				appointments.InternalList.Add( appointment );

			return appointments;
		}
	}

	/// <summary>
	/// The appointments of a <see cref="Day"/>.
	/// </summary>
	public class AppointmentsSubsetCollection : ReadOnlyAppointmentsCollection
	{
		internal AppointmentsSubsetCollection( )
		{
		}
	}
}
