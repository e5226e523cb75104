/*
 * Groups a within-budget answer and its notes with two child models, monthly outgoings and future
 * costs. The constructor creates both children with this object as their parent.
 */
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
    public class FinancialSituation : ModelBase
    {
        private bool? _withinBudget;

        [Mandatory]
        public bool? WithinBudget
        {
            get { return _withinBudget; }
            set { SetField(ref _withinBudget, value, () => WithinBudget); }
        }

        private string _withinBudgetNotes;

        /// <summary>
        /// Length(1, 255) bounds the notes to between 1 and 255 characters.
        /// </summary>
        [Mandatory]
        [Length(1, 255)]
        public string WithinBudgetNotes
        {
            get { return _withinBudgetNotes; }
            set { SetField(ref _withinBudgetNotes, value, () => WithinBudgetNotes); }
        }

        private Expenditure _monthlyOutgoings;

        public Expenditure MonthlyOutgoings
        {
            get { return _monthlyOutgoings; }
            set { SetField(ref _monthlyOutgoings, value, () => MonthlyOutgoings); }
        }

        private FutureCosts _futureCosts;

        public FutureCosts FutureCosts
        {
            get { return _futureCosts; }
            set { SetField(ref _futureCosts, value, () => FutureCosts); }
        }

        public FinancialSituation(ModelBase parent)
            : base(parent)
        {
            // Building both children here means their getters start non-null. The setters stay
            // public, so a caller can still swap in another instance or null.
            MonthlyOutgoings = new Expenditure(this);
            FutureCosts = new FutureCosts(this);
        }
    }
}
