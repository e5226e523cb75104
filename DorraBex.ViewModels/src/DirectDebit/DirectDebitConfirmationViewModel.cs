/*
 * Presents a direct debit for its confirmation step. The bank details are read-only passthrough
 * properties, and Confirmed is the one value written back to the model. The constructor subscribes
 * to the model's ErrorsChanged so that a validation change on AccountHolder, AccountNumber or
 * SortCode makes ConfirmDetails re-query CanConfirm. Relevance and errors for the whole sub-tab
 * are both taken from the model's Confirmed property.
 */
namespace DorraBex.ViewModels.DirectDebit {
	using System.ComponentModel;
	using Framework.Validation.Attributes;
	using DorraBex.DataModel;
	using DorraBex.Shared.Utilities;
	using DorraBex.ViewModels.Shared;
	using DorraBex.ViewModels.Tabs;
	using DorraBex.Utilities;
	using StringUtils = DorraBex.Utilities.StringUtils;

	public class DirectDebitConfirmationViewModel : SubTabViewModelBase {
		public DelegateCommand ConfirmDetails { get; protected set; }

		private readonly DirectDebit
			_directDebit;

		public DirectDebitConfirmationViewModel(DirectDebit directDebit) : base(directDebit) {
			_directDebit = directDebit;

			// The model holds a reference to this handler, and through it to this view model, for
			// as long as the subscription stands.
			_directDebit.ErrorsChanged += (sender, args) => ModelErrorsChanged(args.PropertyName);

			// CanConfirm is the command's can-execute check and is re-evaluated when
			// ModelErrorsChanged calls RaiseCanExecuteChanged.
			ConfirmDetails = new DelegateCommand(x => Confirm(), x => CanConfirm());
		}

		/// <summary>
		/// Filters error notifications down to the three fields that gate CanConfirm, with names
		/// taken from StringFrom.Expr over the model properties. For example, an error change on
		/// SortCode refreshes the command, while one on BankAddress1 does not.
		/// </summary>
		private void ModelErrorsChanged(string propertyName) {
			if(propertyName == StringUtils.StringFrom.Expr<string>(() => _directDebit.AccountHolder)
				|| propertyName == StringUtils.StringFrom.Expr<string>(() => _directDebit.AccountNumber)
				|| propertyName == StringUtils.StringFrom.Expr<string>(() => _directDebit.SortCode))
				ConfirmDetails.RaiseCanExecuteChanged();
		}

		public override bool HasRelevance {
			// The sub-tab's relevance is the model's relevance for Confirmed alone.
			get { return _directDebit.IsRelevant(StringUtils.StringFrom.Expr<bool?>(() => _directDebit.Confirmed)); }
		}

		public override bool HasErrors {
			// Only errors on Confirmed count here. Errors on the bank fields do not mark the tab;
			// they disable ConfirmDetails instead.
			get { return _directDebit.HasError(StringUtils.StringFrom.Expr<bool?>(() => _directDebit.Confirmed)); }
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args) {
		}

		/// <summary>
		/// Only ever sets true; the Confirmed property setter is the other way to change the value.
		/// </summary>
		public void Confirm() {
			_directDebit.Confirmed = true;
		}

		public bool CanConfirm() {
			// True only when the model reports no errors for any of the three fields. These names
			// are string literals and must match the names ModelErrorsChanged compares against, or
			// the command will not refresh when one of them changes.
			return _directDebit.GetErrors("AccountHolder").IsEmpty()
				&& _directDebit.GetErrors("AccountNumber").IsEmpty()
				&& _directDebit.GetErrors("SortCode").IsEmpty()
				;
		}

		/// <summary>
		/// Confirmed is the only passthrough property here that has a setter.
		/// </summary>
		[PassthroughAttribute("")]
		public bool? Confirmed {
			get { return _directDebit.Confirmed; }
			set { _directDebit.Confirmed = value; }
		}

		[PassthroughAttribute("")]
		public string AccountHolder {
			get { return _directDebit.AccountHolder; }
		}

		[PassthroughAttribute("")]
		public string SortCode {
			get { return _directDebit.SortCode; }
		}

		[PassthroughAttribute("")]
		public string AccountNumber {
			get { return _directDebit.AccountNumber; }
		}

		[PassthroughAttribute("")]
		public string AccountCode {
			get { return _directDebit.AccountCode; }
		}

		[PassthroughAttribute("")]
		public string Institution {
			get { return _directDebit.Institution; }
		}

		[PassthroughAttribute("")]
		public string Branch {
			get { return _directDebit.Branch; }
		}

		[PassthroughAttribute("")]
		public string BankAddress1 {
			get { return _directDebit.BankAddress1; }
		}

		[PassthroughAttribute("")]
		public string BankAddress2 {
			get { return _directDebit.BankAddress2; }
		}

		[PassthroughAttribute("")]
		public string BankAddress3 {
			get { return _directDebit.BankAddress3; }
		}

		[PassthroughAttribute("")]
		public string BankAddress4 {
			get { return _directDebit.BankAddress4; }
		}

		[PassthroughAttribute("")]
		public string BankAddress5 {
			get { return _directDebit.BankAddress5; }
		}

		[PassthroughAttribute("")]
		public string BankAddress6 {
			get { return _directDebit.BankAddress6; }
		}

		[PassthroughAttribute("")]
		public string BankAddress7 {
			get { return _directDebit.BankAddress7; }
		}
	}
}
