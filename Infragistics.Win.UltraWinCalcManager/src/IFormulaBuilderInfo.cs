#region Using directives

using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

#endregion


#region UltraCalcFormula

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Gives the Formula Builder the necessary information to construct and initialize itself.
	/// </summary>
	public interface IFormulaBuilderInfo
	{
		/// <summary>
		/// Returns an array of <see cref="ReferenceNode"/> that represent the entire tree of references for the container workbook.
		/// This information will be used to construct the FormulaBuilderDialog's 'INSERT REFERENCE' node tree
		/// </summary>
		ReferenceNode[] GetReferenceTree();

		/// <summary>
		/// Returns an <see cref="IUltraCalcReference"/> presumably that is found in the container workbook based on the passed in <see cref="NamedReference"/>
		/// </summary>
		IUltraCalcReference GetUltraCalcReference(NamedReference namedReference);

		/// <summary>
		/// Returns an <see cref="IUltraCalcReference"/> presumably that is found in the container workbook based on the passed in <see cref="CalcSettings"/>
		/// </summary>
		IUltraCalcReference GetUltraCalcReference(CalcSettings calcSettings);

		/// <summary>
		/// Gets a sorted string array of unique function categories
		/// </summary>
		string[] GetUniqueFunctionCategories();

		/// <summary>
		/// Gets an alphabetically sorted array of the functions available to the host application.  This includes overrides.
		/// </summary>
		UltraCalcFunction[] GetAllFunctions();

		/// <summary>
		/// Gets an alphabetically sorted array of functions that have been created but have not been given a category and don't have an override
		/// </summary>
		UltraCalcFunction[] GetUnassignedFunctions();

		/// <summary>
		/// Gets an alphabetically sorted array of functions that belong to the given category.  This category can be one created by Infragistics or the host application.
		/// </summary>
		/// <param name="category">The function category.  Passing NULL will return the uncategorized functions in the same manner as <see cref="GetUnassignedFunctions"/>.  Passing an empty string will return all functions just like <see cref="GetAllFunctions"/>.</param>
		UltraCalcFunction[] GetFunctions( string category );
	}
}

#endregion
