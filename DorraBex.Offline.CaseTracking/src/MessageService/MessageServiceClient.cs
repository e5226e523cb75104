using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using DorraBex.Security;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Auditing;
using DorraBex.Offline;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking.ResponseEntities;

namespace DorraBex.Offline.CaseTracking.MessageService
{
	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void ReadMessagesCompletedEventHandler(object sender, ReadMessagesCompletedEventArgs e);

	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void GetMessagesCompletedEventHandler(object sender, GetMessagesCompletedEventArgs e);

	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void PeekMessageCompletedEventHandler(object sender, PeekMessageCompletedEventArgs e);

	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void GetUnreadUnderwriterMessagesCompletedEventHandler(object sender, GetUnreadUnderwriterMessagesCompletedEventArgs e);

	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void GetUnreadUnderwriterMessageCompletedEventHandler(object sender, GetUnreadUnderwriterMessageCompletedEventArgs e);

	///<remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
	public delegate void GetFormMessageReceiptCompletedEventHandler(object sender, GetFormMessageReceiptCompletedEventArgs e);
}
