// Stand-in for the maker's Infragistics.Win assembly, which cannot be had: written from what this project calls.

namespace Infragistics.Win.UIActionNotification
{
	/// <summary>
	/// The user action that led to a notification.
	/// </summary>
	public enum UIAction
	{
		/// <summary>A mouse button was pressed.</summary>
		MouseDown,

		/// <summary>The mouse was moved.</summary>
		MouseMove,

		/// <summary>A mouse button was released.</summary>
		MouseUp
	}
}
