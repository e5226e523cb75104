/*
 * Tenure kinds with display text. Values 4 and 5 are unused, and Enum.GetValues orders the members
 * 1, 2, 3, 6, putting AbsoluteOwnership before Unknown.
 */
using System.ComponentModel;
namespace DorraBex.DataModel.Enums
{
    public enum PropertyTenure
    {
        [Description("Freehold")]
        Freehold = 1,
        [Description("Leasehold")]
        Leasehold = 2,
        [Description("Unknown")]
        Unknown = 6,
        [Description("Absolute Ownership (Scotland only)")]
        AbsoluteOwnership = 3
    }
}
