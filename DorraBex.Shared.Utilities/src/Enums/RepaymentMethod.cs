namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// The Replayment method on the mortgage.
    /// </summary>
    public enum RepaymentMethod
    {
        /// <summary>
        /// Unknown repayment method
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Unknown is 0, so an unset or default value reads as Unknown.
        /// </summary>
        InterestOnly = 1,
        CapitalAndInterest = 2,
        PartAndPart = 3,
    }
}
