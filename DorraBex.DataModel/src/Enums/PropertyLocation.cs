/*
 * UK nations with display names. Enum.GetValues lists them by value, so Wales (4) comes last even
 * though it is declared second.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum PropertyLocation
    {
        [Description("England")]
        England = 1,
        [Description("Wales")]
        Wales = 4,

        [Description("Scotland")]
        Scotland = 2,
        [Description("Northern Ireland")]
        NorthernIreland = 3
    }
}
