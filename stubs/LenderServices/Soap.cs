// Stand-in for the lender's web services: the SOAP 1.1/1.2 document/literal plumbing shared by the services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace LenderServices
{
	/// <summary>A service class answers the requests posted to its .asmx name, in its namespace.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ServiceAttribute : Attribute
	{
		public ServiceAttribute(string asmxName, string ns)
		{
			AsmxName = asmxName;
			Namespace = ns;
		}

		public string AsmxName { get; }
		public string Namespace { get; }
	}

	/// <summary>Marks the method that answers the request element of this name.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class OperationAttribute : Attribute
	{
		public OperationAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	/// <summary>A SOAP fault: the client sees it as a SoapException with this code, message and detail.</summary>
	public class SoapFault : Exception
	{
		public SoapFault(string message, string code = "soap:Server", XElement detail = null) : base(message)
		{
			Code = code;
			Detail = detail;
		}

		public string Code { get; }
		public XElement Detail { get; }
	}

	/// <summary>One call: the request element of the body, the headers, and the namespace of the service.</summary>
	public class SoapRequest
	{
		public XElement Body { get; set; }
		public XElement Header { get; set; }
		public XNamespace Ns { get; set; }
		public HttpListenerRequest Http { get; set; }

		/// <summary>The text of the request's child element of this local name (any namespace), or null.</summary>
		public string Value(string name)
		{
			return Child(name)?.Value;
		}

		public XElement Child(string name)
		{
			return Body.Elements().FirstOrDefault(e => e.Name.LocalName == name);
		}

		/// <summary>A header element of this local name (any namespace), or null.</summary>
		public XElement HeaderElement(string name)
		{
			return Header?.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
		}
	}

	/// <summary>Base of the service classes: each answering method takes a SoapRequest and returns the response element.</summary>
	public abstract class SoapService
	{
		public Store Store { get; internal set; }

		/// <summary>The wrapped response of an operation: &lt;nameResponse&gt; holding the given children, in the service namespace.</summary>
		protected static XElement Response(SoapRequest request, params object[] content)
		{
			return new XElement(request.Ns + (request.Body.Name.LocalName + "Response"), content);
		}

		/// <summary>A child element in the service namespace.</summary>
		protected static XElement E(SoapRequest request, string name, params object[] content)
		{
			return new XElement(request.Ns + name, content);
		}
	}

	/// <summary>The stand-in's folders: its data (read) and its work folder (what it is sent).</summary>
	public class Store
	{
		public Store(string dataFolder, string workFolder)
		{
			DataFolder = dataFolder;
			WorkFolder = workFolder;
			Directory.CreateDirectory(workFolder);
		}

		public string DataFolder { get; }
		public string WorkFolder { get; }

		public string DataPath(params string[] parts)
		{
			return Path.Combine(new[] { DataFolder }.Concat(parts).ToArray());
		}

		public string WorkPath(params string[] parts)
		{
			string path = Path.Combine(new[] { WorkFolder }.Concat(parts).ToArray());
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			return path;
		}
	}

	/// <summary>Finds the service classes and their operations, and answers one SOAP request.</summary>
	public class SoapDispatcher
	{
		private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
		private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";
		private readonly Dictionary<string, Tuple<SoapService, XNamespace>> services = new Dictionary<string, Tuple<SoapService, XNamespace>>(StringComparer.OrdinalIgnoreCase);

		public SoapDispatcher(Store store)
		{
			foreach (Type type in typeof(SoapDispatcher).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SoapService)) && !t.IsAbstract))
			{
				var service = (SoapService)Activator.CreateInstance(type);
				service.Store = store;
				foreach (ServiceAttribute attribute in type.GetCustomAttributes<ServiceAttribute>())
					services[attribute.AsmxName] = Tuple.Create(service, (XNamespace)attribute.Namespace);
			}
		}

		public bool Serves(string asmxName)
		{
			return services.ContainsKey(asmxName);
		}

		/// <summary>Answers the envelope posted to the .asmx name: the reply envelope and its HTTP status.</summary>
		public XDocument Answer(string asmxName, XDocument envelope, HttpListenerRequest http, out int status)
		{
			XNamespace soap = envelope.Root.Name.Namespace;
			status = 200;
			try
			{
				var entry = services[asmxName];
				XElement body = envelope.Root.Element(soap + "Body").Elements().First();
				MethodInfo method = entry.Item1.GetType().GetMethods()
					.FirstOrDefault(m => m.GetCustomAttributes<OperationAttribute>().Any(a => a.Name == body.Name.LocalName));
				if (method == null)
					throw new SoapFault("The service " + asmxName + " has no operation " + body.Name.LocalName + ".", "soap:Client");
				var request = new SoapRequest { Body = body, Header = envelope.Root.Element(soap + "Header"), Ns = entry.Item2, Http = http };
				XElement reply;
				try
				{
					reply = (XElement)method.Invoke(entry.Item1, new object[] { request });
				}
				catch (TargetInvocationException e)
				{
					throw e.InnerException;
				}
				return Envelope(soap, reply);
			}
			catch (SoapFault fault)
			{
				status = 500;
				return Fault(soap, fault.Code, fault.Message, fault.Detail);
			}
			catch (Exception e)
			{
				status = 500;
				Console.Error.WriteLine(e);
				return Fault(soap, "soap:Server", e.Message, null);
			}
		}

		private static XDocument Envelope(XNamespace soap, XElement body)
		{
			return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body)));
		}

		private static XDocument Fault(XNamespace soap, string code, string message, XElement detail)
		{
			if (soap == Soap12)
				return Envelope(soap, new XElement(soap + "Fault",
					new XElement(soap + "Code", new XElement(soap + "Value", code.Replace("soap:Server", "soap:Receiver").Replace("soap:Client", "soap:Sender"))),
					new XElement(soap + "Reason", new XElement(soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), message)),
					detail == null ? null : new XElement(soap + "Detail", detail)));
			return Envelope(soap, new XElement(soap + "Fault",
				new XElement("faultcode", code), new XElement("faultstring", message), detail == null ? null : new XElement("detail", detail)));
		}
	}
}
