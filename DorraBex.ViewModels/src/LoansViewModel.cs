/*
 * Shows the loans one at a time through the shared one-of-many base, building each detail view
 * model with the supplied factory and prefixing the status text with "Loan ".
 */
using System.Collections.Specialized;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels
{
    public class LoansViewModel : OneOfManyViewModel<Loan, LoanDetailViewModel>
    {
        public LoansViewModel(ModelCollection<Loan> loans, System.Func<Loan, LoanDetailViewModel> viewModelFactory)
            : base(loans, viewModelFactory)
        {
            StatusTextPrefix = "Loan ";
        }

        protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }
    }
}
