namespace DorraBex.Offline.XmlManager.Products
{
    /// <summary>
    /// Buy-to-let rule set; the profile must be rebuilt before rules are added since every rule
    /// takes its values from it.
    /// </summary>
    public class BtlFafRules : BaseRules
    {
        private BtlFafProfile m_profile;
        private int m_currentProperty;

        public override void UpdateRules()
        {
            //Update Profile ready for rule collection
            m_profile = new BtlFafProfile(this.FormData, this.CurrentProperty);
            m_profile.UpdateProfile();

            //Clear the Rule Store
            this.Rules.Clear();
            
            // return all "sub_prime_cat" of null (i.e. no subprime flags set yet).
            this.Add(new FilterStringRule("sub_prime_cat", false, "", true));

            // are the products to be displayed "regulated".
            this.Add(new FilterStringRule("regulatory_frame", true, "Non-regulated", true));

            //
            // Remove products which don't match the criteria.
            // We match on the range of LTV that is acceptable for the product.
            //
            this.Add(new FilterIntRule("product_secured_loan.min_ltv", CompareType.LessThan, m_profile.SecuredLtv, true));
            this.Add(new FilterIntRule("product_secured_loan.max_ltv", CompareType.MoreThanOrEqual, m_profile.SecuredLtv, true));

            //
            // Remove products which don't match the criteria.
            // We match on the range of loan terms that is acceptable for the product.
            //
            this.Add(new FilterIntRule("product_secured_loan.loan_term_min", CompareType.LessThanOrEqual, m_profile.LoanTerm, true));
            this.Add(new FilterIntRule("product_secured_loan.loan_term_max", CompareType.MoreThanOrEqual, m_profile.LoanTerm, true));

            //
            // Remove products that don't have an interest rate that matches the criteria.
            //
            this.Add(new FilterInterestRateRule(CompareType.LessThanOrEqual, m_profile.ProductInterestRate, true));
            
            // Products that are available for a portfolio landlord (or all applications, depending on the setting).
            if (DataModelConfiguration.PortfolioLandlordProductFilteringFlag)
            {
                if (m_profile.IsPortfolioLandlord)
                {
                    this.Add(new FilterMatchesRule("is_portfolio_landlord", true, new[] {"Y", "O"}, true));
                }
                else
                {
                    this.Add(new FilterMatchesRule("is_portfolio_landlord", true, new[] {"N", "O"}, true));    
                }
            }

            // Common rules are added last, after the buy-to-let rules.
            this.AddCommonRules(m_profile);
        }

        public int CurrentProperty
        {
            get { return m_currentProperty; }
            set { m_currentProperty = value; }
        }
	}
}
