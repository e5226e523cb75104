/*
 * Collects the filter rules for one illustration and adds the rules that every product type
 * shares. A derived class builds a profile from FormData in UpdateRules, adds its own rules
 * through Add and then calls AddCommonRules. FilterManager later evaluates Rules.Values in key
 * order against each product row. In normal mode it stops at the first rule that fails. An
 * IDataModelConfiguration must be registered with the service locator before any derived instance
 * is created.
 */
using DorraBex.DataModel;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.XmlManager.Products
{
    using System.Collections;
    using System.Xml;

    using DorraBex.Utilities.StringUtils;

    public abstract class BaseRules
    {
        private readonly IDataModelConfiguration _dataModelConfiguration;

        private string m_NetworkId;
        /// <summary>
        /// Next key for Add. It starts at 1 and only grows, so keys stay unique and the sorted list
        /// returns rules in the order they were added. It is not reset when Rules is cleared, so
        /// keys carry on from the last value.
        /// </summary>
        private int m_primaryKey;
        
        protected SortedList m_rules;
        protected XmlNode m_formData;
        public abstract void UpdateRules();

        protected BaseRules()
        {
            m_primaryKey = 1;
            // 40 is only the starting capacity; the list grows beyond it.
            m_rules = new SortedList(40);
            _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        }

        protected IDataModelConfiguration DataModelConfiguration
        {
            get { return _dataModelConfiguration; }
        }


        public XmlNode FormData
        {
            get { return m_formData; }
            set { m_formData = value; }
        }

        public SortedList Rules
        {
            get { return m_rules; }
        }

        internal string NetworkId
        {
            get { return m_NetworkId; }
            set { m_NetworkId = value; }
        }

        /// <summary>
        /// Centralised function for adding a rule to the internal sorted list.
        /// </summary>
        /// <param name="rule"></param>
        public void Add(FilterRule rule)
        {
            // SortedList.Add throws on a duplicate key; the ever-increasing key avoids that.
            m_rules.Add(m_primaryKey, rule);
            m_primaryKey++;
        }
        
        /// <summary>
        /// Each string rule below passes a product in two cases: its column equals the match and
        /// isGood is true, or its column differs and isGood is false. For names containing a dot,
        /// FilterManager reads the column from the first child row of the relation named before the
        /// dot, and skips the rule when there is no child row.
        /// </summary>
        protected void AddCommonRules(BaseProfile profile)
        {
            // A remortgage drops products whose remortgage column is "N"; a new loan drops
            // products marked "M".
            if (profile.IsRemortgage)
            {
                Add(new FilterStringRule("remortgage", true, "N", false));
            }
            else
            {
                Add(new FilterStringRule("remortgage", true, "M", false));
            }

            Add(new FilterStringRule("mortgage_review", true, "M", false));

            // isGood comes from the profile here. A shared-ownership case keeps only "Y" products
            // and any other case drops them. Custom build works the same way.
            Add(new FilterStringRule("is_shared_ownership", true, "Y", profile.IsSharedOwnership));
            Add(new FilterStringRule("is_custom_build", true, "Y", profile.IsCustomBuild));
            Add(new FilterIntRule("no_of_applicants", CompareType.MoreThanOrEqual, profile.NumberOfApps, true));
            Add(new FilterIntRule("min_property_value", CompareType.LessThanOrEqual, profile.PropertyValue, true));
            Add(new FilterRepaymentMethodRule("product_secured_loan.repayment_basis", profile.RepaymentBasisMethod));
            Add(new FilterIntRule("product_secured_loan.min_loan_amount", CompareType.LessThanOrEqual, profile.SecuredLoanAmount, true));
            Add(new FilterIntRule("product_secured_loan.max_loan_amount", CompareType.MoreThanOrEqual, profile.SecuredLoanAmount, true));
            Add(new FilterIntRule("min_age_applicant1", CompareType.LessThanOrEqual, profile.AppOneAge, true));
            Add(new FilterIntRule("max_age_applicant1", CompareType.MoreThanOrEqual, profile.AppOneAge, true));

            // Other-applicant age limits apply only when there is more than one applicant;
            // otherwise the other-age values are zero.
            if (profile.NumberOfApps > 1)
            {
                Add(new FilterIntRule("min_age_other_applicants", CompareType.LessThanOrEqual, profile.YoungestOtherApp, true));
                Add(new FilterIntRule("max_age_other_applicants", CompareType.MoreThanOrEqual, profile.OldestOtherApp, true));
            }

            // Nulls pass both date rules, so a product with no effective or withdrawn date is kept
            // on that test.
            Add(new FilterDateRule("effective_date", CompareType.LessThanOrEqual, profile.Today, true, true));
            Add(new FilterDateRule("withdrawn_date", CompareType.MoreThanOrEqual, profile.Today, true, true));
            
            Add(profile.RequiresCashback
                ? new FilterIntNullRule("cashback", CompareType.MoreThan, 0, true, 0)
                : new FilterIntNullRule("cashback", CompareType.Equal, 0, true, 0));
        }
    }
}
