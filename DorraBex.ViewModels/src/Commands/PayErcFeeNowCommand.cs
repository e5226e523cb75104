/*
 * Command that takes a card payment for the outstanding charges on a product transfer's new
 * mortgage. Execute opens a cardholder dialog for the charges amount and, only when the dialog
 * closes with a true result, marks the charges as paid on the fees model and reports the amount to
 * the fees view model. CanExecute requires an application number, a route, a product code without
 * validation errors, no manual override, a positive unpaid charges total and a validator without
 * errors. Changes to the fees view model and to the mortgage's error state both pass through one
 * name filter before CanExecuteChanged is raised.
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
    internal class PayErcFeeNowCommand : ICommand
    {
        private readonly FeesViewModel _viewModel;
        private readonly Fees _feesModel;
        private readonly ProductTransferDataModel _productTransferModel;
        private readonly PayFeesNowValidator _payFeesNowValidator;

        public event EventHandler CanExecuteChanged;

        public PayErcFeeNowCommand(FeesViewModel viewModel, ProductTransferDataModel productTransferModel, PayFeesNowValidator payFeesNowValidator)
        {
            _viewModel = viewModel;
            _productTransferModel = productTransferModel;
            _payFeesNowValidator = payFeesNowValidator;
            _feesModel = productTransferModel.NewMortgage.Fees;
            _viewModel.PropertyChanged += (sender, args) => { CheckIfCanExecuteChanged(args.PropertyName); };
            // ErrorsChanged carries the name of the mortgage property whose errors changed, which
            // the filter compares with ProductCode.
            _productTransferModel.NewMortgage.ErrorsChanged += (sender, args) => { CheckIfCanExecuteChanged(args.PropertyName); };

        }

        public void Execute(object parameter)
        {
            // The amount is fixed here and passed to both the dialog and the callback, so a later
            // change to the total does not alter what is recorded.
            var amountToPay = _viewModel.TotalChargesToPay.GetValueOrDefault();
            var viewModel = new FeesCardholderViewModel(new DataModel.ProductTransfer.FeesCardholderModel(), _productTransferModel, _viewModel, PaymentCategory.Charges, amountToPay);

            ServiceLocator.Instance.Resolve<IModalDialogService>().ShowDialog(viewModel, (dialogViewModel, dialogResult) =>
            {
                // A false or null result, such as from a cancelled dialog, leaves the payment
                // state unchanged.
                if (dialogResult.GetValueOrDefault(false))
                {
                    _feesModel.ChargesPaymentMade = true;
                    _viewModel.PaymentMade(amountToPay);
                }
            });
        }

        public bool CanExecute(object parameter)
        {
            var hasApplicationNumber = !string.IsNullOrEmpty(_viewModel.ApplicationNumber);
            var payFeesManuallyOverridden = _viewModel.PaymentsManuallyOverridden.GetValueOrDefault(false);
            var hasAmountToPay = _viewModel.TotalChargesToPay.GetValueOrDefault(0) > 0;
            var productCodeIsValid = !_productTransferModel.NewMortgage.HasError(StringUtils.StringFrom.Expr((Mortgage m) => m.ProductCode));
            var feesPaymentNotMade = !_viewModel.ChargesPaymentMade.GetValueOrDefault(false);

            return hasApplicationNumber
            && _viewModel.Route.HasValue
            && productCodeIsValid
            && payFeesManuallyOverridden == false
            && hasAmountToPay
            && feesPaymentNotMade
            && !_payFeesNowValidator.HasErrors;
        }

        private void CheckIfCanExecuteChanged(string propertyName)
        {
            // One filter serves both event sources, because view model property names and the
            // mortgage's ProductCode name are all compared as plain strings.
            var onCanExecuteChanged = propertyName == StringUtils.StringFrom.Expr(() => _viewModel.ApplicationNumber)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.PaymentsManuallyOverridden)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.TotalChargesToPay)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.ChargesPaymentMade)
                || propertyName == StringUtils.StringFrom.Expr(() => _viewModel.Route)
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
