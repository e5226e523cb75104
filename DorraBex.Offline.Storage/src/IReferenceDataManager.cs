using System.Xml;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Access to the reference data document, registered with the service locator.
    /// </summary>
    public interface IReferenceDataManager
    {
        XmlNode Data { get; }
    }
}
