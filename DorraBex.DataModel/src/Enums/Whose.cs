/*
 * Defines two enums naming which applicant something belongs to, each value carrying its display
 * label in a Description attribute.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum Whose
    {
        [Description("Applicant 1")]
        Primary = 1,

        [Description("Applicant 2")]
        Secondary = 2,

        [Description("Both")]
        Both = 3,
    }
}


namespace DorraBex.DataModel.Enums
{
    public enum WhichApplicant
    {
        /// <summary>
        /// Starts at zero, unlike Whose, which starts at one.
        /// </summary>
        [Description("Applicant 1")]
        Applicant1 = 0,

        [Description("Other")]
        Other = 1,
    }
}
