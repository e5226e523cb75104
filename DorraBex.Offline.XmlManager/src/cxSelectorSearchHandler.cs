namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Delegate for the validated field event
    /// </summary>
    /// <param name="strValue">the value in the data model</param>
    public delegate void cxSelectorSearchHandler(string strValue);
}
