using System;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;

namespace Enterprise.Tests.Components
{
    /// <summary>
    /// Points the program's component, product and profiling clients at the lender's stand-in
    /// (LENDER_SERVICES_URI, or the application's https://localhost:7001/), registered as
    /// ServiceManager.Initialize registers them.
    /// </summary>
    internal static class StandInServices
    {
        private static bool configured;

        public static string BaseUri
        {
            get
            {
                string uri = Environment.GetEnvironmentVariable("LENDER_SERVICES_URI");
                return string.IsNullOrEmpty(uri) ? "https://localhost:7001/" : uri.TrimEnd('/') + "/";
            }
        }

        public static void Configure()
        {
            if (configured)
                return;
            configured = true;
            Add(typeof(DorraBex.Offline.Forms.Shared.IComponentUpdateService), typeof(DorraBex.Offline.Forms.Shared.ComponentUpdateServiceWse), "ComponentUpdateService.asmx");
            ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(DorraBex.Components.IComponentUpdateManager)), typeof(DorraBex.Components.ComponentUpdateManager));
            Add(typeof(DorraBex.Components.Core.Service.IComponentUpdateService), typeof(DorraBex.Components.Core.Service.ComponentUpdateServiceWse), "ComponentUpdates.asmx",
                DorraBex.Components.Core.ComponentUpdateService.CoreServiceContext);
            Add(typeof(DorraBex.Offline.SystemProfiling.SystemProfilingService.ISystemProfiling), typeof(DorraBex.Offline.SystemProfiling.SystemProfilingService.SystemProfilingWse), "SystemProfiling.asmx");
        }

        private static void Add(Type service, Type client, string asmx, string context = "")
        {
            ServiceConfiguration.AddService(new ServiceIdentifier(context, service), client);
            ServiceConfiguration.Web.Add(client, new WebConfiguration(ServiceConfiguration.Web.Default) { Url = BaseUri + asmx });
        }
    }
}
