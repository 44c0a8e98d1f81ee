#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Helpers of the schedule's views.
	/// </summary>
	internal static class ElementUtilities
	{
		/// <summary>
		/// Returns false when a day from <paramref name="startDateTime"/> to <paramref name="endDateTime"/> is not
		/// enabled in the control's calendar, if <paramref name="checkDays"/> is true; else true.
		/// </summary>
		internal static bool EnabledStateFromDateRange( UltraTimelineView control, DateTime startDateTime, DateTime endDateTime, bool checkDays )
		{
			if ( ! checkDays )
				return true;

			// Every date the range touches is checked, both ends included. A range from 23:00 to
			// 01:00 checks two days.
			for ( DateTime date = startDateTime.Date; date <= endDateTime.Date; date = date.AddDays( 1 ) )
			{
				// A null day counts as enabled.
				Day day = control.CalendarInfo.GetDay( date, false );

				if ( null != day && ! day.Enabled )
					return false;
			}

			return true;
		}
	}
}
