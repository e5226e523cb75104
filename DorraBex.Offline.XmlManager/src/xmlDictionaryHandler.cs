using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Delegate returning the control registered for a key
    /// </summary>
    /// <param name="key">the key of the control</param>
    public delegate Control xmlDictionaryHandler(string key);
}
