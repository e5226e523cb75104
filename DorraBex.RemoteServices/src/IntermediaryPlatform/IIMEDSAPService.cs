namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void getMortgageAccountCompletedEventHandler(object sender, getMortgageAccountCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void getMortgageQuotesCompletedEventHandler(object sender, getMortgageQuotesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void getBalanceForecastCompletedEventHandler(object sender, getBalanceForecastCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void getMortgageDetailCompletedEventHandler(object sender, getMortgageDetailCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    public delegate void getPaymentTransactionCompletedEventHandler(object sender, getPaymentTransactionCompletedEventArgs e);

    /// <summary>
    /// The intermediary platform (IMEDSAP) web service's operations. Each returns either an
    /// ErrorResponseType or the operation's response type.
    /// </summary>
    public interface IIMEDSAPService
    {
        object getMortgageAccount(string accountReference, string surname);

        object getMortgageQuotes(System.DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases);

        object getBalanceForecast(string accountReference, System.DateTime date);

        object getMortgageDetail(string accountReference, string surname);

        object getPaymentTransaction(GetPaymentTransactionRequestType requestDetails);
    }
}
