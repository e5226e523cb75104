/*
 * Tenancy kinds with display text. None (3) is an explicit member, separate from the unnamed
 * default 0.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum TenancyType
    {
        [Description("Assured Shorthold")]
        AssuredShorthold = 1,
        [Description("Other")]
        Other = 2,
        [Description("None")]
        None = 3
    }
}
