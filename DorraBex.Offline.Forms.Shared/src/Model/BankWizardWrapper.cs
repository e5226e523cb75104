/*
 * Gets a bank's details for an account, either from a fixed sample reply or from an encrypted web
 * service call. It parses the XML reply into a result code and, on success, copies the bank's
 * details onto the account. A reply is either an error element, whose level attribute gives the
 * code, or a bank_account element holding institution, branch, address and account_code values.
 * When offline, a prepared error reply goes through the same parsing path.
 */
using System;
using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class BankWizardWrapper
    {

        private BankWizardWrapper()
        {
        }

        public static BankWizardResult GetBankAccountDetails(BankAccountLocale locale, BankAccount account)
        {
           string xml;
           
           // With the bypass option set, no network or encryption is used. The fixed reply has no
           // error element, so it always parses as VALID with these values.
           if (SystemOptions.BypassBankSearchWebService)
           {
               xml = @"<bank_account>
                        <institution value='Test Bank' />
                        <branch value='Test Branch' />
                        <address value='Bank House,1 Bank Road,Bankdom,Southampton,Hampshire,United Kingdom,SO16 1BA' />
                        <account_code value='123456' />
                       </bank_account>";
           }
           else
           {
               xml = GetBankAccountDetailsFromWebservice( locale, account.GetAccountDetails() );
           }

           // ProcessResults updates the account in place. The returned code is the only other
           // output.
           return ProcessResults(BankAccountLocale.UK, account, xml);
        }

        /// <summary>
        /// CheckResult reads this like any service error, so it yields the BankWizardResult whose
        /// numeric value is 3.
        /// </summary>
        private static readonly string NO_CONNECTION_RESPONSE = "<error level='3'>No Connection</error>";

        private static string GetBankAccountDetailsFromWebservice(BankAccountLocale locale, string[] accountDetails)
        {
            // Checked first, so no client or encryption object is created while offline.
            if(!NetworkApplicationManager.IsConnected)
            {
                return NO_CONNECTION_RESPONSE;
            }
            
            DorraBex.Shared.Encryption.DefaultEncryption encryption = new DorraBex.Shared.Encryption.DefaultEncryption(ENCRYPTION_KEY);

            AddressService.IAddressService service = (AddressService.IAddressService)com.ixveLor.ServiceModel.ServiceClientFactory.Factory.CreateServiceClient(String.Empty, typeof(AddressService.IAddressService)); 

            // Each account detail is encrypted before sending. The reply is decrypted with the
            // same encryption object.
            string[] encryptedArr = encryption.Encrypt(accountDetails);



            string xml = service.GetBankAccountDetails(locale.ToString(), encryptedArr);
            

            string decryptedXml = encryption.Decrypt(xml);
            
            return decryptedXml;
        }

        private static readonly string XPATH_ERROR        = "/error";
        private static readonly string XPATH_BANK_ACCOUNT = "/bank_account";
        /// <summary>
        /// These paths are absolute, so they are evaluated from the document root even when
        /// selected from the bank_account node.
        /// </summary>
        private static readonly string XPATH_INSTITUTION  = "/bank_account/institution/@value";
        private static readonly string XPATH_BRANCH       = "/bank_account/branch/@value";
        private static readonly string XPATH_ADDRESS      = "/bank_account/address/@value";
        private static readonly string XPATH_ACCOUNT_CODE = "/bank_account/account_code/@value";

        private static readonly string ENCRYPTION_KEY     = "<ENCRYPTION_KEY>";

        private static BankWizardResult ProcessResults(BankAccountLocale locale, BankAccount account, string xmlResult)
        {
            XmlDocument doc = new XmlDocument();
            // With a null resolver, the parser does not fetch any external resource the reply
            // refers to.
            doc.XmlResolver = null;
            BankWizardResult result = BankWizardResult.VALID;

            // An empty reply gives ERROR without parsing. A non-empty but malformed reply makes
            // LoadXml throw XmlException out of this method.
            if (xmlResult.Length > 0)
            {
                doc.LoadXml(xmlResult);
            }
            else
            {
                return BankWizardResult.ERROR;
            }



            result = CheckResult(doc);
            
            // If Valid, populate the Bank Account
            if (result == BankWizardResult.VALID)
            {
                PopulateBankAccount(locale, account, doc);
            }

            return result;
        }

        private static BankWizardResult CheckResult(XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode(XPATH_ERROR);
            BankWizardResult result = BankWizardResult.VALID;

            // The level attribute's integer is cast directly to BankWizardResult, so server levels
            // must follow that enum's numbering. Without a level attribute the result is
            // (BankWizardResult)1. A reply with no error element is VALID.
            if (node != null)
            {
                int levelInt = 1;

                if (node.Attributes["level"] != null)
                {
                    levelInt = node.Attributes["level"].Value.ConvertToInt(0);
                }

                result = (BankWizardResult)levelInt;
            }

            return result;
        }

        private static void PopulateBankAccount(BankAccountLocale locale, BankAccount account, XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode(XPATH_BANK_ACCOUNT);
            
            // If bank_account is absent, the account is left unchanged even though the result is
            // VALID. If it is present, all four value attributes must exist, because a missing one
            // makes SelectSingleNode return null and InnerText throw.
            if (node != null)
            {
                account.Institution = node.SelectSingleNode(XPATH_INSTITUTION).InnerText;
                account.Branch      = node.SelectSingleNode(XPATH_BRANCH).InnerText;
                account.Address     = node.SelectSingleNode(XPATH_ADDRESS).InnerText;
                account.AccountCode = node.SelectSingleNode(XPATH_ACCOUNT_CODE).InnerText.ConvertToInt(0);
            }

        }
    }
}
