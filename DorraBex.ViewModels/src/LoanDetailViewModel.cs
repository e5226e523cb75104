/*
 * Exposes one Loan to the form as bindable properties. The constructor registers the loan as this
 * view model's data model under an empty key and keeps the optional form metadata. Each labelled
 * property reads and writes the matching loan field directly, with no local copy. The Visible
 * properties ask the loan whether a named field is relevant. RepaidLabel picks the wording of the
 * repayment question from the metadata's form type.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Attributes;

namespace DorraBex.ViewModels
{
    public class LoanDetailViewModel : ViewModelBase
    {
        private readonly Loan _loan;
        private readonly FormMetadata _metadata;

        public LoanDetailViewModel(Loan loan, FormMetadata metadata = null)
        {
            // The loan returned by registration is the instance that every passthrough property
            // below reads and writes.
            _loan = RegisterDataModel<Loan>(string.Empty, loan);
            // May be null; RepaidLabel treats null metadata the same as any form type other than
            // ProductTransfer.
            _metadata = metadata;
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

        }



        public string RepaidLabel
        {
            get
            {
                // Example: metadata whose FormType is ProductTransfer gives the product-transfer
                // wording. Null metadata or any other form type gives the mortgage wording, which
                // is the same text as the fixed Label on WillRepayPriorToLoanStart.
                return (_metadata != null && _metadata.FormType == FormType.ProductTransfer) ?
                    "Will this be repaid prior to or on completion of product transfer?" :
                    "Will this be repaid prior to or on completion of the client taking out any mortgage?";
            }
        }

        [Passthrough]
        [Label("Who does the commitment belong to?")]
        public Whose? Whose
        {
            get { return _loan.Whose; }
            set { _loan.Whose = value; }
        }

        [CollapseWhenInvisible]
        public bool WhoseVisible
        {
            // Relevance is looked up by the literal name "Whose", so it must match the loan's
            // field name exactly; renaming that field would not be caught at compile time.
            get { return _loan.IsRelevant("Whose"); }
        }

        [Passthrough]
        [Label("Type of commitment")]
        public ThirdPartyLoanType? LoanType
        {
            get { return _loan.LoanType; }
            set { _loan.LoanType = value; }
        }

        [Passthrough]
        [Label("Amount outstanding")]
        public int? AmountOutstanding
        {
            get { return _loan.AmountOutstanding; }
            set { _loan.AmountOutstanding = value; }
        }

        [Passthrough]
        [Label("Monthly repayment (pcm)")]
        public int? MonthlyRepayment
        {
            get { return _loan.MonthlyRepayment; }
            set { _loan.MonthlyRepayment = value; }
        }

        [Passthrough]
        [Label("When will this be repaid?")]
        public DateTime? RepaymentDate
        {
            get { return _loan.RepaymentDate; }
            set { _loan.RepaymentDate = value; }
        }

        [Passthrough]
        [Label("Will this be repaid prior to or on completion of the client taking out any mortgage?")]
        public bool? WillRepayPriorToLoanStart
        {
            get { return _loan.WillRepayPriorToLoanStart; }
            set { _loan.WillRepayPriorToLoanStart = value; }
        }

        [Passthrough]
        [Label("Lender")]
        public MortgageLenders? Lender
        {
            get { return _loan.Lender; }
            set { _loan.Lender = value; }
        }

        public bool LenderVisible
        {
            // This uses the same literal-name lookup as WhoseVisible, here for "Lender", so the
            // same renaming rule applies.
            get { return _loan.IsRelevant("Lender"); }
        }
    }
}
