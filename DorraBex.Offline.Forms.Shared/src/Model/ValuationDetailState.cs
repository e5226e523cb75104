/*
 * Which valuation details apply; NotSet is zero and so the default, with Blank kept distinct from
 * it.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public enum ValuationDetailState
    {
        NotSet,
        Blank,
        EstateAgentDetailsToArrangeValuation_IM0007,
        PersonDetailsToConductValuation_IM0023,
        EstateAgentDetailsToConductValuation_IM0024,
        TranscriptRequired_IM0006
    }
}
