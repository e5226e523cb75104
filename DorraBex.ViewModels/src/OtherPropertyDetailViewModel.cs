/*
 * Presents one other property record to the form by passing each labelled property straight
 * through to the wrapped model, with a paired ...Visible flag that asks the model, through
 * IsRelevant, whether the field applies. The optional form metadata is read in one place only,
 * RepaidLabel, which picks the wording of the repayment question. Every value lives on the model.
 * No state is held here apart from the two references set in the constructor, so no call order
 * matters beyond construction.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using System.ComponentModel;
using DorraBex.ViewModels;
using ViewModel_OtherPropertyDetails = DorraBex.DataModel.OtherProperty;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Wraps one other property owned by the applicant. The optional metadata only changes the
    /// repaid question's wording.
    /// </summary>
    public class OtherPropertyDetailViewModel : ViewModelBase
    {
        #region Reference Fields

        /// <summary>
        /// Shared with the base class through the constructor; all getters, setters and visibility
        /// checks below use this instance.
        /// </summary>
        private readonly ViewModel_OtherPropertyDetails _model;
        /// <summary>
        /// May be null; only RepaidLabel reads it, and it changes no stored value.
        /// </summary>
        private readonly FormMetadata _metadata;

        #endregion

        /// <summary>
        /// Metadata defaults to null, so callers that omit it always get the non-product-transfer
        /// wording from RepaidLabel.
        /// </summary>
        public OtherPropertyDetailViewModel(ViewModel_OtherPropertyDetails otherProperty, FormMetadata metadata = null)
            : base(otherProperty)
        {
            _model = otherProperty;
            _metadata = metadata;
        }

        #region Model To ViewModel Fields

        //This field is dynamic. If _metadata.FormType == Product Transfer then Product transfer, else We don't do product transfer
        #region RepaidLabel

        public string RepaidLabel
        {
            // Example: metadata with FormType set to ProductTransfer returns the product-transfer
            // sentence; metadata with any other FormType takes the else branch.
            get
            {
                // With no metadata the form is treated as a non-product-transfer application.
                if (_metadata != null && _metadata.FormType == FormType.ProductTransfer)
                    return "Will this be repaid prior to or on completion of product transfer?";
                else
                    return "Will this be repaid prior to or on completion of the client taking out any mortgage?";
            }
        }

        #endregion RepaidLabel

        /// <summary>
        /// Nullable enum, so null is allowed, and setting it writes null onto the model.
        /// </summary>
        [Passthrough("")]
        [Label("Who does the property belong to?")]
        public Whose? Whose
        {
            get => _model.Whose;
            set => _model.Whose = value;
        }

        /// <summary>
        /// This expression refers to the view model's own Whose property, not to _model.Whose as
        /// the flags from PropertyValue onward do.
        /// </summary>
        [CollapseWhenInvisible]
        public bool WhoseVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => Whose));

        [Passthrough("")]
        [Label("Is there a mortgage on this property?")]
        public bool? HasMortgage
        {
            get => _model.HasMortgage;
            set => _model.HasMortgage = value;
        }

        /// <summary>
        /// Like every flag in this class, it carries CollapseWhenInvisible, and its value is
        /// recomputed by IsRelevant on each read.
        /// </summary>
        [CollapseWhenInvisible]
        public bool HasMortgageVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => HasMortgage));

        [Passthrough("")]
        [Label("Is this a Buy to Let?")]
        public bool? IsBuyToLet
        {
            get => _model.IsBuyToLet;
            set => _model.IsBuyToLet = value;
        }

        [CollapseWhenInvisible]
        public bool IsBuyToLetVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => IsBuyToLet));

        [Passthrough("")]
        [Label("Is this a self-supporting Buy to Let Mortgage?")]
        public bool? IsSelfSupportingBuyToLet
        {
            get => _model.IsSelfSupportingBuyToLet;
            set => _model.IsSelfSupportingBuyToLet = value;
        }

        [CollapseWhenInvisible]
        public bool IsSelfSupportingBuyToLetVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => IsSelfSupportingBuyToLet));

        /// <summary>
        /// Amounts in this class are nullable ints, so only whole numbers or null can be stored.
        /// </summary>
        [Passthrough("")]
        [Label("Monthly rental income")]
        public int? MonthlyRentalIncome
        {
            get => _model.MonthlyRentalIncome;
            set => _model.MonthlyRentalIncome = value;
        }

        [CollapseWhenInvisible]
        public bool MonthlyRentalIncomeVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => MonthlyRentalIncome));

        [Passthrough("")]
        [Label("Amount outstanding")]
        public int? AmountOutstanding
        {
            get => _model.AmountOutstanding;
            set => _model.AmountOutstanding = value;
        }

        [CollapseWhenInvisible]
        public bool AmountOutstandingVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => AmountOutstanding));

        [Passthrough("")]
        [Label("Monthly repayment (pcm)")]
        public int? MonthlyRepayment
        {
            get => _model.MonthlyRepayment;
            set => _model.MonthlyRepayment = value;
        }

        [CollapseWhenInvisible]
        public bool MonthlyRepaymentVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => MonthlyRepayment));

        /// <summary>
        /// The date is stored on the model as given, with no check against the other dates here.
        /// </summary>
        [Passthrough("")]
        [Label("When was this property first let by the applicant?")]
        public System.DateTime? FirstLetDate
        {
            get => _model.FirstLetDate;
            set => _model.FirstLetDate = value;
        }

        [CollapseWhenInvisible]
        public bool FirstLetDateVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => FirstLetDate));

        /// <summary>
        /// Stands apart from WillRepayPriorToLoanStart; the two are held in separate model fields,
        /// and neither setter touches the other.
        /// </summary>
        [Passthrough("")]
        [Label("When will this be repaid?")]
        public System.DateTime? RepaymentDate
        {
            get => _model.RepaymentDate;
            set => _model.RepaymentDate = value;
        }

        [CollapseWhenInvisible]
        public bool RepaymentDateVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => RepaymentDate));

        /// <summary>
        /// The Label attribute is fixed to the non-product-transfer sentence, which matches
        /// RepaidLabel's else branch; only RepaidLabel switches to the product-transfer wording.
        /// </summary>
        [Passthrough("")]
        [Label("Will this be repaid prior to or on completion of the client taking out any mortgage?")]
        public bool? WillRepayPriorToLoanStart
        {
            get => _model.WillRepayPriorToLoanStart;
            set => _model.WillRepayPriorToLoanStart = value;
        }

        [CollapseWhenInvisible]
        public bool WillRepayPriorToLoanStartVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => WillRepayPriorToLoanStart));

        /// <summary>
        /// Nullable enum of lenders; null is passed through to the model unchanged.
        /// </summary>
        [Passthrough("")]
        [Label("Lender")]
        public MortgageLenders? Lender
        {
            get => _model.Lender;
            set => _model.Lender = value;
        }

        /// <summary>
        /// nameof(Lender) gives the string "Lender" at compile time. It names the view model
        /// property, which has the same name as the model member it wraps.
        /// </summary>
        [CollapseWhenInvisible]
        public bool LenderVisible => _model.IsRelevant(nameof(Lender));

        [Passthrough("")]
        [Label("Property value")]
        public int? PropertyValue
        {
            get => _model.PropertyValue;
            set => _model.PropertyValue = value;
        }

        /// <summary>
        /// From here to the end of the region, the visibility expressions refer to the model's
        /// members directly rather than to this class's properties.
        /// </summary>
        [CollapseWhenInvisible]
        public bool PropertyValueVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.PropertyValue));

        [Passthrough("")]
        [Label("Repayment Method")]
        public RepaymentMethod? RepaymentMethod
        {
            get => _model.RepaymentMethod;
            set => _model.RepaymentMethod = value;
        }

        [CollapseWhenInvisible]
        public bool RepaymentMethodVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.RepaymentMethod));

        /// <summary>
        /// Tenure is held as a nullable enum, and its visibility is decided by the model alone.
        /// </summary>
        [Passthrough("")]
        [Label("Tenure")]
        public PropertyTenure? Tenure
        {
            get => _model.Tenure;
            set => _model.Tenure = value;
        }

        [CollapseWhenInvisible]
        public bool TenureVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.Tenure));

        [Passthrough("")]
        [Label("Annual Ground Rent")]
        public int? AnnualGroundRent
        {
            get => _model.AnnualGroundRent;
            set => _model.AnnualGroundRent = value;
        }

        [CollapseWhenInvisible]
        public bool AnnualGroundRentVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.AnnualGroundRent));

        [Passthrough("")]
        [Label("Annual Service Charges")]
        public int? AnnualServiceCharges
        {
            get => _model.AnnualServiceCharges;
            set => _model.AnnualServiceCharges = value;
        }

        [CollapseWhenInvisible]
        public bool AnnualServiceChargesVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.AnnualServiceCharges));

        /// <summary>
        /// The postcode string is stored exactly as entered; this class does no trimming or format
        /// check.
        /// </summary>
        [Passthrough("")]
        [Label("Postcode")]
        public string Postcode
        {
            get => _model.Postcode;
            set => _model.Postcode = value;
        }

        [CollapseWhenInvisible]
        public bool PostcodeVisible => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.Postcode));
        #endregion Model To ViewModel Fields

        /// <summary>
        /// Does nothing on a local property change, since each visibility flag is computed from the
        /// model whenever it is read.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
