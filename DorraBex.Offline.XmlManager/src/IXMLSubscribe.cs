using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Source of the field validated notifications raised by collaborators.
    /// </summary>
    public interface IXMLSubscribe
    {
        /// <summary>
        /// raised when the collaborator validates a field
        /// </summary>
        event xmlManagerActionEventHandler FieldValidated;
    }
}
