/*
 * Update mechanism for an update with nothing to change. It only logs, and DefaultComponentUpdater
 * calls it with null manifest, data and target.
 */
using System;
using System.IO;
using DorraBex.Utilities.Logging;

namespace DorraBex.Components.Updaters.Mechanisms
{
    class NoChangeUpdate : IUpdateMechanism
    {
        /// <summary>
        /// Non-null data or target throws; the manifest is not checked.
        /// </summary>
        public void Apply(Manifest manifest, Stream updateData, DirectoryInfo target)
        {
            if (updateData != null)
                throw new ArgumentNullException("updateDate", "The update data should be null");
            if (target != null)
                throw new ArgumentNullException("target", "The update target should be null");

            Logging.Log.Info("Component update - No changes to apply");
        }
    }
}
