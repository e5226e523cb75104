/*
 * Settable product description: scheme code, type, group, name, description, optional effective
 * date and a decimal HWCAmount.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IProductDataModel
    {
        string SchemeCode { get; set; }
        string TypeName { get; set; }
        string GroupName { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        DateTime? EffectiveDate { get; set; }
        decimal HWCAmount { get; set; }
    }
}
