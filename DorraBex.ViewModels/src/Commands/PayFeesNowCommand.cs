/*
 * Command that takes a card payment for the outstanding fees on a product transfer's new mortgage.
 * Execute opens a cardholder dialog for the fees amount and, only on a true dialog result, marks
 * the fees as paid on the fees model and reports the amount to the fees view model. CanExecute
 * uses the same checks as the charges payment and also requires that all visible fee payment
 * options are answered. It is re-evaluated on filtered property changes from the view model, on
 * error changes for the mortgage's product code, and on any error change in the validator.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Services;
using DorraBex.Offline.Forms.Shared.PaymentCollector;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.ProductTransfer;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Commands
{
    public class PayFeesNowCommand : ICommand
    {
        private readonly FeesViewModel _viewModel;
        private readonly Fees _feesModel;
        private readonly ProductTransferDataModel _productTransferModel;
        private readonly PayFeesNowValidator _payFeesNowValidator;

        public event EventHandler CanExecuteChanged;

        public PayFeesNowCommand(FeesViewModel viewModel, ProductTransferDataModel productTransferModel, PayFeesNowValidator payFeesNowValidator)
        {
            _viewModel = viewModel;
            _productTransferModel = productTransferModel;
            _feesModel = productTransferModel.NewMortgage.Fees;
            _viewModel.PropertyChanged += (sender, args) => { CheckIfCanExecuteChanged(args.PropertyName); };
            _productTransferModel.NewMortgage.ErrorsChanged += (sender, args) => { CheckIfCanExecuteChanged(args.PropertyName); };
            // A null validator throws, because CanExecute and the ErrorsChanged subscription below
            // both dereference it.
            if (payFeesNowValidator == null)
            {
                throw new ArgumentNullException("payFeesNowValidator");
            }
            _payFeesNowValidator = payFeesNowValidator;
            // Validator error changes are not filtered by name; any such change asks the UI to
            // query CanExecute again.
            _payFeesNowValidator.ErrorsChanged += (sender, args) => { OnCanExecuteChanged(); };
        }

        public void Execute(object parameter)
        {
            // A null total becomes zero here, although CanExecute only allows Execute when the
            // total is above zero.
            var amountToPay = _viewModel.TotalFeesToPay.GetValueOrDefault();
            var viewModel = new FeesCardholderViewModel(new DataModel.ProductTransfer.FeesCardholderModel(), _productTransferModel, _viewModel, PaymentCategory.Fees, amountToPay);

            ServiceLocator.Instance.Resolve<IModalDialogService>().ShowDialog(viewModel, (dialogViewModel, dialogResult) =>
            {
                if (dialogResult.GetValueOrDefault(false))
                {
                    // After this, CanExecute returns false once the view model's FeesPaymentMade
                    // reads true.
                    _feesModel.FeesPaymentMade = true;
                    _viewModel.PaymentMade(amountToPay);
                }
            });
        }

        public bool CanExecute(object parameter)
        {
            var hasApplicationNumber = !string.IsNullOrEmpty(_viewModel.ApplicationNumber);
            var payFeesManuallyOverridden = _viewModel.PaymentsManuallyOverridden.GetValueOrDefault(false);
            var hasAmountToPay = _viewModel.TotalFeesToPay.GetValueOrDefault(0) > 0;
            var productCodeIsValid = !_productTransferModel.NewMortgage.HasError(StringUtils.StringFrom.Expr((Mortgage m) => m.ProductCode));
            // True when no fee payment has been recorded; a null flag counts as not paid. Example:
            // number set, route chosen, valid product code, no override, options answered, fees
            // 250 unpaid and no validator errors gives true.
            var feesPaymentNotMade = !_viewModel.FeesPaymentMade.GetValueOrDefault(false);

            return hasApplicationNumber
            && _viewModel.Route.HasValue
            && productCodeIsValid
            && payFeesManuallyOverridden == false
            && _viewModel.AreAllVisibleFeesPaymentOptionsAnswered
            && hasAmountToPay
            && feesPaymentNotMade
            && !_payFeesNowValidator.HasErrors;
        }

        private void CheckIfCanExecuteChanged(string propertyName)
        {
            var onCanExecuteChanged = propertyName == StringUtils.StringFrom.Expr(() => _viewModel.ApplicationNumber)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.PaymentsManuallyOverridden)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.TotalFeesToPay)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.FeesPaymentMade)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.Route)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.AreAllVisibleFeesPaymentOptionsAnswered)
                || propertyName == StringUtils.StringFrom.Expr((Mortgage m) => m.ProductCode);

            if (onCanExecuteChanged)
            {
                OnCanExecuteChanged();
            }
        }

        private void OnCanExecuteChanged()
        {
            EventHandler canExecuteChanged = CanExecuteChanged;
            if (canExecuteChanged != null)
            {
                canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
