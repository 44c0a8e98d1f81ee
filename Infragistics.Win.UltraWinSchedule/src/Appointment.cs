#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An appointment of the calendar: a plain one, the root of a recurring series (it has a
	/// <see cref="Recurrence"/>), or an occurrence or variance of a series (it has a <see cref="RecurringAppointmentRoot"/>).
	/// </summary>
	[ Serializable() ]
	public class Appointment
	{
		#region Private Vars

		private DateTime			startDateTime;
		private DateTime			endDateTime;
		private DateTime			originalStartDateTime;
		private string				subject = string.Empty;
		private bool				allDayEvent;
		private Owner				owner;
		private AppointmentRecurrence recurrence;
		private Appointment			recurringAppointmentRoot;
		private bool				isRemoved;

		/// <summary>
		/// Not serialized: after deserialization the appointment has no calendar until a
		/// collection's Add sets it again.
		/// </summary>
		[ NonSerialized() ]
		private UltraCalendarInfo	calendarInfo;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="Appointment"/> instance.
		/// </summary>
		/// <param name="startDateTime">The start of the appointment.</param>
		/// <param name="endDateTime">The end of the appointment.</param>
		public Appointment( DateTime startDateTime, DateTime endDateTime )
		{
			this.startDateTime	= startDateTime;
			this.endDateTime	= endDateTime;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the subject of the appointment.
		/// </summary>
		public string Subject
		{
			get { return this.subject; }
			set { this.subject = value; this.OnPropChanged( true, false ); }
		}

		/// <summary>
		/// Gets or sets the start of the appointment.
		/// </summary>
		public DateTime StartDateTime
		{
			get { return this.startDateTime; }
			set { this.startDateTime = value; this.OnPropChanged( true, false ); }
		}

		/// <summary>
		/// Gets or sets the end of the appointment.
		/// </summary>
		public DateTime EndDateTime
		{
			get { return this.endDateTime; }
			set { this.endDateTime = value; this.OnPropChanged( true, false ); }
		}

		/// <summary>
		/// Gets or sets whether the appointment lasts whole days.
		/// </summary>
		public bool AllDayEvent
		{
			get { return this.allDayEvent; }
			set { this.allDayEvent = value; this.OnPropChanged( true, false ); }
		}

		/// <summary>
		/// Gets or sets the owner of the appointment.
		/// </summary>
		public Owner Owner
		{
			get { return this.owner; }
			set { this.owner = value; this.OnPropChanged( true, false ); }
		}

		/// <summary>
		/// Gets the calendar the appointment belongs to; an occurrence belongs to the calendar of its root.
		/// </summary>
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				// An occurrence has no calendar of its own, so it uses its root's. A variance was
				// added to the calendar's appointments and has its own.
				return null != this.calendarInfo || null == this.recurringAppointmentRoot ? this.calendarInfo : this.recurringAppointmentRoot.CalendarInfo;
			}
		}

		/// <summary>
		/// Gets whether the appointment was removed from the calendar's appointments.
		/// </summary>
		public bool IsRemoved
		{
			get { return this.isRemoved; }
		}

		/// <summary>
		/// Gets or sets the recurrence that makes this appointment the root of a recurring series.
		/// </summary>
		public AppointmentRecurrence Recurrence
		{
			get { return this.recurrence; }
			set
			{
				this.recurrence = value;

				// The back link gives the recurrence the root's start date and time of day when it
				// builds occurrences.
				if ( null != value )
					value.RootAppointment = this;

				this.OnPropChanged( true, false );
			}
		}

		/// <summary>
		/// Gets the root of the series that this occurrence or variance belongs to, else null.
		/// </summary>
		public Appointment RecurringAppointmentRoot
		{
			get { return this.recurringAppointmentRoot; }
		}

		/// <summary>
		/// Gets the start that the recurrence gives this occurrence or variance.
		/// </summary>
		public DateTime OriginalStartDateTime
		{
			get { return this.originalStartDateTime; }
		}

		/// <summary>
		/// Gets whether the appointment is a variance: an appointment of a series that is in the calendar's appointments.
		/// </summary>
		public bool IsVariance
		{
			// Adding an occurrence to the appointments sets its calendar and makes it a variance.
			// Removing it clears the calendar, so it is a plain occurrence again.
			get { return null != this.recurringAppointmentRoot && null != this.calendarInfo; }
		}

		/// <summary>
		/// Gets the variances of the series whose root this appointment is, else null.
		/// </summary>
		public VariancesCollection Variances
		{
			get { return null == this.recurrence ? null : this.recurrence.Variances; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns a new appointment, of no calendar, with the subject, times, all day setting and owner of this one.
		/// </summary>
		public Appointment Clone( )
		{
			// Recurrence, root and calendar are not copied, so the clone of a series root is a
			// plain appointment.
			Appointment clone	= new Appointment( this.startDateTime, this.endDateTime );
			clone.subject		= this.subject;
			clone.allDayEvent	= this.allDayEvent;
			clone.owner			= this.owner;
			return clone;
		}

		/// <summary>
		/// Keeps the root's length. For a root from 9:00 to 10:30, an occurrence at 9:00 on another
		/// day ends at 10:30 that day. It has no calendar, so it is no variance.
		/// </summary>
		internal Appointment CreateOccurrence( DateTime originalStartDateTime )
		{
			Appointment occurrence				= this.Clone( );
			occurrence.startDateTime			= originalStartDateTime;
			occurrence.endDateTime				= originalStartDateTime + ( this.endDateTime - this.startDateTime );
			occurrence.originalStartDateTime	= originalStartDateTime;
			occurrence.recurringAppointmentRoot	= this;
			return occurrence;
		}

		/// <summary>
		/// Called by the appointments collection on add and remove. Null marks the appointment
		/// removed; a calendar marks it in use again.
		/// </summary>
		internal void InternalSetCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo	= calendarInfo;
			this.isRemoved		= null == calendarInfo;
		}

		/// <summary>
		/// Unlike the Owner setter, this does not notify the calendar. A root's cached occurrences
		/// are still dropped.
		/// </summary>
		internal void InternalSetOwner( Owner owner )
		{
			this.owner = owner;
			this.OnPropChanged( false, false );
		}

		internal void SetDateProperties( DateTime startDateTime, DateTime endDateTime, bool notify )
		{
			this.SetDateProperties( startDateTime, endDateTime, notify, false );
		}

		/// <summary>
		/// notify raises the appointments' change; updateCaches only moves their version on. Either
		/// one makes the variances lists rebuild on their next read.
		/// </summary>
		internal void SetDateProperties( DateTime startDateTime, DateTime endDateTime, bool notify, bool updateCaches )
		{
			this.startDateTime	= startDateTime;
			this.endDateTime	= endDateTime;
			this.OnPropChanged( notify, updateCaches );
		}

		/// <summary>
		/// Makes this occurrence a variance of its series: it is added to the variances, and so to the calendar's appointments.
		/// </summary>
		/// <param name="propIds">The properties in which the variance differs from its occurrence.</param>
		internal void MakeVarianceHelper( AppointmentPropIds propIds )
		{
			// The variances collection adds this to the calendar's appointments, which sets its
			// calendar and so makes IsVariance true.
			this.recurringAppointmentRoot.Variances.Add( this );
		}

		/// <summary>
		/// Makes this variance an occurrence of its series again.
		/// </summary>
		internal void UndoVariance( )
		{
			// Removing from the variances also removes it from the calendar's appointments, which
			// clears its calendar.
			if ( this.IsVariance )
				this.recurringAppointmentRoot.Variances.Remove( this );
		}

		internal void RemoveRecurringAppointmentRoot( )
		{
			this.recurringAppointmentRoot = null;
		}

		// A change of the root of a series changes its occurrences; the calendar is told when asked.
		//
		private void OnPropChanged( bool notify, bool updateCaches )
		{
			// Any change to a root can move its occurrences, so the cached ones are dropped, even
			// when there is no calendar. GetOccurrence builds them again.
			if ( null != this.recurrence )
				this.recurrence.ResetOccurrences( );

			// An occurrence that is not a variance reaches the calendar through its root, so its
			// changes notify too.
			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			if ( null == calendarInfo )
				return;

			if ( notify )
				calendarInfo.Appointments.InternalNotifyPropChange( PropertyIds.Appointment );

			if ( updateCaches )
				calendarInfo.Appointments.UpdateOptimizationCaches( this );
		}

		#endregion // Methods
	}
}
