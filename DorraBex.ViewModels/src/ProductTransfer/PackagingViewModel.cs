/*
 * Drives the packaging step of a product transfer. On every read it builds the list of supporting
 * documents the applicants must send. That list depends on the mortgage changes, applicant ages
 * and employment, sale type, repayment vehicles and illustration type. The class also holds the
 * declaration confirmation. A handler on the model's metadata re-announces HasRelevance whenever
 * the transaction status changes, because relevance depends only on that status. DocToSend is the
 * tree node for the list: a line of text with optional sub-items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ValidationRules;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class PackagingViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Created once in the constructor and reused by the Document Upload button in InitButtons.
        /// </summary>
        public DocumentUploadCommand DocumentUploadCommand;
        private readonly ProductTransferDataModel _model;
        /// <summary>
        /// Shared between the CreateKfiCommand and the button that hosts it in InitButtons.
        /// </summary>
        private readonly GenerateKfiValidator _generateKfiValidator;
        
        public PackagingViewModel(ProductTransferDataModel model, GenerateKfiValidator generateKfiValidator) : base(model)
        {

            _model = model;
            _generateKfiValidator = generateKfiValidator;

            var m = _model.Metadata;
            // HasRelevance reads Metadata.TransactionStatus directly, so bindings learn of its
            // change only through this re-raised notification. Changes to other metadata
            // properties are ignored.
            m.PropertyChanged += (o, a) =>
            {
                if (a.PropertyName == StringFrom.Expr(() => m.TransactionStatus))
                {
                    OnPropertyChanged(StringFrom.Expr(() => HasRelevance));
                }
            };

            DocumentUploadCommand = new DocumentUploadCommand(model);
        }

        /// <summary>
        /// Collapsed only when IsStraightBalanceSwap is exactly true; false or null both leave the
        /// list visible.
        /// </summary>
        public Visibility DocsToSendVisibility
        {
            get
            {
                if (_model.IsStraightBalanceSwap == true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        public List<DocToSend> DocsToSend
        {
            get
            {
                // A fresh list is built on every get, so it reflects the model at read time.
                // Sections are appended in a fixed order: per-applicant pension evidence,
                // execution-only letter, repayment-vehicle evidence, employment evidence, then
                // buy-to-let evidence.
                var docsToSend = new List<DocToSend>();

                // True when additional borrowing is relevant or the term or repayment method
                // changes; a null flag counts as no change. It gates both the pension checks and
                // the employment section below.
                var addHPRequiredDocs = _model.NewMortgage.AdditionalBorrowing.HasRelevance
                    || _model.IsTermChanging == true
                    || _model.IsRepaymentMethodChanging == true;
                
                // Pension evidence is only considered for residential illustrations.
                if (_model.Metadata.IllustrationType == IllustrationType.Residential && addHPRequiredDocs)
                {
                    // An index loop rather than foreach, so the text can number applicants from 1
                    // as i + 1.
                    for (var i = 0; i < _model.Applicants.Count; i++)
                    {
                        {
                            var applicant = _model.Applicants[i];

                            // Skips applicants with any retired employment, who get the retired
                            // group further down. Also skips applicants with no recorded
                            // retirement age.
                            if (!applicant.Employments.Any(e => e.EmploymentStatus == EmploymentStatus.Retired) && applicant.Retirement.RetirementAge.HasValue)
                            {
                                // The term is divided by 12 and added to the current age, and a
                                // missing term counts as 0. Example: age 48 with a 240-month term
                                // gives 48 + 20 = 68.
                                var ageAtEndOfTerm = applicant.Age + (_model.NewMortgage.Term.GetValueOrDefault() / 12);
                                // The first test passes when the end age reaches the retirement
                                // age plus one; the second when it reaches the policy maximum.
                                // Example: retirement age 67 with end age 68 passes the first
                                // test, while end age 67 does not. A null Age makes both lifted
                                // comparisons false, so no document is added.
                                var exceedsMaxAgeForEmployedIncome = ageAtEndOfTerm >= applicant.Retirement.RetirementAge + 1 || ageAtEndOfTerm >= Constants.Policy.MaxAgeForEmployedIncome;

                                if (exceedsMaxAgeForEmployedIncome)
                                {
                                    // Checks whether the years left until the retirement age, or
                                    // until the policy maximum, fall under the policy threshold.
                                    // Either one being under picks the pension statement wording;
                                    // otherwise the wording asks for evidence of ongoing pension
                                    // payments.
                                    var closeToRetirement = applicant.Retirement.RetirementAge - applicant.Age.Value < Constants.Policy.YearsBeforeRetirementCheck
                                        || Constants.Policy.MaxAgeForEmployedIncome - applicant.Age.Value < Constants.Policy.YearsBeforeRetirementCheck;

                                    if (closeToRetirement)
                                    {
                                        docsToSend.Add(new DocToSend(string.Format("Applicant {0} - Last annual pension statement (must be dated in last 12 months).", i + 1)));
                                    }
                                    else
                                    {
                                        docsToSend.Add(new DocToSend(string.Format("Applicant {0} - Please provide evidence that regular payments are being made towards a pension. This can be in the form of payslips or P60 (showing pension deductions) or last annual pension statement (must be dated in the last 12 months).", i + 1)));
                                    }
                                }
                            }
                        }
                    }
                }

                // Only an explicit false adds the execution-only letter; null adds nothing.
                if (_model.AdvisedSale == false)
                {
                    docsToSend.Add(new DocToSend(@"Please provide an Execution Only Confirmation Letter signed by the applicant(s) and written confirmation from an independent and suitably qualified person (i.e. applicant(s) accountant) that the applicant(s) meet(s) High Net Worth criteria."));
                }

                // Vehicle evidence is needed in two cases. One is additional borrowing while any
                // new element is interest-only; the other is any element moving from
                // capital-and-interest to interest-only.
                if ((_model.NewMortgage.AdditionalBorrowing.HasRelevance && _model.NewMortgage.LoanElements.Any(le => le.RepaymentMethod == RepaymentMethod.InterestOnly)) || HasChangeToInterestOnly(_model.CurrentMortgage.LoanElements, _model.NewMortgage.LoanElements))
                {
                    // The set collapses repeated vehicle types, so two endowment policies still
                    // yield one endowment document. Vehicles with no type are skipped.
                    var strategies = new HashSet<RepaymentVehicleType>();
                    foreach (var strategy in _model.NewMortgage.RepaymentVehicles.Where(strategy => strategy.Type != null))
                    {
                        strategies.Add(strategy.Type.Value);
                    }
                    // Iteration order of the set decides document order. Types not listed in the
                    // switch add nothing.
                    foreach (var strategy in strategies)
                    {
                        switch (strategy)
                        {
                            case RepaymentVehicleType.ManagedInvestmentPlans:
                                docsToSend.Add(new DocToSend(@"Managed investment plan (including Unit trusts / Open Ended Investment Companies (UK), Investment Bonds (UK), Stocks and Shares ISA, " +
                                                              "(Only UK based investments quoted within the FTSE index held in sterling are acceptable) - Copy of latest projection statement dated within last 12 months."));
                                break;
                            case RepaymentVehicleType.EndowmentPolicy:
                                docsToSend.Add(new DocToSend(@"Endowment policy - Copy of latest projection statement dated within last 12 months."));
                                break;
                            case RepaymentVehicleType.SharePortfolio:
                                docsToSend.Add(new DocToSend(@"Managed Share Portfolio – To support your application for an interest only mortgage we require a copy of the share certificates or an up to date nominee account statement/confirmation from an authorised stock broker containing evidence of share holdings together with their valuation."));
                                break;
                            // Both property-sale types map to the same text, and each is its own
                            // set entry, so having both adds the text once per type.
                            case RepaymentVehicleType.SaleOfThisProperty:
                            case RepaymentVehicleType.SaleOfOtherProperty:
                                docsToSend.Add(new DocToSend(@"Sale of another property - To support your application for an interest only mortgage we require a copy of the latest annual mortgage statement showing the outstanding mortgage balance secured against the property you will be selling to repay this mortgage."));
                                break;
                            case RepaymentVehicleType.Pension:
                                docsToSend.Add(new DocToSend(@"Pension - Copy of latest statement dated within last 12 months."));
                                break;
                        }
                    }
                }

                // Each employment group is added at most once, as a heading with sub-items,
                // however many applicants match. Unlike the pension checks, this section applies
                // to any illustration type.
                if (addHPRequiredDocs)
                {
                    // Full-time and part-time employment share the single employed group.
                    if (_model.Applicants.Any(a => a.Employments.Any(e => e.EmploymentStatus == EmploymentStatus.EmployedFullTime || e.EmploymentStatus == EmploymentStatus.EmployedPartTime)))
                    {
                        docsToSend.Add(new DocToSend(@"For each employed customer:",
                            new List<DocToSend>
                            {
                                new DocToSend("Last 2 monthly payslips, or if paid weekly, last 4 weekly payslips and last P60.")
                            }));
                    }

                    if (_model.Applicants.Any(a => a.Employments.Any(e => e.EmploymentStatus == EmploymentStatus.SelfEmployed)))
                    {
                        docsToSend.Add(new DocToSend(@"For each self-employed customer:",
                            new List<DocToSend>
                            {
                                new DocToSend("An accountant’s certificate. Please note, we need a separate accountant’s certificate for each business."),
                                new DocToSend("Last 2 years’ SA302 forms (or equivalent)."),
                                new DocToSend("Last 2 years’ business accounts.")
                            }));
                    }

                    if (_model.Applicants.Any(a => a.Employments.Any(e => e.EmploymentStatus == EmploymentStatus.Retired)))
                    {
                        docsToSend.Add(new DocToSend(@"For each retired customer:",
                            new List<DocToSend>
                            {
                                new DocToSend("Last annual pension statement. This must be no more than twelve months old."),
                                new DocToSend("Two pension slips issued within the last six months."),
                                new DocToSend("Two bank statements showing pension credits issued within the last six months."),
                                new DocToSend("Last P60 or SA302.")
                            }));
                    }

                    if (_model.Applicants.Any(a => a.Employments.Any(e => e.EmploymentStatus == EmploymentStatus.OnContract)))
                    {
                        docsToSend.Add(new DocToSend(@"For each customer on contract:",
                            new List<DocToSend>
                            {
                                new DocToSend(@"Copy of current and previous contract plus 6 months bank statements.  If your current contract is 6 months or less we also require previous contracts that cover a 24 month period")
                            }));
                    }

                    // Buy-to-let adds two entries: rent cover evidence with its accepted
                    // alternatives, then the annual mortgage statement.
                    if (_model.Metadata.IllustrationType == IllustrationType.BuyToLet)
                    {
                        docsToSend.Add(new DocToSend("Please provide evidence, by supplying one of the documents below that the rent covers the mortgage payments by 125%.",
                            new List<DocToSend> 
                            {
                                new DocToSend(@"Letter from a member of the Association of residential letting agents;"),
                                new DocToSend(@"BTL mortgage offer/Consent to let;"),
                                new DocToSend(@"copy of assured shorthold tenancy agreement;"),
                                new DocToSend(@"bank statements or buy to let schedule for multiple BTL properties.")
                            }));

                        docsToSend.Add(new DocToSend("Please provide a copy of your last annual Mortgage Statement"));
                    }
                }

                return docsToSend;
            }
        }

        /// <summary>
        /// Pairs current and new loan elements by position, so elements at the same index must
        /// describe the same loan. Returns true when at least one pair goes from
        /// capital-and-interest to interest-only.
        /// </summary>
        private bool HasChangeToInterestOnly(ModelCollection<LoanElement> currentLoanElements, ModelCollection<LoanElement> newLoanElements)
        {
            return currentLoanElements.Where((currentLoanElement, index) => currentLoanElement.RepaymentMethod != null && newLoanElements[index].RepaymentMethod != null && currentLoanElement.RepaymentMethod == RepaymentMethod.CapitalAndInterest && newLoanElements[index].RepaymentMethod == RepaymentMethod.InterestOnly).Any();
        }

        [Passthrough("")]
        public bool? DeclarationConfirmed
        {
            get { return _model.DeclarationConfirmed; }
            set {_model.DeclarationConfirmed = value;}
        }

        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        { }

        /// <summary>
        /// Only an error on the declaration field counts toward this step's error state.
        /// </summary>
        public override bool HasErrors => _model.HasError(StringFrom.Expr(() => DeclarationConfirmed));

        /// <summary>
        /// The step is irrelevant only while the status is AwaitingSecondarySubmitPermission. The
        /// metadata handler in the constructor re-raises this whenever the status changes.
        /// </summary>
        public override bool HasRelevance => _model.Metadata.TransactionStatus != TransactionStatus.AwaitingSecondarySubmitPermission;

        /// <summary>
        /// Replaces the whole button list on each call. The illustration button receives the
        /// validator both inside its command and as a separate argument, together with the model.
        /// </summary>
        public override void InitButtons()
        {
            Buttons = new List<INavigationBarControl>
            {
                new ButtonGroupButton("_Document Upload", DocumentUploadCommand, Dock.Left),
                new ButtonGroupButton("Generate _Illustration", new CreateKfiCommand(_generateKfiValidator), _generateKfiValidator, _model, Dock.Left),
                new ButtonGroupButton("_Next Step >>", NextCommand),
                new ButtonGroupButton("<< _Previous Step", PreviousCommand)
            };
        }
    }

    /// <summary>
    /// A node in the document list holds a line of text and, when built with the two-argument
    /// constructor, the sub-items shown beneath it. With the one-argument constructor SubDocs stays
    /// null.
    /// </summary>
    public class DocToSend
    {
        public string DocText { get; set; }
        public List<DocToSend> SubDocs { get; set; }

        public DocToSend(string docText)
        {
            DocText = docText;
        }

        public DocToSend(string docText, List<DocToSend> subDocs) : this(docText)
        {
            SubDocs = subDocs;
        }
    }
}
