/*
 * Fetches mortgage account, quote, balance-forecast and detail data from the IIMEDSAPService
 * returned by RemoteServices.GetService, which each call obtains afresh. Every public method
 * follows the same path: call the service, pass the untyped reply to ThrowIfUnsuccessfull, cast it
 * to its concrete response type and return the payload. ThrowIfUnsuccessfull logs the reply's
 * detail entries through LogResponseDetails and turns a failed reply into an
 * IntermediaryPlatformException. The account and detail lookups then reject accounts that break
 * business rules, all under code B044. No state is kept between calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using DorraBex.RemoteServices.Mapping;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.RemoteServices.IntermediaryPlatform
{
  public class IntermediaryPlatform
  {
    public GetMortgageAccountResponsePayloadType GetMortgageAccount(string accountReference, string surname)
    {
      // The as cast yields null when the reply is not a ServiceResponseWrapperType, and
      // ThrowIfUnsuccessfull turns that into ArgumentNullException. Because that check runs first,
      // the hard cast below only runs on a successful reply.
      object response = RemoteServices.GetService<IIMEDSAPService>().getMortgageAccount(accountReference, surname);
      ThrowIfUnsuccessfull(response as ServiceResponseWrapperType);

      var getMortgageAccountResponse = (GetMortgageAccountResponseType)response;

      if (getMortgageAccountResponse.payload.borrowers.Length > 2)
      {
        throw new IntermediaryPlatformException("B044", "Account has more than 2 applicants or guarantors", null);
      }

      // The + 1 counts the main account alongside its further advances: 8 further advances make 9
      // elements and pass, while 9 make 10 and throw.
      if (getMortgageAccountResponse.payload.furtherAdvances.Length + 1 > 9)
      {
        throw new IntermediaryPlatformException("B044", "Account has more than 9 loan elements", null);
      }

      // A main account reference that differs from the one requested is reported as the requested
      // account having been redeemed.
      if (getMortgageAccountResponse.payload.mainAccount.accountReference != accountReference)
      {
        throw new IntermediaryPlatformException("B044", "Main account has already been redeemed", null);
      }

      return getMortgageAccountResponse.payload;
    }

    public GetMortgageQuotesResponsePayloadType GetMortgageQuotes(DateTime completionDate, string[] productSchemeCodes, LoanComponentType[] securedLoanElements)
    {
      // The loan context, quotation context and property location are fixed, so every request is a
      // remortgage product transfer in England. Only the date, scheme codes and loan elements
      // vary.
      object response = RemoteServices.GetService<IIMEDSAPService>().getMortgageQuotes(
        completionDate,
        productSchemeCodes,
        LoanContextType.REMORTGAGE,
        LoanQuotationContextType.PRODUCT_TRANSFER,
        false,
        false,
        false,
        new MortgageCalculationType[1],
        PropertyLocationType.ENGLAND,
        false,
        null,
        securedLoanElements,
        false,
        false,
        null);

      ThrowIfUnsuccessfull(response as ServiceResponseWrapperType);

      var getMortgageQuotesResponse = (GetMortgageQuotesResponseType)response;

      return getMortgageQuotesResponse.payload;
    }

    public GetBalanceForecastResponsePayloadType GetBalanceForecast(string accountReference, DateTime date)
    {
      object response = RemoteServices.GetService<IIMEDSAPService>().getBalanceForecast(accountReference, date);
      ThrowIfUnsuccessfull(response as ServiceResponseWrapperType);

      var getBalanceForecastResponse = (GetBalanceForecastResponseType)response;
      return getBalanceForecastResponse.payload;
    }

    [SuppressMessage("ReSharper", "SimplifyConditionalTernaryExpression")]
    public GetMortgageDetailResponsePayloadType GetMortgageDetail(string accountReference, string surname)
    {
      object response = RemoteServices.GetService<IIMEDSAPService>().getMortgageDetail(accountReference, surname);
      ThrowIfUnsuccessfull(response as ServiceResponseWrapperType);

      var getMortgageDetailResponse = (GetMortgageDetailResponseType)response;
      var mortgageDetail = getMortgageDetailResponse.payload;

      if (mortgageDetail.accountHolders.Length > 2)
      {
        throw new IntermediaryPlatformException(
          "B044", "Account has more than 2 applicants or guarantors", null);
      }

      if (mortgageDetail.connectableAccount == "Y")
      {
        throw new IntermediaryPlatformException(
          "B044", "Connectable Account", null);
      }

      // Amounts are compared by magnitude, so sign conventions don't affect the result. An
      // outstanding 150 against a repayment of 100 gives 50 and throws, while equal amounts give 0
      // and pass.
      if (Math.Abs(mortgageDetail.arrearsPosition.outstandingBalance.balance.amount) - Math.Abs(mortgageDetail.arrearsPosition.repaymentAmount.amount) > 0)
      {
        throw new IntermediaryPlatformException(
          "B044", "Account in arrears", null);
      }

      if (mortgageDetail.legalAndGeneral)
      {
        throw new IntermediaryPlatformException(
          "B044", "Legal and General Account", null);
      }

      return mortgageDetail;

    }

    /// <summary>
    /// Details are logged before success is tested, so warnings and errors reach the log even when
    /// the call failed. The exception carries the service's own code, message and detailed message.
    /// </summary>
    private static void ThrowIfUnsuccessfull(ServiceResponseWrapperType response)
    {
      if (response == null)
      {
        throw new ArgumentNullException("response");
      }

      LogResponseDetails(response.serviceResponseDetails);

      if (!response.success)
      {
        throw new IntermediaryPlatformException(response.code, response.message, response.detailedMessage);
      }
    }

    /// <summary>
    /// Writes one log entry per response type, with that type's lines joined by newlines: ERROR at
    /// error level, WARNING at warn level, anything else at info. Null or empty input logs nothing.
    /// </summary>
    private static void LogResponseDetails(ServiceResponseDetailType[] responseDetail)
    {
      if (responseDetail == null || !responseDetail.Any())
      {
        return;
      }

      var allResponses = from rd in responseDetail 
                        group rd by rd.responseType into g
                        select new
                        {
                          g.Key,
                          Values = g.Select(rd => string.Format("Intermediary Platform Call Response Detail > {0}/{1} ({2}) {3}", rd.responseType, rd.identifier, rd.host, rd.description))
                        };

      foreach (var msg in allResponses)
      {
        switch (msg.Key)
        {
          case ServiceResponseType.ERROR:
            Logging.Log.Error(msg.Values.ConcatenateWith(Environment.NewLine));
            break;

          case ServiceResponseType.WARNING:
            Logging.Log.Warn(msg.Values.ConcatenateWith(Environment.NewLine));
            break;

          default:
            Logging.Log.Info(msg.Values.ConcatenateWith(Environment.NewLine));
            break;
        }
      }
    }
  }
}
