/*
 * Requests a DIP, returning a DipResponse and taking a callback that receives a DipDecision.
 */
using DorraBex.Offline.CaseTracking.Decisions;

namespace DorraBex.Offline.CaseTracking.Services.DIP
{
	public interface IDipService
	{
		DipResponse RequestDip(DipRequest dipRequest, DipResponseCallback responseCallback);
	}

	public delegate void DipResponseCallback(DipDecision dipDecision);
}
