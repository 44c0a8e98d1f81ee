namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A function that formulas can call, as offered to the Formula Builder by its host application.
	/// </summary>
	public abstract class UltraCalcFunction
	{
	}
}
