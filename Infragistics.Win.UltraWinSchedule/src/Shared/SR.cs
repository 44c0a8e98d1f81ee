#region Using directives

using System.Resources;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.Shared
{
	/// <summary>
	/// The localizable strings of the schedule, read from SR.resx.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Built once from SR's type, so the lookups use the resources named after this class.
		/// </summary>
		private static readonly ResourceManager resources = new ResourceManager( typeof( SR ) );

		private SR( )
		{
		}

		/// <summary>
		/// Returns the string of the specified name, in the current UI culture.
		/// </summary>
		internal static string GetString( string name )
		{
			// Returns null when the resources have no string of that name.
			return resources.GetString( name );
		}
	}
}
