namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Gatekeeper for keystrokes: returning false drops the proposed text entirely.
    /// </summary>
    public interface IFilterAttribute
    {
        /// <param name="newText">
        /// The proposed text to be input.
        /// </param>
        /// <returns>
        /// false - cancel text input, NOP
        /// true - allow text input
        /// </returns>
        bool Filter( string newText, ValidationAttribute attribute );
    }
}
