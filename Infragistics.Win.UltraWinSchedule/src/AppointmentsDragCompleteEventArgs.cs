#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the EventArgs received from the DayView.AppointmentsDragComplete event.
	/// </summary>
	public class AppointmentsDragCompleteEventArgs : EventArgs
	{
		/// <summary>
		/// Set once at construction and read-only afterward, so a handler cannot change whether the
		/// drag counts as canceled.
		/// </summary>
		private bool canceled;

		/// <summary>
		/// Constructor
		/// </summary>
		public AppointmentsDragCompleteEventArgs(bool canceled) 
			: base()
		{
			this.canceled = canceled;
		}

		/// <summary>
		/// Gets 'true' if the drag was termintated by pressing the escape key, otherwise false.
		/// </summary>
		public bool Canceled 
		{
			get { return this.canceled; }
		}
	}
}
