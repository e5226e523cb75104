/*
 * Contract for string-based message service calls: peeking, fetching and reading messages, unread
 * underwriter messages and form message receipts.
 */
namespace DorraBex.Offline.CaseTracking.MessageService
{
	public interface IMessageService
	{
		string PeekMessage(string applicationID, string queueID);
		string GetMessages(string xml);
		string GetUnreadUnderwriterMessages(string username);
		string GetUnreadUnderwriterMessage(string applicationId);
		string ReadMessages(string xml);
		string GetFormMessageReceipt(string messageId);
	}
}
