using System.Collections.Generic;
using System.Xml;
using DorraBex.Registration.Core;
using DorraBex.RemoteServices.FormSubmission;
using DorraBex.Utilities.Exceptions;

namespace DorraBex.Offline.CaseTracking.CaseTracking
{
    /// <summary>
    /// Provides the communication services for underwriting between an IFA Laptop and the back end systems.
    /// </summary>
    public class CasetrackService : ICasetrackService
    {
        /// <summary>
        /// Sends a request to the back end service to check the cases with the underwriting system.
        /// </summary>
        /// <param name="cases">A list of cases to request casetrack for</param>
        public void RequestCasetrack(IEnumerable<ICaseSummary> cases)
        {
            // Only null is rejected. An empty sequence still sends a request with no cases.
            if (cases == null)
            {
                throw new System.ArgumentException("A list of cases must be supplied");
            }

            CasetrackApplicationsRequest request = new CasetrackApplicationsRequest(new XmlTemplate("CasetrackApplicationsTemplate.xml"));

            // cases is enumerated twice, here and after the response, so a lazily built sequence
            // must yield the same items both times.
            foreach (ICaseSummary caseSummary in cases)
            {
                request.AddCase(caseSummary);
            }

            XmlNode response = FormSubmissionService.SubmitCaseTrack(request.ToString());

            // Cases are registered with MessageReader only after this returns, so an error
            // response leaves nothing registered.
            PerformErrorHandling(response);

            foreach (ICaseSummary caseSummary in cases)
            {
                MessageReader.Instance.Add(caseSummary.ApplicationReference, MessageRequestTypes.CaseTrack);
            }
        }

        /// <summary>
        /// Sends a request to the back end service to check all cases for the selected route with underwriting system
        /// </summary>
        /// <param name="route">The route to request casetrack for</param>
        public void RequestCasetrack(Route route)
        {
            if (route == null)
            {
                throw new System.ArgumentException("A route must be supplied");
            }

            CasetrackRouteRequest request = new CasetrackRouteRequest(new XmlTemplate("CasetrackRouteTemplate.xml"));
            request.Route = route;

            XmlNode response = FormSubmissionService.SubmitCaseTrack(request.ToString());

            PerformErrorHandling(response);

            // The route ID is the key here, with the route name passed alongside it.
            MessageReader.Instance.Add(route.ID.ToString(), MessageRequestTypes.CaseTrack, route.Name);
        }

        /// <summary>
        /// Only a root element named "error", in any letter case, counts as a failure. Any other
        /// response is accepted without further checks.
        /// </summary>
        private static void PerformErrorHandling(XmlNode response)
        {
            if ("error".Equals(response.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                RaiseCasetrackError(response);
            }
        }

        private static void RaiseCasetrackError(XmlNode response)
        {
            // A minimumVersion child means the back end rejects this client. It is raised as
            // InvalidFormVersionException with the required version. Any other error throws a
            // plain Exception carrying the raw XML.
            if (response.SelectSingleNode("minimumVersion") != null)
            {
                throw new InvalidFormVersionException(
                    "Request Failed. \n\n This client version is no longer supported. Please update your client to {0}.",
                    response.SelectSingleNode("minimumVersion").InnerText);

            }
            throw new System.Exception(response.OuterXml);
        }

        /// <summary>
        /// Each access creates a new FormSubmissionService.
        /// </summary>
        private static FormSubmissionService FormSubmissionService
        {
            get { return new FormSubmissionService(); }
        }


        /// <summary>
        /// Returns a new instance on every call, so no state is shared between callers.
        /// </summary>
        public static ICasetrackService Instance
        {
            get { return new CasetrackService(); }
        }
    }
}
