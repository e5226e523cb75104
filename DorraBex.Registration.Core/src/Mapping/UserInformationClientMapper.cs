/*
 * Builds the core user model from the user service's UserDetails response. Map parses the role
 * string and hands the response to one builder per role. Each builder fills the common fields
 * through MapUserInfo, then adds what that role carries: supervisors and intermediaries get IMPI
 * data, subordinates, superiors and routes; administrators get superiors and routes; BDMs get only
 * the common fields. Routes bring their own permissions and valuation fee scales. A parse or
 * missing-value failure anywhere in this chain surfaces in Map, which logs its message and
 * rethrows.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;

using Roles = DorraBex.Registration.Core.WsUserService;


namespace DorraBex.Registration.Core.Mapping
{
    internal class UserInformationClientMapper
    {
        private UserInformationClientMapper() { }

        internal static UserInfo Map(Roles.UserDetails source)
        {
            UserInfo destination = null;

            try
            {
                // Enum.Parse throws on a null or unknown role name and is case-sensitive here; a
                // numeric string such as "9" parses without error, matches no case and leaves the
                // result null.
                Role role = (Role)Enum.Parse(typeof(Role), source.role);

                switch (role)
                {
                    case Role.BDM:
                        destination = MapBDM(source);
                        break;
                    case Role.Supervisor:
                        destination = MapSupervisor(source);
                        break;
                    case Role.Intermediary:
                        destination = MapIntermediary(source);
                        break;
                    case Role.Administrator:
                        destination = MapAdministrator(source);
                        break;
                }
            }
            catch (Exception exception)
            {
                Logging.Log.InfoFormat("ERROR: User Info response cannot be converted! [{0}]"
                        , exception.Message
                    );
                // Rethrown after logging so callers still see the failure, including failures
                // raised in the nested list mappers.
                throw exception;
            }

            return destination;
        }

        private static UserInfo MapBDM(Roles.UserDetails source)
        {
            // Only the common fields are filled; any IMPI data, subordinates, superiors or routes
            // in the response are ignored for this role.
            BDMInfo destination = new BDMInfo();

            MapUserInfo(source, destination);

            return destination;
        }

        private static UserInfo MapSupervisor(Roles.UserDetails source)
        {
            SupervisorInfo destination = new SupervisorInfo();

            MapUserInfo(source, destination);

            // IMPI data is optional; without it RegistrationID and Postcode keep their defaults.
            if (source.impiInfo != null)
            {
                destination.RegistrationID = (uint) source.impiInfo.registrationID;
                destination.Postcode = source.impiInfo.postCode;
            }

            // The subordinate, superior and route arrays are walked without a null check, so a
            // missing one throws and ends in Map's catch.
            destination.Subordinates = MapSubordinates(source.subordinates);
            destination.Superiors = MapSuperiors(source.superiors);
            destination.Routes = MapRoutes(source.routes);

            return destination;
        }

        /// <summary>
        /// Fills the same fields as MapSupervisor, in the same order, on an IntermediaryInfo.
        /// </summary>
        private static UserInfo MapIntermediary(Roles.UserDetails source)
        {
            IntermediaryInfo destination = new IntermediaryInfo();

            MapUserInfo(source, destination);

            if (source.impiInfo != null)
            {
                destination.RegistrationID = (uint)source.impiInfo.registrationID;
                destination.Postcode = source.impiInfo.postCode;
            }

            destination.Subordinates = MapSubordinates(source.subordinates);
            destination.Superiors = MapSuperiors(source.superiors);
            destination.Routes = MapRoutes(source.routes);

            return destination;
        }

        private static UserInfo MapAdministrator(Roles.UserDetails source)
        {
            // Administrators get superiors and routes but no IMPI data or subordinates.
            AdministratorInfo destination = new AdministratorInfo();

            MapUserInfo(source, destination);

            destination.Superiors = MapSuperiors(source.superiors);
            destination.Routes = MapRoutes(source.routes);

            return destination;
        }

        private static void MapUserInfo(Roles.UserDetails source, UserInfo destination)
        {
            // userInfo must be present, and the title must parse as a Title member, or this line
            // throws.
            destination.Title = (Title)Enum.Parse(typeof(Title), source.userInfo.title);
            destination.Forename = source.userInfo.forename;
            destination.Surname = source.userInfo.surname;
            // A missing date of birth throws InvalidOperationException through Value instead of
            // leaving a default.
            destination.DateOfBirth = source.userInfo.dateOfBirth.Value;
            destination.EmailAddress = source.userInfo.emailAddress;
            destination.IsActive = source.active;
            destination.Permissions = MapUserPermissions(source.permissions);
        }

        /// <summary>
        /// Keeps only the strings Enum&lt;UserPermission&gt;.IsNameDefined accepts and converts
        /// each with ParseName, so rejected strings are dropped rather than failing the way a bad
        /// role or title does. ToList builds the list once, so later enumeration does not rerun the
        /// filter. A null source throws from Where.
        /// </summary>
        private static IEnumerable<UserPermission> MapUserPermissions(IEnumerable<string> source)
        {
            return source
                .Where(permission => Enum<UserPermission>.IsNameDefined(permission))
                .Select(permission => Enum<UserPermission>.ParseName(permission)).ToList();
        }

        private static IEnumerable<SuperiorUser> MapSuperiors(Roles.SuperiorUser[] source)
        {
            ICollection<SuperiorUser> destination = new List<SuperiorUser>();

            foreach (Roles.SuperiorUser superior in source)
            {
                SuperiorUser unit = new SuperiorUser
                {
                    Forename = superior.forename,
                    Surname = superior.surname,
                    Username = superior.username
                };

                // Only a positive registration id is copied; 0 or a negative value leaves
                // RegistrationID at its default.
                if (superior.registrationId > 0)
                {
                    unit.RegistrationID = (uint)superior.registrationId;
                }

                unit.Role = (Role)Enum.Parse(typeof(Role), superior.type);

                destination.Add(unit);
            }

            return destination;
        }

        private static IEnumerable<SubordinateUser> MapSubordinates(Roles.SubordinateUser[] source)
        {
            List<SubordinateUser> destination = new List<SubordinateUser>();

            foreach (Roles.SubordinateUser subordinate in source)
            {
                // Subordinates carry no IMPI data; their permissions go through the same filtering
                // as the user's own, and their type must parse as a Role.
                SubordinateUser unit = new SubordinateUser
                {
                    IsActive = subordinate.active,
                    Username = subordinate.username,
                    Role = (Role)Enum.Parse(typeof(Role), subordinate.type),
                    Forename = subordinate.forename,
                    Surname = subordinate.surname,
                    EmailAddress = subordinate.emailAddress,
                    Permissions = MapUserPermissions(subordinate.permissions)
                };

                destination.Add(unit);
            }

            return destination;
        }

        private static IEnumerable<Route> MapRoutes(Roles.Route[] source)
        {
            ICollection<Route> destination = new List<Route>();

            foreach (Roles.Route route in source)
            {
                // A missing start date becomes DateTime.MinValue. fsaPermission must parse as an
                // FsaPermissionLevel name or number, for example "Level1" or "1"; a null or
                // unknown value throws.
                Route unit = new Route
                {
                    ID = (uint)route.routeId,
                    IntermediaryID = (uint)route.intermediaryId,
                    Name = route.name,
                    StartDate = route.startDate.HasValue ? route.startDate.Value : DateTime.MinValue,
                    InsuranceFlag = route.insuranceFlag,
                    FsaPermissionLevel = (FsaPermissionLevel)Enum.Parse(typeof(FsaPermissionLevel), route.fsaPermission)
                };

                // A missing permission maps to None so that callers always receive a value.
                if (route.directValPermission != null) 
                {
                    // A non-null value must name a DirectValPermission member or be a number;
                    // anything else throws and reaches Map's catch.
                    unit.DirectValPermission = (DirectValPermission)Enum.Parse(typeof(DirectValPermission), route.directValPermission);
                }
                else
                {
                    unit.DirectValPermission = DirectValPermission.None;
                }

                // A null permissions array yields an empty list here, but a null fee-scale array
                // leaves ValuationFees null.
                unit.Permissions = MapRoutePermissions(route.permissions);
                unit.ValuationFees = MapValuationFees(route.feeScales);

                destination.Add(unit);
            }

            return destination;
        }

        /// <summary>
        /// Scales whose type does not parse are skipped silently, unlike roles, titles and route
        /// permissions, which throw.
        /// </summary>
        private static List<ValuationFeeScale> MapValuationFees(Roles.ValuationFeeScale[] valuationFeeScales)
        {
            // Stays null when the service sends no fee scales, so ValuationFees can be null while
            // the other lists are at worst empty.
            List<ValuationFeeScale> destination = null;

            if (valuationFeeScales != null)
            {
                destination = new List<ValuationFeeScale>();

                foreach (Roles.ValuationFeeScale valuationFeeScale in valuationFeeScales)
                {
                    ValuationType valuationType;

                    // TryParse accepts a member name or a numeric string, so both "VALCOT" and "4"
                    // give VALCOT.
                    if (Enum.TryParse(valuationFeeScale.valuationType, out valuationType))
                    {
                        ValuationFeeScale scale = new ValuationFeeScale();

                        List<ValuationFeeTier> feeTiers = new List<ValuationFeeTier>();
                        // Each parsed scale's feeTiers must be non-null; tiers are copied in order
                        // with their bounds and fee unchanged.
                        foreach (Roles.ValuationFeeTier feeTier in valuationFeeScale.feeTiers)
                        {
                            ValuationFeeTier tier = new ValuationFeeTier();
                            tier.UpperBound = feeTier.upperBound;
                            tier.LowerBound = feeTier.lowerBound;
                            tier.Fee = feeTier.fee;
                            feeTiers.Add(tier);
                        }

                        scale.FeeTiers = feeTiers;
                        scale.IntermediaryID = valuationFeeScale.intermediaryId;
                        scale.RouteID = valuationFeeScale.routeId;
                        scale.Type = valuationType;

                        destination.Add(scale);
                    }
                }
            }

            return destination;
        }

        private static IEnumerable<RoutePermission> MapRoutePermissions(string[] source)
        {
            IList<RoutePermission> destination = new List<RoutePermission>();

            // A null array gives an empty list; each present string must parse as a
            // RoutePermission, for example "SelfCertification" or "1", or the mapping throws.
            if (source != null)
            {
                foreach (string permission in source)
                {
                    destination.Add((RoutePermission)Enum.Parse(typeof(RoutePermission), permission));
                }
            }

            return destination;
        }

    }
}
