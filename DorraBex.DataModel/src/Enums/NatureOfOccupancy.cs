/*
 * Occupancy types numbered 1 to 5 with labels through Description. Zero matches no member.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum NatureOfOccupancy
    {
        [Description("Home Owner")]
        HomeOwner = 1,
        [Description("Tenant - Furnished")]
        TenantFurnished = 2,
        [Description("Tenant - Unfurnished")]
        TenantUnfurnished = 3,
        /// <summary>
        /// RelativesFriendsParents shows as Relatives / Friends.
        /// </summary>
        [Description("Relatives / Friends")]
        RelativesFriendsParents = 4,
        [Description("Other")]
        Other = 5
    }
}
