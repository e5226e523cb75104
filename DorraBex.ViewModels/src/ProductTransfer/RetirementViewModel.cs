/*
 * Builds the retirement sub-tab for one applicant in a product transfer. The outer view model
 * registers the applicant record and creates two child view models: one over the applicant's
 * Retirement record and one over the first entry of Employments. It also supplies an Add
 * Employment command and next/previous buttons. The tab title follows the applicant's forename and
 * surname through the record's PropertyChanged event. The retirement child listens to the wider
 * product-transfer model so that its payback label text tracks the additional-borrowing answer.
 */
using System.Collections.Generic;
using System.Windows.Input;
using DorraBex.Framework.Model;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.StringUtils;
using System.Windows.Controls;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class RetirementViewModel : SubTabViewModelBase
    {
        private readonly Applicant _model;
        private RetirementSubViewModel _retirementSubViewModel;
        private RetirementEmploymentSubViewModel _retirementEmploymentSubViewModel;

        public ICommand AddEmploymentCommand { get; set; }

        public RetirementViewModel(ProductTransferDataModel productTransferDataModel, Applicant model)
        {
            // Registered under the empty key, which is the same key the Passthrough attributes
            // would name for applicant-level fields.
            _model = RegisterDataModel(string.Empty, model);

            Retirement = RegisterChildViewModel(new RetirementSubViewModel(productTransferDataModel, model.Retirement), () => Retirement);
            // Only Employments[0] is wrapped, so the applicant must already hold at least one
            // employment when this constructor runs; later entries get no view model here.
            Employment = RegisterChildViewModel(new RetirementEmploymentSubViewModel(model.Employments[0]), () => Employment);
            AddEmploymentCommand = new AddEmploymentCommand(model);

            // TabTitle is computed and raises no change of its own, so this handler re-raises it
            // whenever Forename or Surname changes on the applicant; other property names are
            // ignored.
            _model.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => _model.Forename) ||
                    args.PropertyName == StringFrom.Expr(() => _model.Surname))
                {
                    OnPropertyChanged(StringFrom.Expr(() => TabTitle));
                }
            };
        }

        /// <summary>
        /// TabTitle-ref
        /// </summary>
        public string TabTitle => $"{ _model.Forename } { _model.Surname } - RETIREMENT DETAILS";

        /// <summary>
        /// Employment-ref
        /// </summary>
        public RetirementEmploymentSubViewModel Employment
        {
            get => _retirementEmploymentSubViewModel;
            set => SetField(ref _retirementEmploymentSubViewModel, value, () => Employment);
        }

        /// <summary>
        /// Retirement-ref
        /// </summary>
        public RetirementSubViewModel Retirement
        {
            get => _retirementSubViewModel;
            set => SetField(ref _retirementSubViewModel, value, () => Retirement);
        }

        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
        }

        public override void InitButtons()
        {
            // The list is rebuilt on each call. Add Employment is docked left, and the other two
            // buttons use ButtonGroupButton's default placement. NextCommand and PreviousCommand
            // are inherited, and AddEmploymentCommand is the one created in the constructor.
            Buttons = new List<INavigationBarControl>()
            {
                new ButtonGroupButton("Add Employment", AddEmploymentCommand, Dock.Left),
                new ButtonGroupButton("_Next Step >>", NextCommand),
                new ButtonGroupButton("<< _Previous Step", PreviousCommand),
            };
        }

        /// <summary>
        /// Both checks must pass. The first asks the first employment record about the status
        /// property, and the second asks the applicant about its Retirement property, so an
        /// irrelevant retirement section hides the tab even when employment is relevant.
        /// </summary>
        public override bool HasRelevance =>
            _model.Employments[0].IsRelevant(StringFrom.Expr(() => Employment.EmploymentStatus)) &&
            _model.IsRelevant(StringFrom.Expr(() => _model.Retirement));

        /// <summary>
        /// Child viewmodel for the employment details of a
        /// main applicant who is about to lend into retirement
        /// </summary>
        public class RetirementEmploymentSubViewModel : ViewModelBase
        {
            /// <summary>
            /// The empty key serves both for registering the employment record and in the
            /// Passthrough attributes on its fields.
            /// </summary>
            private const string EmploymentDataModel = "";
            /// <summary>
            /// Key for the income sub-record, matched by the Passthrough attributes on
            /// PensionIncome and Benefits.
            /// </summary>
            private const string IncomeDataModel = "INCOME";

            private readonly EmploymentDetails _dataModel;
            private readonly DataModel.ProductTransfer.Income _income;

            public RetirementEmploymentSubViewModel(EmploymentDetails model)
            {
                _dataModel = RegisterDataModel(EmploymentDataModel, model);
                // The employment's Income object is registered as a second data model, so fields
                // marked with the INCOME key bind to it rather than to the employment record.
                _income = RegisterDataModel(IncomeDataModel, model.Income);
            }

            /// <summary>
            /// EmploymentStatus-ref
            /// </summary>
            [Passthrough(EmploymentDataModel)]
            [Label("Employment Status")]
            public EmploymentStatus? EmploymentStatus
            {
                get => _dataModel.EmploymentStatus;
                set => _dataModel.EmploymentStatus = value;
            }

            /// <summary>
            /// DetailsOfEmployment-ref
            /// </summary>
            [Passthrough(EmploymentDataModel)]
            [Label("Details of employment")]
            public string DetailsOfEmployment
            {
                get => _dataModel.DetailsOfEmployment;
                set => _dataModel.DetailsOfEmployment = value;
            }

            /// <summary>
            /// Visibility comes from the employment record's relevance for DetailsOfEmployment; the
            /// attribute marks the field to collapse rather than stay as blank space.
            /// </summary>
            [CollapseWhenInvisible]
            public bool DetailsOfEmploymentVisible =>
                _dataModel.IsRelevant(StringFrom.Expr(() => DetailsOfEmployment));

            /// <summary>
            /// PensionIncome-ref
            /// </summary>
            [Passthrough(IncomeDataModel)]
            [Label("Pension Income")]
            public int? PensionIncome
            {
                get => _income.PensionIncome;
                set => _income.PensionIncome = value;
            }

            /// <summary>
            /// Relevance here is asked of the income record, not the employment record, keyed by
            /// the PensionIncome property name.
            /// </summary>
            [CollapseWhenInvisible]
            public bool PensionIncomeVisible =>
                _income.IsRelevant(StringFrom.Expr(() => _income.PensionIncome));

            /// <summary>
            /// Benefits-ref
            /// </summary>
            [Passthrough(IncomeDataModel)]
            [Label("State Benefits")]
            public int? Benefits
            {
                get => _income.Benefits;
                set => _income.Benefits = value;
            }

            /// <summary>
            /// State benefits show only for the benefits status and only while the
            /// income model also deems them relevant; any other status hides them even if a value
            /// is held.
            /// </summary>
            [CollapseWhenInvisible]
            public bool BenefitsVisible =>
                _dataModel.EmploymentStatus == DataModel.Enums.EmploymentStatus.Benefits &&
                _income.IsRelevant(StringFrom.Expr(() => _income.Benefits));

            /// <summary>
            /// Nothing is cached, because each visibility flag is recomputed on read.
            /// </summary>
            protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
            {
            }
        }

        /// <summary>
        /// Child viewmodel for the details of a main
        /// applicant who is about to lend into retirement
        /// </summary>
        public class RetirementSubViewModel : ViewModelBase
        {
            private readonly DataModel.ProductTransfer.Retirement _model;
            private string _retirementPaybackText;

            public RetirementSubViewModel(ProductTransferDataModel productTransferDataModel, DataModel.ProductTransfer.Retirement model)
            {
                // The empty key matches the Passthrough("") attributes on RetirementAge and
                // RetirementPayback.
                _model = RegisterDataModel(string.Empty, model);

                // Only a change to RequiresAdditionalBorrowing refreshes the text, so a later
                // change to the illustration type alone leaves the label as it was.
                productTransferDataModel.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == StringFrom.Expr(() => productTransferDataModel.RequiresAdditionalBorrowing))
                    {
                        UpdateRetirementPaybackText(productTransferDataModel);
                    }
                };

                // Runs once at construction so RetirementPaybackText is filled before anything
                // reads it; otherwise it would stay null until the first borrowing change.
                UpdateRetirementPaybackText(productTransferDataModel);
            }

            /// <summary>
            /// RetirementAge-ref
            /// </summary>
            [Passthrough("")]
            [Label("Anticipated retirement age")]
            public int? RetirementAge
            {
                get => _model.RetirementAge;
                set => _model.RetirementAge = value;
            }

            /// <summary>
            /// Nullable flag taken from the retirement record's relevance for RetirementAge.
            /// </summary>
            [CollapseWhenInvisible]
            public bool? RetirementAgeVisible =>
                _model.IsRelevant(StringFrom.Expr(() => _model.RetirementAge));

            /// <summary>
            /// RetirementPayback-ref
            /// </summary>
            [Passthrough("")]
            [Label(ReferenceProperty = nameof(RetirementPaybackText))]
            public string RetirementPayback
            {
                get => _model.RetirementPayback;
                set => _model.RetirementPayback = value;
            }

            /// <summary>
            /// Unlike RetirementAgeVisible, this flag carries no CollapseWhenInvisible attribute.
            /// </summary>
            public bool? RetirementPaybackVisible =>
                _model.IsRelevant(StringFrom.Expr(() => _model.RetirementPayback));

            /// <summary>
            /// Backing text for the RetirementPayback label, which points here through the Label
            /// attribute's ReferenceProperty; it is set only by UpdateRetirementPaybackText.
            /// </summary>
            public string RetirementPaybackText => _retirementPaybackText;

            /// <summary>
            /// Picks one of three texts. An interest-rate-cap illustration wins whatever the
            /// borrowing answer is. Otherwise, borrowing that is relevant and exactly true selects
            /// the longer text asking for current and pension income evidence. A null, false or
            /// irrelevant answer gives the shorter text. For example, a non-cap illustration with
            /// RequiresAdditionalBorrowing relevant and true yields the evidence text.
            /// </summary>
            private void UpdateRetirementPaybackText(ProductTransferDataModel productTransferDataModel)
            {
                if (productTransferDataModel.Metadata.IllustrationType == IllustrationType.InterestRateCap)
                {
                    _retirementPaybackText = "If term extends into retirement, please confirm how applicant intends to pay";
                }
                else if (productTransferDataModel.IsRelevant(StringFrom.Expr(() => productTransferDataModel.RequiresAdditionalBorrowing)) && productTransferDataModel.RequiresAdditionalBorrowing == true)
                {
                    _retirementPaybackText = "Please note: Applicant is lending into retirement please refer to our lending criteria for further information. If the applicant is planning to retire in less than 10 years (or is less than 10 years away from the age of 67) we will assess affordability for this case on the lower of the current salary or retirement income. We will require evidence of the applicants current income and pension income. Please confirm how the applicant intends to pay past retirement.";
                }
                else
                {
                    _retirementPaybackText = "Please note: Applicant is lending into retirement please refer to our lending criteria for further information. If the applicant is planning to retire in less than 10 years (or is less than 10 years away from the age of 67) we will assess affordability for this case on the lower of the current salary or retirement income. Please confirm how the applicant intends to pay past retirement.";
                }
                // Raised after every branch, including when the text is unchanged, so the bound
                // label always refreshes.
                OnPropertyChanged(StringFrom.Expr(() => RetirementPaybackText));
            }

            /// <summary>
            /// Left empty; the text refresh is driven by the product-transfer model's event
            /// instead.
            /// </summary>
            protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
            {
            }
        }
    }
}
