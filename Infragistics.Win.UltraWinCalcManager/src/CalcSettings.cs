namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The calc manager's settings of a control that takes part in calculations.
	/// </summary>
	public class CalcSettings
	{
	}
}
