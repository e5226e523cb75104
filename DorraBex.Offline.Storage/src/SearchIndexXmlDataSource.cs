using System;
using System.Xml;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// A search index document guarded by XML read and write locks.
    /// </summary>
    public abstract class SearchIndexXmlDataSource : BaseDataSource<XmlDocument>
    {
        public event EventHandler SearchIndexChange;

        protected SearchIndexXmlDataSource(XmlDocument data)
            : base(data)
        {
        }

        /// <summary>
        /// The current user's index registered with the service locator; null when none is.
        /// </summary>
        public static SearchIndexXmlDataSource Instance
        {
            get { return ServiceLocator.Instance.Resolve<ISearchIndex>() as SearchIndexXmlDataSource; }
        }

        public new XmlReadLock Read()
        {
            return (XmlReadLock)base.Read();
        }

        public new XmlWriteLock CheckOut()
        {
            return (XmlWriteLock)base.CheckOut();
        }

        public new XmlWriteLock CheckOut(bool autoCommit)
        {
            return (XmlWriteLock)base.CheckOut(autoCommit);
        }
    }
}
