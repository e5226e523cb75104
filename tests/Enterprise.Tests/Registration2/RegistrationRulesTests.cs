/*
 * Checks how ClientRegistration and RegistrationService handle the registration web service's
 * replies, with a fake service registered in its place. The constructor registers the fake by
 * type, so each test sets the fake's static reply fields, makes the call, then reads back what the
 * fake recorded as sent.
 */
using System;
using System.Threading;
using System.Xml;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Registration.RegistrationWebService;
using DorraBex.Registration.Core;
using DorraBex.Security.Principal;
using Xunit;

namespace Enterprise.Tests.Registration2
{
    /// <summary>
    /// Stands for the registration web service; answers what the test sets and records the request.
    /// </summary>
    public class FakeRegistrationWebService : IRegistrationWebService
    {
        /// <summary>
        /// These are static because the service configuration creates the fake from its type and
        /// the test never holds that instance, so the values persist between tests until a test
        /// overwrites them.
        /// </summary>
        public static string SystemParametersReply;
        public static string LastDownloadedSent;
        public static bool RemoveAdminReply;
        public static string RemovedAdminSent;

        public string GetSystemParameters(string lastDownloaded)
        {
            LastDownloadedSent = lastDownloaded;
            return SystemParametersReply;
        }

        public bool RemoveExistingAdminFromUser(string userName, string adminUserName)
        {
            // Only the second argument is recorded, and the dissociation test expects the username
            // it passed to arrive here.
            RemovedAdminSent = adminUserName;
            return RemoveAdminReply;
        }
    }

    public class RegistrationRulesTests
    {
        public RegistrationRulesTests()
        {
            ServiceIdentifier id = new ServiceIdentifier(string.Empty, typeof(IRegistrationWebService));
            // Removing the service first keeps a single registration, since xUnit builds a new
            // instance of this class, and so runs this constructor, for every test.
            ServiceConfiguration.RemoveService(id);
            ServiceConfiguration.AddService(id, typeof(FakeRegistrationWebService));
            Thread.CurrentPrincipal = new NrPrincipal();
        }

        [Fact]
        public void DownloadSystemParams_NeverDownloaded_AsksForAllAndReturnsTheParameters()
        {
            FakeRegistrationWebService.SystemParametersReply = "<system_parameters><Count>2</Count></system_parameters>";

            XmlDocument doc = new ClientRegistration().DownloadSystemParams(null);

            // A null last-download time is sent as this fixed timestamp, which asks the service
            // for every parameter.
            Assert.Equal("01012001 00:00:00", FakeRegistrationWebService.LastDownloadedSent);
            Assert.Equal("system_parameters", doc.DocumentElement.Name);
        }

        [Theory]
        [InlineData("<system_parameters><Count>0</Count></system_parameters>")]
        [InlineData("Error: the database is unavailable")]
        public void DownloadSystemParams_EmptyOrErrorReply_Throws(string reply)
        {
            FakeRegistrationWebService.SystemParametersReply = reply;

            // A zero count and an error text both fail in the same way, yet the given timestamp is
            // still sent unchanged, so the request is made before the reply is refused.
            Assert.Throws<System.Runtime.Remoting.ServerException>(
                () => new ClientRegistration().DownloadSystemParams("01012020 10:00:00"));
            Assert.Equal("01012020 10:00:00", FakeRegistrationWebService.LastDownloadedSent);
        }

        [Fact]
        public void DissociateUser_ServerRefuses_ThrowsDbOperationFailed()
        {
            FakeRegistrationWebService.RemoveAdminReply = false;

            RegistrationException ex = Assert.Throws<RegistrationException>(
                () => new RegistrationService().DissociateUser("subordinate1"));

            // A false reply from the service surfaces as this result on the exception, not as a
            // return value.
            Assert.Equal(RegistrationResult.DBOperationFailed, ex.Result);
            Assert.Equal("subordinate1", FakeRegistrationWebService.RemovedAdminSent);
        }
    }
}
