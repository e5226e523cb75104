/*
 * Applies one component update as a background task. It hands the ComponentVersionDescriptor to an
 * IComponentUpdateManager client from the shared ServiceClientFactory, and reports a progress
 * description built from the component name.
 */
using com.ixveLor.Tasks;
using DorraBex.Components.Core;
using com.ixveLor.ServiceModel;
using DorraBex.Components;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Application
{
    public class ApplyComponentUpdateTask : TaskBase
    {
        ComponentVersionDescriptor descriptor;
        string taskDescription;

        public ApplyComponentUpdateTask(ComponentVersionDescriptor descriptor)
        {
            this.descriptor = descriptor;
            // The name is turned into text once here, and Description reuses that text.
            this.taskDescription = descriptor.ComponentName.ToString();
        }

        #region TaskBase Members

        public override string Description
        {
            get
            {
                // The BrochureWare component is shown as product information; any other name N
                // reads "Applying N update".
                if (TaskDescription == "BrochureWare")
                {
                    return "Updating Product Information";
                }
                else
                {
                    return string.Format("Applying {0} update", TaskDescription);
                }
            }
        }

        #endregion

        private string TaskDescription
        {
            get { return taskDescription; }
            
        }

        protected override void PerformExecute()
        {
            ServiceClientFactory factory = ServiceClientFactory.Factory;
            IComponentUpdateManager client = (IComponentUpdateManager)factory.CreateServiceClient(string.Empty, typeof(IComponentUpdateManager));
            client.ApplyUpdate(descriptor);
        }
    }
}
