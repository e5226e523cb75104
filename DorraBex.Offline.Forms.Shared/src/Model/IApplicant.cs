/*
 * Base applicant contract exposing date of birth and age.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IApplicant
	{		
		DateTime DateOfBirth { get; }		
		int Age { get; }
	}
		
}
