/*
 * Converts loan data from the data model into the intermediary platform's LoanComponentType and
 * LoanContextType. LoanElementValueObject holds a detached copy of a LoanElement's fields that can
 * be changed or cloned without touching the source. CreateLoanComponentType turns one such copy
 * into a LoanComponentType, using private helpers for the money, term and repayment-basis parts.
 * Absent values become null or UNKNOWN rather than failing, and every amount is tagged GBP.
 */
using System;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using CurrencyCodeType = DorraBex.RemoteServices.IntermediaryPlatform.CurrencyCodeType;
using LoanRepaymentBasisType = DorraBex.RemoteServices.IntermediaryPlatform.LoanRepaymentBasisType;
using MonetaryType = DorraBex.RemoteServices.IntermediaryPlatform.MonetaryType;
using RepaymentMethod = DorraBex.DataModel.Enums.RepaymentMethod;
using TermType = DorraBex.RemoteServices.IntermediaryPlatform.TermType;
using DorraBex.Utilities;

namespace DorraBex.RemoteServices.Mapping
{
    public static class GetBalanceForecastRequestMappings
    {
        /// <summary>
        /// Id and AccountNumber are fixed once built, while the dates, term, repayment method and
        /// amounts have public setters and can be changed before the element is mapped.
        /// </summary>
        public class LoanElementValueObject : IDeepCloneable<LoanElementValueObject>
        {
            public LoanElementValueObject(LoanElement toCopy)
            {
                // The Id value goes through the Guid constructor, which throws when it cannot form
                // a Guid.
                Id = new Guid(toCopy.Id);
                AccountNumber = toCopy.AccountNumber;
                StartDate = toCopy.StartDate;
                Term = toCopy.Term;
                TermFutureDated = toCopy.TermFutureDated;
                RepaymentMethod = toCopy.RepaymentMethod;
                Amount = toCopy.Amount;
                CapitalRepaymentAmount = toCopy.CapitalRepaymentAmount;
                InterestOnlyAmount = toCopy.InterestOnlyAmount;
                // True for an AdditionalBorrowing instance or any subclass of it, false for any
                // other LoanElement.
                IsAdditionalBorrowing = toCopy is AdditionalBorrowing;
            }

            /// <summary>
            /// Used only by DeepClone, which fills every property through an object initializer.
            /// </summary>
            private LoanElementValueObject()
            {
            }

            public Guid Id { get; private set; }

            public string AccountNumber { get; private set; }

            public DateTime? StartDate { get; set; }

            public int? Term { get; set; }

            public int? TermFutureDated { get; set; }

            public RepaymentMethod? RepaymentMethod { get; set; }

            public decimal? Amount { get; set; }

            public decimal? CapitalRepaymentAmount { get; set; }

            public decimal? InterestOnlyAmount { get; set; }

            public bool IsAdditionalBorrowing { get; protected set; }

            /// <summary>
            /// Copies every property into a new instance; all are values or strings, so changing
            /// the clone's properties leaves the original as it was.
            /// </summary>
            public LoanElementValueObject DeepClone()
            {
                return new LoanElementValueObject
                       {
                           Id = Id,
                           AccountNumber = AccountNumber,
                           StartDate = StartDate,
                           Term = Term,
                           TermFutureDated = TermFutureDated,
                           RepaymentMethod = RepaymentMethod,
                           Amount = Amount,
                           CapitalRepaymentAmount = CapitalRepaymentAmount,
                           InterestOnlyAmount = InterestOnlyAmount,
                           IsAdditionalBorrowing = IsAdditionalBorrowing
                       };
            }

            /// <summary>
            /// Gives callers holding the non-generic interface the same copy as the typed
            /// DeepClone.
            /// </summary>
            object IDeepCloneable.DeepClone()
            {
                return DeepClone();
            }
        }

        /// <summary>
        /// isMainLoan, isProductSwitch and isExistingLoan come straight from the caller; everything
        /// else is read from the value object.
        /// </summary>
        public static LoanComponentType CreateLoanComponentType(LoanElementValueObject loanElement, bool isMainLoan,
            bool isProductSwitch, bool isExistingLoan)
        {
            // TermFutureDated takes precedence over Term when it has a value, and Amount feeds
            // both loanAmount and currentBalance, so the two always match here.
            LoanComponentType loanComponent = new LoanComponentType
            {
                isMainLoan = isMainLoan,
                accountReference = loanElement.AccountNumber,
                term = MapTermType(loanElement.TermFutureDated ?? loanElement.Term),
                repaymentBasis = MapRepaymentBasis(loanElement.RepaymentMethod),
                loanAmount = MapMonetaryType(loanElement.Amount),
                currentBalance = MapMonetaryType(loanElement.Amount),
                isExistingLoan = isExistingLoan,
                isAdditionalLoan = loanElement.IsAdditionalBorrowing,
                isProductSwitch = isProductSwitch
            };

            // The Specified flag is set together with the date, so a null StartDate leaves both
            // the flag and the date at their defaults.
            if(loanElement.StartDate != null)
            {
                loanComponent.originalCompletionDateSpecified = true;
                loanComponent.originalCompletionDate = loanElement.StartDate.Value;
            }

            return loanComponent;
        }

        /// <summary>
        /// A null amount gives null rather than a zero-valued MonetaryType.
        /// </summary>
        private static MonetaryType MapMonetaryType(decimal? amount)
        {
            if (amount == null)
            {
                return null;
            }

            return new MonetaryType
            {
                currency = CurrencyCodeType.GBP,
                amount = amount.Value
            };
        }

        /// <summary>
        /// Splits months into whole years and leftover months: 30 gives Math.DivRem(30, 12) = 2
        /// with remainder 6, so years 2 and months 6.
        /// </summary>
        private static TermType MapTermType(int? termInMonths)
        {
            if (termInMonths == null)
            {
                return null;
            }

            int rem;

            return new TermType
            {
                years = Math.DivRem(termInMonths.Value, 12, out rem),
                months = rem
            };
        }

        /// <summary>
        /// Null, or any RepaymentMethod value besides the three listed, falls through to UNKNOWN
        /// instead of throwing.
        /// </summary>
        private static LoanRepaymentBasisType MapRepaymentBasis(RepaymentMethod? repaymentMethod)
        {
            if (repaymentMethod != null)
            {
                switch (repaymentMethod.Value)
                {
                    case DataModel.Enums.RepaymentMethod.InterestOnly:
                        return LoanRepaymentBasisType.INTEREST_ONLY;
                    case DataModel.Enums.RepaymentMethod.CapitalAndInterest:
                        return LoanRepaymentBasisType.CAPITAL_INTEREST;
                    case DataModel.Enums.RepaymentMethod.PartAndPart:
                        return LoanRepaymentBasisType.PART_PART;
                }
            }

            return LoanRepaymentBasisType.UNKNOWN;
        }

        /// <summary>
        /// Unlike the other mappers here, an illustration type other than Residential or BuyToLet
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static LoanContextType MapIllustrationType(IllustrationType illustrationType)
        {
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    return LoanContextType.RESIDENTIAL;
                case IllustrationType.BuyToLet:
                    return LoanContextType.BUY_TO_LET;
            }
            throw new ArgumentOutOfRangeException("illustrationType", illustrationType, null);
        }
    }
}
