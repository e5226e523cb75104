/*
 * Holds fees to pay, fees collected and an override code, plus a fee calculation method.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IFeesCalculated
    {
        double CalculateFeesToPay();

        double FeesToPay { get; set; }
        double FeesCollected { get; set; }
        string OverrideCode { get; set; }
    }
}
