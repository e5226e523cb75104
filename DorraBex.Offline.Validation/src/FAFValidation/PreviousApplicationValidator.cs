/*
 * Holds who made a previous application and its details as two plain strings, with no checks of
 * their own.
 */
using System;

namespace DorraBex.Offline.Validation.FAFValidation
{
	/// <summary>
	/// Summary description for PreviousApplicationValidator.
	/// </summary>
	[Serializable]
	public class PreviousApplicationValidator
	{
		private string whoMadeApplication;
		private string details;

		public string WhoMadeApplication
		{
			get { return whoMadeApplication; }
			set { whoMadeApplication = value; }
		}

		public string Details
		{
			get { return details; }
			set { details = value; }
		}
	}
}
