/*
 * Extends IFAFDataModelBase with financial details that carry affordability figures, and with fee
 * amounts and payment methods.
 */
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public interface IFafDataModel : IFAFDataModelBase
    {	
		IFafFinancialDetails Financials { get; }

		new IFees Fees { get; }
	}

}
