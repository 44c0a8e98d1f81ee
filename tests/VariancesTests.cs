/*
 * Checks how a recurring appointment's occurrences and its variances behave, through the Series
 * helper, which adds a root recurring appointment to a calendar and returns its occurrence on a
 * given date. The facts turn occurrences into variances, either with MakeVarianceHelper or by
 * adding them to the root's Variances. They then check lookup by original start, how variances are
 * undone, removed and cleared, a recurrence with no calendar, and a binary-serialization round
 * trip. The facts share only the Tomorrow date; the rest set up their own calendar or appointment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Tests
{
	public class VariancesTests
	{
		/// <summary>
		/// Computed once when the class loads, so every fact that uses it sees the same day.
		/// </summary>
		private static readonly DateTime Tomorrow = DateTime.Today.AddDays( 1 );

		[Fact]
		public void ASeriesShowsTheSameOccurrenceOnEachDayOfItsRuleUntilTheRootChanges( )
		{
			Appointment root = Series.Add( new UltraCalendarInfo( ) );
			root.Owner = new Owner( "Ann" );
			// With an interval of 2, the asserts below expect an occurrence two days ahead, but
			// none tomorrow and none two days back.
			root.Recurrence.PatternInterval = 2;
			DateTime date = DateTime.Today.AddDays( 2 );

			Appointment occurrence = Series.On( root, date );

			Assert.Equal( date.AddHours( 9 ), occurrence.StartDateTime );
			Assert.Equal( date.AddHours( 10 ), occurrence.EndDateTime );
			Assert.Equal( date.AddHours( 9 ), occurrence.OriginalStartDateTime );
			Assert.Equal( "Stand-up", occurrence.Subject );
			Assert.Same( root.Owner, occurrence.Owner );
			// A second lookup must return the same object, not a new occurrence with equal values.
			Assert.Same( occurrence, Series.On( root, date ) );
			Assert.Null( Series.On( root, Tomorrow ) );
			Assert.Null( Series.On( root, DateTime.Today.AddDays( -2 ) ) );

			// Editing the root has to show on an occurrence that is not a variance.
			root.Subject = "Review";
			Assert.Equal( "Review", Series.On( root, date ).Subject );
		}

		[Fact]
		public void AVarianceIsInTheCalendarAndTheVariancesOfItsSeriesAndShowsInPlaceOfItsOccurrence( )
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo( );
			Appointment root = Series.Add( calendar );
			Appointment variance = Series.On( root, Tomorrow );

			// Changing one property through the helper is enough to make the occurrence a variance
			// and to add it to the calendar.
			variance.MakeVarianceHelper( AppointmentPropIds.StartDateTime );

			VariancesCollection variances = root.Variances;
			List<Appointment> enumerated = new List<Appointment>( );
			foreach ( Appointment appointment in variances )
				enumerated.Add( appointment );

			Assert.True( variance.IsVariance );
			Assert.True( calendar.Appointments.Contains( variance ) );
			Assert.Equal( 1, variances.Count );
			Assert.Same( variance, variances[ 0 ] );
			// The indexer also takes a date, matched against the variance's original start.
			Assert.Same( variance, variances[ Tomorrow ] );
			Assert.Equal( 0, variances.IndexOf( variance ) );
			Assert.Equal( new object[] { variance }, variances.All );
			Assert.Equal( new Appointment[] { variance }, enumerated );
			// The day has one appointment, so the variance takes the occurrence's place instead of
			// being listed beside it.
			Assert.Single( calendar.GetDay( Tomorrow, true ).Appointments );
		}

		[Fact]
		public void AMovedVarianceIsFoundByItsOriginalStart( )
		{
			Appointment root = Series.Add( new UltraCalendarInfo( ) );
			Appointment variance = Series.On( root, Tomorrow );
			root.Variances.Add( variance );

			variance.StartDateTime = Tomorrow.AddHours( 15 );
			variance.EndDateTime = Tomorrow.AddHours( 16 );

			// After the move to 15:00, the variance is still found by its original 9:00 start,
			// given either as the day alone or as the exact time.
			Assert.Same( variance, root.Variances[ Tomorrow ] );
			Assert.Same( variance, root.Variances[ Tomorrow.AddHours( 9 ) ] );
			Assert.Same( variance, Series.On( root, Tomorrow ) );
		}

		[Fact]
		public void UndoRemoveAndClearBringTheOccurrencesBack( )
		{
			UltraCalendarInfo calendar = new UltraCalendarInfo( );
			Appointment root = Series.Add( calendar );
			DateTime later = Tomorrow.AddDays( 1 );

			Appointment undone = Series.On( root, Tomorrow );
			undone.MakeVarianceHelper( AppointmentPropIds.StartDateTime );
			undone.StartDateTime = Tomorrow.AddHours( 15 );
			// Undoing the variance drops it from the root's variances, and the occurrence returns
			// to its 9:00 start.
			undone.UndoVariance( );

			Assert.False( undone.IsVariance );
			Assert.Equal( 0, root.Variances.Count );
			Assert.Equal( Tomorrow.AddHours( 9 ), Series.On( root, Tomorrow ).StartDateTime );

			Appointment removed = Series.On( root, later );
			Appointment kept = Series.On( root, Tomorrow );
			root.Variances.Add( removed );
			root.Variances.Add( kept );
			// Removing a variance takes it out of the calendar, and its date falls back to a plain
			// occurrence; the kept variance stays found.
			root.Variances.Remove( removed );

			Assert.Same( kept, root.Variances[ kept.OriginalStartDateTime ] );
			Assert.False( calendar.Appointments.Contains( removed ) );
			Assert.False( Series.On( root, later ).IsVariance );

			root.Variances.Clear( );

			Assert.Equal( 0, root.Variances.Count );
			// After Clear, the root is the only appointment left in the calendar.
			Assert.Equal( new object[] { root }, calendar.Appointments.All );
			Assert.False( Series.On( root, Tomorrow ).IsVariance );
		}

		[Fact]
		public void TheVariancesOfARecurrenceOfNoCalendarAreEmptyAndRefuseChanges( )
		{
			// This recurrence belongs to no calendar, so its variances are empty, and Add, Remove
			// and Clear each throw.
			Appointment root = new Appointment( DateTime.Today, DateTime.Today.AddHours( 1 ) );
			root.Recurrence = new AppointmentRecurrence( );
			VariancesCollection variances = root.Variances;
			Appointment other = new Appointment( DateTime.Today, DateTime.Today );

			Assert.Equal( 0, variances.Count );
			Assert.Equal( -1, variances.IndexOf( other ) );
			Assert.StartsWith( "Can't add an Appointment", Assert.Throws<Exception>( ( ) => variances.Add( other ) ).Message );
			Assert.StartsWith( "Can't remove an Appointment", Assert.Throws<Exception>( ( ) => variances.Remove( other ) ).Message );
			Assert.StartsWith( "Can't clear", Assert.Throws<Exception>( ( ) => variances.Clear( ) ).Message );
		}

		[Fact]
		public void SavedVariancesReadBackWithTheirRecurrence( )
		{
			Appointment root = Series.Add( new UltraCalendarInfo( ) );
			root.Variances.Add( Series.On( root, Tomorrow ) );
			root.Variances.Add( Series.On( root, Tomorrow.AddDays( 3 ) ) );

			BinaryFormatter formatter = new BinaryFormatter( );
			MemoryStream stream = new MemoryStream( );
			// The collection is serialized alone; the copy must still carry the recurrence Id and
			// both variances, in the order they were added.
			formatter.Serialize( stream, root.Variances );
			stream.Position = 0;
			VariancesCollection copy = (VariancesCollection)formatter.Deserialize( stream );

			Assert.Equal( root.Recurrence.Id, copy.AppointmentRecurrence.Id );
			Assert.Equal( 2, copy.All.Length );
			Assert.Equal( Tomorrow.AddHours( 9 ), ( (Appointment)copy.All[ 0 ] ).OriginalStartDateTime );
			Assert.Equal( Tomorrow.AddDays( 3 ).AddHours( 9 ), ( (Appointment)copy.All[ 1 ] ).OriginalStartDateTime );
		}
	}
}
