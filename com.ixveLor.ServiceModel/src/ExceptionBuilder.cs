/*
 * Gathers in one place the messages and exception types the library raises. Each method only
 * builds and returns the exception, so callers write throw with the result, as ServiceClient does.
 * The {0:s} items receive strings, and because String does not implement IFormattable, the format
 * specifier has no effect on the text.
 */
using System;
using System.Web.Services.Protocols;
using com.ixveLor.ServiceModel.Protocols;

namespace com.ixveLor.ServiceModel {
	internal sealed class ExceptionBuilder {
		private ExceptionBuilder() {
		}

		internal static Exception ServiceRegistryTypeMismatch( Type serviceType, Type implementationType ) {
			return( new ArgumentException( string.Format( "The specified implementation type {0:s} is incompatible with service type {1:s}", implementationType.Name, serviceType.Name ) ) );
		}

		internal static Exception ServiceFactoryMissingType( string context, Type serviceType ) {
			return( new TypeLoadException( string.Format( "Service type {0:s}, context {1:s} has not been registered.", serviceType.Name, context ) ) );
		}

		internal static Exception ArgumentMustBeOfType( string argName, string typeName ) {
			return( new ArgumentException( string.Format( "Argument must be of type {0:s}", argName ), typeName ) );
		}

		internal static Exception CodeImportMissingType(string serviceName)
		{
			return (new Exception(string.Format("Cannot find implementation type for service {0:s}", serviceName)));
		}

		internal static Exception CodeImportMissingBaseType(string baseType)
		{
			return (new Exception(string.Format("Cannot find expected base type {0:s}", baseType)));
		}

		internal static Exception CodeImportMissingOperatioImplementation(string operationName)
		{
			return (new Exception(string.Format("Unable to find implementation soap operation {0:s}.", operationName)));
		}

		/// <summary>
		/// Wraps any lower-level error in the library's own ClientProtocolException and keeps the
		/// original as the inner exception.
		/// </summary>
		internal static Exception ClientProtocolException(Exception innerException)
		{
			return( new ClientProtocolException( "An error occured in the underlying protocol.", innerException ) );
		}

		internal static Exception ReadonlyListException() {
			return( new NotSupportedException( "The list is readonly" ) );
		}

		/// <summary>
		/// Appends the server-supplied minimum version to the message: for version "2.1" the text
		/// ends "update to at least 2.1". ServiceClient throws the result when a SOAP fault carries
		/// a minimumVersion detail.
		/// </summary>
		internal static Exception InvalidValidVersion(string version)
		{
			return new InvalidVersionException("Client version is not supported. Please update to at least " + version);
		}
	}
}
