/*
 * Groups the employment summaries and monthly outgoings of a product transfer into one
 * affordability tab. Each applicant contributes one employment summary built from that applicant's
 * first employment, and both children are registered as child view models. Errors come from either
 * child. Relevance depends on the financial situation's WithinBudget answer, so a change to that
 * value re-announces HasRelevance.
 */
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class AffordabilityViewModel : SubTabViewModelBase
    {
        private readonly FinancialSituation _dataModel;

        private EmploymentSummariesViewModel _employmentSummaries;
        private OutgoingsViewModel _outgoings;

        public AffordabilityViewModel(ProductTransferDataModel dataModel)
            : base(dataModel.FinancialSituation)
        {
            _dataModel = dataModel.FinancialSituation;
            _dataModel.PropertyChanged += (o, a) =>
                {
                    if (a.PropertyName == StringFrom.Expr(() => _dataModel.WithinBudget))
                    {
                        OnPropertyChanged(StringFrom.Expr(() => HasRelevance));
                    }
                };

            // First() throws on an empty sequence, so every applicant must have at least one
            // employment before this tab is built.
            EmploymentSummaries = RegisterChildViewModel(new EmploymentSummariesViewModel(dataModel.Applicants, a => new EmploymentSummaryViewModel(a.Employments.First())), () => EmploymentSummaries);
            Outgoings = RegisterChildViewModel(new OutgoingsViewModel(dataModel.FinancialSituation.MonthlyOutgoings), () => Outgoings);
        }

        public EmploymentSummariesViewModel EmploymentSummaries
        {
            get { return _employmentSummaries; }
            set { SetField(ref _employmentSummaries, value, () => EmploymentSummaries); }
        }

        public OutgoingsViewModel Outgoings
        {
            get { return _outgoings; }
            set { SetField(ref _outgoings, value, () => Outgoings); }
        }

        public override bool HasErrors
        {
            // Both children are assigned in the constructor, so this reads them without null
            // checks.
            get { return EmploymentSummaries.HasErrors || Outgoings.HasErrors; }
        }

        public override bool HasRelevance
        {
            // The model must mark WithinBudget relevant, the answer must be given and be false,
            // and at least one child must be relevant. An unanswered WithinBudget makes the tab
            // irrelevant.
            get
            {
                // This tab will only be relevant in this case.
                return _dataModel.IsRelevant(StringFrom.Expr(() => _dataModel.WithinBudget)) && _dataModel.WithinBudget.HasValue && !_dataModel.WithinBudget.Value && (EmploymentSummaries.HasRelevance || Outgoings.HasRelevance);
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
