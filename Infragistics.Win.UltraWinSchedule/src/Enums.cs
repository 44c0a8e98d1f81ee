#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An action that the DayView performs.
	/// </summary>
	public enum UltraDayViewAction
	{
	}

	/// <summary>
	/// The part of a recurring appointment that the user chose to edit.
	/// </summary>
	public enum RecurrenceEditType
	{
		/// <summary>The one occurrence.</summary>
		Occurrence,

		/// <summary>The whole series.</summary>
		Series
	}

	/// <summary>
	/// Identifies the property of the calendar that changed.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>An appointment, or the appointments collection.</summary>
		Appointment
	}

	/// <summary>
	/// The properties of an <see cref="Appointment"/>.
	/// </summary>
	[Flags]
	public enum AppointmentPropIds
	{
		/// <summary>The StartDateTime property.</summary>
		StartDateTime = 1,

		/// <summary>The EndDateTime property.</summary>
		EndDateTime = 2
	}

	/// <summary>
	/// The length of an interval of a time scale; the value is that length in minutes.
	/// </summary>
	public enum TimeScaleResolution
	{
		/// <summary>Fifteen minutes.</summary>
		FifteenMinutes = 15,

		/// <summary>Thirty minutes.</summary>
		ThirtyMinutes = 30,

		/// <summary>Sixty minutes.</summary>
		SixtyMinutes = 60,

		/// <summary>A whole day.</summary>
		TwentyFourHours = 1440
	}

	/// <summary>
	/// How the timeline view shows the owners.
	/// </summary>
	public enum TimelineViewOwnerGroupingStyle
	{
		/// <summary>A row for each owner.</summary>
		Separate,

		/// <summary>One row for all the owners.</summary>
		Merged
	}

	/// <summary>
	/// Whether and where the user may drag appointments in the timeline view.
	/// </summary>
	public enum TimelineViewAppointmentDragMode
	{
		/// <summary>Appointments can't be dragged.</summary>
		NotAllowed,

		/// <summary>Appointments can be dragged within their owner.</summary>
		WithinOwner,

		/// <summary>Appointments can be dragged to another owner too.</summary>
		AcrossOwners
	}

	/// <summary>
	/// The phase of an appointment drag operation.
	/// </summary>
	public enum AppointmentDragPhase
	{
		/// <summary>The drag begins.</summary>
		Beginning,

		/// <summary>The appointments are moved.</summary>
		Moving,

		/// <summary>The user pressed or released the Ctrl key, which turns copying on or off.</summary>
		CopyStatusChanging,

		/// <summary>The appointments are dropped.</summary>
		Ending
	}

	/// <summary>
	/// Identifies the events of the schedule's views.
	/// </summary>
	public enum ControlWithActivityBaseEventIds
	{
		/// <summary>The AppointmentsDragging event.</summary>
		AppointmentsDragging,

		/// <summary>The AppointmentsDragDrop event.</summary>
		AppointmentsDragDrop
	}
}
