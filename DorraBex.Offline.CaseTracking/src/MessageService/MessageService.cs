using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;

namespace DorraBex.Offline.CaseTracking.MessageService
{
	/// <summary>
	/// Client of the message web service, which holds the lender's replies (decisions, case track
	/// results, form receipts) until the client reads them. Requests and replies are XML strings.
	/// </summary>
	public class MessageService : ServiceClient, IMessageService
	{
		[GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
		[DebuggerStepThroughAttribute()]
		[DesignerCategoryAttribute("code")]
		[WebServiceBindingAttribute(Name = "MessageServiceSoap", Namespace = "http://ixvelor.co.uk/webservices/raldaro")]
		internal class MessageServiceClientProtocol : SoapHttpServiceClientProtocol
		{
			private AuthHeader authHeaderValueField;
			private SendOrPostCallback PeekMessageOperationCompleted;
			private SendOrPostCallback GetMessagesOperationCompleted;
			private SendOrPostCallback GetUnreadUnderwriterMessagesOperationCompleted;
			private SendOrPostCallback GetUnreadUnderwriterMessageOperationCompleted;
			private SendOrPostCallback ReadMessagesOperationCompleted;
			private SendOrPostCallback GetFormMessageReceiptOperationCompleted;

			public MessageServiceClientProtocol()
			{
				this.Url = "http://localhost/BRITERIOWebServices/MessageService.asmx";
			}

			public AuthHeader AuthHeaderValue
			{
				get { return this.authHeaderValueField; }
				set { this.authHeaderValueField = value; }
			}

			public event PeekMessageCompletedEventHandler PeekMessageCompleted;

			public event GetMessagesCompletedEventHandler GetMessagesCompleted;

			public event GetUnreadUnderwriterMessagesCompletedEventHandler GetUnreadUnderwriterMessagesCompleted;

			public event GetUnreadUnderwriterMessageCompletedEventHandler GetUnreadUnderwriterMessageCompleted;

			public event ReadMessagesCompletedEventHandler ReadMessagesCompleted;

			public event GetFormMessageReceiptCompletedEventHandler GetFormMessageReceiptCompleted;

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/PeekMessage", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string PeekMessage(string applicationID, string queueID)
			{
				object[] results = this.Invoke("PeekMessage", new object[] { applicationID, queueID });
				return ((string)(results[0]));
			}

			public void PeekMessageAsync(string applicationID, string queueID)
			{
				this.PeekMessageAsync(applicationID, queueID, null);
			}

			public void PeekMessageAsync(string applicationID, string queueID, object userState)
			{
				if ((this.PeekMessageOperationCompleted == null))
				{
					this.PeekMessageOperationCompleted = new SendOrPostCallback(this.OnPeekMessageOperationCompleted);
				}
				this.InvokeAsync("PeekMessage", new object[] { applicationID, queueID }, this.PeekMessageOperationCompleted, userState);
			}

			private void OnPeekMessageOperationCompleted(object arg)
			{
				if ((this.PeekMessageCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.PeekMessageCompleted(this, new PeekMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetMessages", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string GetMessages(string xml)
			{
				object[] results = this.Invoke("GetMessages", new object[] { xml });
				return ((string)(results[0]));
			}

			public void GetMessagesAsync(string xml)
			{
				this.GetMessagesAsync(xml, null);
			}

			public void GetMessagesAsync(string xml, object userState)
			{
				if ((this.GetMessagesOperationCompleted == null))
				{
					this.GetMessagesOperationCompleted = new SendOrPostCallback(this.OnGetMessagesOperationCompleted);
				}
				this.InvokeAsync("GetMessages", new object[] { xml }, this.GetMessagesOperationCompleted, userState);
			}

			private void OnGetMessagesOperationCompleted(object arg)
			{
				if ((this.GetMessagesCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.GetMessagesCompleted(this, new GetMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetUnreadUnderwriterMessages", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string GetUnreadUnderwriterMessages(string username)
			{
				object[] results = this.Invoke("GetUnreadUnderwriterMessages", new object[] { username });
				return ((string)(results[0]));
			}

			public void GetUnreadUnderwriterMessagesAsync(string username)
			{
				this.GetUnreadUnderwriterMessagesAsync(username, null);
			}

			public void GetUnreadUnderwriterMessagesAsync(string username, object userState)
			{
				if ((this.GetUnreadUnderwriterMessagesOperationCompleted == null))
				{
					this.GetUnreadUnderwriterMessagesOperationCompleted = new SendOrPostCallback(this.OnGetUnreadUnderwriterMessagesOperationCompleted);
				}
				this.InvokeAsync("GetUnreadUnderwriterMessages", new object[] { username }, this.GetUnreadUnderwriterMessagesOperationCompleted, userState);
			}

			private void OnGetUnreadUnderwriterMessagesOperationCompleted(object arg)
			{
				if ((this.GetUnreadUnderwriterMessagesCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.GetUnreadUnderwriterMessagesCompleted(this, new GetUnreadUnderwriterMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetUnreadUnderwriterMessage", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string GetUnreadUnderwriterMessage(string applicationId)
			{
				object[] results = this.Invoke("GetUnreadUnderwriterMessage", new object[] { applicationId });
				return ((string)(results[0]));
			}

			public void GetUnreadUnderwriterMessageAsync(string applicationId)
			{
				this.GetUnreadUnderwriterMessageAsync(applicationId, null);
			}

			public void GetUnreadUnderwriterMessageAsync(string applicationId, object userState)
			{
				if ((this.GetUnreadUnderwriterMessageOperationCompleted == null))
				{
					this.GetUnreadUnderwriterMessageOperationCompleted = new SendOrPostCallback(this.OnGetUnreadUnderwriterMessageOperationCompleted);
				}
				this.InvokeAsync("GetUnreadUnderwriterMessage", new object[] { applicationId }, this.GetUnreadUnderwriterMessageOperationCompleted, userState);
			}

			private void OnGetUnreadUnderwriterMessageOperationCompleted(object arg)
			{
				if ((this.GetUnreadUnderwriterMessageCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.GetUnreadUnderwriterMessageCompleted(this, new GetUnreadUnderwriterMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/ReadMessages", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string ReadMessages(string xml)
			{
				object[] results = this.Invoke("ReadMessages", new object[] { xml });
				return ((string)(results[0]));
			}

			public void ReadMessagesAsync(string xml)
			{
				this.ReadMessagesAsync(xml, null);
			}

			public void ReadMessagesAsync(string xml, object userState)
			{
				if ((this.ReadMessagesOperationCompleted == null))
				{
					this.ReadMessagesOperationCompleted = new SendOrPostCallback(this.OnReadMessagesOperationCompleted);
				}
				this.InvokeAsync("ReadMessages", new object[] { xml }, this.ReadMessagesOperationCompleted, userState);
			}

			private void OnReadMessagesOperationCompleted(object arg)
			{
				if ((this.ReadMessagesCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.ReadMessagesCompleted(this, new ReadMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			[SoapHeaderAttribute("AuthHeaderValue")]
			[SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetFormMessageReceipt", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
			public string GetFormMessageReceipt(string messageId)
			{
				object[] results = this.Invoke("GetFormMessageReceipt", new object[] { messageId });
				return ((string)(results[0]));
			}

			public void GetFormMessageReceiptAsync(string messageId)
			{
				this.GetFormMessageReceiptAsync(messageId, null);
			}

			public void GetFormMessageReceiptAsync(string messageId, object userState)
			{
				if ((this.GetFormMessageReceiptOperationCompleted == null))
				{
					this.GetFormMessageReceiptOperationCompleted = new SendOrPostCallback(this.OnGetFormMessageReceiptOperationCompleted);
				}
				this.InvokeAsync("GetFormMessageReceipt", new object[] { messageId }, this.GetFormMessageReceiptOperationCompleted, userState);
			}

			private void OnGetFormMessageReceiptOperationCompleted(object arg)
			{
				if ((this.GetFormMessageReceiptCompleted != null))
				{
					InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
					this.GetFormMessageReceiptCompleted(this, new GetFormMessageReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			public new void CancelAsync(object userState)
			{
				base.CancelAsync(userState);
			}
		}

		protected override IClientProtocol CreateClientProtocol()
		{
			return new MessageServiceClientProtocol();
		}

		string IMessageService.PeekMessage(string applicationID, string queueID)
		{
			object[] results = Invoke("PeekMessage", new object[] { applicationID, queueID });
			return (string)results[0];
		}

		string IMessageService.GetMessages(string xml)
		{
			object[] results = Invoke("GetMessages", new object[] { xml });
			return (string)results[0];
		}

		string IMessageService.GetUnreadUnderwriterMessages(string username)
		{
			object[] results = Invoke("GetUnreadUnderwriterMessages", new object[] { username });
			return (string)results[0];
		}

		string IMessageService.GetUnreadUnderwriterMessage(string applicationId)
		{
			object[] results = Invoke("GetUnreadUnderwriterMessage", new object[] { applicationId });
			return (string)results[0];
		}

		string IMessageService.ReadMessages(string xml)
		{
			object[] results = Invoke("ReadMessages", new object[] { xml });
			return (string)results[0];
		}

		string IMessageService.GetFormMessageReceipt(string messageId)
		{
			object[] results = Invoke("GetFormMessageReceipt", new object[] { messageId });
			return (string)results[0];
		}
	}
}
