namespace DorraBex.Products
{
    /// <summary>
    /// What an early repayment charge percentage applies to. BorrowedAmount is the loan amount.
    /// </summary>
    public enum ErcChargeType
    {
        LoanAmount,
        LoanBalance,
        OutstandingBalance,
        BorrowedAmount = LoanAmount
    }
}
