using System;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Security;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    public partial class DefaultFormSubmitter
    {
        /// <summary>
        /// Refuses a submission that cannot be made: no form, a form missing from storage or from
        /// the search index, no internet connection, a user not signed in online, or one the
        /// registration service does not know.
        /// </summary>
        private void ValidateSubmissionInputs(FormInfo formInfo, XmlDocument formDoc)
        {
            if (formInfo == null)
                throw new ArgumentNullException("formInfo");

            if (formDoc == null)
                throw ExceptionBuilder.FormNotFoundException(formInfo);

            if (!NetworkApplicationManager.IsConnected)
                throw ExceptionBuilder.InternetUnavailableException();

            if (!UserContext.IsAuthenticatedOnline)
                throw ExceptionBuilder.AuthenticatedOfflineException();

            if (registrationService == null || registrationService.GetUserInformation() == null)
                throw ExceptionBuilder.UserNotAuthorisedException();

            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                if (readLock.Data.SelectSingleNode(string.Format("/index/document[formID='{0}']", formInfo.FormId)) == null)
                    throw ExceptionBuilder.SearchNodeNotFoundException(formInfo);
            }
        }
    }
}
