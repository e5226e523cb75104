// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): the WSE SOAP client. It is the
// System.Web.Services SOAP client; when a policy is set, each request's SOAP envelope goes through
// the policy's client output filters before it is sent, and each response's envelope through its
// client input filters before the SOAP client reads it.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Design;

namespace Microsoft.Web.Services3
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private Policy policy;

		/// <summary>
		/// Only a Policy object can be set in this stub, while the WSE 3.0 class also has a
		/// SetPolicy overload that takes a policy name and looks it up in the application's policy
		/// configuration.
		/// </summary>
		public void SetPolicy(Policy policy)
		{
			this.policy = policy;
		}

		protected override WebRequest GetWebRequest(Uri uri)
		{
			WebRequest request = base.GetWebRequest(uri);
			if (policy == null)
				return request;
			return new PolicyWebRequest(request, policy, RequestEncoding ?? new UTF8Encoding(false));
		}
	}

	/// <summary>
	/// Request whose body is collected, passed through the policy's output filters and then sent.
	/// </summary>
	internal sealed class PolicyWebRequest : WebRequest
	{
		private readonly WebRequest inner;
		private readonly Policy policy;
		private readonly Encoding encoding;

		public PolicyWebRequest(WebRequest inner, Policy policy, Encoding encoding)
		{
			this.inner = inner;
			this.policy = policy;
			this.encoding = encoding;
		}

		public override string Method { get { return inner.Method; } set { inner.Method = value; } }
		public override Uri RequestUri { get { return inner.RequestUri; } }
		public override WebHeaderCollection Headers { get { return inner.Headers; } set { inner.Headers = value; } }
		public override string ContentType { get { return inner.ContentType; } set { inner.ContentType = value; } }
		public override ICredentials Credentials { get { return inner.Credentials; } set { inner.Credentials = value; } }
		public override bool UseDefaultCredentials { get { return inner.UseDefaultCredentials; } set { inner.UseDefaultCredentials = value; } }
		public override bool PreAuthenticate { get { return inner.PreAuthenticate; } set { inner.PreAuthenticate = value; } }
		public override string ConnectionGroupName { get { return inner.ConnectionGroupName; } set { inner.ConnectionGroupName = value; } }
		public override IWebProxy Proxy { get { return inner.Proxy; } set { inner.Proxy = value; } }
		public override int Timeout { get { return inner.Timeout; } set { inner.Timeout = value; } }
		// The length is the filtered envelope's, set when it is sent.
		public override long ContentLength { get; set; }

		public override void Abort()
		{
			inner.Abort();
		}

		public override Stream GetRequestStream()
		{
			return new EnvelopeStream(this);
		}

		public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state)
		{
			TaskCompletionSource<Stream> result = new TaskCompletionSource<Stream>(state);
			result.SetResult(new EnvelopeStream(this));
			if (callback != null)
				callback(result.Task);
			return result.Task;
		}

		public override Stream EndGetRequestStream(IAsyncResult asyncResult)
		{
			return ((Task<Stream>)asyncResult).Result;
		}

		public override WebResponse GetResponse()
		{
			return new PolicyWebResponse(inner.GetResponse(), policy);
		}

		public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
		{
			return inner.BeginGetResponse(callback, state);
		}

		public override WebResponse EndGetResponse(IAsyncResult asyncResult)
		{
			return new PolicyWebResponse(inner.EndGetResponse(asyncResult), policy);
		}

		private void Send(byte[] body)
		{
			SoapEnvelope envelope = new SoapEnvelope();
			envelope.Load(new MemoryStream(body));
			policy.ProcessClientOutput(envelope);

			MemoryStream filtered = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(filtered, encoding);
			envelope.WriteTo(writer);
			writer.Flush();

			inner.ContentLength = filtered.Length;
			using (Stream stream = inner.GetRequestStream())
			{
				filtered.WriteTo(stream);
			}
		}

		private sealed class EnvelopeStream : MemoryStream
		{
			private PolicyWebRequest owner;

			public EnvelopeStream(PolicyWebRequest owner)
			{
				this.owner = owner;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing && owner != null)
				{
					PolicyWebRequest request = owner;
					owner = null;
					request.Send(ToArray());
				}
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>
	/// Response whose SOAP envelope has been through the policy's input filters.
	/// </summary>
	internal sealed class PolicyWebResponse : WebResponse
	{
		private readonly WebResponse inner;
		private readonly Policy policy;
		private MemoryStream body;

		public PolicyWebResponse(WebResponse inner, Policy policy)
		{
			this.inner = inner;
			this.policy = policy;
		}

		public override string ContentType { get { return inner.ContentType; } set { inner.ContentType = value; } }
		public override WebHeaderCollection Headers { get { return inner.Headers; } }
		public override Uri ResponseUri { get { return inner.ResponseUri; } }
		public override long ContentLength
		{
			get { return body != null ? body.Length : inner.ContentLength; }
			set { inner.ContentLength = value; }
		}

		public override void Close()
		{
			inner.Close();
		}

		public override Stream GetResponseStream()
		{
			if (body == null)
			{
				MemoryStream raw = new MemoryStream();
				using (Stream stream = inner.GetResponseStream())
				{
					stream.CopyTo(raw);
				}
				body = Filter(raw.ToArray()) ?? raw;
			}
			body.Position = 0;
			return body;
		}

		/// <summary>
		/// Returns the filtered envelope, or null when the body is no SOAP envelope (left as it came).
		/// </summary>
		private MemoryStream Filter(byte[] raw)
		{
			string contentType = ContentType ?? string.Empty;
			if (contentType.IndexOf("xml", StringComparison.OrdinalIgnoreCase) < 0)
				return null;

			SoapEnvelope envelope = new SoapEnvelope();
			try
			{
				envelope.Load(new MemoryStream(raw));
			}
			catch (XmlException)
			{
				return null;
			}
			if (envelope.Body == null)
				return null;

			policy.ProcessClientInput(envelope);

			// Written back in the charset the SOAP client will read it with.
			Encoding encoding = new UTF8Encoding(false);
			int charset = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
			if (charset >= 0)
			{
				string name = contentType.Substring(charset + 8).Split(';')[0].Trim().Trim('"');
				if (!name.Equals("utf-8", StringComparison.OrdinalIgnoreCase))
					encoding = Encoding.GetEncoding(name);
			}
			MemoryStream filtered = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(filtered, encoding);
			envelope.WriteTo(writer);
			writer.Flush();
			return filtered;
		}
	}
}
