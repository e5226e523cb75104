using DorraBex.Offline.Registration;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Gives the submitter for a form type; every type is sent by the DefaultFormSubmitter.
    /// </summary>
    public static class FormSubmitterFactory
    {
        public static IFormSubmitter GetFormSubmitter(string formType)
        {
            return new DefaultFormSubmitter(RegistrationManager.RegistrationService);
        }
    }
}
