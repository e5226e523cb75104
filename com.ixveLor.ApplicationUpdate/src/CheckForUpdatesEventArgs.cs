/*
 * Carries the current manifest ID into a check-for-updates event, and lets a handler return an
 * update manifest through the settable UpdateManifest property.
 */
namespace com.ixveLor.ApplicationUpdate
{
    using System;
    using com.ixveLor.ApplicationUpdate.Configuration;

    public class CheckForUpdatesEventArgs : EventArgs
    {
        readonly string _mCurrentManifestId;

        public CheckForUpdatesEventArgs(string currentManifestId)
        {
            // A null ID is stored as an empty string, so CurrentManifestId never returns null.
            if (currentManifestId == null)
            {
                currentManifestId = string.Empty;
            }

            _mCurrentManifestId = currentManifestId;
        }

        public string CurrentManifestId
        {
            get { return _mCurrentManifestId; }
        }

        public Manifest UpdateManifest { get; set; }
    }
}
