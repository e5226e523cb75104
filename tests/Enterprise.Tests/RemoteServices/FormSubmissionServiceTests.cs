/*
 * Checks how FormSubmissionService.CheckAndRaiseErrors turns an error reply's elements into typed
 * exceptions, and how the illustration submission's status check reports a reply with a failed
 * transaction status.
 */
using System;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.RemoteServices.FormSubmission;
using DorraBex.Utilities.Exceptions;
using DorraBex.ViewModels.Services;
using Xunit;

namespace Enterprise.Tests.RemoteServices
{
    public class FormSubmissionServiceTests
    {
        private static XmlDocument Doc(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Fact]
        public void CheckAndRaiseErrors_ServerReferenceComesBeforeTheMessage()
        {
            // The reference takes precedence over the message: a withdrawn-product message still
            // yields ServerReferenceException when a reference is present.
            var ex = Assert.Throws<ServerReferenceException>(() => FormSubmissionService.CheckAndRaiseErrors(
                Doc("<error><reference>R-77</reference><message>WITHDRAWN PRODUCT</message></error>")));

            Assert.Equal("R-77", ex.Reference);
        }

        [Fact]
        public void CheckAndRaiseErrors_JoinsTheMessagesAndSinglesOutWithdrawnProducts()
        {
            // The message elements are joined with no separator, so their own spacing carries
            // through: 'WITHDRAWN PRODUCT' plus ' 04DA' gives 'WITHDRAWN PRODUCT 04DA', and 'Bad '
            // plus 'income' gives 'Bad income'.
            var withdrawn = Assert.Throws<WithdrawnProductException>(() => FormSubmissionService.CheckAndRaiseErrors(
                Doc("<error><message>WITHDRAWN PRODUCT</message><message> 04DA</message></error>")));
            Assert.Equal("WITHDRAWN PRODUCT 04DA", withdrawn.Message);
            // The withdrawn case wraps the general FormProcessingException rather than replacing
            // it.
            Assert.IsType<FormProcessingException>(withdrawn.InnerException);

            var other = Assert.Throws<FormProcessingException>(() => FormSubmissionService.CheckAndRaiseErrors(
                Doc("<error><message>Bad </message><message>income</message></error>")));
            Assert.Equal("Bad income", other.Message);
        }

        [Fact]
        public void CheckAndRaiseErrors_RaisesTheMinimumVersionTheLenderNames()
        {
            // A minimumVersion element overrides the message, and its text is carried on the
            // exception.
            var ex = Assert.Throws<InvalidFormVersionException>(() => FormSubmissionService.CheckAndRaiseErrors(
                Doc("<error><minimumVersion>2.0.0.0</minimumVersion><message>Client too old</message></error>")));

            Assert.Equal("2.0.0.0", ex.MinimumVersion);
        }

        [Fact]
        public void AnIllustrationReplyWithAFailedStatus_IsReportedAsAnError()
        {
            var assembly = typeof(ServiceHelper).Assembly;
            // Both submission types are looked up by name in the view-models assembly and created
            // with Activator, and the context is built around a product transfer model.
            var context = Activator.CreateInstance(assembly.GetType("DorraBex.ViewModels.Services.Submission.FormSubmissionContext"), new ProductTransferDataModel());
            var response = new ServiceHelper.ServiceResponse<XmlNode> { Result = Doc("<reply><KFIOutput><transactionStatus>0012</transactionStatus><transactionData /></KFIOutput></reply>") };
            context.GetType().GetProperty("SubmissionResponse").SetValue(context, response);
            var check = Activator.CreateInstance(assembly.GetType("DorraBex.ViewModels.Services.Submission.KfiTransactionStatusCheck"));

            // Handle returns normally, and the failure is recorded on the response's Exception
            // instead of being thrown.
            check.GetType().GetMethod("Handle").Invoke(check, new[] { context });

            Assert.IsType<FormProcessingException>(response.Exception);
        }
    }
}
