/*
 * Checks up to three tax residence slots, pairing each tax ID with its country. Every slot runs
 * through the same helper and yields its own result keyed to that tax ID field. The country fields
 * are read as inputs only, so errors never land on them. The helper picks one of two messages by
 * which side of the pair is filled.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class TaxIdValidationRule : ValidationRule<CountryAssociations>
    {
        public string TaxIdForCountryOfTaxResidence1;
        public string TaxIdForCountryOfTaxResidence2;
        public string TaxIdForCountryOfTaxResidence3;
        public Country? CountryOfTaxResidence1;
        public Country? CountryOfTaxResidence2;
        public Country? CountryOfTaxResidence3;

        protected override void AddInputs()
        {
            AddInput("TaxIdForCountryOfTaxResidence1", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence1);
            AddInput("TaxIdForCountryOfTaxResidence2", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence2);
            AddInput("TaxIdForCountryOfTaxResidence3", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence3);

            AddInput("CountryOfTaxResidence1", (CountryAssociations ca) => ca.CountryOfTaxResidence1);
            AddInput("CountryOfTaxResidence2", (CountryAssociations ca) => ca.CountryOfTaxResidence2);
            AddInput("CountryOfTaxResidence3", (CountryAssociations ca) => ca.CountryOfTaxResidence3);
        }

        protected override void AddOutputs()
        {
            AddOutput("TaxIdForCountryOfTaxResidence1", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence1);
            AddOutput("TaxIdForCountryOfTaxResidence2", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence2);
            AddOutput("TaxIdForCountryOfTaxResidence3", (CountryAssociations ca) => ca.TaxIdForCountryOfTaxResidence3);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // All three slots are checked every time; a slot with no country and no tax ID passes.
            yield return CreateResultForTaxId(TaxIdForCountryOfTaxResidence1, CountryOfTaxResidence1, "TaxIdForCountryOfTaxResidence1");
            yield return CreateResultForTaxId(TaxIdForCountryOfTaxResidence2, CountryOfTaxResidence2, "TaxIdForCountryOfTaxResidence2");
            yield return CreateResultForTaxId(TaxIdForCountryOfTaxResidence3, CountryOfTaxResidence3, "TaxIdForCountryOfTaxResidence3");
        }

        public override string ErrorMessage
        {
            get { return "Please enter a Tax ID"; }
        }

        /// <summary>
        /// A slot passes when its country is the United Kingdom, when a non-UK country has a tax
        /// ID, or when both values are empty. For example, the United Kingdom with no ID passes,
        /// another country with no ID asks for a Tax ID, and an ID with no country is rejected.
        /// </summary>
        private ValidationResult CreateResultForTaxId(string taxId, Country? associatedCountry, string taxIdOutputKey)
        {
            string errorMessage = null;
            var countryAndTaxIdValid = true;

            if (associatedCountry != null)
            {
                // IsNullOrEmpty treats whitespace as entered, so a single space satisfies a non-UK
                // country.
                if (associatedCountry != Country.UnitedKingdom && string.IsNullOrEmpty(taxId))
                {
                    errorMessage = "Please enter a Tax ID";
                    countryAndTaxIdValid = false;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(taxId))
                {
                    errorMessage = "Tax ID may only be entered for a valid Country of tax residence";
                    countryAndTaxIdValid = false;
                }
            }

            // The message stays null when the slot is valid, so only failing results carry text.
            return CreateResult(taxIdOutputKey, countryAndTaxIdValid, errorMessage);
        }
    }
}
