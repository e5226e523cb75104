/*
 * Wraps the monthly outgoings step. The Expenditure model is registered under the empty key, and a
 * child OutgoingsViewModel is built over the same model instance, so both edit one Expenditure.
 * SharedOwnershipRent is passed through with a visibility flag taken from the model's relevance
 * rules.
 */
namespace DorraBex.ViewModels.FinancialDetails {
	using DorraBex.DataModel;
	using DorraBex.Framework.Validation.Attributes;
	using DorraBex.Utilities;
	using DorraBex.ViewModels.ProductTransfer;
	using DorraBex.ViewModels.Tabs;
	using StringUtils = DorraBex.Utilities.StringUtils;

	public class MonthlyOutgoingsViewModel : SubTabViewModelBase {
		private readonly Expenditure
			_monthlyOutgoings;

		private OutgoingsViewModel
			_outgoingsViewModel;

		public MonthlyOutgoingsViewModel(Expenditure modelMonthlyOutgoings) {
			_monthlyOutgoings = RegisterDataModel("", modelMonthlyOutgoings);
			Outgoings = RegisterChildViewModel(new OutgoingsViewModel(modelMonthlyOutgoings), () => Outgoings);
		}

		public OutgoingsViewModel Outgoings {
			get { return _outgoingsViewModel; }
			set { SetField(ref _outgoingsViewModel, value, () => Outgoings); }
		}

		[PassthroughAttribute("")]
		public decimal? SharedOwnershipRent {
			get { return _monthlyOutgoings.SharedOwnershipRent; }
			set { _monthlyOutgoings.SharedOwnershipRent = value; }
		}

		public bool SharedOwnershipRentVisible {
			// The name comes from this view model's own property expression, so this relies on the
			// view model property sharing the name SharedOwnershipRent with the model's property.
			get { return _monthlyOutgoings.IsRelevant(StringUtils.StringFrom.Expr<decimal?>(() => SharedOwnershipRent)); }
		}

		protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) {
		}
	}
}
