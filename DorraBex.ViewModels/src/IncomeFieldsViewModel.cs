/*
 * Shows an employment's income figures as nullable whole numbers that read and write straight
 * through to the income data model, and pairs each figure with a visibility flag from that model's
 * relevance rules. Pension income can show only in product transfer mode. Benefits is also hidden
 * for an unemployed status outside that mode. The constructor listens to the employment details so
 * a status change re-raises BenefitsVisible, and IncomeViewModel combines these flags to decide
 * whether its tab is relevant.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using System.ComponentModel;

using ViewModel_EmployedBasicSalary = DorraBex.DataModel.ProductTransfer.Income;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Wraps an employment's income so the form can show and edit it, and decides which income
    /// fields appear for the current application type and employment status.
    /// </summary>
    public class IncomeFieldsViewModel : ViewModelBase
    {
        #region Reference Fields

        /// <summary>
        /// The income model that every figure property below passes through to and asks about
        /// relevance.
        /// </summary>
        private readonly ViewModel_EmployedBasicSalary _dataModel;
        /// <summary>
        /// Read only for EmploymentStatus, which BenefitsVisible depends on.
        /// </summary>
        private readonly EmploymentDetails _employmentDetailsModel;
        private readonly bool _isProductTransfer;

        #endregion

        /// <summary>
        /// A null employmentDetailsModel throws at the base call, before any field is set.
        /// </summary>
        public IncomeFieldsViewModel(EmploymentDetails employmentDetailsModel, bool isProductTransfer = false)
            : base(employmentDetailsModel.Income)
        {
            _dataModel = employmentDetailsModel.Income;
            _employmentDetailsModel = employmentDetailsModel;
            _isProductTransfer = isProductTransfer;

            // Benefits visibility depends on the employment status, so a status change must
            // re-raise BenefitsVisible or the field keeps its old state until something else
            // refreshes it.
            _employmentDetailsModel.PropertyChanged += (sender, args) =>
            {
                // Changes to any other employment property are ignored here.
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => employmentDetailsModel.EmploymentStatus))
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => BenefitsVisible));
            };
        }

        #region Model To ViewModel Fields

        [Passthrough("")]
        [Label("Pension Income")]
        public int? PensionIncome
        {
            get => _dataModel.PensionIncome;
            set => _dataModel.PensionIncome = value;
        }

        /// <summary>
        /// Outside product transfer mode this is false whatever the relevance rules say.
        /// </summary>
        [CollapseWhenInvisible]
        public bool PensionIncomeVisible => _isProductTransfer && _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => PensionIncome));

        [Passthrough("")]
        [Label("Gross Basic Salary/Income")]
        public int? AnnualIncome
        {
            get => _dataModel.AnnualIncome;
            set => _dataModel.AnnualIncome = value;
        }


        [CollapseWhenInvisible]
        public bool AnnualIncomeVisible => _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AnnualIncome));

        

        [Passthrough("")]
        [Label("Overtime")]
        public int? Overtime
        {
            get => _dataModel.Overtime;
            set => _dataModel.Overtime = value;
        }

        [CollapseWhenInvisible]
        public bool OvertimeVisible => _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => Overtime));

        [Passthrough("")]
        [Label("Guaranteed Bonus & Commission")]
        public int? Bonus
        {
            get => _dataModel.Bonus;
            set => _dataModel.Bonus = value;
        }

        [CollapseWhenInvisible]
        public bool BonusVisible => _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => Bonus));

        [Passthrough("")]
        [Label("State Benefits")]
        public int? Benefits
        {
            get => _dataModel.Benefits;
            set => _dataModel.Benefits = value;
        }

        /// <summary>
        /// The expression reduces to "product transfer, or status not Unemployed", and the field
        /// must also be relevant. For example, with no product transfer and status Unemployed the
        /// flag is false; with product transfer it follows relevance alone.
        /// </summary>
        [CollapseWhenInvisible]
        public bool BenefitsVisible => !(!_isProductTransfer && (_isProductTransfer || _employmentDetailsModel.EmploymentStatus == EmploymentStatus.Unemployed)) 
            && _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => Benefits));

        #endregion Model To ViewModel Fields

        /// <summary>
        /// Nothing reacts locally, because BenefitsVisible is refreshed by the constructor's
        /// subscription instead.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
