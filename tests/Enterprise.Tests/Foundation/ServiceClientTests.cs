/*
 * Checks how the service client turns failures of its protocol into exceptions. It uses a protocol
 * stub that throws a chosen exception on every synchronous call and counts those calls. It also
 * checks the call context's own limit on reported failures.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;
using Xunit;

namespace Enterprise.Tests.Foundation
{
    public class ServiceClientTests
    {
        /// <summary>
        /// Only Invoke is usable. The asynchronous pair throws NotSupportedException, so these
        /// tests exercise the synchronous path alone.
        /// </summary>
        private class FailingProtocol : IClientProtocol
        {
            public Exception Failure;
            public int Calls;
            public object[] Invoke(CallContext callContext, object[] parameters) { Calls++; throw Failure; }
            public IAsyncResult BeginInvoke(CallContext callContext, object[] parameters, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
            public object[] EndInvoke(IAsyncResult asyncResult) { throw new NotSupportedException(); }
            public CallContext CreateCallContext(object serviceClient, string methodName) { return new SoapCallContext(serviceClient, this, methodName); }
        }

        private class Client : ServiceClient
        {
            public readonly FailingProtocol Protocol = new FailingProtocol();
            /// <summary>
            /// Gives the client the stub, so each Invoke goes to it.
            /// </summary>
            protected override IClientProtocol CreateClientProtocol() { return Protocol; }
            public object[] Call() { return Invoke("Op", new object[0]); }
        }

        [Fact]
        public void NetworkFailureIsReportedAsClientProtocolExceptionWithoutRetry()
        {
            var client = new Client();
            client.Protocol.Failure = new WebException("down");

            var ex = Assert.ThrowsAny<Exception>(() => client.Call());

            // The exception type is matched by its name instead of a type reference.
            Assert.Equal("ClientProtocolException", ex.GetType().Name);
            Assert.IsType<WebException>(ex.InnerException);
            // A single call shows the client does not retry a network failure, although the call
            // context alone would allow retries.
            Assert.Equal(1, client.Protocol.Calls);
        }

        [Fact]
        public void FaultNamingAMinimumVersionBecomesInvalidVersionException()
        {
            var doc = new XmlDocument();
            XmlElement detail = doc.CreateElement("detail");
            detail.InnerXml = "<minimumVersion>9.1</minimumVersion>";
            var client = new Client();
            // The fault detail holds a minimumVersion element, and the client is expected to read
            // it and put that version into the exception's message.
            client.Protocol.Failure = new SoapException("old", SoapException.ClientFaultCode, "", detail);

            var ex = Assert.Throws<InvalidVersionException>(() => client.Call());

            Assert.Contains("9.1", ex.Message);
        }

        [Fact]
        public void CallContextGivesUpAfterItsFailureLimit()
        {
            var context = new CallContext(new object(), new FailingProtocol(), "Op");
            int retries = 0;
            while (context.Failure(new WebException("x"))) retries++;

            // Failure returns true while another attempt is allowed. Thirty-one trues and then a
            // false mean the 32nd reported failure ends the call; the context is then complete and
            // refuses further reports.
            Assert.Equal(31, retries);
            Assert.True(context.IsComplete);
            Assert.Throws<InvalidOperationException>(() => context.Failure(new WebException("y")));
        }
    }
}
