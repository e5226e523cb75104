/*
 * Decides whether a loan's loan-to-value ratio stays within a cap, for several kinds of form
 * validator that are passed in as plain objects. Each getter tests the validator's runtime type
 * and reads that type's own string field, parsing it to a number or enum, so a type a getter does
 * not list yields zero, false or a default rather than failing. ValidLtv and ValidInterestOnlyLtv
 * compute loan over price times 100 and compare it with a cap that subclasses supply through the
 * two abstract methods, keeping that cap in fields that MaxLtv and MaxInterestOnlyLtv expose.
 * Several checks read the shared current form instance rather than the validator.
 */
using System;
using DorraBex.DataModel;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Validation.AIPValidation;
using DorraBex.Offline.Validation.BTLFAFValidation;
using DorraBex.Offline.Validation.FAFValidation;
using DorraBex.Offline.Validation.KFIValidation;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using StringUtils = DorraBex.Utilities.StringUtils;
using MortgageType = DorraBex.Offline.Forms.Shared.Model.MortgageType;

namespace DorraBex.Offline.Validation.Generic
{
    public abstract class LtvValidator
    {
        /// <summary>
        /// These hold the cap from the most recent ValidLtv or ValidInterestOnlyLtv call on this
        /// instance and stay 0 until one has run, so read MaxLtv or MaxInterestOnlyLtv only after
        /// validating.
        /// </summary>
        protected int maxLtv;
        protected int maxInterestOnlyLtv;
        /// <summary>
        /// Fixed cap, in percent, used only by LimitedLtvWhenNotPrimaryResidence; neither
        /// subclasses nor configuration change it.
        /// </summary>
        private const int MaxNonPrimaryResidenceLtv = 75;

        /// <summary>
        /// Subclasses return the cap in whole percent for the given validator; the base class
        /// passes a ratio equal to the cap, since it compares with &lt;=.
        /// </summary>
        internal abstract int GetMaxCombinedLtv(object validator);
        internal abstract int GetMaxInterestOnlyLtv(object validator);

        public int MaxLtv => maxLtv;

        public int MaxInterestOnlyLtv => maxInterestOnlyLtv;

        /// <summary>
        /// For shared ownership the ratio is taken against the purchased portion instead of the
        /// full price: a portion of 50000 with a loan of 40000 gives 80, where a full price of
        /// 200000 would give 20.
        /// </summary>
        private double CalculateLtv(object validator)
        {
            decimal purchasePrice = GetIsSharedOwnership(validator) ? GetPurchasePricePortion(validator) : GetPurchasePrice(validator);
            int loanAmount = GetLoanAmount(validator);
            return CalculateLtv(purchasePrice, loanAmount);
        }

        private static double CalculateLtv(decimal purchasePrice, decimal loanAmount)
        {
            // A zero or negative loan or price gives 0, which passes any non-negative cap, so a
            // blank or unparseable field never fails the check. Example: a loan of 150000 over a
            // price of 200000 gives 0.75 * 100 = 75.0. The division is done in decimal and rounded
            // to ten places, so a ratio such as 75 still compares exactly with an integer cap
            // after conversion to double.
            if (loanAmount > 0.0M && purchasePrice > 0.0M)
            {
                var ltv = loanAmount / purchasePrice * 100.0M;
                return Math.Round((double)ltv, 10);
            }
            return 0.0;
        }

        public virtual bool ValidLtv(object validator)
        {
            return IsCombinedLTVValid(validator);
        }

        public virtual bool ValidInterestOnlyLtv(object validator)
        {
            return IsInterestOnlyLTVValid(validator);
        }

        private bool IsCombinedLTVValid(object validator)
        {
            // The ratio is computed first, and the cap is then stored in maxLtv as a side effect
            // that MaxLtv exposes to the caller.
            var ltv = CalculateLtv(validator);
            maxLtv = GetMaxCombinedLtv(validator);

            return (ltv <= maxLtv);
        }

        private bool IsInterestOnlyLTVValid(object validator)
        {
            // The interest-only ratio always uses the full purchase price, even in cases where
            // CalculateLtv would use the shared-ownership portion.
            var purchasePrice = GetPurchasePrice(validator);
            var interestOnly = GetInterestOnlyLoanAmount(validator);

            var ltv = CalculateLtv(purchasePrice, interestOnly);
            maxInterestOnlyLtv = GetMaxInterestOnlyLtv(validator);

            return (ltv <= maxInterestOnlyLtv);
        }

        private int GetInterestOnlyLoanAmount(object validator)
        {
            // Only the InterestOnly repayment method reads the separate interest-only field. Any
            // other method, including the default when none is set, returns the whole secured
            // loan, so the interest-only ratio then equals the full loan over the price. A missing
            // or non-integer interest-only value parses to 0 and gives a ratio of 0.
            if (RepaymentMethod.InterestOnly.Equals(GetRepaymentMethod(validator)))
            {
                var interestOnlyValue = "0";
                if (validator is KFIValidator)
                {
                    interestOnlyValue = (validator as KFIValidator).InterestOnly;
                }
                else if (validator is AIPPropertyValidator)
                {
                    interestOnlyValue = (validator as AIPPropertyValidator).InterestOnlyAmount;
                }
                else if (validator is FAFValidator)
                {
                    interestOnlyValue = (validator as FAFValidator).InterestOnly;
                }
                else if (validator is BTLFAFValidation.PropertyValidator)
                {
                    interestOnlyValue = (validator as BTLFAFValidation.PropertyValidator).InterestOnly;
                }
                int interestOnlyValueInt = 0;
                int.TryParse(interestOnlyValue, out interestOnlyValueInt);

                return interestOnlyValueInt;
            }
            else
            {
                return GetLoanAmount(validator);
            }
        }

        /// <summary>
        /// Parsed with int.TryParse, so a value with decimals such as "200000.50", an empty string,
        /// or a validator type not listed here all give 0, and CalculateLtv then returns 0.
        /// Subclasses may override this method and GetLoanAmount.
        /// </summary>
        protected virtual int GetPurchasePrice(object validator)
        {
            var purchasePriceValue = string.Empty;
            if (validator is KFIValidator)
            {
                purchasePriceValue = (validator as KFIValidator).PurchasePrice;
            }
            else if (validator is AIPPropertyValidator)
            {
                purchasePriceValue = (validator as AIPPropertyValidator).HomePurchasePrice;
            }
            else if (validator is FAFValidator)
            {
                purchasePriceValue = (validator as FAFValidator).HomePurchasePrice;
            }
            else if (validator is BTLFAFValidation.PropertyValidator)
            {
                purchasePriceValue = (validator as BTLFAFValidation.PropertyValidator).HomePurchasePrice;
            }
            int purchasePrice = 0;
            int.TryParse(purchasePriceValue, out purchasePrice);
            return purchasePrice;
        }

        /// <summary>
        /// Dispatches on type the same way as GetPurchasePrice but reads the secured loan field; an
        /// unlisted type or an unparseable value gives 0.
        /// </summary>
        protected virtual int GetLoanAmount(object validator)
        {
            var loanAmountValue = "0";
            if (validator is KFIValidator)
            {
                loanAmountValue = (validator as KFIValidator).SecuredLoanAmount;
            }
            else if (validator is AIPPropertyValidator)
            {
                loanAmountValue = (validator as AIPPropertyValidator).SecuredLoan;
            }
            else if (validator is FAFValidator)
            {
                loanAmountValue = (validator as FAFValidator).SecuredLoanAmount;
            }
            else if (validator is BTLFAFValidation.PropertyValidator)
            {
                loanAmountValue = (validator as BTLFAFValidation.PropertyValidator).SecuredLoanAmount;
            }

            int loanAmount = 0;
            int.TryParse(loanAmountValue, out loanAmount);
            return loanAmount;
        }

        /// <summary>
        /// Ignores its argument and reads the shared current form. It returns true when the first
        /// applicant's existing mortgage, or the second applicant's when there are at least two,
        /// has a relevant porting answer set to true. It assumes at least one applicant, and
        /// applicants beyond the second are not checked.
        /// </summary>
        protected bool IsPorting(object validator)
        {
            var applicant1ExistingMortgage = NewLoanDataModel.CurrentFormInstance.Applicants[0].CurrentResidenceMortgage;
            if (applicant1ExistingMortgage.IsRelevant(StringUtils.StringFrom.Expr(() => applicant1ExistingMortgage.PortExisting)) && applicant1ExistingMortgage.PortExisting == true)
            {
                return true;
            }

            if (NewLoanDataModel.CurrentFormInstance.Applicants.Count > 1)
            {
                var applicant2ExistingMortgage = NewLoanDataModel.CurrentFormInstance.Applicants[1].CurrentResidenceMortgage;
                if (applicant2ExistingMortgage.IsRelevant(StringUtils.StringFrom.Expr(() => applicant2ExistingMortgage.PortExisting)) && applicant2ExistingMortgage.PortExisting == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only the exact string "1" counts as true; "true", "yes", an empty string and null all
        /// give false.
        /// </summary>
        private static bool ConvertStringToBool(string value)
        {
            return string.Equals(value, "1") ? true : false;
        }

        protected RepaymentMethod GetRepaymentMethod(object validator)
        {
            // Because this starts as null, a validator type not listed below falls through to the
            // default enum value.
            string repaymentValue = null;
            if (validator is KFIValidator)
            {
                repaymentValue = (validator as KFIValidator).RepaymentMethod;
            }
            else if (validator is AIPPropertyValidator)
            {
                repaymentValue = (validator as AIPPropertyValidator).RepaymentMethod;
            }
            else if (validator is FAFValidator)
            {
                repaymentValue = (validator as FAFValidator).RepaymentMethod;
            }
            else if (validator is BTLFAFValidation.PropertyValidator)
            {
                repaymentValue = (validator as BTLFAFValidation.PropertyValidator).RepaymentMethod;
            }

            if (!string.IsNullOrEmpty(repaymentValue))
            {
                // Enum.Parse throws on a value that is not a RepaymentMethod member name or
                // number, so a bad stored value surfaces as an exception rather than no method (0).
                return (RepaymentMethod)Enum.Parse(typeof(RepaymentMethod), repaymentValue);
            }

            return default(RepaymentMethod);
        }

        /// <summary>
        /// Only a FAF validator carries the new-build flag; every other type is treated as not new
        /// build.
        /// </summary>
        protected static bool IsNewBuild(object validator)
        {
            var newBuild = false;
            if (validator is FAFValidator)
            {
                newBuild = ConvertStringToBool((validator as FAFValidator).Property.BuiltInLast6MonthsOrUnderConstruction);
            }

            return newBuild;
        }

        protected PropertyType GetPropertyType(object validator)
        {
            // Only FAF validators supply a property type, so other types get Unspecified; an
            // unrecognised non-empty string makes Enum.Parse throw.
            string propertyType = null;
            if (validator is FAFValidator)
            {
                propertyType = (validator as FAFValidator).Property.PropertyType;
            }
            if (!string.IsNullOrEmpty(propertyType))
            {
                return (PropertyType)Enum.Parse(typeof(PropertyType), propertyType);
            }

            return PropertyType.Unspecified;
        }

        protected MortgageType GetMortgageType(object validator)
        {
            // Unlike the other getters, this one also recognises the whole-application
            // AIPValidator and reads its residential loan type field.
            string mortgageType = null;
            if (validator is KFIValidator)
            {
                mortgageType = (validator as KFIValidator).LoanType;
            }
            else if (validator is AIPValidator)
            {
                mortgageType = (validator as AIPValidator).ResiLoanType;
            }
            else if (validator is AIPPropertyValidator)
            {
                mortgageType = (validator as AIPPropertyValidator).LoanType;
            }
            else if (validator is FAFValidator)
            {
                mortgageType = (validator as FAFValidator).LoanType;
            }
            else if (validator is BTLFAFValidation.PropertyValidator)
            {
                mortgageType = (validator as BTLFAFValidation.PropertyValidator).LoanType;
            }

            // An absent loan type is treated as a new loan; an unrecognised one makes
            // Enum.Parse throw.
            if (!string.IsNullOrEmpty(mortgageType))
            {
                return (MortgageType)Enum.Parse(typeof(MortgageType), mortgageType);
            }

            return MortgageType.NewLoan;
        }

        protected static bool GetIsSharedOwnership(object validator)
        {
            // Relevance is checked on the shared current form first, so an answer of "1" is
            // ignored when the question is not relevant there. Only "1" counts as yes, and the BTL
            // property validator is not listed, so it always gives false.
            var formData = NewLoanDataModel.CurrentFormInstance;
            if (!formData.IsRelevant(StringUtils.StringFrom.Expr(() => formData.IsSharedOwnership)))
            {
                return false;
            }
            if (validator is KFIValidator)
            {
                return ((KFIValidator)validator).IsSharedOwnership == "1";
            }
            else if (validator is AIPPropertyValidator)
            {
                 return ((AIPPropertyValidator)validator).IsSharedOwnership == "1";
            }
            else if (validator is AIPValidator)
            {
                return ((AIPValidator)validator).IsSharedOwnership == "1";
            }
            else if (validator is FAFValidator)
            {
                return ((FAFValidator)validator).IsSharedOwnership == "1";
            }
            return false;
        }

        protected static bool GetIsCustomBuild(object validator)
        {
            // Works like GetIsSharedOwnership but for the custom-build question, with the same
            // relevance gate and the same "1" rule.
            var formData = NewLoanDataModel.CurrentFormInstance;
            if (!formData.IsRelevant(StringUtils.StringFrom.Expr(() => formData.IsCustomBuild)))
            {
                return false;
            }

            if (validator is KFIValidator)
            {
                return ((KFIValidator)validator).IsCustomBuild == "1";
            }
            else if (validator is AIPPropertyValidator)
            {
                return ((AIPPropertyValidator)validator).IsCustomBuild == "1";
            }
            else if (validator is AIPValidator)
            {
                return ((AIPValidator)validator).IsCustomBuild == "1";
            }
            else if (validator is FAFValidator)
            {
                return ((FAFValidator)validator).IsCustomBuild == "1";
            }

            return false;
        }

        protected decimal GetPurchasePricePortion(object validator)
        {
            // Parsed with decimal.TryParse under the current culture, so fractional portions are
            // kept, unlike the whole price. An empty or unparseable value, or an unlisted
            // validator type, gives 0 and makes the ratio 0.
            var purchasePricePortionValue = string.Empty;
            if (validator is KFIValidator)
            {
                purchasePricePortionValue = ((KFIValidator)validator).PurchasePricePortion;
            }
            else if (validator is AIPPropertyValidator)
            {
                purchasePricePortionValue = ((AIPPropertyValidator)validator).PurchasePricePortion;
            }
            else if (validator is FAFValidator)
            {
                purchasePricePortionValue = ((FAFValidator)validator).PurchasePricePortion;
            }
            decimal purchasePricePortion = 0;
            decimal.TryParse(purchasePricePortionValue, out purchasePricePortion);
            return purchasePricePortion;
        }

        protected static bool GetIsPortfolioLandlord(object validator)
        {
            // Ignores its argument and returns true only when the portfolio-landlord question is
            // relevant on the shared current form and answered true.
            var formData = NewLoanDataModel.CurrentFormInstance;
            if (!formData.FinancialHistory.IsRelevant(StringUtils.StringFrom.Expr(() => formData.FinancialHistory.IsPortfolioLandlord)))
            {
                return false;
            }
            return formData.FinancialHistory.IsPortfolioLandlord == true;
        }

        /// <summary>
        /// Adds error AIP0060 when a property that is not the client's primary residence has an LTV
        /// above 75 percent. Buy-to-let, shared-ownership and custom-build cases are skipped before
        /// any property is looked up.
        /// </summary>
        internal static void LimitedLtvWhenNotPrimaryResidence(Validator validator, System.Collections.Hashtable validationResults, int propertyIndex, bool isBuyToLet)
        {
            if (isBuyToLet || GetIsSharedOwnership(validator) || GetIsCustomBuild(validator))
            {
                return;
            }

            var propertyPrefix = "Property";
            var propertyValidator = validator;
            Boolean isPrimaryResidence = false;
            // For a whole application, the property at propertyIndex is checked and the error key
            // carries that index: index 1 gives "Properties[1].IsPrimaryResidence". Other
            // validators use "Property.IsPrimaryResidence".
            if (validator is AIPValidator)
            {
                propertyValidator = ((AIPValidator)validator).Properties[propertyIndex] as AIPPropertyValidator;
                propertyPrefix = "Properties[" + propertyIndex.ToString() + "]";
            }
            // Validator types other than these two leave isPrimaryResidence false, so they are
            // always checked against the cap.
            if(propertyValidator is AIPPropertyValidator)
                isPrimaryResidence = StringUtils.StringAs.Bool(((AIPPropertyValidator)propertyValidator).IsPrimaryResidence, false);
            if(propertyValidator is FAFValidator)
            { 
                isPrimaryResidence = StringUtils.StringAs.Bool(((FAFValidator)propertyValidator).Property.IsPrimaryResidence, false);
            }
            //No LTV requirements if Property is the client primary residence
            if (isPrimaryResidence)
            {
                return;
            }
            // The factory's subclass matters here only through its overridable price and loan
            // getters; the cap applied is the fixed 75, not that subclass's own cap.
            var ltvValidator = LtvValidatorFactory.CreateLtvValidator(propertyValidator);

            var ltv = ltvValidator.CalculateLtv(propertyValidator);

            // The test is strictly greater: a loan of 150000 on a price of 200000 (75.0) passes,
            // while 160000 on 200000 (80.0) fails. The cap goes in as a second entry, formatted
            // with the invariant culture.
            if (ltv > MaxNonPrimaryResidenceLtv)
            {
                Utils.AddToHash(validationResults, propertyPrefix + ".IsPrimaryResidence", new[] { "AIP0060", MaxNonPrimaryResidenceLtv.ToString(System.Globalization.CultureInfo.InvariantCulture) });
            }
        }
    }
}
