/*
 * Sends password and personal-info changes to the user web service, creating a new service client
 * for every call through ServiceClientFactory. A SoapException from a call passes through
 * TranslateSoapException, so every fault ends up as a local exception. Personal-info items are
 * copied into the service's own type before they are sent.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Security.Principal;
using DorraBex.Security.Policy;
using DorraBex.Utilities;
using com.ixveLor.ServiceModel;
using DorraBex.Security.Configuration;
using System.Collections.Generic;
using DorraBex.Security.Credentials;
using DorraBex.Registration.Core.WsUserService;

namespace DorraBex.Security.Authentication
{
    public class UserService
    {
        /// <summary>
        /// Either throws or returns an exception, and callers throw what is returned. A fault that
        /// cannot be deserialized throws a generic server exception; a policy fault throws
        /// PolicyCheckException with the server's message; any other fault returns an exception
        /// built from the fault's reference.
        /// </summary>
        public Exception TranslateSoapException(SoapException e)
        {
            // NOTE: all small case literals need to be the same as the String identifiers used in the 
            // corrosponding Exceptions when the server generated SOAP faults
            ServerFault serverFault = ServerFault.Deserialize(e, "http://user.webservice.raldaro.ixvelor.com");
            if (serverFault == null)
            {
                throw ServerExceptionFactory.CreateServerException();
            }

            string source = serverFault.Source;
            String reference = serverFault.Reference;
            // This is an exact, case-sensitive match on the fault source name.
            if (source == "PolicyCheckException")
                throw new PolicyCheckException(serverFault.Message);
            return ServerExceptionFactory.CreateServerException(reference);
        }

        public void ChangePassword(string password)
        {
            if (password == null)
                throw new ArgumentNullException("password");

            IWsUserService userService = (IWsUserService)ServiceClientFactory.Factory.CreateServiceClient(
                string.Empty, typeof(IWsUserService));

            try
            {
                // Only SoapException is translated; any other exception from the call reaches the
                // caller unchanged.
                userService.changePassword(password);
            }
            catch (SoapException e)
            {
                throw TranslateSoapException(e);
            }
        }

        public void ChangePasswordAndPersonalInfo(string password, PersonalInfo[] personalInfo)
        {
            if (password == null)
                throw new ArgumentNullException("password");

            if (personalInfo == null)
                throw new ArgumentNullException("personalInfo");

            IWsUserService userService = (IWsUserService)ServiceClientFactory.Factory.CreateServiceClient(
                string.Empty, typeof(IWsUserService));

            try
            {
                userService.changePasswordAndPersonalInfo(password, PersonalInfoToWsPersonalInfo(personalInfo));
            }
            catch (SoapException e)
            {
                throw TranslateSoapException(e);
            }
        }

        /// <summary>
        /// Copies the question and answer of each item in order, so an empty input gives an empty
        /// array; a null element throws when its Question is read.
        /// </summary>
        private WsPersonalInfo[] PersonalInfoToWsPersonalInfo(PersonalInfo[] personalInfoItems)
        {
            List<WsPersonalInfo> wsPersonalInfoList = new List<WsPersonalInfo>();

            foreach(PersonalInfo pi in personalInfoItems)
            {
                WsPersonalInfo wspi = new WsPersonalInfo();
                wspi.question = pi.Question;
                wspi.answer = pi.Answer;
                wsPersonalInfoList.Add(wspi);
            }

            return wsPersonalInfoList.ToArray();
        }
    }
}
