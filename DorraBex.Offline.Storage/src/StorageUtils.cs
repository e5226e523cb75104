using System.Xml;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Reads stored forms by their id and type.
    /// </summary>
    public static class StorageUtils
    {
        /// <summary>
        /// The stored form, in its template (/form/data), or null when nothing is stored under
        /// type + id (e.g. "FAF12").
        /// </summary>
        public static XmlDocument GetFormDocument(string formId, string formType)
        {
            return new StorageManager().GetData(formType + formId) as XmlDocument;
        }
    }
}
