namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Delegate for setting the selected index of a context selector
    /// </summary>
    /// <param name="index">the index to select</param>
    public delegate void setContextSelectorHandler(int index);
}
