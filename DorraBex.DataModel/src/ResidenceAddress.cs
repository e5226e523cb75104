namespace DorraBex.DataModel
{
    #region Using Directives

    using DorraBex.Framework.Model;

    #endregion

    /// <summary>
    /// Defines a residence address model.
    /// </summary>
    public class ResidenceAddress : Address
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ResidenceAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public ResidenceAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion
    }
}
