using System.Windows;
using System.Windows.Controls;

using DorraBex.Client.Utilities;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// The interface for a class which modifies the underlying source
    /// data or control state in some way to tailor the display of that
    /// data to suit the application. Implementations of this should keep
    /// strong references back to the control or the propertychangedeventargs
    /// according to their needs.
    /// </summary>
    public interface IModifierAttribute
    {
        /// <summary>
        /// Applies a change to the text box or its source after input; the bool reports whether
        /// anything was changed, and implementations keep whatever references they need.
        /// </summary>
        bool Modify( ITextBoxFilter textBox, string newText );
    }
}
