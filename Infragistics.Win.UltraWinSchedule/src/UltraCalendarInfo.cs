#region Using directives

using System;
using System.Collections.Generic;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The calendar that the schedule's views show: its owners, appointments and days.
	/// </summary>
	public class UltraCalendarInfo
	{
		#region Private Vars

		private AppointmentsCollection				appointments;
		private List<Owner>							owners = new List<Owner>( );
		private SelectedAppointmentsCollection		selectedAppointments = new SelectedAppointmentsCollection( );
		private Dictionary<DateTime, Day>			days = new Dictionary<DateTime, Day>( );
		private AppointmentsDataBinding				dataBindingsForAppointments = new AppointmentsDataBinding( );

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new, empty <see cref="UltraCalendarInfo"/> instance.
		/// </summary>
		public UltraCalendarInfo( )
		{
			this.appointments = new AppointmentsCollection( this );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the appointments of the calendar: plain appointments, roots of recurring series and variances.
		/// </summary>
		public AppointmentsCollection Appointments
		{
			get { return this.appointments; }
		}

		/// <summary>
		/// Gets the owners of the calendar.
		/// </summary>
		public List<Owner> Owners
		{
			get { return this.owners; }
		}

		/// <summary>
		/// Gets the appointments that are selected in the views.
		/// </summary>
		public SelectedAppointmentsCollection SelectedAppointments
		{
			get { return this.selectedAppointments; }
		}

		/// <summary>
		/// Gets the data binding of the appointments.
		/// </summary>
		public AppointmentsDataBinding DataBindingsForAppointments
		{
			get { return this.dataBindingsForAppointments; }
		}

		// The calendar is bound to no data source, so it never fills its collections from one.
		//
		internal bool IsPopulatingCollectionFromDataSource
		{
			get { return false; }
		}

		#endregion // Properties

		#region GetDay

		/// <summary>
		/// Returns the day of the date, made when it doesn't exist yet and <paramref name="create"/> is true, else null.
		/// </summary>
		public Day GetDay( DateTime date, bool create )
		{
			Day day;
			if ( ! this.days.TryGetValue( date.Date, out day ) && create )
			{
				day = new Day( this, date.Date );
				this.days.Add( date.Date, day );
			}

			return day;
		}

		#endregion // GetDay
	}

	/// <summary>
	/// The binding of the calendar's appointments to a data source. The calendar is bound to none, so it never
	/// synchronizes with one.
	/// </summary>
	public class AppointmentsDataBinding
	{
		/// <summary>
		/// Gets whether the appointments are being synchronized with the data source.
		/// </summary>
		public bool IsSynchronizingWithDataSource
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether a change of the data source's list is being handled.
		/// </summary>
		public bool IsInOnBindingListChanged
		{
			get { return false; }
		}
	}
}
