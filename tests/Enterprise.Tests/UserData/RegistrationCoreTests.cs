/*
 * Exercises the registration mappers through reflection, because their Map methods are internal
 * static. A test builds a request or a service answer, passes it to Map with the mapper's class
 * name, and asserts on the returned object. IntermediaryDetails supplies one service answer that
 * tests here and in the user data tests reuse and then edit. The tests check four things: enum
 * values going out as their names, unknown names dropped on the way back, an unknown role
 * rejected, and the mapped info surviving an XML round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using DorraBex.Registration.Core;
using Xunit;
using Requests = DorraBex.Registration.Core.Requests;
using Ws = DorraBex.Registration.Core.WsUserService;

namespace Enterprise.Tests.UserData
{
    public class RegistrationCoreTests
    {
        /// <summary>
        /// Runs once before the class's first static member is used, so it also runs before the
        /// user data tests call Map through this class.
        /// </summary>
        static RegistrationCoreTests()
        {
            // The mappers log their errors; the trace log's fallback folder lives under %PROGRAMDATA%,
            // which only Windows defines.
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.GetTempPath());
        }

        /// <summary>Calls the internal static Map of a Registration.Core mapper for this source type.</summary>
        internal static object Map(string mapper, object source)
        {
            // The mappers' assembly is reached through UserInfo, which lives in it. Passing true
            // makes a misspelt mapper name throw here instead of returning null.
            Type type = typeof(UserInfo).Assembly.GetType("DorraBex.Registration.Core.Mapping." + mapper, true);
            // Picks the one Map overload whose first parameter type is exactly the source's
            // runtime type. A source of a derived type matches nothing, and Single then throws, as
            // it also does when two overloads match.
            MethodInfo map = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == "Map" && m.GetParameters()[0].ParameterType == source.GetType());
            // Invoke wraps whatever the mapper throws in TargetInvocationException. Rethrowing the
            // inner exception lets Assert.Throws see the mapper's own exception type.
            try { return map.Invoke(null, new[] { source }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>A service answer for an intermediary with one subordinate, one superior and two routes.</summary>
        internal static Ws.UserDetails IntermediaryDetails()
        {
            // The data is chosen for the assertions. "SomeNewServerPermission" and "UNHEARD_OF"
            // are expected to be dropped. The MORTRPT scale has an empty tier array. Route 8 has
            // no fee scales at all. The superior's registrationId is 0.
            return new Ws.UserDetails
            {
                role = "Intermediary",
                active = true,
                permissions = new[] { "EnableAdministrators", "SomeNewServerPermission", "ReceiveSubordinateCaseEmails" },
                userInfo = new Ws.UserInfo { title = "Dr", forename = "Ann", surname = "Lee", emailAddress = "ann@x", dateOfBirth = new DateTime(1970, 1, 2) },
                impiInfo = new Ws.ImpiInfo { registrationID = 123456, postCode = "AB1 2CD" },
                subordinates = new[] { new Ws.SubordinateUser { username = "sub1", type = "Administrator", active = true, permissions = new[] { "SubmitBuyToLet" } } },
                superiors = new[] { new Ws.SuperiorUser { username = "boss", type = "Supervisor", registrationId = 0 } },
                routes = new[]
                {
                    new Ws.Route { routeId = 7, intermediaryId = 9, name = "Direct", fsaPermission = "Level0", permissions = new[] { "SelfCertification" },
                        feeScales = new[]
                        {
                            new Ws.ValuationFeeScale { valuationType = "VALCOT", routeId = 7, feeTiers = new[] {
                                new Ws.ValuationFeeTier { lowerBound = 0, upperBound = 100000, fee = 250 },
                                new Ws.ValuationFeeTier { lowerBound = 100001, upperBound = 500000, fee = 400 } } },
                            new Ws.ValuationFeeScale { valuationType = "UNHEARD_OF" },
                            new Ws.ValuationFeeScale { valuationType = "MORTRPT", feeTiers = new Ws.ValuationFeeTier[0] },
                        } },
                    new Ws.Route { routeId = 8, intermediaryId = 9, name = "Club", fsaPermission = "Level2", directValPermission = "ESURV" },
                }
            };
        }

        [Fact]
        public void RegistrationRequest_GoesToTheServiceWithEnumNames()
        {
            // Every field holds an enum or a plain value, so the assertions can check that enums
            // cross to the service as their member names.
            Requests.RegistrationRequest request = new Requests.RegistrationRequest
            {
                UserRole = Role.Supervisor,
                UserInfo = new Requests.UserInfo { Title = Title.Mrs, Forename = "Jo", Surname = "Bell", DateOfBirth = new DateTime(1980, 5, 6), EmailAddress = "jo@x" },
                ImpiInfo = new Requests.ImpiInfo { Identifier = 42, PostCode = "ZZ9 9ZZ" },
                ExistingUsername = "old",
                Permissions = new List<UserPermission> { UserPermission.SubmitBuyToLet, UserPermission.PerformCasetrack },
            };

            Ws.RegistrationRequest sent = (Ws.RegistrationRequest)Map("RegistrationRequestClientMapper", request);

            Assert.Equal("Supervisor", sent.userRole);
            // Permissions become the service's userAbilities as strings, keeping list order.
            Assert.Equal(new[] { "SubmitBuyToLet", "PerformCasetrack" }, sent.userAbilities);
            Assert.Equal("Mrs", sent.userInfo.title);
            Assert.Equal(new DateTime(1980, 5, 6), sent.userInfo.dateOfBirth);
            Assert.Equal(42, sent.impiInfo.registrationID);
            Assert.Equal("ZZ9 9ZZ", sent.impiInfo.postCode);
            Assert.Equal("old", sent.existingUserName);

            // The same request is mapped again with only ImpiInfo cleared; a null ImpiInfo must
            // come out as a null impiInfo, not an exception.
            request.ImpiInfo = null;
            Assert.Null(((Ws.RegistrationRequest)Map("RegistrationRequestClientMapper", request)).impiInfo);
        }

        [Fact]
        public void UserDetails_BecomeTheRoleInfo_DroppingUnknownPermissionsAndValuationTypes()
        {
            // IsType checks the exact runtime type: the role "Intermediary" must yield an
            // IntermediaryInfo.
            IntermediaryInfo info = Assert.IsType<IntermediaryInfo>(Map("UserInformationClientMapper", IntermediaryDetails()));

            Assert.Equal(Title.Dr, info.Title);
            // Of the three service permissions, the middle one is unknown, so two remain in their
            // original order.
            Assert.Equal(new[] { UserPermission.EnableAdministrators, UserPermission.ReceiveSubordinateCaseEmails }, info.Permissions.ToArray());
            // The int registrationID 123456 becomes the unsigned RegistrationID.
            Assert.Equal(123456u, info.RegistrationID);
            // The subordinate's type string "Administrator" is parsed into the Role enum.
            Assert.Equal(Role.Administrator, info.GetSubordinate("sub1").Role);
            Assert.Equal(0u, info.Superiors.Single().RegistrationID);

            Route direct = info.GetRoute(7);
            Assert.Equal(FsaPermissionLevel.Level0, direct.FsaPermissionLevel);
            // Route 7 sets no directValPermission, so it maps to None; route 8's "ESURV" maps to
            // that member.
            Assert.Equal(DirectValPermission.None, direct.DirectValPermission);
            Assert.True(direct.HasPermission(RoutePermission.SelfCertification));
            // Three scales go in and UNHEARD_OF is dropped. Order is kept, and the MORTRPT scale
            // with no tiers is kept too.
            Assert.Equal(new[] { ValuationType.VALCOT, ValuationType.MORTRPT }, direct.ValuationFees.Select(f => f.Type).ToArray());
            Assert.Equal(new[] { 250, 400 }, direct.GetValuationFeeScale(ValuationType.VALCOT).FeeTiers.Select(t => t.Fee).ToArray());
            Assert.Equal(DirectValPermission.ESURV, info.GetRoute(8).DirectValPermission);
            // A route with no fee scales keeps ValuationFees null rather than an empty list.
            Assert.Null(info.GetRoute(8).ValuationFees);
        }

        [Fact]
        public void UserDetails_WithUnknownRole_AreRejected()
        {
            Ws.UserDetails details = IntermediaryDetails();
            // A role name outside the Role enum must make the mapper throw ArgumentException,
            // which Map rethrows unwrapped.
            details.role = "Janitor";

            Assert.Throws<ArgumentException>(() => Map("UserInformationClientMapper", details));
        }

        [Fact]
        public void StoredUserInfo_ReadsBackAsWritten()
        {
            IntermediaryInfo info = (IntermediaryInfo)Map("UserInformationClientMapper", IntermediaryDetails());
            // The serializer is built for the concrete IntermediaryInfo. The checks below cover
            // nested subordinates, superiors, routes and fee tiers as well as the top-level
            // fields.
            XmlSerializer serializer = new XmlSerializer(typeof(IntermediaryInfo));
            StringWriter text = new StringWriter();
            serializer.Serialize(text, info);

            IntermediaryInfo back = (IntermediaryInfo)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal("Lee", back.Surname);
            Assert.Equal(new DateTime(1970, 1, 2), back.DateOfBirth);
            Assert.True(back.IsActive);
            Assert.Equal(info.Permissions.ToArray(), back.Permissions.ToArray());
            Assert.Equal("AB1 2CD", back.Postcode);
            Assert.Equal(new[] { UserPermission.SubmitBuyToLet }, back.GetSubordinate("sub1").Permissions.ToArray());
            Assert.Equal("boss", back.Superiors.Single().Username);
            Assert.Equal(new uint[] { 7, 8 }, back.Routes.Select(r => r.ID).ToArray());
            Assert.Equal(FsaPermissionLevel.Level2, back.GetRoute(8).FsaPermissionLevel);
            Assert.Equal(new[] { 100000, 500000 }, back.GetRoute(7).GetValuationFeeScale(ValuationType.VALCOT).FeeTiers.Select(t => t.UpperBound).ToArray());
            // Assert.Empty throws on null, so a scale written with no tiers must read back as an
            // empty list.
            Assert.Empty(back.GetRoute(7).GetValuationFeeScale(ValuationType.MORTRPT).FeeTiers);
        }
    }
}
