/*
 * Adapts ApplicationUpdater to BaseUpdaterFacade. Update casts its argument to an AssemblyName,
 * initialises the updater, attaches handlers and runs the update, and RestartRequired reports the
 * updater's flag.
 */
using System;
using System.Reflection;

using com.ixveLor.ApplicationUpdate.Common;

namespace com.ixveLor.ApplicationUpdate.Facade
{
    public class UpdaterFacade : BaseUpdaterFacade
    {
        public override void Update(object args)
        {
            AssemblyName assemblyName        = (AssemblyName)args;
            // Initialize throws on a second call, so Update works only once per process.
            ApplicationUpdater.Initialize(assemblyName);
            
            // Handlers go on before ApplicationUpdater.Update, because it can raise UpdateComplete
            // synchronously when no update applies.
            ApplicationUpdater.UpdateStarted += new EventHandler(OnUpdateStarted);
            ApplicationUpdater.UpdateFailed += new EventHandler (OnUpdateFailed);
            ApplicationUpdater.UpdateComplete += new EventHandler (OnUpdateComplete);            

            ApplicationUpdater.Update();
        }

        public override void HandleRestartRequest()
        {
            
        }

        public override bool RestartRequired
        {
            get { return ApplicationUpdater.IsRestartRequired; }
        }

        public override bool UpdatePending
        {
            get
            {
                return true;
            }
        }

        public override bool Updating
        {
            get { throw new InvalidOperationException("Updating is obsolete"); }
        }
    }
}
