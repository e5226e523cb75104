/*
 * Family relationships with display text. Values run from 1 to 10 without gaps, so any int in that
 * range casts to a named member, but the default 0 does not.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum Relationship
    {
        [Description("Grandfather")]
        Grandfather = 1,
        [Description("Grandmother")]
        Grandmother = 2,
        [Description("Father")]
        Father = 3,
        [Description("Mother")]
        Mother = 4,
        [Description("Husband")]
        Husband = 5,
        [Description("Wife")]
        Wife = 6,
        [Description("Son")]
        Son = 7,
        [Description("Daughter")]
        Daughter = 8,
        [Description("Relation")]
        Relation = 9,
        [Description("Other")]
        Other = 10
    }
}
