using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using com.ixveLor.ServiceModel;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.Storage;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Applies decisions that underwriters have changed since a DIP was decided. They come as
	/// unread underwriter messages (MESSAGE elements, each holding a Decision) from the message
	/// service; each one is written to the DIP's entry in the search index passed in, which the
	/// caller holds under a write lock, and the entry is flagged unreadDecision until the user has
	/// seen it. Applied messages are then marked as read. Offline, nothing is asked for.
	/// </summary>
	public class DecisionUpdater
	{
		/// <summary>
		/// The index element flagging a decision the user has not yet been shown.
		/// </summary>
		public const string UnreadDecisionElement = "unreadDecision";

		private readonly XmlDocument searchIndex;
		private IMessageService messageService;

		public DecisionUpdater(XmlDocument searchIndex)
		{
			this.searchIndex = searchIndex;
		}

		private IMessageService MessageService
		{
			get
			{
				if (messageService == null)
				{
					messageService = (IMessageService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IMessageService));
				}
				return messageService;
			}
		}

		/// <summary>
		/// True when an updated decision for the application was found and applied.
		/// </summary>
		public bool Update(string applicationId)
		{
			if (string.IsNullOrEmpty(applicationId) || !NetworkApplicationManager.IsConnected)
			{
				return false;
			}
			return ApplyMessages(MessageService.GetUnreadUnderwriterMessage(applicationId)) > 0;
		}

		/// <summary>
		/// Applies every updated decision waiting for the user's cases; returns how many were
		/// applied.
		/// </summary>
		public int UpdateByUser(string username)
		{
			// A user signed in offline has no session ticket to ask the lender with.
			if (!NetworkApplicationManager.IsConnected || !UserContext.IsAuthenticatedOnline)
			{
				return 0;
			}
			return ApplyMessages(MessageService.GetUnreadUnderwriterMessages(username));
		}

		private int ApplyMessages(string messagesXml)
		{
			if (string.IsNullOrEmpty(messagesXml))
			{
				return 0;
			}

			XmlDocument messages = new XmlDocument();
			messages.LoadXml(messagesXml);

			int applied = 0;
			List<string> readMessageIds = new List<string>();
			foreach (XmlElement message in messages.SelectNodes("//MESSAGE"))
			{
				try
				{
					DipDecision decision = new DipDecision(message.SelectSingleNode("Decision"));
					if (Apply(decision))
					{
						applied++;
					}
				}
				catch (DecisionMessageException ex)
				{
					Logging.Log.Error("Unable to read an underwriter decision message", ex);
				}

				string messageId = message.GetAttribute("messageId");
				if (!string.IsNullOrEmpty(messageId))
				{
					readMessageIds.Add(messageId);
				}
			}

			if (readMessageIds.Count > 0)
			{
				StringBuilder readXml = new StringBuilder("<Messages>");
				foreach (string messageId in readMessageIds)
				{
					readXml.AppendFormat("<MessageId>{0}</MessageId>", System.Security.SecurityElement.Escape(messageId));
				}
				readXml.Append("</Messages>");
				MessageService.ReadMessages(readXml.ToString());
			}

			return applied;
		}

		/// <summary>
		/// Writes the decision to the DIP entry (or the buy-to-let property) with its application
		/// number. False when there is no such entry or the result is not one the reference data
		/// knows.
		/// </summary>
		private bool Apply(DipDecision decision)
		{
			XmlNode document = searchIndex.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='DIP' or type='BTLDIP')]", decision.ApplicationNumberAsString));
			XmlNode entry = document;
			if (document == null)
			{
				entry = searchIndex.SelectSingleNode(string.Format("/index/document[type='BTLDIP']/properties/property[caseID='{0}']", decision.ApplicationNumberAsString));
				if (entry == null)
				{
					return false;
				}
				document = entry.ParentNode.ParentNode;
			}

			string storageKey = XmlUtils.GetInnerText(document, "type") + XmlUtils.GetInnerText(document, "formID");

			switch (GetResponseType(decision.Result))
			{
				case "Accepted":
					StorageManager storageManager = new StorageManager();
					CaseManager.HandleDecisionAsAccept(decision, entry, storageKey, (XmlDocument)storageManager.GetData(storageKey));
					break;
				case "Declined":
					CaseManager.HandleDecisionAsDecline(decision, entry);
					break;
				case "Referred":
					CaseManager.HandleDecisionAsReferralForSingleProperty(entry);
					break;
				default:
					Logging.Log.ErrorFormat("Failed to process unrecognised updated decision '{0}'", decision.Result);
					return false;
			}

			CaseManager.InsertOrUpdateXmlElement(document, UnreadDecisionElement, "true");
			return true;
		}

		/// <summary>
		/// "Accepted", "Declined" or "Referred" for a result listed in the reference data
		/// (caseTracking/omigaDecisionResponses), otherwise empty.
		/// </summary>
		public static string GetResponseType(string result)
		{
			XmlNode referenceData = ReferenceDataManager.ReferenceData;
			XmlNode response = referenceData.SelectSingleNode(string.Format("caseTracking/omigaDecisionResponses/responses/response[text()='{0}']", result));
			if (response == null)
			{
				return string.Empty;
			}
			string typeIndex = XmlUtils.GetAttribute(response, "type");
			return XmlUtils.GetInnerText(referenceData, string.Format("caseTracking/omigaDecisionResponses/types/type[@index='{0}']", typeIndex));
		}
	}
}
