namespace DorraBex.DataModel
{
    #region Using Directives

    using DorraBex.Framework.Model;
    using DorraBex.DataModel;

    #endregion

    /// <summary>
    /// Defines an employer address model.
    /// </summary>
    public class EmployerAddress : Address
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the EmployerAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public EmployerAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion
    }
}
