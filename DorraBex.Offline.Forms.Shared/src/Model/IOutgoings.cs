/*
 * Settable whole-number spending categories with a read-only Total and a detailed-outgoings flag.
 * SetExpenditureTotal sets one category by ExpenditureType; ChildMaintenance has no
 * ExpenditureType member, so that method cannot target it.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IOutgoings
	{
		int HouseholdAndCommunications { get; set; }
		int Housekeeping { get; set; }
		int InsurancePensionsAndInvestments { get; set; }
		int ChildcareAndEducation { get; set; }
		int CarAndTravel { get; set; }
		int ChildMaintenance { get; set; }
        int Total { get; }
		bool RequiresDetailedOutgoings { get; }
	    void SetExpenditureTotal(ExpenditureType expenditureType, int total);
    }

	public enum ExpenditureType
	{
		HouseholdAndCommunications,
		Housekeeping,
		ChildcareAndEducation,
		CarAndTravel,
		InsurancePensionsAndInvestments
	}
}
