using System.Xml;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The local storage as handed to the pre-population of one form from another.
    /// </summary>
    public interface IStorageManager
    {
        void Add(string key, object data);

        object GetData(string key);

        object GetDataWithoutConfig(string key);

        bool Contains(string key);

        void Remove(string key);

        XmlDocument GetFormConfigData(string formName);

        void AddForm(string formName, ref string formID, string sourceFormId, XmlNode data, bool updateSearchIndex);
    }
}
