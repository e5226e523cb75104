using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Offline.Registration;
using DorraBex.Registration.Core;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// The intermediary and route of a form, chosen from those of the registered user: the user
    /// (when an intermediary) and the superiors who have at least one route with the required
    /// permission level, and that intermediary's routes with it.
    /// </summary>
    public class IntermediaryRoutesViewModel : ViewModelBase
    {
        private readonly FormMetadata _metadata;
        private readonly FsaPermissionLevel _requiredFsaPermissionLevel;
        private readonly AdministratorInfo _user;

        public IntermediaryRoutesViewModel(FormMetadata metadata, FsaPermissionLevel requiredFsaPermissionLevel)
            : base(metadata)
        {
            _metadata = metadata;
            _requiredFsaPermissionLevel = requiredFsaPermissionLevel;
            _user = RegistrationManager.RegistrationService == null ? null : RegistrationManager.RegistrationService.GetUserInformation() as AdministratorInfo;
        }

        [Passthrough]
        [Label("Intermediary")]
        public uint? Intermediary
        {
            get { return _metadata.Intermediary; }
            set { _metadata.Intermediary = value; }
        }

        [Passthrough]
        [Label("Route")]
        public uint? Route
        {
            get { return _metadata.Route; }
            set { _metadata.Route = value; }
        }

        /// <summary>
        /// Registration id and full name of each intermediary that can be chosen.
        /// </summary>
        public List<KeyValuePair<uint, string>> IntermediaryItemSource
        {
            get
            {
                var items = new List<KeyValuePair<uint, string>>();
                if (_user == null)
                {
                    return items;
                }

                var intermediary = _user as IntermediaryInfo;
                if (intermediary != null && QualifyingRoutes(intermediary.RegistrationID).Any())
                {
                    items.Add(new KeyValuePair<uint, string>(intermediary.RegistrationID, string.Format("{0} {1}", intermediary.Forename, intermediary.Surname)));
                }

                items.AddRange(_user.Superiors
                    .Where(superior => QualifyingRoutes(superior.RegistrationID).Any())
                    .Select(superior => new KeyValuePair<uint, string>(superior.RegistrationID, string.Format("{0} {1}", superior.Forename, superior.Surname))));
                return items;
            }
        }

        /// <summary>
        /// Id and name of each route of the chosen intermediary that can be chosen.
        /// </summary>
        public List<KeyValuePair<uint, string>> RouteItemSource
        {
            get
            {
                return Intermediary.HasValue
                    ? QualifyingRoutes(Intermediary.Value).Select(route => new KeyValuePair<uint, string>(route.ID, route.Name)).ToList()
                    : new List<KeyValuePair<uint, string>>();
            }
        }

        private IEnumerable<Route> QualifyingRoutes(uint intermediaryId)
        {
            return _user == null
                ? Enumerable.Empty<Route>()
                : _user.GetRoutes(intermediaryId).Where(route => route.FsaPermissionLevel >= _requiredFsaPermissionLevel);
        }

        /// <summary>
        /// Another intermediary brings other routes, so a route not among them is cleared.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == StringFrom.Expr(() => Intermediary))
            {
                OnPropertyChanged(StringFrom.Expr(() => RouteItemSource));
                if (Route.HasValue && RouteItemSource.All(route => route.Key != Route.Value))
                {
                    Route = null;
                }
            }
        }
    }
}
