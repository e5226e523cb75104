/*
 * Repayment kinds, each with a full Description and a shorter Shortname text. PartAndPart uses the
 * same text for both.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    public enum RepaymentMethod
    {
        [Description("Interest Only"), Shortname("Int Only")]
        InterestOnly = 1,
        [Description("Capital & Interest"), Shortname("Cap & Int")]
        CapitalAndInterest = 2,
        [Description("Part & Part"), Shortname("Part & Part")]
        PartAndPart = 3,
    }
}
