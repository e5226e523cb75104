using DorraBex.Utilities;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Specifies if the property is a percent.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Values are shown and entered as percentages.
        /// </summary>
        Percentage,
        Currency,
        /// <summary>
        /// An amount per year.
        /// </summary>
        Year
    }
}
