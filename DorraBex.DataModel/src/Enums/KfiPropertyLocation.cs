/*
 * England 2, Scotland 3, Wales 4 and Northern Ireland 5, declared out of numeric order. No member
 * is 1 or 0.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum KfiPropertyLocation
    {
        [Description("England")]
        England = 2,
        [Description("Wales")]
        Wales = 4,
        [Description("Scotland")]
        Scotland = 3,
        [Description("Northern Ireland")]
        NorthernIreland = 5,
    }
}
