using System;
using DorraBex.RemoteServices.VersionFilter;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.CaseTracking.FormServices;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Checks the running client against the server's version filters before it submits forms or
    /// case tracks: a filter applies to an action when its methods list the action (or list
    /// nothing), and the client must be at least the filter's minimum client version.
    /// </summary>
    public static class SupportedVersion
    {
        /// <summary>
        /// Checks for form submission.
        /// </summary>
        public static void Check()
        {
            Check(FilterAction.Submission);
        }

        /// <exception cref="DorraBex.Utilities.Exceptions.InvalidFormVersionException">The client is older than a filter allows.</exception>
        public static void Check(FilterAction action)
        {
            VersionFilterWrapper wrapper = new VersionFilterService().GetFilters();
            string minimumVersion = GetMinimumVersion(wrapper == null ? null : wrapper.filters, action, SystemOptions.ProductVersion);
            if (minimumVersion == null)
            {
                return;
            }

            throw action == FilterAction.CaseTrack
                ? ExceptionBuilder.InvalidCaseTrackVersionException(minimumVersion)
                : ExceptionBuilder.InvalidFormVersionException(minimumVersion);
        }

        /// <summary>
        /// The highest minimum version among the filters for the action that the client version
        /// does not reach, or null when it reaches them all. Filters without a readable minimum
        /// version are ignored.
        /// </summary>
        public static string GetMinimumVersion(VersionFilter[] filters, FilterAction action, Version clientVersion)
        {
            Version highest = null;
            string result = null;
            if (filters == null)
            {
                return null;
            }

            foreach (VersionFilter filter in filters)
            {
                if (filter == null || !AppliesTo(filter, action))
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

        private static bool AppliesTo(VersionFilter filter, FilterAction action)
        {
            if (filter.methods == null || filter.methods.Length == 0)
            {
                return true;
            }
            foreach (string method in filter.methods)
            {
                if (string.Equals(method, action.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
