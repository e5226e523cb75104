/*
 * Sends form, DIP, FAF, case-track and KFI XML to the IFormSubmission service that RemoteServices
 * supplies, one remote call per method. SubmitForm is the only method that checks the reply. It
 * serializes the model to XML, logs it, submits it, strips namespaces from the reply and logs that
 * too. It then passes the reply to CheckAndRaiseErrors, which turns an error reply into a typed
 * exception. The other methods return the service's reply unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.DataModel;
using DorraBex.Utilities.Exceptions;
using DorraBex.Utilities.Logging;

namespace DorraBex.RemoteServices.FormSubmission
{
    /// <summary>
    /// Submits forms and KFI requests to the FormSubmission service.
    /// </summary>
    public class FormSubmissionService
    {
        /// <summary>
        /// Gets the KFI data.
        /// </summary>
        public string GetKfiData(string kfiXml)
        {
            // Each KFI wrapper maps to one numbered service call (here T2, then T3, T4 and T5
            // below) and returns its string reply without any error check.
            return RemoteServices.GetService<IFormSubmission>().SubmitKFIT2(kfiXml);
        }

        /// <summary>
        /// Requests the KFI.
        /// </summary>
        public string RequestKfi(string kfiXml)
        {
            return RemoteServices.GetService<IFormSubmission>().SubmitKFIT3(kfiXml);
        }

        /// <summary>
        /// Finds the KFI.
        /// </summary>
        public string FindKfi(string kfiXml)
        {
            return RemoteServices.GetService<IFormSubmission>().SubmitKFIT4(kfiXml);
        }
        
        /// <summary>
        /// Gets the KFI document.
        /// </summary>
        /// <param name="kfiXml">The kfi XML.</param>
        public string GetKfiDocument(string kfiXml)
        {
            return RemoteServices.GetService<IFormSubmission>().SubmitKFIT5(kfiXml);
        }

        /// <summary>
        /// Submits the DIP.
        /// </summary>
        /// <param name="dipXml">The dip XML.</param>
        public XmlNode SubmitDip(string dipXml)
        {
            return RemoteServices.GetService<IFormSubmission>().SubmitAIP(dipXml);
        }
        /// <summary>
        /// Submits the FAF.
        /// </summary>
        /// <param name="fafXml">The FAF XML.</param>
        public XmlNode SubmitFaf(string fafXml)
        {
            // Uses the same SubmitAIP call as SubmitDip, so the two differ only in the XML the
            // caller passes.
            return RemoteServices.GetService<IFormSubmission>().SubmitAIP(fafXml);
        }

        /// <summary>
        /// Submits the form.
        /// </summary>
        /// <param name="model">The model.</param>
        public XmlNode SubmitForm(ProductTransferDataModel model)
        {
            // The serializer is built from the runtime type, so a subclass of
            // ProductTransferDataModel is written with its own members too.
            var ser = new XmlSerializer(model.GetType());
            var sb = new StringBuilder();

            using (var stringWriter = new StringWriter(sb))
            {
                ser.Serialize(stringWriter, model);
            }

            Logging.Log.Debug(sb);

            XmlNode response = RemoteServices.GetService<IFormSubmission>().SubmitAIP(sb.ToString());

            // CheckAndRaiseErrors queries unprefixed paths such as /error/message, which match
            // only elements that are in no namespace.
            response = response.StripNamespaces();

            Logging.Log.Debug(response.OuterXml);

            // The cast requires the reply to be an XmlDocument; any other node type throws
            // InvalidCastException here.
            CheckAndRaiseErrors((XmlDocument)response);
            return response;
        }

        public XmlNode SubmitCaseTrack(string ctXml)
        {
            return RemoteServices.GetService<IFormSubmission>().SubmitCaseTrack(ctXml);
        }

        /// <summary>
        /// Checks the and raise errors.
        /// </summary>
        /// <param name="xmlResponse">The XML response.</param>
        public static void CheckAndRaiseErrors(XmlDocument xmlResponse)
        {
            // A reply whose first child is not named error, in any letter case, returns without
            // throwing. Otherwise the checks run in order: minimumVersion first, then a server
            // reference, then the message text.
            if (xmlResponse.FirstChild.Name.Equals(
                "error", StringComparison.InvariantCultureIgnoreCase))
            {
                // The path is absolute, so it matches minimumVersion elements directly under the
                // error root.
                XmlNodeList minimumVersionNodes = xmlResponse.SelectNodes("/error/minimumVersion");

                if (minimumVersionNodes != null && minimumVersionNodes.Count > 0)
                {
                    // The text of every minimumVersion node is joined with no separator, so nodes
                    // holding 3.1 and 3.2 produce 3.13.2.
                    StringBuilder minimumVersionText = new StringBuilder();

                    foreach (XmlNode minVersionNode in minimumVersionNodes)
                    {
                        minimumVersionText.Append(minVersionNode.InnerText);
                    }

                    throw new InvalidFormVersionException(string.Format("This form version is no longer supported. Please update your client to {0}, edit the form and re-submit.", minimumVersionText), minimumVersionText.ToString());

                }
                else if (ServerReferenceException.CanCreateFrom(xmlResponse))
                {
                    throw ServerReferenceException.CreateFrom(xmlResponse);
                }
                else
                {

                    // All message nodes are concatenated. If there are none, a
                    // FormProcessingException with empty text is thrown.
                    var messageBuilder = new StringBuilder();
                    var messageNodes = xmlResponse.SelectNodes("/error/message");
                    if (messageNodes != null)
                        foreach (XmlNode node in messageNodes)
                        {
                            messageBuilder.Append(node.InnerText);
                        }
                    // This is a case-sensitive prefix test. For example, WITHDRAWN PRODUCT: X
                    // raises a WithdrawnProductException that wraps a FormProcessingException
                    // carrying the same text.
                    if (messageBuilder.ToString().StartsWith("WITHDRAWN PRODUCT"))
                    {
                        throw new WithdrawnProductException(messageBuilder.ToString(),
                                                            new FormProcessingException(messageBuilder.ToString(), ExceptionSource.MortgageWriter));

                    }
                    throw new FormProcessingException(
                        messageBuilder.ToString(),
                        ExceptionSource.MortgageWriter);

                }

            }
        }
    }
}
