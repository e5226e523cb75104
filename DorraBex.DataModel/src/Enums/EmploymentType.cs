/*
 * Employment types with labels through Description. The declared order differs from the numbers:
 * Other (6) and OnContract (5) come before PermFull (1).
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum EmploymentType
    {
        [Description("Not Applicable/Other")]
        Other = 6,
        [Description("On Contract (Fixed/Rolling)")]
        OnContract = 5,
        [Description("Permanent Full Time")]
        PermFull = 1,
        [Description("Permanent Part Time")]
        PermPart = 2,
        [Description("Temporary Full Time")]
        TempFull = 3,
        [Description("Temporary Part Time")]
        TempPart = 4,
    }
}
