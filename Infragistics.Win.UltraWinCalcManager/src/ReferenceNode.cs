namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// A node of the tree of references that the Formula Builder offers for insertion into a formula.
	/// </summary>
	public class ReferenceNode
	{
	}
}
