/*
 * Lets the user choose which applicant pays a fee by card, then runs the card payment and closes
 * the dialog with its outcome. On confirm, the application number and route come from the parent
 * FeesViewModel, and the applicant and mortgaged property address come from the
 * ProductTransferDataModel. These details are passed to a modal WorldPayPaymentCollector call,
 * whose bool result becomes DialogResult. Save is enabled only while PaymentCardholder has no
 * error on the model, and HandleLocalPropertyChanged re-queries that state when the selection
 * changes. Cancel sets DialogResult to false, and both confirm and cancel raise CloseRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using DorraBex.DataModel;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.Offline.Forms.Shared.PaymentCollector;
using DorraBex.ViewModels.Shared;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class FeesCardholderViewModel : ViewModelBase, IModalDialogViewModel
    {
        private readonly FeesCardholderModel _feesCardholderModel;
        private readonly decimal _amountToPay;
        private readonly PaymentCategory _paymentCategory;
        private readonly ProductTransferDataModel _productTransferModel;
        private readonly FeesViewModel _feesViewModel;
        private readonly RuleEngine _ruleEngine;

        public DelegateCommand SaveCommand { get; set; }

        public FeesCardholderViewModel(FeesCardholderModel feesCardholderModel, ProductTransferDataModel productTransferModel, FeesViewModel feesViewModel, PaymentCategory paymentCategory, decimal amountToPay)
            : base(feesCardholderModel)
        {
            _feesCardholderModel = feesCardholderModel;
            _productTransferModel = productTransferModel;
            _feesViewModel = feesViewModel;
            _paymentCategory = paymentCategory;
            _amountToPay = amountToPay;
            SaveCommand = new DelegateCommand(a => OnConfirmed(), o =>
                !_feesCardholderModel.HasError(StringUtils.StringFrom.Expr(
                        () => PaymentCardholder
                        )));
            // The engine monitors the cardholder model, but no relevance or validation rules are
            // supplied here.
            _ruleEngine = RuleEngine.BindAndMonitor(_feesCardholderModel,
                                                    new List<IRelevanceRule>(),
                                                    new List<IValidationRule>());

        }

        #region IDialogViewModel Implementation

        public event EventHandler CloseRequested;

        public string Title
        {
            get { return "Cardholder"; }
        }

        public ResizeMode ResizeMode
        {
            get { return ResizeMode.NoResize; }
        }

        public bool? DialogResult { get; set; }

        #endregion IDialogViewModel Implementation

        #region IWindowViewModel Implementation

        public string AutomationId
        {
            get { return ViewModelUtils.CreateAutomationIdFromDialogViewModel(this); }
        }
        #endregion IWindowViewModel Implementation

        public void OnConfirmed()
        {            
            // With no selection the payer defaults to Applicant1, which is also the only
            // cardholder that can get prefilled card details below.
            var cardholder = PaymentCardholder.GetValueOrDefault(WhichApplicant.Applicant1);
            // A null Route becomes an empty string and is rejected by the check below. A value is
            // formatted with the invariant culture, so it does not depend on the user's locale.
            var route = _feesViewModel.Route != null ? _feesViewModel.Route.Value.ToString(CultureInfo.InvariantCulture) : "";
            var applicationNumber = _feesViewModel.ApplicationNumber;
           
            // This early return leaves DialogResult unset and does not raise CloseRequested, so
            // the dialog stays open.
            if (string.IsNullOrEmpty(applicationNumber) || string.IsNullOrEmpty(route))
            {
                MessageBox.Show("Empty Application Number or Route");
                return;
            }

            // Indexing element 0 requires Applicants to contain at least one entry.
            var primaryApplicantDetails = _productTransferModel.Applicants[0];
            var propertyAddressDetails = _productTransferModel.CurrentMortgage.Property.Address;
            var illustrationType = _productTransferModel.Metadata.IllustrationType;
            // A failed or abandoned payment still closes the dialog, but with DialogResult set to
            // false.
            DialogResult = CollectPayment(cardholder, applicationNumber, route, primaryApplicantDetails, propertyAddressDetails, illustrationType, _paymentCategory, _amountToPay);

            OnRequestClose();
        }


        /// <summary>
        /// The primary recipient always comes from applicant1's surname and date of birth plus the
        /// property postcode, whoever pays. Cardholder details are built only for Applicant1 on a
        /// Residential illustration. In every other case null is passed, for example when
        /// Applicant2 pays or the illustration type is null.
        /// </summary>
        private static bool CollectPayment(WhichApplicant cardHolder, string applicationNumber,
                                  string routeId,
                                  Applicant applicant1,
                                  Address mortgagedPropertyAddress,
                                  IllustrationType? illustrationType,
                                  PaymentCategory paymentCategory, decimal amountToPay)
        {
            var primaryApplicantDetails = new PrimaryRecipientDetails(applicant1.Surname, applicant1.DateOfBirth,mortgagedPropertyAddress.PostalCode);
            CardholderDetails cardholderDetails = null;
            if (cardHolder == WhichApplicant.Applicant1 && illustrationType == IllustrationType.Residential)
            {
                // The cardholder's name comes from the first applicant, but the address lines come
                // from the mortgaged property's address, not from an applicant address.
                cardholderDetails = new CardholderDetails(
                    applicant1.Title.GetEnumDescription(),
                        applicant1.Forename,
                    applicant1.Surname,
                    mortgagedPropertyAddress.FlatFloorNumber,
                    mortgagedPropertyAddress.BuildingName,
                    mortgagedPropertyAddress.BuildingNumber,
                    mortgagedPropertyAddress.Street,
                    mortgagedPropertyAddress.District,
                    mortgagedPropertyAddress.Town,
                    mortgagedPropertyAddress.County,
                    mortgagedPropertyAddress.PostalCode,
                    true);
            }
            return WorldPayPaymentCollector.CollectPaymentModally(paymentCategory, applicationNumber, routeId, amountToPay, primaryApplicantDetails, cardholderDetails);      }

        public void OnCancelled()
        {
            DialogResult = false;
            OnRequestClose();
        }

        protected virtual void OnRequestClose()
        {
            EventHandler handler = CloseRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region PropertyBindings

        [Passthrough("")]
        public WhichApplicant? PaymentCardholder
        {
            get { return _feesCardholderModel.PaymentCardholder; }
            set { _feesCardholderModel.PaymentCardholder = value; }
        }

        #endregion PropertyBindings

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

            // This mirrors the can-execute check on SaveCommand, which depends only on
            // PaymentCardholder's error state.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => PaymentCardholder))
            {
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
