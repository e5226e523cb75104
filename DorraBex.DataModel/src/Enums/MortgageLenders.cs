/*
 * Lists mortgage lenders, each with a display label through Description and a place through Order.
 * Order runs 1 to 58 in declared sequence: DorraBex first, Northern Rock (Asset Management) plc
 * second, the rest mostly by name, and OtherLenders last. Numbers do not follow Order and have
 * gaps. Casts to and from int carry a member's number, not its position, so renumbering a member
 * changes which member an existing int maps to.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// No member is 0, so a default value names no lender.
    /// </summary>
    public enum MortgageLenders
    {
        /// <summary>
        /// DorraBex has Order 1 though its number is 22. The number says nothing about position.
        /// </summary>
        [Order(1), Description("DorraBex")]
        DorraBex = 22,
        /// <summary>
        /// Northern Rock (Asset Management) plc, number 39, sits at Order 2, ahead of the run
        /// sorted by name.
        /// </summary>
        [Order(2), Description("Northern Rock (Asset Management) plc")]
        NorthernRockAssetManagementPlc = 39,
        /// <summary>
        /// Abbey National, number 1, starts the run sorted by name at Order 3.
        /// </summary>
        [Order(3), Description("Abbey National")]
        AbbeyNational = 1,
        [Order(4), Description("Advantage")]
        Advantage = 83,
        [Order(5), Description("Alliance & Leicester")]
        AllianceAndLeicester = 2,
        [Order(6), Description("Amber Home Loans")]
        AmberHomeLoans = 84,
        [Order(7), Description("Bank of Ireland")]
        BankOfIreland = 45,
        [Order(8), Description("Bank of Scotland")]
        BankOfScotland = 3,
        [Order(9), Description("Barclays Bank")]
        BarclaysBank = 4,
        [Order(10), Description("Birmingham Midshires")]
        BirminghamMidshires = 5,
        [Order(11), Description("Black Horse LTD")]
        BlackHorseLTD = 30,
        [Order(12), Description("BM Solutions")]
        BMSolutions = 85,
        [Order(13), Description("Bradford & Bingley")]
        BradfordAndBingley = 6,
        [Order(14), Description("Bristol & West")]
        BristolAndWest = 7,
        [Order(15), Description("Britannia BS")]
        BritanniaBS = 8,
        [Order(16), Description("Brittanic Money")]
        BrittanicMoney = 9,
        /// <summary>
        /// The member ChelseaBS shows as Chelsea B/S, so code matching labels must use the
        /// Description text, not the name.
        /// </summary>
        [Order(17), Description("Chelsea B/S")]
        ChelseaBS = 46,
        [Order(18), Description("Cheltenham & Gloucester")]
        CheltenhamAndGloucester = 10,
        [Order(19), Description("Clydesdale Bank")]
        ClydesdaleBank = 47,
        [Order(20), Description("Co-operative Bank")]
        CooperativeBank = 48,
        [Order(21), Description("Coventry BS")]
        CoventryBS = 11,
        [Order(22), Description("DB Mortgages")]
        DBMortgages = 86,
        [Order(23), Description("Direct Line")]
        DirectLine = 12,
        [Order(24), Description("First Direct")]
        FirstDirect = 14,
        /// <summary>
        /// First National (87) and First National Bank PLC (32) are distinct members with their own
        /// labels.
        /// </summary>
        [Order(25), Description("First National")]
        FirstNational = 87,
        [Order(26), Description("First National Bank PLC")]
        FirstNationalBankPLC = 32,
        [Order(27), Description("Firstplus Finance")]
        FirstplusFinance = 33,
        [Order(28), Description("GE Money")]
        GEMoney = 43,
        [Order(29), Description("Halifax")]
        Halifax = 15,
        /// <summary>
        /// HSBC (16) and HSBC Bank PLC (35) are likewise two separate values.
        /// </summary>
        [Order(30), Description("HSBC")]
        HSBC = 16,
        [Order(31), Description("HSBC Bank PLC")]
        HSBCBankPLC = 35,
        [Order(32), Description("I Group Loans LTD")]
        IGroupLoansLTD = 36,
        [Order(33), Description("ING Direct")]
        INGDirect = 49,
        [Order(34), Description("Intelligent Finance")]
        IntelligentFinance = 17,
        /// <summary>
        /// Kensington sits in name order at Order 35, though its number, 92, is among the highest.
        /// </summary>
        [Order(35), Description("Kensington")]
        Kensington = 92,
        /// <summary>
        /// Leeds Bank (42) and Leeds Building Society (50) are two separate values.
        /// </summary>
        [Order(36), Description("Leeds Bank")]
        LeedsBank = 42,
        [Order(37), Description("Leeds Building Society")]
        LeedsBuildingSociety = 50,
        [Order(38), Description("Legal and General")]
        LegalAndGeneral = 51,
        [Order(39), Description("Lloyds")]
        Lloyds = 56,
        [Order(40), Description("Mortgages plc")]
        MortgagesPlc = 94,
        [Order(41), Description("National Counties")]
        NationalCounties = 53,
        [Order(42), Description("Nationwide BS")]
        NationwideBS = 20,
        [Order(43), Description("NatWest Mortgage Services")]
        NatWestMortgageServices = 21,
        [Order(44), Description("Newcastle Building Society")]
        NewcastleBuildingSociety = 54,
        [Order(45), Description("Paragon Personal Finance")]
        ParagonPersonalFinance = 38,
        [Order(46), Description("Platform")]
        Platform = 95,
        [Order(47), Description("Rooftop")]
        Rooftop = 96,
        [Order(48), Description("Royal Bank of Scotland")]
        RoyalBankOfScotland = 25,
        [Order(49), Description("Santander")]
        Santander = 41,
        [Order(50), Description("Skipton Building Society")]
        SkiptonBuildingSociety = 55,
        [Order(51), Description("Standard Life")]
        StandardLife = 26,
        [Order(52), Description("Swift")]
        Swift = 97,
        [Order(53), Description("The Mortgage Lender")]
        TheMortgageLender = 52,
        [Order(54), Description("The Mortgage Works")]
        TheMortgageWorks = 44,
        [Order(55), Description("TSB")]
        TSB = 40,
        [Order(56), Description("Woolwich")]
        Woolwich = 23,
        [Order(57), Description("Yorkshire BS")]
        YorkshireBS = 28,
        // The following item value needs to be always at the bottom.
        [Order(58), Description("Other lenders")]
        OtherLenders = 99
    }
}
