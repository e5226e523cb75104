/*
 * Asks the component update service for available updates and queues an ApplyComponentUpdateTask
 * for each catalogue component that has one or is reported invalid. It then queues one for each
 * offered component the catalogue does not hold. Tasks for names in BackgroundUpdates go to a
 * BackgroundTaskController the instance creates itself, and all others go to the TaskController
 * passed in. The background controller is started from the task dialog's VisibleChanged event, so
 * its queued work waits until the dialog's visibility changes. Progress runs from 0 to 100 across
 * the server query, the catalogue loop and the new-component loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.ixveLor.ServiceModel;
using com.ixveLor.Tasks;
using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Components.Catalogue;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// Queues one ApplyComponentUpdateTask for each component that needs updating. Documentation
    /// updates go to a background controller, and all other updates go to the foreground
    /// controller.
    /// </summary>
    public class CheckForComponentUpdatesTask : TaskBase
    {
        #region Members

        /// <summary>
        /// Filled once by the static constructor and shared by all instances. With only
        /// Documentation in it, every other component is queued on the foreground controller.
        /// </summary>
        private static IList<ComponentName> BackgroundUpdates;
        private readonly TaskController controller;
        private readonly BackgroundTaskController backgroundController;

        #endregion

        #region Constructors

        static CheckForComponentUpdatesTask()
        {
            BackgroundUpdates = new List<ComponentName>();
            BackgroundUpdates.Add(ComponentName.Documentation);
        }

        public CheckForComponentUpdatesTask(TaskController controller)
        {
            this.controller = controller;
            backgroundController = new BackgroundTaskController();
            // The handler starts the background controller on every visibility change, whether the
            // dialog is being shown or hidden.
            this.controller.TaskDialog.VisibleChanged += new EventHandler(TaskDialog_VisibleChanged);
        }
        #endregion

        #region Properties

        public override string Description
        {
            get
            {
                return "Checking for content updates";
            }
        }

        public override bool ReportsProgress
        {
            get { return true; }
        }

        #endregion

        #region Methods

        protected override void PerformExecute()
        {
            ServiceClientFactory clientFactory = ServiceClientFactory.Factory;
            IComponentUpdateManager manager = (IComponentUpdateManager)clientFactory.CreateServiceClient(string.Empty, typeof(IComponentUpdateManager));

            ReportProgress(new ProgressChangedEventArgs("Querying server...", 0));

            List<ComponentUpdateDescriptor> updates = manager.CheckForUpdates();
            Dictionary<ComponentName, ComponentUpdateDescriptor> availableUpdates = new Dictionary<ComponentName, ComponentUpdateDescriptor>();

            foreach (ComponentUpdateDescriptor descriptor in updates)
            {
                // Descriptors whose name is Unknown are dropped. Dictionary.Add throws
                // ArgumentException if the server lists the same component name twice.
                if (!descriptor.ComponentName.Equals(ComponentName.Unknown))
                {
                    availableUpdates.Add(descriptor.ComponentName, descriptor);
                }
            }

            IList<ComponentVersionDescriptor> descriptors = ComponentCatalogue.GetDescriptors();
            ReportProgress(new ProgressChangedEventArgs("Processing Updates...", 5));
            int step = 5;
            // Splits the 90 points between 5 and 95 evenly over the catalogue, rounding down. With
            // 7 components, 90/7 = 12.86 floors to 12, giving 17, 29, ... 89 before the jump to
            // 95. An empty catalogue yields 0, which avoids a division by zero.
            int stepSize = descriptors.Count == 0 ? 0 : Convert.ToInt32(Math.Floor(90 / (decimal)descriptors.Count));
            foreach (ComponentVersionDescriptor component in descriptors)
            {
                ComponentVersionDescriptor descriptor = null;
                if (availableUpdates != null && availableUpdates.ContainsKey(component.ComponentName))
                {
                    descriptor = availableUpdates[component.ComponentName];
                    // Removing the matched entry leaves availableUpdates holding only components
                    // the catalogue does not know, and the loop after this one queues those as new
                    // components.
                    availableUpdates.Remove(component.ComponentName);
                }
                else if (!manager.IsComponentValid(component.ComponentName))
                {
                    // Reached only when no update was offered for this component. If the manager
                    // reports it invalid, a task is queued with the latest descriptor, and a null
                    // result queues nothing.
                    descriptor = manager.GetLatestComponentDescriptor(component.ComponentName);
                }

                if (descriptor != null)
                {
                    ApplyComponentUpdateTask task = new ApplyComponentUpdateTask(descriptor);
                    if (BackgroundUpdates.Contains(descriptor.ComponentName))
                        backgroundController.AddTask(task);
                    else
                        controller.AddTask(task);
                }
                // step += stepSize adds first and reports the new total, so the first component
                // reports 5 + stepSize.
                ReportProgress(new ProgressChangedEventArgs("Processing Updates...", step += stepSize));
            }
            ReportProgress(new ProgressChangedEventArgs("Processing new components...", 95));
            foreach (ComponentUpdateDescriptor component in availableUpdates.Values)
            {
                ApplyComponentUpdateTask task = new ApplyComponentUpdateTask(component);
                if (BackgroundUpdates.Contains(component.ComponentName))
                    backgroundController.AddTask(task);
                else
                    controller.AddTask(task);
            }
            ReportProgress(new ProgressChangedEventArgs(string.Empty, 100));
        }

        #endregion
        #region Event handlers
        private void TaskDialog_VisibleChanged(object sender, EventArgs e)
        {
            backgroundController.Start();
        }
        #endregion
    }
}
