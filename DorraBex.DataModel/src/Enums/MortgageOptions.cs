/*
 * Four ways an existing mortgage is handled, numbered 1 to 4 and labelled through Description.
 * Zero matches no member.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum MortgageOptions
    {
        [Description("Already repaid")]
        AlreadyRepaid = 1,
        [Description("To be repaid with this mortgage")]
        ToBeRepaidWithThisMortgage = 2,
        [Description("Not to be repaid")]
        NotToBeRepaid = 3,
        [Description("To be repaid from other sources")]
        ToBeRepaidFromOtherSources = 4
    }
}
