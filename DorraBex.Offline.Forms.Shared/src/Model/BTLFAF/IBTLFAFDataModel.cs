/*
 * Extends IFAFDataModelBase with financial details and a KfiReference.
 */
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
	public interface IBTLFAFDataModel : IFAFDataModelBase
    {		
		IFinancialDetails Financials { get; }
		KfiReference KfiReference { get; }
	}
}
