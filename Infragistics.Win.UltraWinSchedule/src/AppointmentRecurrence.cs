#region Using directives

using System;
using System.Collections.Generic;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The rule of a recurring appointment: an occurrence every <see cref="PatternInterval"/> days from the start
	/// date of its <see cref="RootAppointment"/>, at the root's time of day.
	/// </summary>
	[ Serializable() ]
	public class AppointmentRecurrence
	{
		#region Private Vars

		/// <summary>
		/// This is a new id for each instance and it is serialized. The variances lists match a
		/// root by this id and the root's subject.
		/// </summary>
		private Guid			id = Guid.NewGuid( );
		private Appointment		rootAppointment;
		private int				patternInterval = 1;
		private int				variancesVersion;

		/// <summary>
		/// Built again on first use after deserialization.
		/// </summary>
		[ NonSerialized() ]
		private VariancesCollection variances;

		// The occurrence made for each date, kept while the root is unchanged, so that the
		// occurrence a user selects is the one that becomes a variance.
		//
		[ NonSerialized() ]
		private Dictionary<DateTime, Appointment> occurrences;

		#endregion // Private Vars

		#region Properties

		/// <summary>
		/// Gets the identifier of the recurrence.
		/// </summary>
		public Guid Id
		{
			get { return this.id; }
		}

		/// <summary>
		/// Gets the root appointment of the series, whose <see cref="Appointment.Recurrence"/> this is.
		/// </summary>
		public Appointment RootAppointment
		{
			get { return this.rootAppointment; }
			internal set { this.rootAppointment = value; }
		}

		/// <summary>
		/// Gets or sets the number of days from one occurrence to the next.
		/// </summary>
		public int PatternInterval
		{
			get { return this.patternInterval; }
			// A new interval changes which dates have occurrences, so the cached ones are dropped.
			set { this.patternInterval = value; this.ResetOccurrences( ); }
		}

		internal VariancesCollection Variances
		{
			get
			{
				if ( null == this.variances )
					this.variances = new VariancesCollection( this );

				return this.variances;
			}
		}

		#endregion // Properties

		#region Methods

		internal void BumpVariancesVersion( )
		{
			this.variancesVersion++;
		}

		/// <summary>
		/// Returns the occurrence of the series on the date, or null when the rule gives none or a variance stands for it.
		/// </summary>
		internal Appointment GetOccurrence( DateTime date )
		{
			// Only dates count. With an interval of 2, days 0, 2 and 4 after the root's start date
			// have occurrences at the root's time of day, and day 1 has none. Dates before the
			// start give a negative count and no occurrence.
			date = date.Date;
			int days = ( date - this.rootAppointment.StartDateTime.Date ).Days;

			if ( days < 0 || days % this.patternInterval != 0 || null != this.Variances[ date ] )
				return null;

			if ( null == this.occurrences )
				this.occurrences = new Dictionary<DateTime, Appointment>( );

			// An appointment that was removed from the series or from the calendar is no occurrence any more.
			//
			Appointment occurrence;
			if ( ! this.occurrences.TryGetValue( date, out occurrence ) || occurrence.RecurringAppointmentRoot != this.rootAppointment || occurrence.IsRemoved )
			{
				occurrence = this.rootAppointment.CreateOccurrence( date + this.rootAppointment.StartDateTime.TimeOfDay );
				// Cached, so the same date returns the same object until the root or the interval
				// changes.
				this.occurrences[ date ] = occurrence;
			}

			return occurrence;
		}

		internal void ResetOccurrences( )
		{
			this.occurrences = null;
		}

		#endregion // Methods
	}
}
