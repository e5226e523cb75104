// Stand-in for the lender's form submission service (FormSubmission.asmx). Each form comes as a payload
// (<payload form=".." uid="user" ref="case" msgid="message id">data</payload>). What only the lender can do is a
// plain stated rule here:
// - an illustration (KFIT3) is the loan, the term and the product's yearly rate from the catalogue, the monthly
//   payment by the ordinary repayment formula P*r/(1-(1+r)^-n) with r the monthly rate and n the months, and a
//   one-page PDF of those figures; KFIT2/KFIT6 answer a stored illustration's data, KFIT5 its PDF (or an offer's,
//   see SubmitKfiT5), KFIT4 finds them;
// - a DIP is accepted when its loan is at most the maximum loan-to-value (Data/Cases/lending.xml) of the property's
//   price, else declined; the decision is queued for the user as a message (MessageService);
// - a full application is stored and numbered;
// - case tracking answers the stored status and decision of the case.
// Submitted cases go to work/Cases, illustrations to work/Kfi, receipts of each message id to work/Receipts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace LenderServices.Services
{
	[Service("FormSubmission.asmx", "http://services.example/webservices/raldaro")]
	public class FormSubmission : SoapService
	{
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		[Operation("SubmitKFIT3")]
		public XElement SubmitKfiT3(SoapRequest request)
		{
			XElement payload = XElement.Parse(request.Value("kfiXml"));
			XElement data = payload.Element("data") ?? new XElement("data");
			decimal loan = Number(Field(data, "txtSecuredLoanAmount") ?? Field(data, "txtTotalSecuredLoan"));
			int years = (int)Number(Field(data, "txtLoanTerm"));
			string scheme = (Field(data, "txtSchemeCode") ?? string.Empty).Trim().ToUpperInvariant();
			XElement reply;
			decimal? rate = ProductCatalogue.Rate(Store, scheme);
			if (rate == null)
				reply = Error("WITHDRAWN PRODUCT: the product " + scheme + " is not in the catalogue.");
			else if (loan <= 0 || years <= 0)
				reply = Error("The illustration needs a loan amount and a term.");
			else
			{
				decimal monthly = MonthlyPayment(loan, rate.Value, years * 12);
				long number = Counter.Next(Store, "kfi", 100000000000);
				string reference = number.ToString("D12", Inv) + "-001";
				int documentId = (int)Counter.Next(Store, "kfidocument", 1000);
				string surname = Field(data.Descendants("applicant").FirstOrDefault() ?? data, "txtSurname") ?? string.Empty;
				var figures = new XElement("figures",
					new XAttribute("loan", loan), new XAttribute("termYears", years), new XAttribute("schemeCode", scheme),
					new XAttribute("product", (string)ProductCatalogue.Product(Store, scheme).Element("name")), new XAttribute("rate", rate.Value),
					new XAttribute("monthlyPayment", monthly), new XAttribute("totalPayable", Math.Round(monthly * years * 12, 2)));
				byte[] pdf = IllustrationPdf(reference, surname, figures);
				File.WriteAllBytes(Store.WorkPath("Kfi", reference + ".pdf"), pdf);
				new XElement("kfi", new XAttribute("reference", reference), new XAttribute("documentId", documentId),
					new XAttribute("user", (string)payload.Attribute("uid") ?? string.Empty), new XAttribute("route", Field(data, "cboNetwork") ?? string.Empty),
					new XAttribute("surname", surname), new XAttribute("created", DateTime.Now.ToString("yyyy-MM-dd", Inv)), figures, data)
					.Save(Store.WorkPath("Kfi", reference + ".xml"));
				reply = KfiOutput(new XElement("T3_createKFIOutput",
					new XElement("T3_KFIReferenceNumber", reference),
					new XElement("T3_documentData", new XElement("T3_retrieveKFIDocumentOutput",
						new XElement("T3_documentType", "KFI"), new XElement("T3_documentId", documentId),
						new XElement("T3_document", Convert.ToBase64String(pdf))))));
			}
			SaveReceipt(payload, new XElement("kfiResponse", reply));
			return Response(request, E(request, "SubmitKFIT3Result", reply.ToString(SaveOptions.DisableFormatting)));
		}

		[Operation("SubmitKFIT2")]
		public XElement SubmitKfiT2(SoapRequest request)
		{
			return Response(request, E(request, "SubmitKFIT2Result", KfiData(request.Value("kfiXml"), "T2").ToString(SaveOptions.DisableFormatting)));
		}

		[Operation("SubmitKFIT6")]
		public XElement SubmitKfiT6(SoapRequest request)
		{
			return Response(request, E(request, "SubmitKFIT6Result", KfiData(request.Value("kfiXml"), "T6").ToString(SaveOptions.DisableFormatting)));
		}

		/// <summary>The document of a document id: a stored illustration's PDF, else the offer that a message placed for the
		/// caller (Messages/&lt;user&gt;/, acknowledged or not) names, its PDF written from the stored application's figures.</summary>
		[Operation("SubmitKFIT5")]
		public XElement SubmitKfiT5(SoapRequest request)
		{
			XElement payload = XElement.Parse(request.Value("kfiXml"));
			string documentId = (string)payload.Descendants("T5_documentIdentifier").FirstOrDefault();
			XElement kfi = StoredKfis().FirstOrDefault(k => (string)k.Attribute("documentId") == documentId);
			byte[] pdf = kfi != null ? File.ReadAllBytes(Store.WorkPath("Kfi", (string)kfi.Attribute("reference") + ".pdf"))
				: OfferPdf(Path.GetFileName((string)payload.Attribute("uid") ?? string.Empty), documentId);
			XElement reply = pdf == null ? Error("No illustration or offer document " + documentId + ".")
				: KfiOutput(new XElement("T5_retrieveKFIDocumentOutput", new XElement("T5_documentType", kfi != null ? "KFI" : "OFFER"),
					new XElement("T5_document", Convert.ToBase64String(pdf))));
			return Response(request, E(request, "SubmitKFIT5Result", reply.ToString(SaveOptions.DisableFormatting)));
		}

		/// <summary>The offer of loan of the user's offer message with this document id, from its application's stored case;
		/// null when there is no such message or case.</summary>
		private byte[] OfferPdf(string user, string documentId)
		{
			string folder = Path.Combine(Store.WorkFolder, "Messages", user);
			XElement notification = string.IsNullOrEmpty(user) || string.IsNullOrEmpty(documentId) ? null
				: new[] { folder, Path.Combine(folder, "acknowledged") }.Where(Directory.Exists)
					.SelectMany(f => Directory.GetFiles(f, "*.xml")).Select(XElement.Load)
					.FirstOrDefault(m => (string)m.Element("document-id") == documentId);
			if (notification == null)
				return null;
			string number = (string)notification.Element("application-id");
			XElement stored = StoredCase(number);
			if (stored == null)
				return null;
			XElement data = stored.Element("payload")?.Element("data") ?? new XElement("data");
			XElement property = data.Element("Property_list")?.Elements("Property").FirstOrDefault() ?? data;
			return Pdf.OnePage(new[]
			{
				"Offer of loan " + (string)notification.Element("kfi-reference") + " (document " + documentId + ")",
				"Application: " + number,
				"Applicant: " + Surname(stored),
				"Loan: " + Loan(stored).ToString("N2", Inv),
				"Purchase price: " + Number(Field(property, "tbPurchasePrice")).ToString("N2", Inv),
				"Term: " + (int)Number(Field(property, "tbTermOfLoan")) + " years",
				"Decision: " + ((string)stored.Descendants("Result").FirstOrDefault() ?? (string)stored.Attribute("status")),
			});
		}

		/// <summary>Finds the stored illustrations by route, applicant surname, dates or reference (each optional).</summary>
		[Operation("SubmitKFIT4")]
		public XElement SubmitKfiT4(SoapRequest request)
		{
			XElement input = XElement.Parse(request.Value("kfiXml")).Element("T4_findKFIInput") ?? new XElement("x");
			string route = (string)input.Element("T4_routeId"), surname = (string)input.Element("T4_applicantSurname");
			string from = (string)input.Element("T4_fromDate"), to = (string)input.Element("T4_toDate"), reference = (string)input.Element("T4_KFIReferenceNumber");
			var found = StoredKfis().Where(k =>
				(string.IsNullOrEmpty(surname) || string.Equals((string)k.Attribute("surname"), surname, StringComparison.OrdinalIgnoreCase)) &&
				(string.IsNullOrEmpty(reference) || (string)k.Attribute("reference") == reference) &&
				(string.IsNullOrEmpty(route) || route == "0" || (string)k.Attribute("route") == route) &&
				(string.IsNullOrEmpty(from) || string.CompareOrdinal((string)k.Attribute("created"), from) >= 0) &&
				(string.IsNullOrEmpty(to) || string.CompareOrdinal((string)k.Attribute("created"), to) <= 0));
			XElement reply = KfiOutput(new XElement("T4_findKFIOutput", found.Select(k => new XElement("T4_KFI",
				new XElement("T4_KFIReferenceNumber", (string)k.Attribute("reference")),
				new XElement("T4_productDescription", (string)k.Element("figures").Attribute("product")),
				new XElement("T4_securedLoanAmount", (string)k.Element("figures").Attribute("loan")),
				new XElement("T4_unsecuredLoanAmount", 0),
				new XElement("T4_creationDate", (string)k.Attribute("created"))))));
			return Response(request, E(request, "SubmitKFIT4Result", reply.ToString(SaveOptions.DisableFormatting)));
		}

		/// <summary>A residential or buy-to-let DIP, or a full application: stored under a new application number (a
		/// full application keeps the number of the DIP it was made from, its payload's ref); a DIP's decision is queued.</summary>
		[Operation("SubmitAIP")]
		public XElement SubmitAip(SoapRequest request)
		{
			XElement payload = XElement.Parse(request.Value("aipXml"));
			string form = (string)payload.Attribute("form") ?? string.Empty;
			string user = (string)payload.Attribute("uid") ?? string.Empty;
			XElement data = payload.Element("data") ?? new XElement("data");
			string reference = (string)payload.Attribute("ref");
			bool isDip = form == "DIP" || form == "AIP" || form == "BTLDIP";
			string number = !isDip && !string.IsNullOrEmpty(reference) ? reference : Counter.Next(Store, "application", 10000000).ToString(Inv);
			XElement answer = new XElement("application", new XAttribute("number", number));
			List<XElement> properties = data.Element("Property_list")?.Elements("Property").ToList() ?? new List<XElement>();
			var caseFile = new XElement("case", new XAttribute("number", number), new XAttribute("form", form), new XAttribute("user", user),
				new XAttribute("submitted", DateTime.Now.ToString("s", Inv)), new XAttribute("status", "Received"));
			if (isDip)
			{
				XElement lending = XElement.Load(Store.DataPath("Cases", "lending.xml"));
				for (int i = 0; i < Math.Max(1, properties.Count); i++)
				{
					XElement property = i < properties.Count ? properties[i] : data;
					// The first property takes the case's number, any further one a number of its own.
					string propertyNumber = i == 0 ? number : Counter.Next(Store, "application", 10000000).ToString(Inv);
					if (form == "BTLDIP")
						answer.Add(new XElement("property", new XAttribute("id", (string)property.Attribute("id") ?? (i + 1).ToString(Inv)), new XAttribute("application_number", propertyNumber)));
					XElement decision = Decide(lending, form, propertyNumber, property, data);
					caseFile.Add(new XElement("property", new XAttribute("number", propertyNumber), decision));
					new MessageQueue(Store).Add((string)decision.Element("ID"), user, number, form == "BTLDIP" ? 5 : 2, false, decision);
				}
				caseFile.SetAttributeValue("status", "Decision made");
			}
			caseFile.Add(payload);
			caseFile.Save(Store.WorkPath("Cases", number + ".xml"));
			SaveReceipt(payload, answer);
			// The client is given the first element inside the result: the answer with the number(s).
			return Response(request, E(request, "SubmitAIPResult", answer));
		}

		/// <summary>Case tracking: "CaseTrack" answers the stored decisions of the case at once; "CaseTrackApplications"
		/// and "CaseTrackRoute" queue the stored status of each case (or the route's cases) as a message.</summary>
		[Operation("SubmitCaseTrack")]
		public XElement SubmitCaseTrack(SoapRequest request)
		{
			XElement payload = XElement.Parse(request.Value("ctXml"));
			string form = (string)payload.Attribute("form");
			string user = (string)payload.Attribute("uid") ?? string.Empty;
			XElement requestElement = payload.Element("REQUEST") ?? new XElement("REQUEST");
			var reply = new List<object>();
			if (form == "CaseTrack")
			{
				string number = (string)requestElement.Descendants("APPLICATIONNUMBER").FirstOrDefault();
				XElement stored = StoredCase(number);
				if (stored == null)
					reply.Add("The lender has no application " + number + ".");
				else
					reply.AddRange(stored.Elements("property").Select(p => new XElement(p.Element("Decision"))));
			}
			else if (form == "CaseTrackApplications")
			{
				foreach (XElement application in requestElement.Descendants("APPLICATION"))
				{
					string number = (string)application.Element("APPLICATIONNUMBER");
					new MessageQueue(Store).Add(MessageQueue.NewId(), user, number, 1, false, TrackResponse(number, StoredCase(number)));
				}
				reply.Add(new XElement("ACCEPTED"));
			}
			else if (form == "CaseTrackRoute")
			{
				string route = (string)requestElement.Descendants("PNUMBER").FirstOrDefault() ?? "0";
				var cases = StoredCases().Where(c => string.Equals((string)c.Attribute("user"), user, StringComparison.OrdinalIgnoreCase));
				new MessageQueue(Store).Add(MessageQueue.NewId(), user, route, 1, false, new XElement("RESPONSE", new XAttribute("TYPE", "SUCCESS"),
					new XElement("INTERMEDIARYCASEAPPLICATIONS"), cases.Select(c => new XElement("APPLICATION",
						new XElement("APPLICATIONNUMBER", (string)c.Attribute("number")),
						new XElement("FIRSTAPPNAME", Surname(c)),
						new XElement("DATEAPPLICATIONCOMMENCED", (string)c.Attribute("submitted")),
						new XElement("SECUREDAMOUNTREQUESTED", (int)Loan(c)),
						new XElement("DECISION", (string)c.Descendants("Result").FirstOrDefault() ?? string.Empty)))));
				reply.Add(new XElement("ACCEPTED"));
			}
			else
				reply.Add(new XElement("error", new XElement("message", "Unknown case track request " + form + ".")));
			// The client is given the first element inside the result: the answer's own element.
			return Response(request, E(request, "SubmitCaseTrackResult", reply.Count == 1 && reply[0] is XElement only && only.Name == "error" ? only : new XElement("CASETRACK", reply)));
		}

		/// <summary>The one rule: accepted when loan / price is at most the maximum loan-to-value.</summary>
		private XElement Decide(XElement lending, string form, string number, XElement property, XElement data)
		{
			decimal loan = Number(Field(property, "tbSecuredLoanAmount"));
			decimal price = Number(Field(property, "tbPurchasePrice"));
			decimal maximum = (decimal)lending.Attribute("maximumLoanToValue");
			bool accepted = price > 0 && loan * 100 <= maximum * price;
			int maximumLoan = (int)Math.Floor(price * maximum / 100);
			return new XElement("Decision",
				new XElement("ID", MessageQueue.NewId()),
				new XElement("Result", (string)lending.Attribute(accepted ? "acceptedResult" : "declinedResult")),
				new XElement("FormSubType", form),
				new XElement("DecisionDate", DateTime.Now.ToString("s", Inv)),
				new XElement("data",
					new XElement("ApplicationNumber", number),
					new XElement("SecuredLoanAmount", accepted ? (int)loan : 0),
					new XElement("UnsecuredLoanAmount", 0),
					new XElement("EimSecuredLoanAmount", maximumLoan),
					new XElement("EimUnsecuredLoanAmount", 0),
					new XElement("CreditScore", price > 0 ? (int)(1000 - 1000 * loan / price) : 0),
					new XElement("DeclineReason", accepted ? "0" : (string)lending.Attribute("declineReason")),
					new XElement("Applicants", data.Descendants("applicant").Select(a => new XElement("Applicant",
						new XElement("Name", ((Field(a, "txtForename") ?? Field(a, "tbForename12")) + " " + (Field(a, "txtSurname") ?? Field(a, "tbSurname2"))).Trim()), new XElement("MonthlyCommitment", 0)))),
					new XElement("RequiredDocuments")));
		}

		private XElement TrackResponse(string number, XElement stored)
		{
			if (stored == null)
				return new XElement("RESPONSE", new XAttribute("TYPE", "APPERR"),
					new XElement("ERROR", new XElement("NUMBER", 1), new XElement("DESCRIPTION", "The lender has no application " + number + "."), new XElement("SOURCE", "Case tracking")));
			XElement data = stored.Element("payload")?.Element("data") ?? new XElement("data");
			XElement property = data.Element("Property_list")?.Elements("Property").FirstOrDefault() ?? data;
			string result = (string)stored.Descendants("Result").FirstOrDefault();
			return new XElement("RESPONSE", new XAttribute("TYPE", "SUCCESS"),
				new XElement("SECUREDAMOUNTREQUESTED", (int)Loan(stored)),
				new XElement("UNSECUREDAMOUNTREQUESTED", 0),
				new XElement("PRODUCTNAME", Field(data, "productDescription") ?? Field(property, "txtSchemeCode") ?? string.Empty),
				new XElement("DECISION", result ?? string.Empty),
				new XElement("TERMYEARS", (int)Number(Field(property, "tbTermOfLoan"))),
				new XElement("BUSINESSAREA", new XAttribute("NAME", "Application"), new XAttribute("STATUS", (string)stored.Attribute("status")),
					new XElement("GROUP", new XElement("STATUS", (string)stored.Attribute("status")), new XElement("NAME", "Application received"),
						new XElement("TEXT", (string)stored.Attribute("form") + " received " + (string)stored.Attribute("submitted")),
						new XElement("COMPLETIONDATE", (string)stored.Attribute("submitted")))),
				result == null ? null : new XElement("BUSINESSAREA", new XAttribute("NAME", "Decision"), new XAttribute("STATUS", result),
					new XElement("GROUP", new XElement("STATUS", result), new XElement("NAME", "Decision"), new XElement("TEXT", result))));
		}

		private XElement KfiData(string xml, string prefix)
		{
			XElement payload = XElement.Parse(xml);
			string reference = (string)payload.Descendants(prefix + "_KFIReferenceNumber").FirstOrDefault() ?? string.Empty;
			string path = Store.WorkPath("Kfi", Path.GetFileName(reference) + ".xml");
			if (!File.Exists(path))
				return Error("No illustration " + reference + ".");
			XElement kfi = XElement.Load(path);
			return KfiOutput(new XElement(prefix + "_retrieveKFIDataOutput",
				new XElement(prefix + "_documentData", new XElement(prefix + "_documentType", "KFI"), new XElement(prefix + "_documentId", (string)kfi.Attribute("documentId"))),
				kfi.Element("data")));
		}

		private IEnumerable<XElement> StoredKfis()
		{
			return Directory.GetFiles(Path.GetDirectoryName(Store.WorkPath("Kfi", "x")), "*.xml").Select(XElement.Load);
		}

		private XElement StoredCase(string number)
		{
			string path = Store.WorkPath("Cases", Path.GetFileName(number ?? string.Empty) + ".xml");
			return !string.IsNullOrEmpty(number) && File.Exists(path) ? XElement.Load(path)
				: StoredCases().FirstOrDefault(c => c.Elements("property").Any(p => (string)p.Attribute("number") == number));
		}

		private IEnumerable<XElement> StoredCases()
		{
			return Directory.GetFiles(Path.GetDirectoryName(Store.WorkPath("Cases", "x")), "*.xml").Select(XElement.Load);
		}

		private static decimal Loan(XElement stored)
		{
			XElement data = stored.Element("payload")?.Element("data") ?? new XElement("data");
			return (data.Element("Property_list")?.Elements("Property") ?? new[] { data }).Sum(p => Number(Field(p, "tbSecuredLoanAmount")));
		}

		private static string Surname(XElement stored)
		{
			XElement applicant = stored.Descendants("applicant").FirstOrDefault();
			return applicant == null ? string.Empty : Field(applicant, "txtSurname") ?? Field(applicant, "tbSurname2") ?? string.Empty;
		}

		/// <summary>The receipt of the payload's message id, for MessageService.GetFormMessageReceipt.</summary>
		private void SaveReceipt(XElement payload, XElement response)
		{
			string messageId = (string)payload.Attribute("msgid");
			if (!string.IsNullOrEmpty(messageId))
				new XElement("receipt", new XElement("status", 1), new XElement("response", response))
					.Save(Store.WorkPath("Receipts", Path.GetFileName(messageId) + ".xml"));
		}

		/// <summary>The value of a form field: its value attribute, else its text; null when there is no such field.</summary>
		internal static string Field(XElement parent, string name)
		{
			XElement field = parent.Elements("field").FirstOrDefault(f => (string)f.Attribute("name") == name);
			return field == null ? null : ((string)field.Attribute("value") ?? field.Value);
		}

		internal static decimal Number(string text)
		{
			decimal.TryParse((text ?? string.Empty).Replace(",", string.Empty).Replace("£", string.Empty).Trim(), NumberStyles.Number, Inv, out decimal value);
			return value;
		}

		internal static decimal MonthlyPayment(decimal loan, decimal yearlyRatePercent, int months)
		{
			double r = (double)yearlyRatePercent / 1200;
			double payment = r == 0 ? (double)loan / months : (double)loan * r / (1 - Math.Pow(1 + r, -months));
			return Math.Round((decimal)payment, 2);
		}

		private static XElement KfiOutput(XElement output)
		{
			return new XElement("KFIOutput", new XElement("transactionStatus", "0000"), new XElement("transactionData", output));
		}

		private static XElement Error(string message)
		{
			return new XElement("error", new XElement("message", message));
		}

		private static byte[] IllustrationPdf(string reference, string surname, XElement figures)
		{
			return Pdf.OnePage(new[]
			{
				"Mortgage illustration " + reference,
				"Applicant: " + surname,
				"Product: " + (string)figures.Attribute("product") + " (" + (string)figures.Attribute("schemeCode") + ")",
				"Loan: " + ((decimal)figures.Attribute("loan")).ToString("N2", Inv),
				"Term: " + (string)figures.Attribute("termYears") + " years",
				"Interest rate: " + (string)figures.Attribute("rate") + "% a year",
				"Monthly payment (repayment): " + ((decimal)figures.Attribute("monthlyPayment")).ToString("N2", Inv),
				"Total payable: " + ((decimal)figures.Attribute("totalPayable")).ToString("N2", Inv),
			});
		}
	}

	/// <summary>A one-page A4 PDF of text lines in Helvetica (PdfPig's document builder).</summary>
	public static class Pdf
	{
		public static byte[] OnePage(IEnumerable<string> lines)
		{
			var builder = new PdfDocumentBuilder();
			PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
			PdfPageBuilder page = builder.AddPage(PageSize.A4);
			double y = 790;
			foreach (string line in lines)
			{
				page.AddText(line, 12, new PdfPoint(50, y), font);
				y -= 16;
			}
			return builder.Build();
		}
	}
}
