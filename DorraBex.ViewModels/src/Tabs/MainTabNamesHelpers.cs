/*
 * Translates between legacy WinForms tab names and the Ids of main-tab and sub-tab view models, as
 * string extension methods. Forward lookups read the two dictionaries directly, while reverse
 * lookups scan them for a matching value. Property main tabs are matched by pattern rather than
 * listed, so any number of them converts. Each method returns null for null input and for a name
 * found in no table, apart from the Property patterns.
 */
using System.Collections.Generic;
using System.Linq;

namespace DorraBex.ViewModels.Tabs
{
    /// <summary>
    /// Maps the legacy WinForms tab names (main tab labels and sub-tab pages) to the Ids of the
    /// main tab and sub-tab view models, and back. A name without a view model gives null.
    /// </summary>
    public static class MainTabNamesHelpers
    {
        /// <summary>
        /// Keys are legacy names and values are view model Ids. Lookups use the default
        /// case-sensitive string comparison, so "TabSummary" finds nothing. The values are all
        /// distinct, so the reverse scan in ConvertMainTabIdToLegacyName finds at most one name.
        /// </summary>
        private static readonly Dictionary<string, string> MainTabIds = new Dictionary<string, string>
        {
            { "tabIntermediary", "Intermediary" },
            { "tab1stApp", "Applicant1" },
            { "tab2ndApp", "Applicant2" },
            { "tabFinancialDetails", "FinancialDetails" },
            { "tabMortgageRequired", "MortgageInfo" },
            { "tabPropertyDescriptionMain", "Property1" },
            { "tabSolicitorMain", "Solicitor" },
            { "tabPayment", "Fees" },
            { "tabDirectDebit", "DirectDebit" },
            { "tabConfirmation", "Confirmation" },
            { "tabSummary", "Summary" },
            { "mainTabIllustration", "Illustration" },
            { "mainTabBorrowing", "Borrowing" }
        };

        /// <summary>
        /// Same shape as MainTabIds, for pages. "tabSummary" is also a key in MainTabIds, so that
        /// legacy name is both a main tab and a page; the caller picks the table by the method it
        /// calls. The values are distinct, so each Id reverses to one name.
        /// </summary>
        private static readonly Dictionary<string, string> SubTabIds = new Dictionary<string, string>
        {
            { "tabIntIntro", "Declarations" },
            { "tabPersonalApp2", "Personal" },
            { "tabDependants", "Occupiers" },
            { "tabCountries", "Countries" },
            { "tabCurrentAddress", "Residence" },
            { "tabCurrentAddressApp2", "ResidenceDip" },
            { "tabCurrentAddressOptional", "ResidenceOptional" },
            { "tabExistingMortgage", "ExistingMortgage" },
            { "tabEmployment", "Employed1" },
            { "tabEmployment2", "Employed2" },
            { "tabEmployment3", "Employed3" },
            { "tabIncome", "Income1" },
            { "tabIncome2", "Income2" },
            { "tabIncome3", "Income3" },
            { "tabSelfEmployment", "SelfEmployment1" },
            { "tabSelfEmployment2", "SelfEmployment2" },
            { "tabSelfEmployment3", "SelfEmployment3" },
            { "tabContract", "Contract1" },
            { "tabContract2", "Contract2" },
            { "tabContract3", "Contract3" },
            { "tabPreviousEmployment", "PreviousEmployment1" },
            { "tabPreviousEmployment2", "PreviousEmployment2" },
            { "tabPreviousEmployment3", "PreviousEmployment3" },
            { "tabTaxDetails", "TaxDetails" },
            { "tabOutgoings", "MonthlyOutgoings" },
            { "tabFinancialHistory", "FinancialHistory" },
            { "tabOtherProperties", "OtherPropertyDetails" },
            { "tabLoanDetails", "CreditCommitments" },
            { "tabArrearsDetails", "Arrears" },
            { "tabJudgementsDetails", "CCJs" },
            { "tabMortgage", "MortgageDetail" },
            { "tabSourceOfDeposit", "Deposit" },
            { "tabSourcesOfFunding", "SourcesOfFunding" },
            { "tabStagedPayments", "StagedPayments" },
            { "tabRepaymentVehicles", "RepaymentStrategies" },
            { "tabProperty", "PropertyDetail" },
            { "tabPropertyDescription", "PropertyDetail2" },
            { "tabTenureCharges", "TenureCharges" },
            { "tabValuation", "Valuation" },
            { "tabDirectDebitInstruction", "DirectDebitInstruction" },
            { "tabDirectDebitGuarantee", "DirectDebitGuarantee" },
            { "tabDirectDebitConfirmation", "DirectDebitConfirmation" },
            { "tabSummary", "Summary" },
            { "tabIllustration1", "Illustration1" },
            { "tabIllustration2", "Illustration2" },
            { "tabBorrowingNonHERM_1", "Borrowing1" },
            { "tabBorrowingNonHERM_3", "Borrowing3" }
        };

        /// <summary>
        /// The FAF's general information page shares its legacy name with the declarations page of
        /// the BTL FAF and DIP forms.
        /// </summary>
        private static readonly Dictionary<string, string> LegacySubTabNames = new Dictionary<string, string>
        {
            { "GeneralInformation", "tabIntIntro" }
        };

        public static string ConvertMainTabNameToId(this string mainTabName)
        {
            string id;
            // The null check comes first because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key.
            if (mainTabName == null)
            {
                return null;
            }
            // Names not in the table fall to the pattern. "tabProperty" is 11 characters, so
            // "tabProperty3" gives "Property3", while "tabProperty" alone (length 11) or
            // "tabPropertyX" give null. "tabPropertyDescriptionMain" is matched only by the table,
            // since its remaining text is not digits.
            if (MainTabIds.TryGetValue(mainTabName, out id))
            {
                return id;
            }
            // One main tab per property: tabProperty1 to PropertyN.
            return mainTabName.StartsWith("tabProperty") && mainTabName.Length > 11 && mainTabName.Substring(11).All(char.IsDigit)
                ? "Property" + mainTabName.Substring(11)
                : null;
        }

        /// <summary>
        /// This is a table lookup only. The null test guards TryGetValue, and any unlisted name,
        /// including one with different casing, gives null.
        /// </summary>
        public static string ConvertSubTabNameToViewModelId(this string subTabName)
        {
            string id;
            return subTabName != null && SubTabIds.TryGetValue(subTabName, out id) ? id : null;
        }

        /// <summary>
        /// This reverses ConvertMainTabNameToId, but any Id starting with "Property" is rebuilt as
        /// "tab" + Id without consulting the tables. So "Property1" yields "tabProperty1", not
        /// "tabPropertyDescriptionMain", and a round trip from that legacy name comes back as
        /// "tabProperty1".
        /// </summary>
        public static string ConvertMainTabIdToLegacyName(this string mainTabId)
        {
            if (mainTabId == null)
            {
                return null;
            }
            if (mainTabId.StartsWith("Property"))
            {
                return "tab" + mainTabId;
            }
            // This is a linear scan, and FirstOrDefault gives null when no value matches.
            return MainTabIds.Where(kv => kv.Value == mainTabId).Select(kv => kv.Key).FirstOrDefault();
        }

        /// <summary>
        /// LegacySubTabNames is consulted first, so "GeneralInformation" gives "tabIntIntro"
        /// although it is not a value in SubTabIds. "Declarations" reaches the same name through
        /// the reverse scan. Going forward, "tabIntIntro" only ever gives "Declarations".
        /// </summary>
        public static string ConvertViewModelIdToSubTabName(this string viewModelId)
        {
            string name;
            if (viewModelId == null)
            {
                return null;
            }
            if (LegacySubTabNames.TryGetValue(viewModelId, out name))
            {
                return name;
            }
            return SubTabIds.Where(kv => kv.Value == viewModelId).Select(kv => kv.Key).FirstOrDefault();
        }
    }
}
