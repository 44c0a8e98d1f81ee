using System;
using Infragistics.Win.UltraWinSchedule;

namespace Tests
{
	// Builds the recurring appointments that the tests share.
	//
	internal static class Series
	{
		// A daily series of an hour from 9:00 today, in the calendar.
		//
		internal static Appointment Add( UltraCalendarInfo calendar )
		{
			Appointment root = new Appointment( DateTime.Today.AddHours( 9 ), DateTime.Today.AddHours( 10 ) );
			root.Subject = "Stand-up";
			root.Recurrence = new AppointmentRecurrence( );
			calendar.Appointments.Add( root );
			return root;
		}

		// The one appointment that the calendar shows of the series on the date.
		//
		internal static Appointment On( Appointment root, DateTime date )
		{
			Appointment found = null;

			foreach ( Appointment appointment in root.CalendarInfo.GetDay( date, true ).Appointments )
			{
				// Only appointments of this series count, so other appointments on the same day
				// are passed over.
				if ( appointment.RecurringAppointmentRoot == root )
				{
					// This throws rather than keeping the first, so a variance shown beside the
					// occurrence it replaces fails the test.
					if ( null != found )
						throw new InvalidOperationException( "The series shows twice on " + date );

					found = appointment;
				}
			}

			// Null when the series has nothing on the date, such as the skipped days of an
			// interval of 2.
			return found;
		}
	}
}
