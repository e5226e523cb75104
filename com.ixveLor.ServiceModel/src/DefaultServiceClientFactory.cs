/*
 * Resolves the implementation type registered in ServiceConfiguration for a context and service
 * type and instantiates it through its parameterless constructor, throwing a TypeLoadException
 * when nothing is registered.
 */
using System;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel {
	internal sealed class DefaultServiceClientFactory : ServiceClientFactory {
		private DefaultServiceClientFactory() {
		}

		public override object CreateServiceClient( string context, Type serviceType ) {
			Type serviceImplementationType = ServiceConfiguration.GetService( new ServiceIdentifier( context, serviceType ) );
			if( serviceImplementationType == null ) {
				throw( ExceptionBuilder.ServiceFactoryMissingType( context, serviceType ) );
			}

			return( Activator.CreateInstance( serviceImplementationType ) );
		}

		internal static readonly ServiceClientFactory Instance = new DefaultServiceClientFactory();
	}
}
