namespace DorraBex.SecureMessaging.MessageBrokerService
{
    public class MessageBrokerService : global::com.ixveLor.ServiceModel.ServiceClient, IMessageBrokerService
    {
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol()
        {
            return new MessageBrokerServiceClientProtocol();
        }

        void IMessageBrokerService.send(Message message)
        {
            this.Invoke("send", new object[] {
                        message});
        }

        MessageCollection IMessageBrokerService.receiveMessageHeaders(MessageCollection request)
        {
            object[] results = this.Invoke("receiveMessageHeaders", new object[] {
                        request});
            return ((MessageCollection)(results[0]));
        }

        MessageCollection IMessageBrokerService.receiveMessages(MessageCollection request)
        {
            object[] results = this.Invoke("receiveMessages", new object[] {
                        request});
            return ((MessageCollection)(results[0]));
        }

        void IMessageBrokerService.acknowledgeMessage(string messageId)
        {
            this.Invoke("acknowledgeMessage", new object[] {
                        messageId});
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name = "MessageBrokerSoapBinding", Namespace = "http://messagebroker.webservice.raldaro.ixvelor.com")]
        internal class MessageBrokerServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol
        {
            private System.Threading.SendOrPostCallback sendOperationCompleted;

            private System.Threading.SendOrPostCallback receiveMessageHeadersOperationCompleted;

            private System.Threading.SendOrPostCallback receiveMessagesOperationCompleted;

            private System.Threading.SendOrPostCallback acknowledgeMessageOperationCompleted;

            public MessageBrokerServiceClientProtocol()
            {
                this.Url = "http://messagebroker.example:7001/SecureWeb/services/MessageBroker";
            }

            public event sendCompletedEventHandler sendCompleted;

            public event receiveMessageHeadersCompletedEventHandler receiveMessageHeadersCompleted;

            public event receiveMessagesCompletedEventHandler receiveMessagesCompleted;

            public event acknowledgeMessageCompletedEventHandler acknowledgeMessageCompleted;

            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public void send(Message message)
            {
                this.Invoke("send", new object[] {
                        message});
            }

            public void sendAsync(Message message)
            {
                this.sendAsync(message, null);
            }

            public void sendAsync(Message message, object userState)
            {
                if ((this.sendOperationCompleted == null))
                {
                    this.sendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendOperationCompleted);
                }
                this.InvokeAsync("send", new object[] {
                        message}, this.sendOperationCompleted, userState);
            }

            private void OnsendOperationCompleted(object arg)
            {
                if ((this.sendCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.sendCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [return: System.Xml.Serialization.XmlElementAttribute("receiveMessageHeadersReturn")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public MessageCollection receiveMessageHeaders(MessageCollection request)
            {
                object[] results = this.Invoke("receiveMessageHeaders", new object[] {
                        request});
                return ((MessageCollection)(results[0]));
            }

            public void receiveMessageHeadersAsync(MessageCollection request)
            {
                this.receiveMessageHeadersAsync(request, null);
            }

            public void receiveMessageHeadersAsync(MessageCollection request, object userState)
            {
                if ((this.receiveMessageHeadersOperationCompleted == null))
                {
                    this.receiveMessageHeadersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreceiveMessageHeadersOperationCompleted);
                }
                this.InvokeAsync("receiveMessageHeaders", new object[] {
                        request}, this.receiveMessageHeadersOperationCompleted, userState);
            }

            private void OnreceiveMessageHeadersOperationCompleted(object arg)
            {
                if ((this.receiveMessageHeadersCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.receiveMessageHeadersCompleted(this, new receiveMessageHeadersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [return: System.Xml.Serialization.XmlElementAttribute("receiveMessagesReturn")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public MessageCollection receiveMessages(MessageCollection request)
            {
                object[] results = this.Invoke("receiveMessages", new object[] {
                        request});
                return ((MessageCollection)(results[0]));
            }

            public void receiveMessagesAsync(MessageCollection request)
            {
                this.receiveMessagesAsync(request, null);
            }

            public void receiveMessagesAsync(MessageCollection request, object userState)
            {
                if ((this.receiveMessagesOperationCompleted == null))
                {
                    this.receiveMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreceiveMessagesOperationCompleted);
                }
                this.InvokeAsync("receiveMessages", new object[] {
                        request}, this.receiveMessagesOperationCompleted, userState);
            }

            private void OnreceiveMessagesOperationCompleted(object arg)
            {
                if ((this.receiveMessagesCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.receiveMessagesCompleted(this, new receiveMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://messagebroker.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public void acknowledgeMessage(string messageId)
            {
                this.Invoke("acknowledgeMessage", new object[] {
                        messageId});
            }

            public void acknowledgeMessageAsync(string messageId)
            {
                this.acknowledgeMessageAsync(messageId, null);
            }

            public void acknowledgeMessageAsync(string messageId, object userState)
            {
                if ((this.acknowledgeMessageOperationCompleted == null))
                {
                    this.acknowledgeMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnacknowledgeMessageOperationCompleted);
                }
                this.InvokeAsync("acknowledgeMessage", new object[] {
                        messageId}, this.acknowledgeMessageOperationCompleted, userState);
            }

            private void OnacknowledgeMessageOperationCompleted(object arg)
            {
                if ((this.acknowledgeMessageCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.acknowledgeMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            public new void CancelAsync(object userState)
            {
                base.CancelAsync(userState);
            }
        }
    }
}
