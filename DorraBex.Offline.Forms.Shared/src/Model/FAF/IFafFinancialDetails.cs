/*
 * Financial details extended with monthly repayment affordability figures.
 */
namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public interface IFafFinancialDetails : IFinancialDetails
    {
        IAffordability Affordability { get; }        
    }
}
