/*
 * Extends IDataModel with properties, applicants, calculated fees, form user details, and
 * route-or-network and application identifiers.
 */
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    public interface IFAFDataModelBase : IDataModel
    {
		IPropertyList<IProperty> Properties { get; }
		IApplicantList<IFAFApplicant> Applicants { get; }
        IFeesCalculated FeesCalculated { get; }
        IFormUserInfo FormUserInfo { get; }

        string RouteOrNetworkId { get; }
        string ApplicationNumber { get; }
    }
}
