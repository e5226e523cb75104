namespace DorraBex.RemoteServices.VersionFilter
{
    /// <summary>
    /// Exposes the communication method getFilters.
    /// Purpose: Get the latest version filters from the remote service.
    /// </summary>
    public class VersionFilterService
    {
        #region Properties

        // Filter exception message
        public const string InvalidFormVersionFormat = "This form version is no longer supported. Please update your client to {0}, edit the form and re-submit.";

        #endregion
        #region web methods
		
        /// <summary>
        /// Method call to get the latest filters
        /// Gets the actual proxy class and invokes the web method.
        /// </summary>
        public VersionFilterWrapper GetFilters()
        {
            // A fresh proxy, or the registered mock, is resolved on every call, so the endpoint
            // and timeout used are those registered when the call is made.
            return RemoteServices.GetService<IFiltersService>().getFilters();
        }

        #endregion
    }
}
