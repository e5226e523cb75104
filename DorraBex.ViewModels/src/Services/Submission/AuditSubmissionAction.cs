namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using DataModel;
    using Offline.Auditing;
    using Offline.Registration;
    using Utilities.Logging;

    /// <summary>
    /// Records the outcome of sending a form in the audit log, against its application number.
    /// </summary>
    internal class AuditSubmissionAction : IFormSubmissionHandler
    {
        private const string AuditEventTypes = "AuditEventTypes";
        private const string AuditEventLocations = "AuditEventLocations";
        private const string AuditEventOwners = "AuditEventOwners";
        private const string AuditEventTargets = "AuditEventTargets";
        private const string AuditEventStatus = "AuditEventStatus";

        private readonly string _target;

        /// <param name="target">The audit target of the form, e.g. "KFI".</param>
        /// <param name="registrationService">Not consulted: the entry is written for the signed-in
        /// user.</param>
        public AuditSubmissionAction(string target, IRegistrationService registrationService)
        {
            _target = target;
        }

        public void Handle(FormSubmissionContext context)
        {
            var exposeMetadata = context.FormModel as IExposeMetadata;
            var applicationNumber = exposeMetadata == null ? null : exposeMetadata.Metadata.ApplicationNumber;
            var failed = context.SubmissionResponse == null || context.SubmissionResponse.HasException;

            try
            {
                var user = UserManager.ObsoleteCurrentUser;
                var auditEvent = new AuditEvent(user.RALDAROUserID,
                    AuditEnumBuilder.GetEnumValue("Upload", AuditEventTypes),
                    AuditEnumBuilder.GetEnumValue("IntermediaryClient", AuditEventLocations),
                    AuditEnumBuilder.GetEnumValue(user.usrRole.ToString(), AuditEventOwners),
                    AuditEnumBuilder.GetEnumValue(_target, AuditEventTargets),
                    AuditEnumBuilder.GetEnumValue(failed ? "Failed" : "Submitted", AuditEventStatus),
                    failed,
                    applicationNumber,
                    failed ? "Form submission failed" : "Form submitted");
                AuditWriter.WriteEntry(auditEvent);
            }
            catch (Exception ex)
            {
                // A failure to audit does not undo or stop the submission.
                Logging.Log.Error("Unable to audit the submission of " + _target + " " + applicationNumber, ex);
            }
        }
    }
}
