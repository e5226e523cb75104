using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	/// <summary>
	/// Data for the DIP form; unlike the FAF models it does not extend IDataModel.
	/// </summary>
	public interface IDIPDataModel
    {		
        IApplicantList<IDIPApplicant> Applicants { get; }

		bool HasExistingBTL { get; }
		IFinancialDetails Financials { get; }
		IPropertyList<IDipProperty> Properties { get; }
				
		/// <summary>
		/// Defines Illustration type of current Data Model.
		/// </summary>
		IllustrationType IllustrationType { get; }

		/// <summary>
		/// Defines Form type of current Data Model.
		/// </summary>
		FormType FormType { get; }
	}
}
