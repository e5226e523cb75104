/*
 * An applicant with current address and personal details added.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IFAFApplicant : IApplicant
    {
        IApplicantAddressInfo CurrentAddress { get; }
        IPersonalDetails PersonalDetails { get; }
    }
}
