/*
 * Chooses an HTTP handler for each request. When the serviceRedirections configuration section
 * maps the request URL to a target, a new redirection handler with the configured timeout override
 * serves the request. Otherwise the standard ASP.NET web service handler factory does.
 */
using System;
using System.Web;
using com.ixveLor.ServiceModel.Configuration;
using System.Web.Services.Protocols;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class WebServiceRedirectionHandlerFactory : IHttpHandlerFactory
	{
		#region Constructors

		//Will be used to handel request that does not match the redirction
		private readonly IHttpHandlerFactory _innerFactory = new WebServiceHandlerFactory();
		#endregion

		#region IHttpHandlerFactory Members

		public void ReleaseHandler(IHttpHandler handler) {}

		public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			// The section is read on every request, so nothing from the configuration is kept here
			// between calls.
			WebServiceRedirectionConfig svcRedirConfig = context.GetSection("ixvelor.serviceModel/serviceRedirections") as WebServiceRedirectionConfig;  
			if (svcRedirConfig != null)
			{
				Uri targetUri = svcRedirConfig.GetRedirection(context.Request.Url);

				if (targetUri != null)
				{
					return new WebServiceRedirectionHandler(targetUri, svcRedirConfig.GetTimeoutOverride());
				}
			}

			return _innerFactory.GetHandler(context, requestType, url, pathTranslated);
		}

		#endregion
	}
}
