/*
 * Enumerable, indexed property list, plus enums for mortgage type, ownership and repayment method.
 * Each of these enums starts at 1, so a default value of 0 matches no member.
 */
using System.Collections.Generic;

namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IPropertyList<T> : IEnumerable<T> where T : IProperty
	{
		int Count { get; }
		T this[int index] { get; }
	}

	public enum MortgageType
	{
		NewLoan = 1,
		Remortgage = 2
	}

	public enum MortgageBelongsTo
	{
		Applicant1 = 1,
		Applicant2 = 2,
		BothApplicants = 3
	}

	public enum RepaymentMethod
	{
		InterestOnly = 1,
		CapitalAndInterest = 2,
		PartAndPart = 3
	}
}
