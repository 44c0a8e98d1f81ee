using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;

namespace Example
{
	// A form with a timeline view of three owners and their appointments of today, one of them daily. Drag an
	// appointment to another time or owner, hold Ctrl to copy it; each drop prints where the appointments now are.
	//
	internal static class Program
	{
		[STAThread]
		private static void Main( )
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo( );
			calendar.Owners.Add( new Owner( "Ann" ) );
			calendar.Owners.Add( new Owner( "Bob" ) );
			calendar.Owners.Add( new Owner( "Carol" ) );

			AddAppointment( calendar, "Planning", 1, 2, calendar.Owners[ 0 ] );
			AddAppointment( calendar, "Design review", 3, 2, calendar.Owners[ 1 ] );
			AddAppointment( calendar, "Lunch", 6, 1, calendar.Owners[ 2 ] );
			AddAppointment( calendar, "Stand-up", 8, 1, calendar.Owners[ 0 ] ).Recurrence = new AppointmentRecurrence( );

			UltraTimelineView view = new UltraTimelineView( );
			view.Dock = DockStyle.Fill;
			view.CalendarInfo = calendar;
			view.AppointmentsDragDrop += delegate( object sender, AppointmentsDragDropEventArgs e )
			{
				foreach ( Appointment appointment in e.Appointments )
					Console.WriteLine( "{0}: {1:g} to {2:t}, {3}", appointment.Subject, appointment.StartDateTime, appointment.EndDateTime, appointment.Owner.Name );
			};

			Form form = new Form( );
			form.Text = "Timeline";
			form.ClientSize = new Size( 800, 240 );
			form.Controls.Add( view );
			Application.Run( form );
		}

		private static Appointment AddAppointment( UltraCalendarInfo calendar, string subject, int hour, int hours, Owner owner )
		{
			Appointment appointment = new Appointment( DateTime.Today.AddHours( hour ), DateTime.Today.AddHours( hour + hours ) );
			appointment.Subject = subject;
			appointment.Owner = owner;
			calendar.Appointments.Add( appointment );
			return appointment;
		}
	}
}
