/*
 * Checks the argument rules of the recurrence event args. Deletion args need an occurrence or
 * variance of a series and give that series' recurrence. Only members of a series count as
 * existing recurrences. Validation refuses a null recurrence. Series builds the daily series each
 * test uses.
 */
using System;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Tests
{
	public class RecurringEventArgsTests
	{
		[Fact]
		public void BeforeDeletedRefusesAnAppointmentOfNoSeriesAndGivesTheRecurrenceOfAnOccurrence( )
		{
			Appointment plain = new Appointment( DateTime.Today, DateTime.Today.AddHours( 1 ) );

			// A plain appointment has no root, so building the deletion args throws exactly
			// Exception, which Assert.Throws requires, with the message checked word for word.
			Exception error = Assert.Throws<Exception>( ( ) => new BeforeRecurringAppointmentDeletedEventArgs( plain, RecurrenceEditType.Occurrence ) );
			Assert.Equal( "The appointment must be an occurrence or a variance of a recurring appointment.", error.Message );
			// Null is refused the same way, whatever the edit type.
			Assert.Throws<Exception>( ( ) => new BeforeRecurringAppointmentDeletedEventArgs( null, RecurrenceEditType.Series ) );

			Appointment root = Series.Add( new UltraCalendarInfo( ) );
			// Series.On reads today's day through GetDay with create true, so the day is made if
			// it doesn't exist yet.
			BeforeRecurringAppointmentDeletedEventArgs args = new BeforeRecurringAppointmentDeletedEventArgs( Series.On( root, DateTime.Today ), RecurrenceEditType.Series );

			// The args give the root's own recurrence object, not an equal one.
			Assert.Same( root.Recurrence, args.Recurrence );
		}

		[Fact]
		public void RecurrenceExistsForTheRootAndAnOccurrenceOfASeriesOnly( )
		{
			Appointment root = Series.Add( new UltraCalendarInfo( ) );

			// A zero-length appointment with no recurrence isn't an existing recurrence.
			Assert.False( new DisplayAppointmentRecurrenceDialogEventArgs( new Appointment( DateTime.Today, DateTime.Today ) ).IsExistingRecurrence );
			Assert.True( new DisplayAppointmentRecurrenceDialogEventArgs( root ).IsExistingRecurrence );
			// Tomorrow's occurrence counts as well, since its root is the series.
			Assert.True( new DisplayAppointmentRecurrenceDialogEventArgs( Series.On( root, DateTime.Today.AddDays( 1 ) ) ).IsExistingRecurrence );
		}

		[Fact]
		public void ValidatingRefusesANullRecurrence( )
		{
			Assert.Throws<ArgumentNullException>( ( ) => new ValidateAppointmentRecurrenceEventArgs( null, new AppointmentRecurrence( ) ) );
		}
	}
}
