using System;

namespace DorraBex.Offline.CaseTracking.Services.DIP
{
	/// <summary>
	/// The decision in principle service gave a reply that cannot be used.
	/// </summary>
	public class DipServiceException : Exception
	{
		public DipServiceException(string message) : base(message)
		{
		}
	}
}
