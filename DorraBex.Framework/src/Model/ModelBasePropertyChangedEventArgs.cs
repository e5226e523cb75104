/*
 * Extends the standard property-changed notification arguments so they also carry the value before
 * and after the change, both as untyped objects.
 */
using System.ComponentModel;

namespace DorraBex.Framework.Model
{
    internal class ModelBasePropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }

        /// <summary>
        /// Both values are stored as given; nothing checks that they differ or match the named
        /// property's type.
        /// </summary>
        public ModelBasePropertyChangedEventArgs(
            string propertyName,
            object oldValue,
            object newValue)
            : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
