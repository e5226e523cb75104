/*
 * Forwards one incoming SOAP HTTP request to a fixed target URI and sends back the reply.
 * ProcessRequest first checks for a SOAPAction header. CreateRequest then builds an HttpWebRequest
 * with the method, the optional timeout, selected headers and, for POST, the body. CopyResponse
 * writes the target's status, content type and body back with caching disabled. Failures that
 * leave no response become status 500 and a log entry.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Services.Protocols;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ServiceModel.Protocols
{
	class WebServiceRedirectionHandler : IHttpHandler
	{
		public WebServiceRedirectionHandler(Uri targetUri, int? timeoutOverride = null)
		{
			this.targetUri = targetUri;
			this.Timeout = timeoutOverride;
		}

		private readonly Uri targetUri;

		private void CopyStream(Stream source, Stream target)
		{
			// Copies in 64 KB chunks until Read returns 0 at the end of the stream.
			var buffer = new byte[65536];
			var bytesRead = source.Read(buffer, 0, buffer.Length);
			while (bytesRead > 0)
			{
				target.Write(buffer, 0, bytesRead);
				bytesRead = source.Read(buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// Each header is handled in its own try block, so a header that cannot be set is logged
		/// and the rest are still copied. Restricted headers go through AssignRestrictedHeader
		/// because HttpWebRequest rejects them in its Headers collection.
		/// </summary>
		private void CopyHeaders(HttpRequest source, HttpWebRequest target, params string[] headerNames)
		{
			if (headerNames != null)
			{
				foreach (string headerName in headerNames)
				{
					try
					{
						if (source.Headers[headerName] != null)
						{
							if (!AssignRestrictedHeader(source, target, headerName))
							{
								target.Headers[headerName] = source.Headers[headerName];
							}
						}
						else
						{
							Logging.Log.InfoFormat("Expected header {0:s} not found in the source. The attempt to copy it via 'AssignRestrictedHeader' was sidestepped.", headerName);
						}
					}
					catch (Exception ex)
					{
						Logging.Log.InfoFormat("Error writing header {0:s}, {1:s}", headerName, ex.ToString());
					}
				}
			}
		}

		private bool AssignRestrictedHeader(HttpRequest source, HttpWebRequest target, string headerName)
		{
			// Restricted headers must be set through typed HttpWebRequest properties. Returning
			// true for every restricted name, handled or not, keeps the caller from writing it
			// into Headers.
			if (WebHeaderCollection.IsRestricted(headerName))
			{
				string value = source.Headers[headerName];
				string valueToLower = value.ToLower(System.Globalization.CultureInfo.InvariantCulture);

				switch (headerName.ToLower())
				{
					case "accept":
						target.Accept = source.Headers[headerName];
						break;
					case "connection":
						// HttpWebRequest manages keep-alive and close itself and refuses them as
						// Connection values, so they are turned into the KeepAlive flag. Any other
						// value is passed through. For "Keep-Alive, Upgrade", KeepAlive is set to
						// true and the rest of the value is dropped.
						if (valueToLower.IndexOf("keep-alive") != -1)
						{
							target.KeepAlive = true;
						}
						else
						{
							target.KeepAlive = false;

							if (valueToLower.IndexOf("close") == -1)
							{
								target.Connection = value;
							}
						}
						break;
					case "content-length":
						// Uses the parsed request length rather than the header text.
						target.ContentLength = source.ContentLength;
						break;
					case "content-type":
						target.ContentType = source.ContentType;
						break;
					case "expect":
						// 100-continue cannot be set as an Expect value, so it is left to the
						// request's own handling.
						if (valueToLower.IndexOf("100-continue") == -1)
						{
							target.Expect = value;
						}
						break;
					case "refer":
						target.Referer = value;
						break;
					case "user-agent":
						target.UserAgent = value;
						break;
					case "host":
						// do nothing intentionally
						break;
					default:
						Logging.Log.InfoFormat("Unhandled restricted header {0:s}", headerName);
						break;
				}

				return true;
			}

			return false;
		}

		private HttpWebRequest CreateRequest(HttpContext context)
		{
			var request = (HttpWebRequest)WebRequest.Create(targetUri);
			request.Method = context.Request.HttpMethod;
			if (this.Timeout.HasValue) request.Timeout = this.Timeout.Value;
			// Headers are copied before GetRequestStream because a request's headers, including
			// Content-Length, cannot change once its body stream is opened. SOAPAction is not
			// restricted and goes straight into Headers; the other three names go through
			// AssignRestrictedHeader.
			this.CopyHeaders(context.Request, request, "SOAPAction", "User-Agent", "Content-Type", "Content-Length");
			// Only POST bodies are forwarded; other methods are sent without a body.
			if (request.Method.ToLower() == "post")
			{
				using (var requestStream = context.Request.InputStream)
				{
					using (var targetStream = request.GetRequestStream())
					{
						this.CopyStream(requestStream, targetStream);
					}
				}
			}

			return request;
		}

		private void ValidateRequest(HttpContext context)
		{
			// GetValues returns null only when the header is absent, so an empty SOAPAction
			// passes. The exception thrown here is caught in ProcessRequest and becomes status
			// 500.
			if (context.Request.Headers.GetValues("SOAPAction") == null)
				throw new ClientProtocolException("Missing SOAPAction header.");
		}

		public void ProcessRequest(HttpContext context)
		{
			try
			{
				ValidateRequest(context);
				var httpWebRequest = CreateRequest(context);
				var webResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				CopyResponse(webResponse, context.Response);
			}
			catch (WebException webException)
			{
				// A WebException that carries a response, such as a SOAP fault sent with status
				// 500, is passed back like a normal reply.
				if (webException.Response != null)
				{
					// web exception returning the response object is a normal occurance for a SOAP service
					this.CopyResponse((HttpWebResponse)webException.Response, context.Response);
				}
				else
				{
					context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
					Logging.Log.WarnFormat("Failed to communicate with application server", webException);
				}
			}
			catch (Exception exception)
			{
				context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
				Logging.Log.WarnFormat("Failed to communicate with application server", exception);
			}
		}

		private void CopyResponse(HttpWebResponse source, HttpResponse target)
		{
			target.StatusCode = (int)source.StatusCode;
			target.StatusDescription = source.StatusDescription;
			target.ContentType = source.ContentType;
			target.Cache.SetCacheability(HttpCacheability.NoCache);
			// Status, description and content type are set before the body is copied, so a failure
			// while streaming changes only the status code.
			try
			{
				using (var sourceStream = source.GetResponseStream())
				{
					using (var targetStream = target.OutputStream)
					{
						this.CopyStream(sourceStream, targetStream);
					}
				}
			}
			catch (Exception exception)
			{
				target.StatusCode = (int)HttpStatusCode.InternalServerError;
				Logging.Log.WarnFormat("Failed to copy application server response ({0} / {1} / {2})", exception, target.StatusCode, target.StatusDescription, target.ContentType);
			}
		}

		/// <summary>
		/// The fields hold only the target URI and the timeout, and each request's objects are
		/// locals, so ASP.NET may reuse an instance.
		/// </summary>
		public bool IsReusable
		{
			get { return true; }
		}

		/// <summary>
		/// In milliseconds, as HttpWebRequest.Timeout expects; null keeps the request's default.
		/// </summary>
		public int? Timeout { get; set; }
	}
}
