#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A day of the calendar.
	/// </summary>
	public class Day
	{
		private UltraCalendarInfo	calendarInfo;
		private DateTime			date;
		private bool				enabled = true;

		internal Day( UltraCalendarInfo calendarInfo, DateTime date )
		{
			this.calendarInfo	= calendarInfo;
			this.date			= date;
		}

		/// <summary>
		/// Gets the date of the day.
		/// </summary>
		public DateTime Date
		{
			get { return this.date; }
		}

		/// <summary>
		/// Gets or sets whether appointments can be dropped on the day.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>
		/// Gets the appointments that start on the day or run into it: the calendar's appointments, with the
		/// root of each recurring series replaced by its occurrence on the day, if any.
		/// </summary>
		public AppointmentsSubsetCollection Appointments
		{
			get
			{
				AppointmentsSubsetCollection appointments = new AppointmentsSubsetCollection( );
				// To be listed, an appointment must start before the next midnight and either
				// start on or after this midnight or end after it. One that ends exactly at this
				// midnight is left out.
				DateTime nextDate = this.date.AddDays( 1 );

				foreach ( Appointment appointment in this.calendarInfo.Appointments )
				{
					// A recurring root is listed only through its occurrence for this day. When
					// the rule gives no occurrence, or a variance stands for it, the root adds
					// nothing here.
					Appointment shown = null == appointment.Recurrence ? appointment : appointment.Recurrence.GetOccurrence( this.date );

					if ( null != shown && shown.StartDateTime < nextDate && ( shown.StartDateTime >= this.date || shown.EndDateTime > this.date ) )
						appointments.InternalList.Add( shown );
				}

				return appointments;
			}
		}
	}
}
