/*
 * Shows a mortgage's staged fund releases as nine fixed child view models, each wrapping one entry
 * of the mortgage's StagedPayments.AllItemsForLegacy by position. The parent registers the
 * mortgage and then builds the children from it, so the constructor relies on that list holding at
 * least indices 0 to 8. The heading text depends on the form type passed in. Loan amount and
 * payment total are read straight from the mortgage. Visibility flags ask the owning data model
 * whether the named property is relevant. Each child forwards Amount and Date reads and writes to
 * its own StagedPayment.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.MortgageViewModels
{
    /// <summary>
    /// Exposes payments as the properties StagedPayment1 to StagedPayment9 rather than a
    /// collection, so each stage has its own bindable name.
    /// </summary>
    public class StagedPaymentsViewModel : SubTabViewModelBase
    {
        private string _subHeading;
        private readonly Mortgage _mortgage;
        private StagedPaymentViewModel _stagedPayment1;
        private StagedPaymentViewModel _stagedPayment2;
        private StagedPaymentViewModel _stagedPayment3;
        private StagedPaymentViewModel _stagedPayment4;
        private StagedPaymentViewModel _stagedPayment5;
        private StagedPaymentViewModel _stagedPayment6;
        private StagedPaymentViewModel _stagedPayment7;
        private StagedPaymentViewModel _stagedPayment8;
        private StagedPaymentViewModel _stagedPayment9;

        public StagedPaymentsViewModel(Mortgage mortgage, FormType? formType)
        {
            // Registration must come first, because the children below read StagedPayments through
            // the field set here.
            _mortgage = RegisterDataModel("", mortgage);

            // The index is one less than the number in the property name: StagedPayment1 wraps
            // item 0 and StagedPayment9 wraps item 8. Each child is registered with an expression
            // naming the property it is stored in.
            StagedPayment1 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[0]), () => StagedPayment1);
            StagedPayment2 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[1]), () => StagedPayment2);
            StagedPayment3 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[2]), () => StagedPayment3);
            StagedPayment4 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[3]), () => StagedPayment4);
            StagedPayment5 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[4]), () => StagedPayment5);
            StagedPayment6 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[5]), () => StagedPayment6);
            StagedPayment7 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[6]), () => StagedPayment7);
            StagedPayment8 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[7]), () => StagedPayment8);
            StagedPayment9 = RegisterChildViewModel(new StagedPaymentViewModel(_mortgage.StagedPayments.AllItemsForLegacy[8]), () => StagedPayment9);

            // Only FormType.Build gets the land-and-build wording; any other value, including
            // null, gets the general text that asks for amounts and dates.
            _subHeading = formType == FormType.Build ? "Please input the amount required at each stage for the proposed release of funds. If you do not have this information, please input the loan amount required for the land in Stage 1 and the amount required for the build in Stage 2." : "Please detail the amount required and dates of each stage for the proposed release of funds.";
        }

        public string SubHeading
        {
            get { return _subHeading; }
            set { SetField(ref _subHeading, value, () => SubHeading); }
        }

        /// <summary>
        /// In this file, only this passthrough sets SkipRelevance.
        /// </summary>
        [Passthrough("", SkipRelevance = true)]
        public decimal? SecuredLoanAmount => _mortgage.SecuredLoanAmount;

        [Passthrough("")]
        public int? TotalStagedPayments => _mortgage.TotalStagedPayments;

        /// <summary>
        /// Asks the mortgage's IsRelevant using the name built from the TotalStagedPayments
        /// expression. Callers can hide the total when the data model rules it out.
        /// </summary>
        public bool TotalStagedPaymentsVisible => _mortgage.IsRelevant(StringUtils.StringFrom.Expr(() => TotalStagedPayments));

        public StagedPaymentViewModel StagedPayment1
        {
            get { return _stagedPayment1; }
            set { SetField(ref _stagedPayment1, value, () => StagedPayment1); }
        }

        public StagedPaymentViewModel StagedPayment2
        {
            get { return _stagedPayment2; }
            set { SetField(ref _stagedPayment2, value, () => StagedPayment2); }
        }

        public StagedPaymentViewModel StagedPayment3
        {
            get { return _stagedPayment3; }
            set { SetField(ref _stagedPayment3, value, () => StagedPayment3); }
        }

        public StagedPaymentViewModel StagedPayment4
        {
            get { return _stagedPayment4; }
            set { SetField(ref _stagedPayment4, value, () => StagedPayment4); }
        }
        public StagedPaymentViewModel StagedPayment5
        {
            get { return _stagedPayment5; }
            set { SetField(ref _stagedPayment5, value, () => StagedPayment5); }
        }

        public StagedPaymentViewModel StagedPayment6
        {
            get { return _stagedPayment6; }
            set { SetField(ref _stagedPayment6, value, () => StagedPayment6); }
        }

        public StagedPaymentViewModel StagedPayment7
        {
            get { return _stagedPayment7; }
            set { SetField(ref _stagedPayment7, value, () => StagedPayment7); }
        }

        public StagedPaymentViewModel StagedPayment8
        {
            get { return _stagedPayment8; }
            set { SetField(ref _stagedPayment8, value, () => StagedPayment8); }
        }

        public StagedPaymentViewModel StagedPayment9
        {
            get { return _stagedPayment9; }
            set { SetField(ref _stagedPayment9, value, () => StagedPayment9); }
        }

        /// <summary>
        /// No local property needs a reaction, so the override is left empty.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }

    /// <summary>
    /// Wraps a single stage. Edits go straight onto the StagedPayment, and this class keeps no copy
    /// of the values.
    /// </summary>
    public class StagedPaymentViewModel : ViewModelBase
    {
        private readonly StagedPayment _stagedPayment;

        public StagedPaymentViewModel(StagedPayment stagedPayment)
        {
            _stagedPayment = RegisterDataModel("", stagedPayment);
        }

        [Passthrough("")]
        public int? Amount
        {
            get { return _stagedPayment.Amount; }
            set { _stagedPayment.Amount = value; }
        }
        /// <summary>
        /// Visibility is the data model's relevance for Amount. DateVisible below does the same for
        /// Date, so the two fields can be shown or hidden on their own.
        /// </summary>
        public bool AmountVisible => _stagedPayment.IsRelevant(StringUtils.StringFrom.Expr(() => Amount));

        [Passthrough("")]
        public DateTime? Date
        {
            get { return _stagedPayment.Date; }
            set { _stagedPayment.Date = value; }
        }
        public bool DateVisible => _stagedPayment.IsRelevant(StringUtils.StringFrom.Expr(() => Date));

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
