/*
 * An applicant with lender, porting flag and retirement age added.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	public interface IDIPApplicant : IApplicant
	{
		String Lender { get; }
		bool IsPorting { get; }
		int RetirementAge { get; }
	}
}
