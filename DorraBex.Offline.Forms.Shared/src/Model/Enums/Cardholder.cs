/*
 * Identifies which of the two applicants, if either, holds the card.
 */
namespace DorraBex.Offline.Forms.Shared.Model.Enums
{
    public enum Cardholder
    {
        Applicant1,
        Applicant2,
        Neither
    }
}
