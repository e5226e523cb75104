/*
 * Adapts the generated web service client to this library's IApplicationUpdater. Each public
 * method copies the caller's AssemblyDescription objects field by field into the service's own
 * AssemblyDescription type, makes the call, and copies any results back into the common types. One
 * instance is shared through Instance, but a service client is requested from ServiceClientFactory
 * on every call, so the instance holds no per-call state.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using com.ixveLor.ApplicationUpdate.Common.WebServices;
using com.ixveLor.ServiceModel;

namespace com.ixveLor.ApplicationUpdate.Common {
	/// <summary>
	/// Summary description for ApplicationUpdaterWebServiceAdapter
	/// </summary>
	public class ApplicationUpdaterWebServiceAdapter : IApplicationUpdater
	{
		#region Member Variable(s)
		/// <summary>
		/// Lock object for the double-checked creation in Instance.
		/// </summary>
		private static volatile object _syncLock = new object();
		private static ApplicationUpdaterWebServiceAdapter _instance;
		/// <summary>
		/// A property rather than a field: each access asks the factory for a client of the service
		/// interface and casts it.
		/// </summary>
		private WebServices.IApplicationUpdater ServiceApplicationUpdater
		{
			get
			{
				return (WebServices.IApplicationUpdater)ServiceClientFactory.Factory.CreateServiceClient(String.Empty, typeof(WebServices.IApplicationUpdater));
			}
		}
		#endregion

		#region Constructor
		private ApplicationUpdaterWebServiceAdapter()
		{
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Thread-safe Singleton singleton instance.
		/// </summary>
		public static ApplicationUpdaterWebServiceAdapter Instance
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the instance exists,
				// and the inner test stops two threads that both saw null from each creating one.
				if (_instance == null)
				{
					lock (_syncLock)
					{
						if (_instance == null)
						{
							_instance = new ApplicationUpdaterWebServiceAdapter();
						}
					}
				}
				return _instance;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Round trip: client descriptions are converted to service types, sent, and the returned
		/// descriptions converted back. A null array in either direction throws
		/// NullReferenceException when its Length is read.
		/// </summary>
		public AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions)
		{
			return MarshallServiceAssemblyDescriptionsToCommonAssemblyDescriptions( ServiceApplicationUpdater.GetUpdater(MarshallCommonAssemblyDecriptionsToServiceAssemblyDescriptions(clientAssemblyDescriptions)) );
		}
		/// <summary>
		/// Same round trip, but each returned item also carries the assembly's file bytes.
		/// </summary>
		public AssemblyMtomAttachment[] GetUpdaterWithMtom(AssemblyDescription[] clientAssemblyDescriptions)
		{
			return MarshallServiceAssemblyMtomAttachmentToCommonAssemblyMtomAttachment( ServiceApplicationUpdater.GetUpdaterWithMtom(MarshallCommonAssemblyDecriptionsToServiceAssemblyDescriptions(clientAssemblyDescriptions)) );
		}
		/// <summary>
		/// Only the request needs converting; the service's bool is returned as it is.
		/// </summary>
		public bool UpdateRequired(AssemblyDescription[] clientAssemblyDescriptions)
		{
			return ServiceApplicationUpdater.UpdateRequired(MarshallCommonAssemblyDecriptionsToServiceAssemblyDescriptions(clientAssemblyDescriptions));
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Copies Name, Path and Version into a new array of the same length, so output position i
		/// always matches input position i; a null element throws.
		/// </summary>
		private WebServices.AssemblyDescription[] MarshallCommonAssemblyDecriptionsToServiceAssemblyDescriptions(AssemblyDescription[] assemblyDescriptions)
		{
			WebServices.AssemblyDescription[] webServiceAssemblyDescritions = new WebServices.AssemblyDescription[assemblyDescriptions.Length];
			for(int count = 0; count < assemblyDescriptions.Length; count++)
			{
				webServiceAssemblyDescritions[count] = new com.ixveLor.ApplicationUpdate.Common.WebServices.AssemblyDescription();
				webServiceAssemblyDescritions[count].Name = assemblyDescriptions[count].Name;
				webServiceAssemblyDescritions[count].Path = assemblyDescriptions[count].Path;
				webServiceAssemblyDescritions[count].Version = assemblyDescriptions[count].Version;
			}
			return webServiceAssemblyDescritions;
		}
		private AssemblyDescription[] MarshallServiceAssemblyDescriptionsToCommonAssemblyDescriptions(WebServices.AssemblyDescription[] assemblyDescriptions)
		{
			AssemblyDescription[] commonAssemblyDescritions = new AssemblyDescription[assemblyDescriptions.Length];
			for(int count = 0; count < assemblyDescriptions.Length; count++)
			{
				commonAssemblyDescritions[count] = new AssemblyDescription();
				commonAssemblyDescritions[count].Name = assemblyDescriptions[count].Name;
				commonAssemblyDescritions[count].Path = assemblyDescriptions[count].Path;
				commonAssemblyDescritions[count].Version = assemblyDescriptions[count].Version;
			}
			return commonAssemblyDescritions;
		}
		
		/// <summary>
		/// File is assigned by reference, so each common attachment shares its byte array with the
		/// service object.
		/// </summary>
		private AssemblyMtomAttachment[] MarshallServiceAssemblyMtomAttachmentToCommonAssemblyMtomAttachment(WebServices.AssemblyMtomAttachment[] mtomAttachments)
		{
			AssemblyMtomAttachment[] commonMtomAttachments = new AssemblyMtomAttachment[mtomAttachments.Length];
			for(int count = 0; count < mtomAttachments.Length; count++)
			{
				commonMtomAttachments[count] = new AssemblyMtomAttachment();
				commonMtomAttachments[count].File = mtomAttachments[count].File;
				commonMtomAttachments[count].Name = mtomAttachments[count].Name;
				commonMtomAttachments[count].Path = mtomAttachments[count].Path;
				commonMtomAttachments[count].Version = mtomAttachments[count].Version;
			}
			return commonMtomAttachments;
		}
		#endregion
	}
}
