namespace DorraBex.DataModel.ValidationRules
{
    /// <summary>
    /// Dependency keys of the validation rules. Each is the name of the public field on the rule
    /// that receives the input, so it must equal that field's name.
    /// </summary>
    internal static class Keys
    {
        public const string Amount = "Amount";
        public const string Benefits = "Benefits";
        public const string Date = "Date";
        public const string EmploymentStatus = "EmploymentStatus";
        public const string IsSharedOwnership = "IsSharedOwnership";
        public const string IsUpfrontPrimaryResidence = "IsUpfrontPrimaryResidence";
        public const string LandPurchasePrice = "LandPurchasePrice";
        public const string LivedIn = "LivedIn";
        public const string MaturityDate = "MaturityDate";
        public const string RepaymentMethod = "RepaymentMethod";
        public const string SchemeCode = "SchemeCode";
        public const string SecuredLoanAmount = "SecuredLoanAmount";
        public const string Tenure = "Tenure";
        public const string TotalStagedPayments = "TotalStagedPayments";
    }
}
