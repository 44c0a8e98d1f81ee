/*
 * Drives a timeline view through its own mouse and key handlers to check dragging appointments. A
 * move keeps the grab offset and snaps to whole intervals. The dragging event fires once per phase
 * and the drop event once. Drag mode, locked owners and disabled days block a drop. Ctrl leaves a
 * copy behind, and canceling the Ending phase undoes moves, copies and variances. Each test builds
 * its own View, so nothing carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace Tests
{
	public class TimelineViewTests
	{
		/// <summary>
		/// Read once, so every expected time agrees with the times each View was built with.
		/// </summary>
		private static readonly DateTime Today = DateTime.Today;

		// A timeline view of Ann and Bob, Ann with a meeting from 1:00 to 2:00 today, driven through its own mouse
		// and key handlers; the columns are of an hour.
		//
		private sealed class View : UltraTimelineView
		{
			internal readonly Owner Ann = new Owner( "Ann" );
			internal readonly Owner Bob = new Owner( "Bob" );
			/// <summary>
			/// The meeting lasts an hour, so AssertAt's end check holds for it and for its copies.
			/// </summary>
			internal readonly Appointment Meeting = new Appointment( Today.AddHours( 1 ), Today.AddHours( 2 ) );
			/// <summary>
			/// Phases records each dragging event in order, and Drops keeps each drop's args so
			/// tests can read its appointments and copies.
			/// </summary>
			internal readonly List<AppointmentDragPhase> Phases = new List<AppointmentDragPhase>( );
			internal readonly List<AppointmentsDragDropEventArgs> Drops = new List<AppointmentsDragDropEventArgs>( );

			internal View( )
			{
				this.CalendarInfo = new UltraCalendarInfo( );
				this.CalendarInfo.Owners.Add( this.Ann );
				this.CalendarInfo.Owners.Add( this.Bob );
				this.Meeting.Owner = this.Ann;
				this.CalendarInfo.Appointments.Add( this.Meeting );
				this.Size = new Size( 800, 300 );
				this.AppointmentsDragging += delegate( object sender, AppointmentsDraggingEventArgs e ) { this.Phases.Add( e.Phase ); };
				this.AppointmentsDragDrop += delegate( object sender, AppointmentsDragDropEventArgs e ) { this.Drops.Add( e ); };
			}

			internal void Press( DateTime time, Owner owner ) { this.OnMouseDown( this.Mouse( time, owner ) ); }

			internal void MoveTo( DateTime time, Owner owner ) { this.OnMouseMove( this.Mouse( time, owner ) ); }

			internal void Release( DateTime time, Owner owner ) { this.OnMouseUp( this.Mouse( time, owner ) ); }

			internal void Ctrl( bool down )
			{
				if ( down )
					this.OnKeyDown( new KeyEventArgs( Keys.ControlKey | Keys.Control ) );
				else
					this.OnKeyUp( new KeyEventArgs( Keys.ControlKey ) );
			}

			internal void Drag( Appointment appointment, DateTime time, Owner owner )
			{
				// The press lands at the appointment's start on its current owner, so it grabs
				// that appointment before moving to the target.
				this.Press( appointment.StartDateTime, appointment.Owner );
				this.MoveTo( time, owner );
				this.Release( time, owner );
			}

			private MouseEventArgs Mouse( DateTime time, Owner owner )
			{
				// Points come from the view's own XFromDateTime and YFromOwner, so the tests don't
				// depend on sizes. The two extra pixels put the point just inside the column that
				// starts at the time.
				return new MouseEventArgs( MouseButtons.Left, 1, this.XFromDateTime( time ) + 2, this.YFromOwner( owner ), 0 );
			}
		}

		/// <summary>
		/// Every appointment these tests move lasts an hour, so the end is checked as start plus
		/// one.
		/// </summary>
		private static void AssertAt( Appointment appointment, int startHour, Owner owner )
		{
			Assert.Equal( Today.AddHours( startHour ), appointment.StartDateTime );
			Assert.Equal( Today.AddHours( startHour + 1 ), appointment.EndDateTime );
			Assert.Same( owner, appointment.Owner );
		}

		[Fact]
		public void DraggingLaterMovesByWholeIntervalsAndRaisesEachPhaseAndOneDrop( )
		{
			View view = new View( );

			// Grabbing at 1:30 and releasing at 3:30 shifts by two hours, so the 1:00 to 2:00
			// meeting lands at 3:00 to 4:00 rather than starting at 3:30.
			view.Press( Today.AddHours( 1.5 ), view.Ann );
			view.MoveTo( Today.AddHours( 3.5 ), view.Ann );
			view.Release( Today.AddHours( 3.5 ), view.Ann );

			AssertAt( view.Meeting, 3, view.Ann );
			Assert.Equal( new AppointmentDragPhase[] { AppointmentDragPhase.Beginning, AppointmentDragPhase.Moving, AppointmentDragPhase.Ending }, view.Phases.ToArray( ) );
			Assert.Single( view.Drops );
			// The single drop names the moved meeting as its first appointment.
			Assert.Same( view.Meeting, view.Drops[ 0 ].Appointments[ 0 ] );
		}

		[Fact]
		public void DroppingOnAnotherOwnerFollowsTheDragModeAndLocks( )
		{
			View across = new View( );
			// In the default mode, the meeting moves both in time and to Bob.
			across.Drag( across.Meeting, Today.AddHours( 4 ), across.Bob );
			AssertAt( across.Meeting, 4, across.Bob );

			View within = new View( );
			within.AppointmentDragMode = TimelineViewAppointmentDragMode.WithinOwner;
			// WithinOwner refuses the drop on Bob's row, so the time doesn't change either.
			within.Drag( within.Meeting, Today.AddHours( 4 ), within.Bob );
			AssertAt( within.Meeting, 1, within.Ann );

			View locked = new View( );
			// A locked target owner refuses the drop altogether.
			locked.Bob.Locked = true;
			locked.Drag( locked.Meeting, Today.AddHours( 4 ), locked.Bob );
			AssertAt( locked.Meeting, 1, locked.Ann );

			View notAllowed = new View( );
			notAllowed.AppointmentDragMode = TimelineViewAppointmentDragMode.NotAllowed;
			// NotAllowed stops even a drag within the same owner and raises no drop.
			notAllowed.Drag( notAllowed.Meeting, Today.AddHours( 4 ), notAllowed.Ann );
			AssertAt( notAllowed.Meeting, 1, notAllowed.Ann );
			Assert.Empty( notAllowed.Drops );
		}

		[Fact]
		public void ADayThatIsNotEnabledIsNotDroppedOn( )
		{
			View view = new View( );
			// With day-long columns, dropping on tomorrow targets a day that was disabled through
			// GetDay with create true.
			view.PrimaryInterval.TimeScaleResolution = TimeScaleResolution.TwentyFourHours;
			view.CalendarInfo.GetDay( Today.AddDays( 1 ), true ).Enabled = false;

			view.Drag( view.Meeting, Today.AddDays( 1 ), view.Ann );

			AssertAt( view.Meeting, 1, view.Ann );
		}

		[Fact]
		public void CancelingTheDragPutsTheAppointmentsBackWithTheirOwnerAndTakesAwayTheCopies( )
		{
			View view = new View( );
			// Canceling only the Ending phase lets the drag run, then undoes all of it at release.
			view.AppointmentsDragging += delegate( object sender, AppointmentsDraggingEventArgs e ) { e.Cancel = e.Phase == AppointmentDragPhase.Ending; };

			view.Press( view.Meeting.StartDateTime, view.Ann );
			// Ctrl goes down after the mouse, so the drag turns into a copy partway through.
			view.Ctrl( true );
			view.MoveTo( Today.AddHours( 5 ), view.Bob );
			view.Release( Today.AddHours( 5 ), view.Bob );

			AssertAt( view.Meeting, 1, view.Ann );
			Assert.Empty( view.Drops );
			// The copy that Ctrl made is taken out of the calendar again, leaving only the
			// meeting.
			Assert.Equal( new object[] { view.Meeting }, view.CalendarInfo.Appointments.All );
		}

		[Fact]
		public void CtrlLeavesACopyAtTheOriginalPlaceUntilItIsReleased( )
		{
			View view = new View( );

			view.Press( view.Meeting.StartDateTime, view.Ann );
			view.Ctrl( true );
			view.MoveTo( Today.AddHours( 3 ), view.Bob );
			view.Release( Today.AddHours( 3 ), view.Bob );

			// The copy stays at 1:00 with Ann while the meeting itself moves to 3:00 with Bob.
			Appointment copy = view.Drops[ 0 ].Copies[ 0 ];
			Assert.True( view.Drops[ 0 ].HasCopies );
			AssertAt( copy, 1, view.Ann );
			AssertAt( view.Meeting, 3, view.Bob );
			// The copy comes after the meeting in the calendar's list.
			Assert.Equal( new object[] { view.Meeting, copy }, view.CalendarInfo.Appointments.All );

			// The meeting now starts at 3:00 on Bob's row.
			view.Press( view.Meeting.StartDateTime, view.Bob );
			view.Ctrl( true );
			view.MoveTo( Today.AddHours( 5 ), view.Bob );
			// Letting go of Ctrl before the mouse makes this a plain move, so no second copy
			// remains.
			view.Ctrl( false );
			view.Release( Today.AddHours( 5 ), view.Bob );

			Assert.Equal( new object[] { view.Meeting, copy }, view.CalendarInfo.Appointments.All );
		}

		[Fact]
		public void DraggingAnOccurrenceMakesItAVarianceAndCancelingMakesItAnOccurrenceAgain( )
		{
			View view = new View( );
			// Merged grouping puts all owners in one row, so these drags pass a null owner.
			view.OwnerGroupingStyle = TimelineViewOwnerGroupingStyle.Merged;
			Appointment root = Series.Add( view.CalendarInfo );
			bool cancel = true;
			view.AppointmentsDragging += delegate( object sender, AppointmentsDraggingEventArgs e ) { e.Cancel = cancel && e.Phase == AppointmentDragPhase.Ending; };

			// Today's occurrence starts at 9:00. It is dragged to 10:00, and its Ending phase is
			// canceled.
			view.Drag( Series.On( root, Today ), Today.AddHours( 10 ), null );

			// Canceling takes away the variance the drag made and leaves an occurrence at 9:00.
			Assert.Equal( 0, root.Variances.Count );
			Assert.Equal( Today.AddHours( 9 ), Series.On( root, Today ).StartDateTime );
			Assert.False( Series.On( root, Today ).IsVariance );

			cancel = false;
			view.Drag( Series.On( root, Today ), Today.AddHours( 10 ), null );

			Appointment variance = Series.On( root, Today );
			Assert.True( variance.IsVariance );
			// The variance is found under its occurrence's date, Today, in the root's Variances.
			Assert.Same( variance, root.Variances[ Today ] );
			Assert.Equal( Today.AddHours( 10 ), variance.StartDateTime );
		}
	}
}
