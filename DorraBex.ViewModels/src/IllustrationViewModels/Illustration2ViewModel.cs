/*
 * Exposes nullable flags from a NewLoanDataModel and its FinancialHistory to a sub-tab. Each flag
 * is paired with a read-only Visible flag that asks the owning data model's IsRelevant about that
 * field. Setters write straight through to the data model, so the view model keeps no copy of the
 * values.
 */
using DorraBex.DataModel;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.IllustrationViewModels
{
	public class Illustration2ViewModel : SubTabViewModelBase
	{
		private readonly NewLoanDataModel _newLoanDataModel;
		private readonly FinancialHistory _financialHistory;

		public Illustration2ViewModel(NewLoanDataModel newLoanDataModel)
		{
			_newLoanDataModel = RegisterDataModel<NewLoanDataModel>("", newLoanDataModel);
			// Registered under the key FinancialHistory, which matches the Passthrough attribute
			// on the two properties that read from it; the first registration uses the empty key,
			// like the remaining Passthrough attributes.
			_financialHistory = RegisterDataModel<FinancialHistory>("FinancialHistory", newLoanDataModel.FinancialHistory);
		}

		[Passthrough("")]
		public bool? IsSharedOwnership
		{
			get { return _newLoanDataModel.IsSharedOwnership; }
			set { _newLoanDataModel.IsSharedOwnership = value; }
		}

		/// <summary>
		/// Computed on every read, so it reflects whatever IsRelevant reports at that moment; the
		/// lambda names the backing member instead of using a literal string.
		/// </summary>
		public bool IsSharedOwnershipVisible { get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr(() => _newLoanDataModel.IsSharedOwnership)); } }

		[Passthrough("")]
		public bool? IsCustomBuild
		{
			get { return _newLoanDataModel.IsCustomBuild; }
			set { _newLoanDataModel.IsCustomBuild = value; }
		}

		public bool IsCustomBuildVisible { get { return _newLoanDataModel.IsRelevant(StringUtils.StringFrom.Expr(() => _newLoanDataModel.IsCustomBuild)); } }

		[Passthrough("FinancialHistory")]
		[Label("Do any of the applicants have buy-to-let mortgaged properties?")]
		public bool? HasMortgagedBtls
		{
			get { return _financialHistory.HasMortgagedBtls; }
			set { _financialHistory.HasMortgagedBtls = value; }
		}

		public bool HasMortgagedBtlsVisible { get { return _financialHistory.IsRelevant(StringUtils.StringFrom.Expr(() => _financialHistory.HasMortgagedBtls)); } }

		[Passthrough("FinancialHistory")]
		[Label("How many buy-to-let mortgaged properties on completion of this loan?")]
		public int? HowManyBtls
		{
			get { return _financialHistory.HowManyBtls; }
			set { _financialHistory.HowManyBtls = value; }
		}

		public bool HowManyBtlsVisible { get { return _financialHistory.IsRelevant(StringUtils.StringFrom.Expr(() => _financialHistory.HowManyBtls)); } }

		protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
		}
	}
}
