/*
 * Fee payment choice; NA is zero, so it is the default value.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public enum FeePaymentMethod
    {
        NA,
        AddToLoan,
        PaySeperately
    }
}
