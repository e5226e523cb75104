/*
 * Identifies which of two applicants, if either, is the cardholder.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public enum Cardholder
    {
        Applicant1,
        Applicant2,
        Neither
    }
}
