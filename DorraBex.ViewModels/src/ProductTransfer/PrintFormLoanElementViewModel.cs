namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// A loan part as the printed form shows it: the display texts of the loan part's view model,
    /// taken when this is made.
    /// </summary>
    public class PrintFormLoanElementViewModel
    {
        public PrintFormLoanElementViewModel(LoanElementViewModel loanElement)
        {
            Description = loanElement.Description;
            InterestRate = loanElement.InterestRate;
            ProductExpiry = loanElement.ProductExpiry;
            RemainingTerm = loanElement.RemainingTerm;
            TermFutureDated = loanElement.TermFutureDated;
            RepaymentType = loanElement.RepaymentType;
            Balance = loanElement.Balance;
            MonthlyPayment = loanElement.MonthlyPayment;
        }

        public string Description { get; private set; }
        public string InterestRate { get; private set; }
        public string ProductExpiry { get; private set; }
        public string RemainingTerm { get; private set; }
        public string TermFutureDated { get; private set; }
        public string RepaymentType { get; private set; }
        public string Balance { get; private set; }
        public string MonthlyPayment { get; private set; }
    }
}
