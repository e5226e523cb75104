/*
 * Ways a business can trade. Each value has a fixed number, a display description and an explicit
 * ordering position.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    public enum BasisOfTrading
    {
        [Order(1)]
        [Description("Sole Trader")]
        SoleTrader = 1,
        [Order(2)]
        [Description("Partnership")]
        Partnership = 2,
        [Order(3)]
        [Description("Limited Company")]
        LimitedCompany = 3,
        [Order(4)]
        [Description("Sub Contractor")]
        SubContractor = 4,
    }
}
