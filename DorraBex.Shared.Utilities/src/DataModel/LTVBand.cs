namespace DorraBex.Shared.Utilities.DataModel
{
    /// <summary>
    /// A loan-to-value band in percent, from LowerValue up to UpperValue.
    /// </summary>
    public class LTVBand
    {
        public LTVBand(int lowerValue, int upperValue)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
        }

        public int LowerValue { get; private set; }

        public int UpperValue { get; private set; }
    }
}
