/*
 * Exposes one static TraceSwitch named after the executing assembly's simple name, so diagnostic
 * output can be filtered under that name in configuration.
 */
using System.Diagnostics;
using System.Reflection;

namespace com.ixveLor.ServiceModel {
	internal sealed class AssemblySettings {
		private AssemblySettings() {
		}

		private static string AssemblyName {
			get {
				return Assembly.GetExecutingAssembly().GetName().Name;
			}
		}

		public static readonly TraceSwitch TraceSwitch = new TraceSwitch(AssemblyName, string.Format( "{0} Trace Switch", AssemblyName ));
	}
}
