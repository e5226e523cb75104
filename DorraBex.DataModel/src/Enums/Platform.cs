/*
 * Two platform kinds, each with display text; neither member has the value 0.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum Platform
    {
        [Description("Thick Client")]
        ThickClient = 1,
        [Description("Virtualised")]
        Virtualised = 2
    }
}
