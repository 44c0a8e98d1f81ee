#region Using directives

using System;

#endregion Using directives
namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the EventArgs received after a DayView action has been performed.
	/// </summary>
	public class AfterDayViewPerformActionEventArgs : EventArgs
	{
		/// <summary>
		/// Assigned only in the constructor, and the Action property has no setter, so every
		/// handler of one event sees the same action.
		/// </summary>
		private UltraDayViewAction action;

		/// <summary>
		/// Initializes a new <see cref="AfterDayViewPerformActionEventArgs"/> instance.
		/// </summary>
		/// <param name="action">The DayViewAction that was executed.</param>
		public AfterDayViewPerformActionEventArgs(UltraDayViewAction action) 
			: base()
		{
			this.action = action;
		}

		/// <summary>
		/// Gets the DayViewAction that was executed.
		/// </summary>
		public UltraDayViewAction Action 
		{
			get { return this.action; }
		}
	}
}
