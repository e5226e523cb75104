namespace DorraBex.DataModel
{
    #region Using Directives

    using DorraBex.Framework.Model;

    #endregion

    /// <summary>
    /// Defines a residence address model.
    /// </summary>
    public class ResidenceOptionalAddress : Address
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ResidenceOptionalAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public ResidenceOptionalAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion
    }
}
