/*
 * Declares the delegate type for web client protocol event handlers, which receive the sender and
 * a WebClientProtocolEventArgs instance.
 */
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Discovery;
using System.Net.Sockets;
using System.Xml.Serialization.Advanced;
using System.Web.Services.Description;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel.Protocols
{
	public delegate void WebClientProtocolEventHandler(object sender, WebClientProtocolEventArgs e);
}
