/*
 * Ways a loan may be repaid, each with display text. Six members carry no ReadOnly attribute:
 * values 1 to 3 and 19 to 21. Fourteen members are marked ReadOnly(true). The numeric value, not
 * the position in the declaration, identifies a member.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum RepaymentVehicleType
    {
        [Description("Managed investment plans")]
        ManagedInvestmentPlans = 1,
        [Description("Endowment policy")]
        EndowmentPolicy = 2,
        [Description("Share portfolio")]
        SharePortfolio = 3,
        [Description("Sale of other property")]
        SaleOfOtherProperty = 19,
        [Description("Sale of this property")]
        SaleOfThisProperty = 20,
        [Description("Pension")]
        Pension = 21,

        /// <summary>
        /// Every member from here down carries ReadOnly(true), which code reading
        /// System.ComponentModel attributes can use to tell these fourteen from the six above.
        /// Their values interleave with the others, so Enum.GetValues places 4 to 8 between
        /// SharePortfolio (3) and SaleOfOtherProperty (19).
        /// </summary>
        [Description("Remuneration bonus")]
        [ReadOnly(true)]
        RemunerationBonus = 4,
        [Description("Sale of this main residence")]
        [ReadOnly(true)]
        SaleOfThisMainResidence = 5,
        [Description("Other")]
        [ReadOnly(true)]
        Other = 6,
        [Description("Own resources")]
        [ReadOnly(true)]
        OwnResources = 7,
        [Description("You have not told us")]
        [ReadOnly(true)]
        YouHaveNotToldUs = 8,
        /// <summary>
        /// Values 9, 10 and 11 are unassigned. Casting them gives an unnamed value whose ToString
        /// is just the number.
        /// </summary>
        [Description("Retirement saving plan")]
        [ReadOnly(true)]
        RetirementSavingPlan = 12,
        [Description("Life protection plan")]
        [ReadOnly(true)]
        LifeProtectionPlan = 13,
        [Description("No provision made")]
        [ReadOnly(true)]
        NoProvisionMade = 14,
        [Description("Unit trust")]
        [ReadOnly(true)]
        UnitTrust = 15,
        [Description("Cash ISA")]
        [ReadOnly(true)]
        CashISA = 16,
        [Description("Occupational pension plan")]
        [ReadOnly(true)]
        OccupationalPensionPlan = 17,
        [Description("Personal pension plan")]
        [ReadOnly(true)]
        PersonalPensionPlan = 18,
        [Description("Inheritance")]
        [ReadOnly(true)]
        Inheritance = 22,
        [Description("Overpayments")]
        [ReadOnly(true)]
        Overpayments = 23
    }
}
