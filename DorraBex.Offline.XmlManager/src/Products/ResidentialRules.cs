/*
 * Turns residential form data into the product filter's rule list. Each UpdateRules call rebuilds
 * a ResidentialProfile from FormData and clears the existing rules. It then adds rules chosen by
 * the product type, the loan amounts against the DIP and EIM limits, the guarantor flag, LTV and
 * term.
 */
using System;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.XmlManager.Products
{
    /// <summary>
    /// Business Rules of products relating to the Residential Form.
    /// </summary>
    public class ResidentialRules : BaseRules
    {
        /// <summary>
        /// Mediator Class that stores the product specific details.
        /// </summary>
        private ResidentialProfile m_profile;

        /// <summary>
        /// Update the Rule base passed upon the Supplied XML data.
        /// </summary>
        /// <exception cref="Exception">Occurs when FormData is invalid</exception>
        public override void UpdateRules()
        {
            // The profile is built before Rules.Clear, so if UpdateProfile throws on bad form XML,
            // the previous rule list is left unchanged.
            m_profile = new ResidentialProfile(FormData);
            m_profile.UpdateProfile();

            // Clearing stops rules from an earlier update from accumulating alongside the new
            // ones.
            Rules.Clear();

            // General Rules that apply no matter what
            Add(new FilterStringRule("regulatory_frame", true, "Standard"));

            // Product is together, but the limits we have to look against depend on whether it is EIM or DIP
            if (m_profile.ProductType == ProductType.Together)
            {
                Add(new FilterStringRule("ets_family_indicator", true, "Together"));
                Add(new FilterStringRule("product_type", true, "Together"));
            }

            if (m_profile.ProductType == ProductType.Other)
            {
                Add(new FilterStringRule("ets_family_indicator", true, "Other"));
                Add(new FilterStringRule("product_type", true, "Together", false));
            }

            // FilterIntRule compares the product's column value against the profile value, so this
            // keeps products whose combined_ltv is at least the applicant's. A null column passes.
            Add(new FilterIntRule("combined_ltv", CompareType.MoreThanOrEqual, m_profile.CombinedLtv, true));

            if (m_profile.ProductType == ProductType.Together)
            {
                // The two Together conditions cannot both hold. With DIP limits summing to 200000
                // and EIM limits to 300000, a total of 250000 adds only the long-term-fixed rule,
                // 150000 adds only the second rule, and 350000 adds neither.
                if (m_profile.TotalLoanAmount > m_profile.MaxDIPSecureAmount + m_profile.MaxDIPUnsecureAmount
                    && m_profile.TotalLoanAmount <= m_profile.MaxEIMSecureAmount + m_profile.MaxEIMUnsecureAmount)
                {
                    Add(new FilterMatchesRule("income_multiplier_type", true, new string[] { "TOGETHER LONG TERM FIXED" }, true));
                }

                if (m_profile.TotalLoanAmount <= m_profile.MaxDIPSecureAmount + m_profile.MaxDIPUnsecureAmount)
                {
                    Add(new FilterMatchesRule("income_multiplier_type", true, new string[] { "TOGETHER", "TOGETHER LONG TERM FIXED" }, true));
                }
            }

            if (m_profile.ProductType == ProductType.Other)
            {
                // This uses the same banding as Together, but compares the secured amount against
                // the secured limits alone.
                if (m_profile.SecuredLoanAmount > m_profile.MaxDIPSecureAmount
                    && m_profile.SecuredLoanAmount <= m_profile.MaxEIMSecureAmount)
                {
                    Add(new FilterMatchesRule("income_multiplier_type", true, new string[] { "STANDARD LONG TERM FIXED" }, true));
                }

                if (m_profile.SecuredLoanAmount <= m_profile.MaxDIPSecureAmount)
                {
                    Add(new FilterMatchesRule("income_multiplier_type", true, new string[] { "STANDARD", "STANDARD LONG TERM FIXED" }, true));
                }
            }

            if (m_profile.HasGuarantor == true)
            {
                Add(new FilterStringRule("restricted_guarantor", true, "N"));
            }

            // SecuredLtv is the loanToValue fraction times 100. For 75, a product with min_ltv 60
            // and max_ltv 80 passes, while min_ltv exactly 75 fails the strict LessThan.
            Add(new FilterIntRule("product_secured_loan.min_ltv", CompareType.LessThan, m_profile.SecuredLtv, true));
            Add(new FilterIntRule("product_secured_loan.max_ltv", CompareType.MoreThanOrEqual, m_profile.SecuredLtv, true));
            // Term bounds are inclusive at both ends, unlike the strict min_ltv check.
            Add(new FilterIntRule("product_secured_loan.loan_term_min", CompareType.LessThanOrEqual, m_profile.LoanTerm, true));
            Add(new FilterIntRule("product_secured_loan.loan_term_max", CompareType.MoreThanOrEqual, m_profile.LoanTerm, true));

            AddCommonRules(m_profile);
        }
    }
}
