/*
 * Which applicants something applies to, with display text for each.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum ApplicantOneOrBoth
    {
        [Description("Applicant 1")]
        Primary = 1,

        [Description("Both")]
        Both = 3
    }
}
