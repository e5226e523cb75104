using DorraBex.Offline.Registration;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Gives the handler of submission replies for a form type; the DefaultFormSubmitter handles
    /// every type.
    /// </summary>
    public static class FormResponseHandlerFactory
    {
        public static IFormResponseHandler GetFormResponseHandler(string formType)
        {
            return new DefaultFormSubmitter(RegistrationManager.RegistrationService);
        }
    }
}
