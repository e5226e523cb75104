/*
 * Selects what is polled for: DIP, case tracking, or both.
 */
namespace DorraBex.Offline.CaseTracking
{
	public enum PollType
	{
		DIP,
		CaseTracking,
		Both
	}	
}
