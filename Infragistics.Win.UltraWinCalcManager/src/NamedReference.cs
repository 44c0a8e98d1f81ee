namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// A named reference of the calc manager: a name that a formula can use in place of a reference.
	/// </summary>
	public class NamedReference
	{
	}
}
