// Stand-in for the lender's intermediary platform (IntermediaryPlatform.asmx), which product transfer asks about an
// existing mortgage account: the accounts are Data/Accounts/<account reference>.xml. An account is answered only to a
// surname of one of its borrowers; the balance forecast runs each loan element's current balance forward month by month
// at its rate less its repayment; a quote prices each requested product (rate and fee from the catalogue) over each
// loan element's balance and term by the ordinary repayment formula, once without and once with the fee added to the
// loan.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("IntermediaryPlatform.asmx", "http://www.dorrabex.com/xmlns/imedsap/2016-01-07")]
	public class IntermediaryPlatform : SoapService
	{
		private static readonly XNamespace Core = "http://www.dorrabex.uk/xmlns/core/2015-02-25";
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		[Operation("getMortgageAccountRequest")]
		public XElement GetMortgageAccount(SoapRequest request)
		{
			XElement account = Account(request.Value("accountReference"), request.Value("surname"));
			return Answer(request, "getMortgageAccountResponse", account?.Element("account"));
		}

		[Operation("getMortgageDetailRequest")]
		public XElement GetMortgageDetail(SoapRequest request)
		{
			XElement account = Account(request.Value("accountReference"), request.Value("surname"));
			return Answer(request, "getMortgageDetailResponse", account?.Element("detail"));
		}

		[Operation("getBalanceForecastRequest")]
		public XElement GetBalanceForecast(SoapRequest request)
		{
			string reference = request.Value("accountReference");
			DateTime date = DateTime.Parse(request.Value("date"), Inv);
			XElement account = Account(reference, null)?.Element("account");
			if (account == null)
				return Answer(request, "getBalanceForecastResponse", null);
			int months = Math.Max(0, (date.Year - DateTime.Today.Year) * 12 + date.Month - DateTime.Today.Month);
			var items = new[] { account.Element("mainAccount") }.Concat(account.Element("furtherAdvances")?.Elements() ?? Enumerable.Empty<XElement>())
				.Select(element =>
				{
					XElement position = element.Element("currentPosition");
					decimal balance = Math.Abs(Amount(position.Element("outstandingBalance").Element(Core + "balance")));
					decimal payment = Amount(position.Element("repaymentAmount"));
					decimal rate = (decimal)position.Element("interestRateDetails").Element(Core + "interestRate");
					decimal forecast = Forward(balance, rate, payment, months);
					XElement term = element.Element("remainingTerm");
					int left = Math.Max(0, (int)term.Element(Core + "years") * 12 + (int)term.Element(Core + "months") - months);
					return new XElement("balanceItem",
						new XElement("accountElementReference", (string)element.Element("accountReference")),
						new XElement("balanceItem",
							new XElement(Core + "balanceType", "CLEARED"), new XElement(Core + "balanceQualifierType", "EOD"),
							new XElement(Core + "balance", new XElement(Core + "amount", -forecast), new XElement(Core + "currency", "GBP"))),
						new XElement("remainingTerm", new XElement(Core + "years", left / 12), new XElement(Core + "months", left % 12)));
				}).ToList();
			decimal total = items.Sum(i => (decimal)i.Element("balanceItem").Element(Core + "balance").Element(Core + "amount"));
			return Answer(request, "getBalanceForecastResponse", new XElement("payload",
				new XElement("accountReference", reference),
				new XElement("date", date.ToString("yyyy-MM-dd", Inv)),
				new XElement("totalBalance", Money(-total)),
				new XElement("balanceItems", items)));
		}

		[Operation("getMortgageQuotesRequest")]
		public XElement GetMortgageQuotes(SoapRequest request)
		{
			string[] schemes = request.Child("productSchemeCodes")?.Elements().Select(e => e.Value).ToArray() ?? new string[0];
			XElement[] elements = request.Child("loanElements")?.Elements().ToArray() ?? new XElement[0];
			var quotes = new XElement("mortgageQuoteResponses");
			foreach (bool feesAdded in new[] { false, true })
				foreach (string scheme in schemes)
				{
					XElement product = ProductCatalogue.Product(Store, scheme);
					decimal? rate = ProductCatalogue.Rate(Store, scheme);
					if (product == null || rate == null)
						continue;
					decimal fee = feesAdded ? Number((string)product.Element("fees")?.Element("arrangement")) : 0;
					var details = elements.Select((element, i) =>
					{
						decimal balance = Math.Abs(Amount(element.Element("currentBalance") ?? element.Element("loanAmount"))) + (i == 0 ? fee : 0);
						XElement term = element.Element("term");
						int months = (int)Number((string)term?.Element(Core + "years")) * 12 + (int)Number((string)term?.Element(Core + "months"));
						return new XElement("loanElementRepaymentDetail",
							new XElement("loanElementNumber", i + 1),
							new XElement("productSchemeCode", scheme),
							new XElement("interestRate", rate.Value / 100),
							new XElement("paymentAmount", Money(FormSubmission.MonthlyPayment(balance, rate.Value, Math.Max(1, months)))));
					}).ToList();
					quotes.Add(new XElement("mortgageQuoteResponse",
						new XElement("productSchemeCode", scheme),
						new XElement("apr", rate.Value),
						new XElement("areFeesAddedToLoan", feesAdded ? "true" : "false"),
						new XElement("regularMonthlyRepaymentDetails", new XElement("regularMonthlyRepaymentDetail",
							new XElement("sequenceNumber", 1),
							new XElement("numberOfElements", details.Count),
							new XElement("numberOfPayments", 1),
							new XElement("loanElementRepaymentDetails", details),
							new XElement("totalPaymentAmount", Money(details.Sum(d => (decimal)d.Element("paymentAmount").Element(Core + "amount"))))))));
				}
			return Answer(request, "getMortgageQuotesResponse", new XElement("payload", quotes));
		}

		/// <summary>The account of the reference, when the surname (if asked) is one of its borrowers'.</summary>
		private XElement Account(string reference, string surname)
		{
			string path = Store.DataPath("Accounts", Path.GetFileName(reference ?? string.Empty) + ".xml");
			if (string.IsNullOrEmpty(reference) || !File.Exists(path))
				return null;
			XElement data = XElement.Load(path);
			bool borrower = surname == null || data.Element("account").Descendants().Where(e => e.Name.LocalName == "surname").Any(s => string.Equals(s.Value.Trim(), surname.Trim(), StringComparison.OrdinalIgnoreCase));
			return borrower ? data : null;
		}

		/// <summary>The wrapped answer: success with the payload, or the platform's "account number does not exist".</summary>
		private static XElement Answer(SoapRequest request, string responseName, XElement payload)
		{
			XElement response = payload == null
				? new XElement("response", new XElement(Core + "success", "false"), new XElement(Core + "code", "B043"), new XElement(Core + "message", "Account number does not exist"))
				: new XElement("response", new XElement(Core + "success", "true"), new XElement("payload", payload.Attributes(), payload.Elements()));
			return new XElement(request.Ns + responseName, response);
		}

		/// <summary>The balance after the months: each month the interest is added and the repayment taken off.</summary>
		private static decimal Forward(decimal balance, decimal yearlyRatePercent, decimal payment, int months)
		{
			for (int i = 0; i < months && balance > 0; i++)
				balance = Math.Max(0, balance + balance * yearlyRatePercent / 1200 - payment);
			return Math.Round(balance, 2);
		}

		private static XElement[] Money(decimal amount)
		{
			return new[] { new XElement(Core + "amount", Math.Round(amount, 2)), new XElement(Core + "currency", "GBP") };
		}

		private static decimal Amount(XElement money)
		{
			return Number((string)money?.Element(Core + "amount") ?? (string)money?.Element("amount"));
		}

		private static decimal Number(string text)
		{
			decimal.TryParse(text, NumberStyles.Number, Inv, out decimal value);
			return value;
		}
	}
}
