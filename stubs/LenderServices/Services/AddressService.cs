// Stand-in for the lender's address and bank lookup service (AddressService.asmx): addresses are verified against
// Data/Addresses/addresses.xml (by postcode, then the first line as building number or name), bank accounts against
// the sort codes of Data/Addresses/banks.xml. The account details come, and the answer goes, encrypted as the
// client's DefaultEncryption does it (AES-256, key from its pass phrase by PBKDF2, the IV before the cipher text).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("AddressService.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class AddressService : SoapService
	{
		private static readonly string[] Parts = { "organisation", "buildingName", "subBuildingName", "subBuildingNumber", "buildingNumber", "thoroughfare", "poBox", "locality", "town", "county", "postcode" };

		/// <summary>"Verified" with the address's eleven parts when one address matches as given, "InteractionRequired"
		/// when one matches but the street or town given differ, "Multiple" with a pick list
		/// ("line 1,street,district,town,county,postcode") when several do, "None" when none does.</summary>
		[Operation("VerifyAddressAndReturnMatches")]
		public XElement VerifyAddressAndReturnMatches(SoapRequest request)
		{
			string line1 = Clean(request.Value("addressLine1")), street = Clean(request.Value("street")), town = Clean(request.Value("town"));
			string postcode = Clean(request.Value("postCode")).Replace("-", " ");
			var candidates = XElement.Load(Store.DataPath("Addresses", "addresses.xml")).Elements("address")
				.Where(a => postcode.Length > 0 ? Same(Part(a, "postcode"), postcode) : Same(Part(a, "thoroughfare"), street) && Same(Part(a, "town"), town))
				.ToList();
			var matches = line1.Length == 0 ? candidates
				: candidates.Where(a => Same(Part(a, "buildingNumber"), line1) || Same(Part(a, "buildingName"), line1) || Same(Part(a, "organisation"), line1)).ToList();
			string result;
			string[] address = new string[0], pickList = new string[0];
			if (matches.Count == 1)
			{
				XElement a = matches[0];
				address = Parts.Select(p => Part(a, p)).ToArray();
				bool asGiven = (street.Length == 0 || Same(Part(a, "thoroughfare"), street)) && (town.Length == 0 || Same(Part(a, "town"), town));
				result = asGiven ? "Verified" : "InteractionRequired";
			}
			else if (matches.Count > 1 || candidates.Count > 0)
			{
				pickList = (matches.Count > 1 ? matches : candidates).Select(a => string.Join(",",
					FirstLine(a), Part(a, "thoroughfare"), Part(a, "locality"), Part(a, "town"), Part(a, "county"), Part(a, "postcode"))).ToArray();
				result = "Multiple";
			}
			else
				result = "None";
			return Response(request, E(request, "VerifyAddressAndReturnMatchesResult", result),
				E(request, "addressResult", address.Select(p => E(request, "string", p))),
				E(request, "pickList", pickList.Select(p => E(request, "string", p))));
		}

		/// <summary>The branch of the sort code, as &lt;bank_account&gt; (institution, branch, address, account_code), or
		/// &lt;error level="2"&gt; (invalid data) for an unknown sort code or an account number that is not 8 digits.</summary>
		[Operation("GetBankAccountDetails")]
		public XElement GetBankAccountDetails(SoapRequest request)
		{
			var crypto = new Encryption("<ENCRYPTION_KEY>");
			string[] details = request.Child("encryptedAccountDetails").Elements().Select(e => crypto.Decrypt(e.Value)).ToArray();
			string account = details.Length > 0 ? details[0] ?? string.Empty : string.Empty;
			string sortCode = details.Length > 1 ? (details[1] ?? string.Empty).Replace("-", string.Empty).Trim() : string.Empty;
			XElement bank = XElement.Load(Store.DataPath("Addresses", "banks.xml")).Elements("bank").FirstOrDefault(b => (string)b.Attribute("sortCode") == sortCode);
			XElement answer = bank == null || account.Length != 8 || !account.All(char.IsDigit)
				? new XElement("error", new XAttribute("level", 2), bank == null ? "Unknown sort code" : "The account number must be 8 digits")
				: new XElement("bank_account",
					new XElement("institution", new XAttribute("value", (string)bank.Attribute("institution"))),
					new XElement("branch", new XAttribute("value", (string)bank.Attribute("branch"))),
					new XElement("address", new XAttribute("value", (string)bank.Attribute("address"))),
					new XElement("account_code", new XAttribute("value", sortCode)));
			return Response(request, E(request, "GetBankAccountDetailsResult", crypto.Encrypt(answer.ToString(SaveOptions.DisableFormatting))));
		}

		private static string FirstLine(XElement a)
		{
			return new[] { Part(a, "subBuildingName"), Part(a, "buildingNumber"), Part(a, "buildingName"), Part(a, "organisation") }.FirstOrDefault(p => p.Length > 0) ?? string.Empty;
		}

		private static string Part(XElement address, string name)
		{
			return (string)address.Attribute(name) ?? string.Empty;
		}

		private static string Clean(string text)
		{
			return (text ?? string.Empty).Trim();
		}

		private static bool Same(string a, string b)
		{
			return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>The client's DefaultEncryption, for what the client sends and reads encrypted.</summary>
	public class Encryption
	{
		private readonly byte[] key;

		public Encryption(string passPhrase)
		{
			using (var derive = new Rfc2898DeriveBytes(passPhrase, Encoding.UTF8.GetBytes("DorraBex.Shared.Encryption"), 1000))
				key = derive.GetBytes(32);
		}

		public string Encrypt(string text)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				using (var output = new MemoryStream())
				{
					output.Write(aes.IV, 0, aes.IV.Length);
					using (var stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] data = Encoding.UTF8.GetBytes(text);
						stream.Write(data, 0, data.Length);
					}
					return Convert.ToBase64String(output.ToArray());
				}
			}
		}

		public string Decrypt(string cipherText)
		{
			byte[] data = Convert.FromBase64String(cipherText);
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (var decryptor = aes.CreateDecryptor())
					return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
			}
		}
	}
}
