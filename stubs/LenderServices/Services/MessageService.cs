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

		/// <summary>The receipt of a submitted form, by the message id (msgid) it was sent with:
		/// &lt;receipt&gt;&lt;status&gt;1&lt;/status&gt;&lt;response&gt;the answer&lt;/response&gt;&lt;/receipt&gt; once FormSubmission has
		/// answered it, status -1 (unknown) when it never arrived.</summary>
		[Operation("GetFormMessageReceipt")]
		public XElement GetFormMessageReceipt(SoapRequest request)
		{
			string id = request.Value("messageId") ?? string.Empty;
			string path = Store.WorkPath("Receipts", Path.GetFileName(id) + ".xml");
			XElement receipt = id.Length > 0 && File.Exists(path) ? XElement.Load(path) : new XElement("receipt", new XElement("status", -1));
			return Response(request, E(request, "GetFormMessageReceiptResult", receipt.ToString(SaveOptions.DisableFormatting)));
		}

		private static string Messages(IEnumerable<XElement> messages)
		{
			return new XElement("MESSAGES", messages.Select(m => new XElement("MESSAGE",
				m.Attributes().Where(a => a.Name == "id" || a.Name == "type" || a.Name == "messageId"), m.Elements()))).ToString(SaveOptions.DisableFormatting);
		}
	}

	/// <summary>The queued messages, one file each under work/Replies: a MESSAGE element whose id is the application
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

		/// <summary>A new message id.</summary>
		public static string NewId()
		{
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>Queues a reply to the user on the application under the message id.</summary>
		public void Add(string messageId, string user, string applicationId, int type, bool underwriter, params XElement[] content)
		{
			var message = new XElement("MESSAGE", new XAttribute("id", applicationId), new XAttribute("type", type),
				new XAttribute("messageId", messageId), new XAttribute("user", user ?? string.Empty),
				new XAttribute("underwriter", underwriter), new XAttribute("read", false),
				new XAttribute("queued", DateTime.UtcNow.ToString("o")), content);
			lock (Lock)
				message.Save(store.WorkPath("Replies", messageId + ".xml"));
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
					message.Save(store.WorkPath("Replies", id + ".xml"));
					read++;
				}
			return read;
		}

		private IEnumerable<XElement> All()
		{
			string folder = Path.GetDirectoryName(store.WorkPath("Replies", "x"));
			lock (Lock)
				return Directory.GetFiles(folder, "*.xml").Select(XElement.Load).ToList();
		}
	}
}
