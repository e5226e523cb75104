/*
 * Whether a payment tab should stay as it is, be hidden or be shown.
 */
namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public enum PaymentTabState
    {
        NoChange,
        Hidden,
        Shown
    }
}
