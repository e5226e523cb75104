/*
 * Gathers the four yes/no screening questions of the financial history step, each routed to a
 * different sub-model of FinancialHistory. The constructor registers each sub-model under a key,
 * and each question's PassthroughAttribute names the same key, which ties the property to the
 * model it reads and writes. The Label texts give each question's wording and make the properties
 * visible to GetViewModelInfos.
 */
namespace DorraBex.ViewModels.FinancialDetails {
	using DorraBex.DataModel;
	using DorraBex.Framework.Validation.Attributes;
	using DorraBex.ViewModels.Tabs;

	public class FinancialHistoryViewModel : SubTabViewModelBase {
		/// <summary>
		/// Each key appears both in a constructor registration and in one property's attribute, so
		/// the two must change together.
		/// </summary>
		private const string
			OtherPropertiesDataModel = ("OtherProperties"),
			CreditCommitmentsDataModel = ("CreditCommitments"),
			ArrearsDataModel = ("Arrears"),
			CourtJudgementsDataModel = ("CourtJudgements");

		private readonly OtherProperties
			_otherPropertiesDataModel;

		private readonly CreditCommitments
			_creditCommitmentsDataModel;

		private readonly PastArrears
			_arrearsDataModel;

		private readonly CourtJudgements
			_courtJudgements;

		/// <summary>
		/// Nothing is passed to the base constructor. Each sub-model is registered separately, and
		/// the returned instance is kept for the getters and setters.
		/// </summary>
		public FinancialHistoryViewModel(FinancialHistory model) {
			_otherPropertiesDataModel = RegisterDataModel(OtherPropertiesDataModel, model.OtherProperties);
			_creditCommitmentsDataModel = RegisterDataModel(CreditCommitmentsDataModel, model.CreditCommitments);
			_arrearsDataModel = RegisterDataModel(ArrearsDataModel, model.Arrears);
			_courtJudgements = RegisterDataModel(CourtJudgementsDataModel, model.CourtJudgements);
		}

		/// <summary>
		/// Getters and setters go straight to the sub-model, so the view model keeps no copy of any
		/// answer.
		/// </summary>
		[PassthroughAttribute(CreditCommitmentsDataModel), Label("Does the applicant have any outstanding loans or credit card debt?")]
		public bool? HasLoans {
			get { return _creditCommitmentsDataModel.HasLoans; }
			set { _creditCommitmentsDataModel.HasLoans = value; }
		}

		[PassthroughAttribute(ArrearsDataModel), Label("Has your customer been one month or more in arrears?")]
		public bool? HasArrears {
			get { return _arrearsDataModel.HasArrears; }
			set { _arrearsDataModel.HasArrears = value; }
		}

		[PassthroughAttribute(OtherPropertiesDataModel), Label("Does the applicant(s) have any mortgaged or mortgage-free properties?")]
		public bool? HasOtherProperties {
			get { return _otherPropertiesDataModel.HasOtherProperties; }
			set { _otherPropertiesDataModel.HasOtherProperties = value; }
		}

		[PassthroughAttribute(CourtJudgementsDataModel), Label("Has your customer ever had a county court judgement for debt made against them?")]
		public bool? HasJudgements {
			get { return _courtJudgements.HasJudgements; }
			set { _courtJudgements.HasJudgements = value; }
		}

		protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) {
		}
	}
}
