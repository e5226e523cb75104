namespace DorraBex.Views.CustomControls.Adorners
{
    /// <summary>
    /// Type indicating the location of the adorner in relation to the control.
    /// </summary>
    public enum TextAdornerLocation
    {
        /// <summary>
        /// Indicates the adorner is on the left side of the control.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Indicates the adorner is on the right side of the control.
        /// </summary>
        Right = 1
    }
}
