/*
 * Abstract factory for service clients; the static Factory property picks, on every read, the
 * configured active factory, else the configured default, else the built-in
 * DefaultServiceClientFactory.
 */
using System;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel {
	public abstract class ServiceClientFactory {
		protected ServiceClientFactory() {
		}

		public abstract object CreateServiceClient( string context, Type serviceType );

		public static ServiceClientFactory Factory {
			get {
				ServiceClientFactory factory;

				factory = ServiceConfiguration.ActiveFactory;
				if( factory == null ) {
					factory = ServiceConfiguration.DefaultFactory;
					if( factory == null ) {
						factory = DefaultServiceClientFactory.Instance;
					}
				}
				return( factory );
			}
		}
	}
}
