/*
 * Binds the generic write lock to XmlDocument. Unlike XmlReadLock, it attaches no handlers, so the
 * document stays editable while held.
 */
using System.Xml;

namespace DorraBex.Offline.Storage
{
    public class XmlWriteLock : BaseWriteLock<XmlDocument>
    {
        public XmlWriteLock(XmlDocument data, ILockingImplementation readerWriterLock)
            : base(data, readerWriterLock)
        {

        }
    }
}
