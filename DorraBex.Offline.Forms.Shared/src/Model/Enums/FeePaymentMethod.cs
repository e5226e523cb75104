/*
 * Fee payment choice; NoChoiceMade is zero, so it is the default value.
 */
namespace DorraBex.Offline.Forms.Shared.Model.Enums
{
    public enum FeePaymentMethod
    {
        NoChoiceMade,
        NotApplicable,
        PaySeparately,
        AddToLoan
    }
}
