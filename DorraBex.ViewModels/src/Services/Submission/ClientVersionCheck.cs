namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Framework.Services;
    using RemoteServices.VersionFilter;
    using DorraBex.Shared.Utilities;
    using Utilities.Logging;

    /// <summary>
    /// Checks that the running client is recent enough for the action: every version filter that
    /// names the action (or names no action) sets a minimum client version.
    /// </summary>
    internal class ClientVersionCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;
        private readonly FilterAction _action;
        private readonly Func<VersionFilterWrapper> _getFilters;

        public ClientVersionCheck(IModalDialogService dialogService, FilterAction action)
            : this(dialogService, action, () => new VersionFilterService().GetFilters())
        {
        }

        public ClientVersionCheck(IModalDialogService dialogService, FilterAction action, Func<VersionFilterWrapper> getFilters)
        {
            _dialogService = dialogService;
            _action = action;
            _getFilters = getFilters;
        }

        public void Handle(FormSubmissionContext context)
        {
            VersionFilterWrapper wrapper;
            try
            {
                wrapper = _getFilters();
            }
            catch (Exception ex)
            {
                // Without the filters the client cannot be shown to be supported.
                Logging.Log.Error("Unable to read the version filters", ex);
                context.BlockSubmission();
                _dialogService.ShowMessageBox("There was a problem contacting DorraBex, please try again later.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var minimumVersion = GetMinimumVersion(wrapper == null ? null : wrapper.filters, _action, SystemOptions.ProductVersion);
            if (minimumVersion == null) return;

            context.BlockSubmission();
            _dialogService.ShowMessageBox(string.Format(VersionFilterService.InvalidFormVersionFormat, minimumVersion), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The highest minimum version among the action's filters that the client does not reach,
        /// or null when it reaches them all. Filters without a readable version are ignored.
        /// </summary>
        internal static string GetMinimumVersion(VersionFilter[] filters, FilterAction action, Version clientVersion)
        {
            Version highest = null;
            string result = null;
            foreach (var filter in filters ?? new VersionFilter[0])
            {
                if (filter == null || (filter.methods != null && filter.methods.Length > 0
                    && !filter.methods.Any(m => string.Equals(m, action.ToString(), StringComparison.OrdinalIgnoreCase))))
                {
                    continue;
                }

                Version minimum;
                if (!Version.TryParse(filter.minimumClientVersion, out minimum) || clientVersion >= minimum)
                {
                    continue;
                }

                if (highest == null || minimum > highest)
                {
                    highest = minimum;
                    result = filter.minimumClientVersion;
                }
            }

            return result;
        }
    }
}
