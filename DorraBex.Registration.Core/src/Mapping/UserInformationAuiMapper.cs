/*
 * Converts a service UserDetails response into the domain user type that matches its role string.
 * Each role builder first copies the common fields through MapUserInfo, then adds that role's
 * parts: IMPI data, subordinates, superiors and routes. Routes in turn carry route permissions and
 * valuation fee scales with tiers. String codes become enums through Enum.Parse, so an unknown or
 * null name throws, and Map logs such failures before passing them on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Registration.Core.Mapping {
	internal class UserInformationAUIMapper {
		private UserInformationAUIMapper() {
		}

		internal static UserInfo Map(WsUserAdministration.UserDetails source) {
			UserInfo info = null;

			try {
				// Enum.Parse is case-sensitive here and throws on a name Role does not define. A
				// parsed role matched by no case below leaves info null, and null is returned.
				Role role = (Role)Enum.Parse(typeof(Role), source.role);
				switch (role) {
					case Role.BDM:
						info = UserInformationAUIMapper.MapBDM(source);
						break;
					case Role.Supervisor:
						info = UserInformationAUIMapper.MapSupervisor(source);
						break;
					case Role.Intermediary:
						info = UserInformationAUIMapper.MapIntermediary(source);
						break;
					case Role.Administrator:
						info = UserInformationAUIMapper.MapAdministrator(source);
						break;
				}
			}
			catch(Exception ex) {
				// Only the exception message is logged, at Info level, before the same exception
				// goes on to the caller.
				Logging.Log.InfoFormat("ERROR: User Info response cannot be converted! [{0}]", ex.Message);
				throw ex;
			}

			return info;
		}

		private static UserInfo MapBDM(WsUserAdministration.UserDetails source) {
			BDMInfo info = new BDMInfo();

			UserInformationAUIMapper.MapUserInfo(source, info);

			return info;
		}

		private static UserInfo MapSupervisor(WsUserAdministration.UserDetails source) {
			SupervisorInfo info = new SupervisorInfo();

			UserInformationAUIMapper.MapUserInfo(source, info);

			// Without IMPI data the registration ID and postcode stay unset. The int-to-uint cast
			// in an unchecked context would turn -1 into 4294967295.
			if(source.impiInfo != null) {
				info.RegistrationID = (uint)source.impiInfo.registrationID;
				info.Postcode = source.impiInfo.postCode;
			}

			// subordinates, superiors and routes must be non-null arrays, because each mapper
			// enumerates its input directly.
			info.Subordinates = UserInformationAUIMapper.MapSubordinates(source.subordinates);
			info.Superiors = UserInformationAUIMapper.MapSuperiors(source.superiors);
			info.Routes = UserInformationAUIMapper.MapRoutes(source.routes);

			return info;
		}

		/// <summary>
		/// Fills the same parts as MapSupervisor: common fields, IMPI data, subordinates, superiors
		/// and routes.
		/// </summary>
		private static UserInfo MapIntermediary(WsUserAdministration.UserDetails source) {
			IntermediaryInfo info = new IntermediaryInfo();

			UserInformationAUIMapper.MapUserInfo(source, info);

			if(source.impiInfo != null) {
				info.RegistrationID = (uint)source.impiInfo.registrationID;
				info.Postcode = source.impiInfo.postCode;
			}

			info.Subordinates = UserInformationAUIMapper.MapSubordinates(source.subordinates);
			info.Superiors = UserInformationAUIMapper.MapSuperiors(source.superiors);
			info.Routes = UserInformationAUIMapper.MapRoutes(source.routes);

			return info;
		}

		/// <summary>
		/// An administrator gets superiors and routes, but no IMPI data or subordinates.
		/// </summary>
		private static UserInfo MapAdministrator(WsUserAdministration.UserDetails source) {
			AdministratorInfo info = new AdministratorInfo();

			UserInformationAUIMapper.MapUserInfo(source, info);

			info.Superiors = UserInformationAUIMapper.MapSuperiors(source.superiors);
			info.Routes = UserInformationAUIMapper.MapRoutes(source.routes);

			return info;
		}

		private static void MapUserInfo(WsUserAdministration.UserDetails source, UserInfo destination) {
			// title must name a Title member, and dateOfBirth.Value throws
			// InvalidOperationException when the service sent no date.
			destination.Title = (Title)Enum.Parse(typeof(Title), source.userInfo.title);
			destination.Forename = source.userInfo.forename;
			destination.Surname = source.userInfo.surname;
			destination.DateOfBirth = source.userInfo.dateOfBirth.Value;
			destination.EmailAddress = source.userInfo.emailAddress;
			destination.IsActive = source.active;
			destination.Permissions = UserInformationAUIMapper.MapUserPermissions(source.permissions);
		}

        private static IEnumerable<UserPermission> MapUserPermissions(IEnumerable<string> source) {
            // Strings rejected by Enum<UserPermission>.IsNameDefined are dropped instead of
            // failing. ToList builds the result once, so later enumeration does not re-run the
            // filter.
            return source.Where(Enum<UserPermission>.IsNameDefined).Select(Enum<UserPermission>.ParseName).ToList();
		}

		private static IEnumerable<SuperiorUser> MapSuperiors(WsUserAdministration.SuperiorUser[] source) {
			ICollection<SuperiorUser> superiors = new List<SuperiorUser>();

			foreach(WsUserAdministration.SuperiorUser su in source) {
				SuperiorUser superior = new SuperiorUser();

				superior.Forename = su.forename;
				superior.Surname = su.surname;
				superior.Username = su.username;
				// Only a positive ID is copied, so 0 or a negative value leaves RegistrationID
				// unset instead of wrapping round in the uint cast.
				if(su.registrationId > 0) {
					superior.RegistrationID = (uint)su.registrationId;
				}
				superior.Role = (Role)Enum.Parse(typeof(Role), su.type);

				superiors.Add(superior);
			}

			return superiors;
		}

		private static IEnumerable<SubordinateUser> MapSubordinates(WsUserAdministration.SubordinateUser[] source) {
			List<SubordinateUser> subordinates = new List<SubordinateUser>();

			// Each subordinate keeps its own active flag and permission list, filtered the same
			// way as the user's own permissions.
			foreach(WsUserAdministration.SubordinateUser su in source) {
				SubordinateUser subordinate = new SubordinateUser();

				subordinate.IsActive = su.active;
				subordinate.Username = su.username;
				subordinate.Role = (Role)Enum.Parse(typeof(Role), su.type);
				subordinate.Forename = su.forename;
				subordinate.Surname = su.surname;
				subordinate.EmailAddress = su.emailAddress;
				subordinate.Permissions = UserInformationAUIMapper.MapUserPermissions(su.permissions);

				subordinates.Add(subordinate);
			}

			return subordinates;
		}

		private static IEnumerable<Route> MapRoutes(WsUserAdministration.Route[] source) {
			ICollection<Route> routes = new List<Route>();

			foreach(WsUserAdministration.Route r in source) {
				Route route = new Route();

				route.ID = (uint)r.routeId;
				route.IntermediaryID = (uint)r.intermediaryId;
				route.Name = r.name;

				// A missing start date becomes DateTime.MinValue, so callers always get a
				// non-nullable date.
				route.StartDate = r.startDate.HasValue ? r.startDate.Value : DateTime.MinValue;
				route.InsuranceFlag = r.insuranceFlag;
				// fsaPermission must name a FsaPermissionLevel member; unlike directValPermission
				// below, it has no null fallback.
				route.FsaPermissionLevel = (FsaPermissionLevel)Enum.Parse(typeof(FsaPermissionLevel), r.fsaPermission);

				// A null direct valuation permission maps to DirectValPermission.None. Any other
				// value must name a member.
				if(r.directValPermission != null) {
					route.DirectValPermission = (DirectValPermission)Enum.Parse(typeof(DirectValPermission), r.directValPermission);
				} else {
					route.DirectValPermission = DirectValPermission.None;
				}

				route.Permissions = MapRoutePermissions(r.permissions);
				route.ValuationFees = MapValuationFees(r.feeScales);

				routes.Add(route);
			}

			return routes;
		}

		/// <summary>
		/// A null fee-scale array returns null, not an empty list. Each scale's feeTiers array must
		/// be non-null because it is enumerated directly.
		/// </summary>
		private static List<ValuationFeeScale> MapValuationFees(Core.WsUserAdministration.ValuationFeeScale[] valuationFeeScales) {
			List<ValuationFeeScale> feeScales = null;
			if(valuationFeeScales != null) {
				feeScales = new List<ValuationFeeScale>();
				foreach(Core.WsUserAdministration.ValuationFeeScale feeScale in valuationFeeScales) {
					ValuationFeeScale scale = new ValuationFeeScale();

					List<ValuationFeeTier> feeTiers = new List<ValuationFeeTier>();
					foreach(Core.WsUserAdministration.ValuationFeeTier tier in feeScale.feeTiers) {
						ValuationFeeTier feeTier = new ValuationFeeTier();

						feeTier.UpperBound = tier.upperBound;
						feeTier.LowerBound = tier.lowerBound;
						feeTier.Fee = tier.fee;

						feeTiers.Add(feeTier);
					}
					scale.FeeTiers = feeTiers;
					scale.IntermediaryID = feeScale.intermediaryId;
					scale.RouteID = feeScale.routeId;
					scale.Type = (ValuationType)Enum.Parse(typeof(ValuationType), feeScale.valuationType);
					feeScales.Add(scale);
				}
			}

			return feeScales;
		}

		/// <summary>
		/// A null array gives an empty list. Unlike user permissions, an unknown route permission
		/// name throws instead of being skipped.
		/// </summary>
		private static IEnumerable<RoutePermission> MapRoutePermissions(string[] source) {
			IList<RoutePermission> permissions = new List<RoutePermission>();

			if(source != null) {
				foreach(string s in source) {
					permissions.Add((RoutePermission)Enum.Parse(typeof(RoutePermission), s));
				}
			}

			return permissions;
		}
	}
}
