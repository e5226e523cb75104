/*
 * Exposes the current mortgage's existing loan parts as a replaceable observable collection.
 */
using System.Collections.ObjectModel;

namespace DorraBex.ViewModels.ProductTransfer
{
    public interface ICurrentMortgageViewModel
    {
        ObservableCollection<ExistingLoanElementViewModel> LoanElements { get; set; }
    }
}
