/*
 * Command that lets the user enter a manual override code for fee and charge payments on an
 * application. CanExecute enables it only when an application number exists, no override has been
 * recorded, all visible payment options are answered, and fees or charges are still owed and
 * unpaid. The command listens to the view model's PropertyChanged and re-raises CanExecuteChanged
 * only for the properties that CanExecute reads.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Commands
{
	public class OverrideFeesCommand : ICommand
	{
		private readonly FeesViewModel _viewModel;

		public event EventHandler CanExecuteChanged;

		public OverrideFeesCommand(FeesViewModel viewModel)
		{
			_viewModel = viewModel;
			_viewModel.PropertyChanged += (sender, args) => { CheckIfCanExecuteChanged(args.PropertyName); };
		}

		public void Execute(object parameter)
		{
			using (var form = new ManualOverridePaymentForm())
			{
				form.ApplicationNumber = _viewModel.ApplicationNumber;

				// A cancelled dialog or an invalid code leaves the view model untouched and writes
				// no audit entry.
				if (form.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				if (!form.ValidCodeEntered)
				{
					return;
				}
				_viewModel.PaymentOverrideCode = form.CodeEntered;
				// Once this flag is true, CanExecute returns false.
				_viewModel.PaymentsManuallyOverridden = true;
				
				//Audit
				FeeManualOverrideAudit.WriteEntry(_viewModel.ApplicationNumber, form.CodeEntered, DataModel.Enums.IllustrationType.Residential);
			}
		}

		public bool CanExecute(object parameter)
		{
			var hasApplicationNumber = !string.IsNullOrEmpty(_viewModel.ApplicationNumber);
			var payFeesManuallyOverridden = _viewModel.PaymentsManuallyOverridden.GetValueOrDefault(false);
			// Null totals count as zero, so a missing total never enables the command.
			var hasFeesAmountToPay = _viewModel.TotalFeesToPay.GetValueOrDefault(0) > 0;
			// feesPaymentNotMade holds FeesPaymentMade and is negated in the criteria below, and
			// chargesPaymentNotMade works the same way. Example: number set, no override, options
			// answered, fees 100 unpaid and no charges gives true.
			var feesPaymentNotMade = _viewModel.FeesPaymentMade.GetValueOrDefault(false);
			var hasChargesAmountToPay = _viewModel.TotalChargesToPay.GetValueOrDefault(0) > 0;
			var chargesPaymentNotMade = _viewModel.ChargesPaymentMade.GetValueOrDefault(false);

			var feesViewButtonCriteria = hasFeesAmountToPay && !feesPaymentNotMade;
			var chargesViewButtonCriteria = hasChargesAmountToPay && !chargesPaymentNotMade;

			var paymentDisplayLogic = hasApplicationNumber && 
			                          (payFeesManuallyOverridden == false) &&
									  _viewModel.AreAllVisiblePaymentOptionsAnswered && 
									  (chargesViewButtonCriteria || feesViewButtonCriteria);

			return paymentDisplayLogic;
		}

		private void CheckIfCanExecuteChanged(string propertyName)
		{
			var onCanExecuteChanged = propertyName == StringUtils.StringFrom.Expr(() => _viewModel.ApplicationNumber)
			|| propertyName == StringUtils.StringFrom.Expr(() => _viewModel.PaymentsManuallyOverridden)
			|| propertyName == StringUtils.StringFrom.Expr(() => _viewModel.TotalFeesToPay)
			|| propertyName == StringUtils.StringFrom.Expr(() => _viewModel.FeesPaymentMade)
			|| propertyName == StringUtils.StringFrom.Expr(() => _viewModel.TotalChargesToPay)
			|| propertyName == StringUtils.StringFrom.Expr(() => _viewModel.ChargesPaymentMade)
	        || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.AreAllVisiblePaymentOptionsAnswered);


			if (onCanExecuteChanged)
			{
				OnCanExecuteChanged();
			}
		}

		private void OnCanExecuteChanged()
		{
			EventHandler canExecuteChanged = CanExecuteChanged;
			if (canExecuteChanged != null) { canExecuteChanged(this, EventArgs.Empty); }
		}
	}
}
