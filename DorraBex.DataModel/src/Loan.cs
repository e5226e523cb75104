/*
 * Holds one existing loan that an applicant reports, with each answer kept in a nullable field so
 * an unanswered question stays null until it is set. Every value goes in through the base class's
 * SetField. Attributes on the class and on each property tell the legacy XML mapping which node to
 * use for each form type and derived type, and tell validation which rules apply, such as
 * mandatory answers and numeric ranges.
 */
using System;
using DorraBex.Offline.Storage;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Each class-level attribute names the legacy XML node for one form: the default form, the
    /// DIP, and the OtherProperty subclass.
    /// </summary>
    [LegacyXmlMappingModelBase("Loan_Details")]
    [LegacyXmlMappingModelBase("Loan", formType: FormType.Dip)]
    [LegacyXmlMappingModelBase("OtherProperty", DerivedType = typeof(OtherProperty))]
    public class Loan : ModelCollectionItem
    {
        /// <summary>
        /// Backing fields for the properties below; null means no value has been set yet, and every
        /// property here is marked Mandatory.
        /// </summary>
        private Whose? _whose;
        private ThirdPartyLoanType? _loanType;
        private int? _amountOutstanding;
        private int? _monthlyRepayment;
        private DateTime? _repaymentDate;
        private bool? _willRepayPriorToLoanStart;
        private MortgageLenders? _lender;

        /// <summary>
        /// The parent model is passed straight to the base class; the constructor sets no fields,
        /// so every answer starts as null.
        /// </summary>
        public Loan(ModelBase parent)
            : base(parent) { }

        /// <summary>
        /// Mappings are per form and per derived type, so a property can sit under a panel prefix
        /// on the FAF and without it elsewhere.
        /// </summary>
        [LegacyXmlMappingProperty("pnlLoanDetails.app1OrApp2CheckboxesWhoseLoan", LegacyXmlDataNodeType.Text, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("app1OrApp2CheckboxesWhoseProperty", LegacyXmlDataNodeType.Text, DerivedType = typeof(OtherProperty))]
        [LegacyXmlMappingProperty("app1OrApp2CheckboxesWhoseLoan", LegacyXmlDataNodeType.Text)]
        [Mandatory()]
        public Whose? Whose
        {
            get { return _whose; }
            // The lambda names the property to SetField as an expression rather than a string, so
            // a rename keeps the two in step; every setter in this class follows this pattern.
            set { SetField(ref _whose, value, () => Whose); }
        }

        /// <summary>
        /// Both mappings are limited to DerivedType Loan, so, unlike the other properties, LoanType
        /// has no node for OtherProperty.
        /// </summary>
        [LegacyXmlMappingProperty("pnlLoanDetails.cmbLoanType", LegacyXmlDataNodeType.Value, formType: FormType.Faf, DerivedType = typeof(Loan)), LegacyXmlMappingProperty("cmbLoanType", LegacyXmlDataNodeType.Value, DerivedType = typeof(Loan))]
        [Mandatory()]
        public ThirdPartyLoanType? LoanType
        {
            get { return _loanType; }
            set { SetField(ref _loanType, value, () => LoanType); }
        }

        /// <summary>
        /// Only the FAF mapping carries the panel prefix; OtherProperty and the default both map to
        /// the same bare node name.
        /// </summary>
        [LegacyXmlMappingProperty("pnlLoanDetails.tbAmountOutstanding", LegacyXmlDataNodeType.Text, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("tbAmountOutstanding", LegacyXmlDataNodeType.Text, DerivedType = typeof(OtherProperty))]
        [LegacyXmlMappingProperty("tbAmountOutstanding", LegacyXmlDataNodeType.Text)]
        [Mandatory()]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        [Unit(UnitType.Currency)]
        public int? AmountOutstanding
        {
            get { return _amountOutstanding; }
            set { SetField(ref _amountOutstanding, value, () => AmountOutstanding); }
        }

        /// <summary>
        /// The range uses the Monetary payment constants, which are separate from the value bounds
        /// that apply to AmountOutstanding.
        /// </summary>
        [LegacyXmlMappingProperty("pnlLoanDetails.tbMonthlyPayment", LegacyXmlDataNodeType.Text, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("tbMonthlyPayment", LegacyXmlDataNodeType.Text, DerivedType = typeof(OtherProperty))]
        [LegacyXmlMappingProperty("tbMonthlyPayment", LegacyXmlDataNodeType.Text)]
        [Mandatory()]
        [IntRange(Monetary.MinPaymentNearestPound, Monetary.MaxPaymentNearestPound)]
        [Unit(UnitType.Currency)]
        public int? MonthlyRepayment
        {
            get { return _monthlyRepayment; }
            set { SetField(ref _monthlyRepayment, value, () => MonthlyRepayment); }
        }

        [LegacyXmlMappingProperty("pnlLoanDetails.dfExistingLoanRepaymentDate", LegacyXmlDataNodeType.Text, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("dfRepayDate", LegacyXmlDataNodeType.Text, DerivedType = typeof(OtherProperty))]
        [LegacyXmlMappingProperty("dfRepayDate", LegacyXmlDataNodeType.Text)]
        [Mandatory()]
        [DateAfterToday("The date must be after today")]
        public DateTime? RepaymentDate
        {
            get { return _repaymentDate; }
            set { SetField(ref _repaymentDate, value, () => RepaymentDate); }
        }

        /// <summary>
        /// The node type differs by case: the FAF and the default read the Value of the
        /// yesNoLoanRepaid node, while OtherProperty reads its Text.
        /// </summary>
        [LegacyXmlMappingProperty("pnlLoanDetails.yesNoLoanRepaid", LegacyXmlDataNodeType.Value, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("yesNoLoanRepaid", LegacyXmlDataNodeType.Text, DerivedType = typeof(OtherProperty))]
        [LegacyXmlMappingProperty("yesNoLoanRepaid", LegacyXmlDataNodeType.Value)]
        [Mandatory()]
        public bool? WillRepayPriorToLoanStart
        {
            get { return _willRepayPriorToLoanStart; }
            set { SetField(ref _willRepayPriorToLoanStart, value, () => WillRepayPriorToLoanStart); }
        }

        /// <summary>
        /// Unlike the other properties, Lender has no mapping outside the FAF, for either
        /// type.
        /// </summary>
        [LegacyXmlPadValueForTransform]
        [LegacyXmlMappingProperty("pnlLoanDetails.cmbLoanLender", LegacyXmlDataNodeType.Text, formType: FormType.Faf)]
        [LegacyXmlMappingProperty("cmbLoanLender", LegacyXmlDataNodeType.Text, formType: FormType.Faf, DerivedType = typeof(OtherProperty))]
        [Faf]
        [ProductTransfer]
        [KfiT7]
        [Mandatory()]
        public MortgageLenders? Lender
        {
            get { return _lender; }
            set { SetField(ref _lender, value, () => Lender); }
        }
    }
}
