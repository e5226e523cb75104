/*
 * Makes an XmlDocument read-only while locked. LockData attaches one handler to the NodeChanging,
 * NodeRemoving and NodeInserting events, and that handler throws, so any edit is rejected before
 * it is applied. UnlockData detaches the handler. The _dataIsLocked flag stops a second
 * subscription, so a single unlock removes it fully.
 */
using System;
using System.Xml;

namespace DorraBex.Offline.Storage
{
    public class XmlReadLock : BaseReadLock<XmlDocument>
    {
        private bool _dataIsLocked = false;
        private XmlNodeChangedEventHandler _nodeChangedHandler;

        public XmlReadLock(XmlDocument data, ILockingImplementation lockingImplementation)
            : base(data, lockingImplementation)
        {

        }

        protected override void LockData()
        {
            // The delegate is created once and reused, so the same instance is attached and later
            // removed with -=.
            if (_nodeChangedHandler == null)
            {
                _nodeChangedHandler += new XmlNodeChangedEventHandler(_data_NodeChanging);
            }

            if (!_dataIsLocked)
            {
                this.Data.NodeChanging += _nodeChangedHandler;
                this.Data.NodeRemoving += _nodeChangedHandler;
                this.Data.NodeInserting += _nodeChangedHandler;
                _dataIsLocked = true;
            }
        }

        protected override void UnlockData()
        {
            if (_nodeChangedHandler != null && _dataIsLocked)
            {
                this.Data.NodeChanging -= _nodeChangedHandler;
                this.Data.NodeRemoving -= _nodeChangedHandler;
                this.Data.NodeInserting -= _nodeChangedHandler;
                _dataIsLocked = false;
            }
        }

        void _data_NodeChanging(object sender, XmlNodeChangedEventArgs e)
        {
            // XmlDocument raises these events before it changes the tree, so throwing here stops
            // the change.
            throw new Exception("the document is read only!");
        }
    }
}
