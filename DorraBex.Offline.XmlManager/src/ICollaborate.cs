using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Collaborator that raises FieldValidated and takes a search path for its value.
    /// </summary>
    public interface ICollaborate: IXMLSubscribe
    {
        /// <summary>
        /// sets the search path for a given collaborator
        /// </summary>
        /// <param name="searchPath"></param>
        void SetValueSearchPath(string searchPath);
    }
}
