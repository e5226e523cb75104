/*
 * Read-only name, contact details and date of birth of a person.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IPersonalDetails
	{
		String Title { get; }
		String Surname { get; }
		String Forename1 { get; }
		String HomeTelephoneNumber { get; }
		String EmailAddress { get; }
		DateTime DateOfBirth { get; }
	}
}
