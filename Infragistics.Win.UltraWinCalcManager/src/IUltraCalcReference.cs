namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A reference to an item of the host application that the calc engine can read formulas and values from.
	/// </summary>
	public interface IUltraCalcReference
	{
	}
}
