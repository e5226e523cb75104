namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Summary description for UKBankAccount.
    /// </summary>
    public class UKBankAccount : BankAccount
    {
        private string sortCode;

        public UKBankAccount(string accountNumberIn, string sortCodeIn)
            : base(accountNumberIn)
        {
            this.sortCode = sortCodeIn;
        }

        #region Operational Methods

        /// <summary>
        /// Retrieves the "fomatted" identifier(s) used within our systems to identify this account.
        /// </summary>
        /// <returns>The account identifier.</returns>
        public override string[] GetAccountDetails()
        {
            // Account number comes first and sort code second. Callers read the array by position.
            return new string[] {this.accountNumber, this.sortCode};
        }

        #endregion

        #region Properties


        /// <summary>
        /// The sort code of this account.
        /// </summary>
        public string SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        #endregion
    }
}
