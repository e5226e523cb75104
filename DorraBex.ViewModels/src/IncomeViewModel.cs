/*
 * Backs one applicant's income details tab, wrapping the applicant's employment details and an
 * IncomeFieldsViewModel child that holds most income fields. The constructors wire change
 * handlers: the tab title follows the applicant's names and the label visibilities follow
 * employment status. Relevance is re-raised when income relevance changes or, for product
 * transfers, when the straight balance swap answer changes. Error queries go to the child, except
 * for SharesHeldInCompany, which uses the base lookup. Whether the tab is relevant depends on that
 * answer and on which income sections are visible.
 */
using System.ComponentModel;
using System.Windows;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using System;

namespace DorraBex.ViewModels
{
    public class IncomeViewModel : SubTabViewModelBase
    {
        private readonly EmploymentDetails _model;
        private readonly DataModel.ProductTransferDataModel _productTransferDataModel;
        private readonly Applicant _applicant;
        private readonly int _applicantIndex;

        private string _tabSubTitle;
        private IncomeFieldsViewModel _income;

        public IncomeViewModel(DataModel.ProductTransferDataModel productTransferDataModel, Applicant applicant, int applicantIndex, EmploymentDetails model)
            : this(applicant, applicantIndex, model, true)
        {
            // Setting this field is what makes IsProductTransfer true; the chained constructor has
            // already passed isProductTransfer true to the child view model.
            _productTransferDataModel = productTransferDataModel;
            // HasRelevance reads IsStraightBalanceSwap, so a change to it re-raises relevance.
            _productTransferDataModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => _productTransferDataModel.IsStraightBalanceSwap))
                {
                    OnRelevanceChanged(null);
                }
            };
        }
        
        /// <summary>
        /// Indexed by applicantIndex when both names are empty, so only 0 and 1 are valid there; 2
        /// would throw IndexOutOfRangeException.
        /// </summary>
        private readonly String[] _applicantTitlePrefix = new[] { "1ST APPLICANT - ", "2ND APPLICANT - " };

        public IncomeViewModel(Applicant applicant, int applicantIndex, EmploymentDetails model, bool isProductTransfer = false)
            : base(model)
        {
            _applicant = applicant;
            _applicantIndex = applicantIndex;
            _model = model;
            TabSubTitle = "Please enter annual figures in whole pounds, decimal points will not be recognised.";
            // Relevance changes for any other member of the employment details are ignored here.
            model.RelevanceChanged += (o, s) =>
            {
                if (s == StringFrom.Expr(() => model.Income))
                {
                    OnRelevanceChanged(null);
                }
            };

            // TabTitle is computed from the names, so its notification is raised by hand when
            // either name changes.
            _applicant.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => applicant.Forename) || args.PropertyName == StringFrom.Expr(() => applicant.Surname))
                {
                    OnPropertyChanged(StringFrom.Expr(() => TabTitle));
                }
            };

            // Both label visibilities are computed from EmploymentStatus, so each is re-notified
            // when it changes.
            _model.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => model.EmploymentStatus))
                {
                    OnPropertyChanged(StringFrom.Expr(() => EmployerLabelVisibility));
                    OnPropertyChanged(StringFrom.Expr(() => PensionIncomeLabelVisibility));
                }
            };

            Income = RegisterChildViewModel(new IncomeFieldsViewModel(model, isProductTransfer), () => Income);
        }

        private bool IsProductTransfer
        {
            get { return _productTransferDataModel != null; }
        }

        public string TabTitle
        {
            get
            {
                // Example: with only a forename set, the empty surname slot leaves two spaces
                // before the dash; with no names and index 1 the title reads "2ND APPLICANT -
                // INCOME DETAILS".
                if (!string.IsNullOrEmpty(_applicant.Forename) || !string.IsNullOrEmpty(_applicant.Surname))
                {
                    return string.Format("{0} {1} - INCOME DETAILS", _applicant.Forename, _applicant.Surname);
                }
                return string.Format("{0}INCOME DETAILS", _applicantTitlePrefix[_applicantIndex]);
            }
        }

        public string TabSubTitle
        {
            get { return _tabSubTitle; }
            set { SetField(ref _tabSubTitle, value, () => TabSubTitle); }
        }

        [Passthrough("")]
        public string EmployerName
        {
            get { return _model.EmployerName; }
        }

        [Passthrough("")]
        [Label("The percentage of shares held in a company if your client holds 20% or more")]
        public int? SharesHeldInCompany
        {
            get { return _model.SharesHeldInCompany; }
            set { _model.SharesHeldInCompany = value; }
        }

        public bool SharesHeldInCompanyVisible
        {
            // Relevance is looked up on the employment details under this property's name, so the
            // model's rules must use the same member name.
            get { return _model.IsRelevant(StringFrom.Expr(() => SharesHeldInCompany)); }
        }

        public IncomeFieldsViewModel Income
        {
            get { return _income; }
            set { SetField(ref _income, value, () => Income); } 
        }

        public Visibility EmployerLabelVisibility
        {
            get
            {
                if (_model.EmploymentStatus == EmploymentStatus.Retired ||
                    _model.EmploymentStatus == EmploymentStatus.Benefits)
                {
                    // Hidden, unlike Collapsed, keeps the label's layout space.
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            
        }

        public Visibility PensionIncomeLabelVisibility
        {
            get
            {
                if (_model.EmploymentStatus == EmploymentStatus.Retired)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }

        }


        public override System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Only SharesHeldInCompany is validated at this level; every other property name is
            // passed to the child view model.
            if (propertyName == StringFrom.Expr(() => SharesHeldInCompany))
            {
                return base.GetErrors(propertyName);
            }

            return Income.GetErrors(propertyName);
        }

        public override bool HasErrors
        {
            // Mirrors GetErrors: the child's errors plus the model's error state for
            // SharesHeldInCompany.
            get { return Income.HasErrors || _model.HasError(StringFrom.Expr(() => SharesHeldInCompany)); }
        }

        public override bool HasRelevance
        {
            get
            {
                // For a product transfer, IsStraightBalanceSwap must be answered false; null or
                // true gives false. After that, any visible income section counts, except benefits
                // when status is Benefits and pension when status is Retired. Because && binds
                // before ||, each such pair is tested together. Example: a retired applicant whose
                // only visible section is pension income gets false.
                return
                    (!IsProductTransfer ||
                    (_productTransferDataModel.IsStraightBalanceSwap.HasValue && !_productTransferDataModel.IsStraightBalanceSwap.Value))
                    &&
                    (Income.AnnualIncomeVisible ||
                    Income.BenefitsVisible && _model.EmploymentStatus != EmploymentStatus.Benefits ||
                    Income.BonusVisible ||
                    Income.OvertimeVisible ||
                    Income.PensionIncomeVisible && _model.EmploymentStatus != EmploymentStatus.Retired);
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
