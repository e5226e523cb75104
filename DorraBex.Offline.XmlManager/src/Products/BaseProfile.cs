/*
 * Holds the applicant, property and loan facts of one illustration, which the product filter rules
 * are built from. A derived class reads the form XML given to the constructor and fills these
 * values in its UpdateProfile. Rules classes such as BaseRules.AddCommonRules then read them back
 * through the public properties. UpdateProfile must run before any rules are built. Otherwise
 * every value keeps its default: today's date, one applicant, zero amounts and the zero value of
 * the repayment enum.
 */
namespace DorraBex.Offline.XmlManager.Products
{
    using System;
    using System.Xml;
    using DorraBex.Shared.Utilities;
    using Enums = DorraBex.DataModel.Enums;
    using DorraBex.Utilities.StringUtils;
    using DorraBex.Utilities.XmlUtils;
    
    public abstract class BaseProfile
    {
        /// <summary>Provides a search path to search form data.</summary>
        protected readonly string XPATH = "data/field[@name='{0}']";

        /// <summary>Provides a search path to search form data including values.</summary>
        protected readonly string XPATHVALUE = "data/field[@name='{0}']/@value";

        /// <summary>
        /// Captured once when the profile is created, so every date rule built from one profile
        /// compares against the same instant. Set Today to filter as of another date.
        /// </summary>
        protected DateTime m_Today = DateTime.Now;

        /// <summary>
        /// Starts at one, but BtlFafProfile resets it to zero and counts the in-scope applicants
        /// itself.
        /// </summary>
        protected int m_NumberOfApps = 1;

        protected int m_AppOneAge;

        /// <summary>
        /// YoungestOtherApp and OldestOtherApp cover only the applicants after the first; zero
        /// means no other applicant has been seen.
        /// </summary>
        protected int m_YoungestOtherApp;

        protected int m_OldestOtherApp;

        protected bool m_HasGuarantor;


        protected bool m_IsRemortgage;

        protected int m_PropertyValue;

        protected Enums.RepaymentMethod m_RepaymentBasisMethod;

        protected int m_SecuredLoanAmount;

        protected int m_LoanTerm;

        protected int m_UnSecuredLoanTerm;

        private bool _requiresCashback;

        /// <summary>
        /// Kept private and exposed read-only through FormData, so derived classes can read the
        /// form but cannot replace it after construction.
        /// </summary>
        private readonly XmlNode m_formData;

        /// <summary>
        /// Abstract Update Profile function, must be implemented by derived class.
        /// </summary>
        public abstract void UpdateProfile();

        /// <summary>
        /// Protected Constructor which takes form xml data, implemented by derived classes.
        /// </summary>
        /// <param name="formData"></param>
        protected BaseProfile(XmlNode formData)
        {
            m_formData = formData;
        }
        
        protected XmlNode FormData
        {
            get { return m_formData; }
        }

        public DateTime Today
        {
            get { return m_Today; }
            set { m_Today = value; }
        }

        public int NumberOfApps
        {
            get { return m_NumberOfApps; }
            set { m_NumberOfApps = value; }
        }

        public int AppOneAge
        {
            get { return m_AppOneAge; }
            set { m_AppOneAge = value; }
        }

        public int OldestOtherApp
        {
            get { return m_OldestOtherApp; }
            set { m_OldestOtherApp = value; }
        }

        public int YoungestOtherApp
        {
            get { return m_YoungestOtherApp; }
            set { m_YoungestOtherApp = value; }
        }

        public bool HasGuarantor
        {
            get { return m_HasGuarantor; }
            set { m_HasGuarantor = value; }
        }

        /// <summary>
        /// Read-only here: it is set only through SetRepaymentMethodFromString.
        /// </summary>
        public Enums.RepaymentMethod RepaymentBasisMethod
        {
            get { return m_RepaymentBasisMethod; }
        }

        public bool IsRemortgage
        {
            get { return m_IsRemortgage; }
            set { m_IsRemortgage = value; }
        }

        public bool IsSharedOwnership { get; set; }

        public bool IsCustomBuild { get; set; }

        public bool IsPortfolioLandlord { get; set; }
        
        public int PropertyValue
        {
            get { return m_PropertyValue; }
            set { m_PropertyValue = value; }
        }

        public int LoanTerm
        {
            get { return m_LoanTerm; }
            set { m_LoanTerm = value; }
        }

        public int SecuredLoanAmount
        {
            get { return m_SecuredLoanAmount; }
            set { m_SecuredLoanAmount = value; }
        }

        /// <summary>
        /// Equals the secured loan amount; no other loan amount is added to it.
        /// </summary>
        public int TotalLoanAmount
        {
            get { return m_SecuredLoanAmount; }
        }

        public decimal SecuredLtv { get; set; }

        /// <summary>
        /// Returns the same value as SecuredLtv, which BtlFafProfile stores as a percentage (e.g.
        /// 75 for 75%).
        /// </summary>
        public decimal CombinedLtv
        {
            get { return SecuredLtv; }
        }

        /// <summary>
        /// Does the illustration require a cashback.
        /// </summary>
        public bool RequiresCashback
        {
            get { return _requiresCashback; }
            protected set { _requiresCashback = value; }
        }

        /// <summary>
        /// Maps the form's repayment option id to the enum: "1" is interest only, "2" is capital
        /// and interest, and "3" is part and part. Any other value, null included, gives the enum's
        /// zero value and does not throw.
        /// </summary>
        internal void SetRepaymentMethodFromString(string repaymentId)
        {
            switch (repaymentId)
            {
                case "1":
                    m_RepaymentBasisMethod = Enums.RepaymentMethod.InterestOnly;
                    break;
                case "2":
                    m_RepaymentBasisMethod = Enums.RepaymentMethod.CapitalAndInterest;
                    break;
                case "3":
                    m_RepaymentBasisMethod = Enums.RepaymentMethod.PartAndPart;
                    break;
                default:
                    m_RepaymentBasisMethod = default(Enums.RepaymentMethod);
                    break;
            }
        }        
    }    
}
