/*
 * Progress states with display text. PartiallyComplete is 0, so default(SummaryStatus) and an
 * unset field both read as PartiallyComplete.
 */
using System.ComponentModel;

namespace DorraBex.DataModel.Enums
{
    public enum SummaryStatus
    {
        [Description("Partially Complete")]
        PartiallyComplete = 0,
        [Description("Complete")]
        Complete = 1,
        [Description("Ready to Submit")]
        ReadyToSubmit = 2,
        [Description("Ready to Case Track")]
        ReadyToCasetrack = 3,
        /// <summary>
        /// This member's text is an instruction rather than a status label.
        /// </summary>
        [Description("Please click Details")]
        DetailsAvailable = 4,
        [Description("Offer available")]
        OfferAvailable = 5
    }
}
