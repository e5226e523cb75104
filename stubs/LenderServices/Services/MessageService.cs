// Stand-in for the lender's message service (MessageService.asmx): the replies the lender queues for a user's
// submitted cases (DIP decisions, case track answers, form receipts) wait in the work folder until the client
// reads them. FormSubmission queues them through MessageQueue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("MessageService.asmx", "http://ixvelor.co.uk/webservices/raldaro")]
	public class MessageService : SoapService
	{
		/// <summary>The unread replies to the pending messages the client lists:
		/// &lt;Messages&gt;&lt;Message applicationId=".." type="n"/&gt;...&lt;/Messages&gt;.</summary>
		[Operation("GetMessages")]
		public XElement GetMessages(SoapRequest request)
		{
			XElement asked = XElement.Parse(request.Value("xml"));
			var wanted = asked.Elements("Message").Select(m => ((string)m.Attribute("applicationId"), (string)m.Attribute("type"))).ToList();
			var queue = new MessageQueue(Store);
			var found = queue.Unread().Where(m => wanted.Contains(((string)m.Attribute("id"), (string)m.Attribute("type"))));
			return Response(request, E(request, "GetMessagesResult", Messages(found)));
		}

		/// <summary>Marks the messages listed (&lt;Messages&gt;&lt;MessageId&gt;..&lt;/MessageId&gt;...&lt;/Messages&gt;) as read; answers how many were.</summary>
		[Operation("ReadMessages")]
		public XElement ReadMessages(SoapRequest request)
		{
			XElement ids = XElement.Parse(request.Value("xml"));
			int read = new MessageQueue(Store).MarkRead(ids.Elements("MessageId").Select(e => e.Value));
			return Response(request, E(request, "ReadMessagesResult", read));
		}

		/// <summary>The unread underwriter decisions on the user's cases (an empty MESSAGES list when none is queued).</summary>
		[Operation("GetUnreadUnderwriterMessages")]
		public XElement GetUnreadUnderwriterMessages(SoapRequest request)
		{
			string user = request.Value("username") ?? string.Empty;
			var found = new MessageQueue(Store).Unread(true).Where(m => string.Equals((string)m.Attribute("user"), user, StringComparison.OrdinalIgnoreCase));
			return Response(request, E(request, "GetUnreadUnderwriterMessagesResult", Messages(found)));
		}

		/// <summary>The unread underwriter decisions on one application.</summary>
		[Operation("GetUnreadUnderwriterMessage")]
		public XElement GetUnreadUnderwriterMessage(SoapRequest request)
		{
			string applicationId = request.Value("applicationId");
			var found = new MessageQueue(Store).Unread(true).Where(m => (string)m.Attribute("id") == applicationId);
			return Response(request, E(request, "GetUnreadUnderwriterMessageResult", Messages(found)));
		}

		/// <summary>The receipt of a submitted form's message: &lt;receipt&gt;&lt;status&gt;1&lt;/status&gt;&lt;response&gt;..&lt;/response&gt;&lt;/receipt&gt;,
		/// status 1 (complete) once the lender has answered it; empty when there is no such message.</summary>
		[Operation("GetFormMessageReceipt")]
		public XElement GetFormMessageReceipt(SoapRequest request)
		{
			XElement message = new MessageQueue(Store).Find(request.Value("messageId"));
			string receipt = message == null ? string.Empty
				: new XElement("receipt", new XElement("status", 1), new XElement("response", message.Elements())).ToString(SaveOptions.DisableFormatting);
			return Response(request, E(request, "GetFormMessageReceiptResult", receipt));
		}

		private static string Messages(IEnumerable<XElement> messages)
		{
			return new XElement("MESSAGES", messages.Select(m => new XElement("MESSAGE",
				m.Attributes().Where(a => a.Name == "id" || a.Name == "type" || a.Name == "messageId"), m.Elements()))).ToString(SaveOptions.DisableFormatting);
		}
	}

	/// <summary>The queued messages, one file each under work/Messages: a MESSAGE element whose id is the application
	/// number, type the client's MessageRequestTypes number, messageId its own id, user the user it is for,
	/// underwriter whether it is a decision, read whether the client has read it.</summary>
	public class MessageQueue
	{
		private static readonly object Lock = new object();
		private readonly Store store;

		public MessageQueue(Store store)
		{
			this.store = store;
		}

		/// <summary>Queues a reply to the user on the application; returns its message id.</summary>
		public string Add(string user, string applicationId, int type, bool underwriter, params XElement[] content)
		{
			string messageId = Guid.NewGuid().ToString("N");
			var message = new XElement("MESSAGE", new XAttribute("id", applicationId), new XAttribute("type", type),
				new XAttribute("messageId", messageId), new XAttribute("user", user ?? string.Empty),
				new XAttribute("underwriter", underwriter), new XAttribute("read", false),
				new XAttribute("queued", DateTime.UtcNow.ToString("o")), content);
			lock (Lock)
				message.Save(store.WorkPath("Messages", messageId + ".xml"));
			return messageId;
		}

		public IEnumerable<XElement> Unread(bool underwriterOnly = false)
		{
			return All().Where(m => !(bool)m.Attribute("read") && (!underwriterOnly || (bool)m.Attribute("underwriter")))
				.OrderBy(m => (string)m.Attribute("queued"));
		}

		public XElement Find(string messageId)
		{
			return All().FirstOrDefault(m => (string)m.Attribute("messageId") == messageId);
		}

		public int MarkRead(IEnumerable<string> messageIds)
		{
			int read = 0;
			lock (Lock)
				foreach (string id in messageIds)
				{
					XElement message = Find(id);
					if (message == null || (bool)message.Attribute("read"))
						continue;
					message.SetAttributeValue("read", true);
					message.Save(store.WorkPath("Messages", id + ".xml"));
					read++;
				}
			return read;
		}

		private IEnumerable<XElement> All()
		{
			string folder = Path.GetDirectoryName(store.WorkPath("Messages", "x"));
			lock (Lock)
				return Directory.GetFiles(folder, "*.xml").Select(XElement.Load).ToList();
		}
	}
}
