/*
 * Checks that User.CreateFrom turns mapped registration info into the offline user record for its
 * role, and that FsaFormPermissions sets which forms are enabled from an FSA level. Each user test
 * takes the shared service answer from RegistrationCoreTests, edits its role or permissions, runs
 * it through the same reflective Map and then builds the user, so these tests also rest on the
 * mapper's behaviour.
 */
using System;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using Xunit;
using Ws = DorraBex.Registration.Core.WsUserService;

namespace Enterprise.Tests.UserData
{
#pragma warning disable 618 // User is marked obsolete but is still the offline user record
    public class UserDataTests
    {
        [Fact]
        public void Intermediary_IsBuiltWithPermissionFlagsRoutesAndHighestFsaLevel()
        {
            UserInfo info = (UserInfo)RegistrationCoreTests.Map("UserInformationClientMapper", RegistrationCoreTests.IntermediaryDetails());

            // CreateFrom picks the subclass from the role, and its first argument becomes
            // RALDAROUserID.
            Intermediary user = Assert.IsType<Intermediary>(User.CreateFrom("ann01", info));

            Assert.Equal(UserRole.Intermediary, user.usrRole);
            Assert.Equal("ann01", user.RALDAROUserID);
            // FullName joins title, forename and surname with single spaces: "Dr" + "Ann" + "Lee".
            Assert.Equal("Dr Ann Lee", user.FullName);
            Assert.Equal("AB1 2CD", user.PostCode);
            Assert.True(user.PowerToEnableAdmins);
            Assert.True(user.ReceiveAllChildrensEmails);
            // The two routes carry Level0 and Level2, and the user takes the higher one.
            Assert.Equal(FsaPermissionLevel.Level2, user.MaximumFsaPermissionLevel);
            Assert.True(user.ImpiRoutes.GetImpiRouteById(7).IsSelfCertAllowed);
            Assert.Equal(8, user.ImpiRoutes.GetImpiRouteByName("Club").RouteId);
            // An unknown route id returns null rather than throwing.
            Assert.Null(user.ImpiRoutes.GetImpiRouteById(99));
        }

        [Fact]
        public void Administrator_GetsOnlyTheFunctionsItsPermissionsGrant()
        {
            Ws.UserDetails details = RegistrationCoreTests.IntermediaryDetails();
            details.role = "Administrator";
            // Only three permissions are granted, so every flag they don't name must stay false.
            details.permissions = new[] { "SubmitKeyFeaturesIllustration", "PerformCasetrack", "ReceiveParentCaseEmails" };
            UserInfo info = (UserInfo)RegistrationCoreTests.Map("UserInformationClientMapper", details);

            Administrator user = Assert.IsType<Administrator>(User.CreateFrom("adm", info));

            Assert.True(user.AllowKFIFunctionality);
            Assert.True(user.AllowCaseTracking);
            Assert.True(user.ReceiveParentsEmails);
            Assert.False(user.AllowAIPFunctionality);
            Assert.False(user.AllowFAFFunctionality);
            Assert.False(user.AllowBuyToLet);
        }

        [Fact]
        public void Supervisor_CanAlwaysEnableAdmins()
        {
            Ws.UserDetails details = RegistrationCoreTests.IntermediaryDetails();
            details.role = "Supervisor";
            // With no permissions at all, a supervisor still has the power to enable admins, while
            // the emails flag stays false.
            details.permissions = new string[0];

            Supervisor user = Assert.IsType<Supervisor>(User.CreateFrom("sup", (UserInfo)RegistrationCoreTests.Map("UserInformationClientMapper", details)));

            Assert.True(user.PowerToEnableAdmins);
            Assert.False(user.ReceiveAllChildrensEmails);
        }

        [Fact]
        public void FormPermissions_FollowTheFsaLevel()
        {
            FsaFormPermissions restricted = new FsaFormPermissions(FsaPermissionLevel.Level0);
            // Level0 enables the KFI and BTL forms and buy-to-let KFIs, but not the DIP form or
            // residential KFIs; Level1 adds those two.
            Assert.True(restricted.IsKfiFormEnabled && restricted.IsBtlFormEnabled && restricted.IsKfiBtlAllowed);
            Assert.False(restricted.IsDipFormEnabled || restricted.IsKfiResidentialAllowed);

            FsaFormPermissions full = new FsaFormPermissions(FsaPermissionLevel.Level1);
            Assert.True(full.IsDipFormEnabled && full.IsKfiResidentialAllowed);

            FsaFormPermissions unknown = new FsaFormPermissions(FsaPermissionLevel.Unknown);
            Assert.False(unknown.IsKfiFormEnabled || unknown.IsDipFormEnabled || unknown.IsBtlFormEnabled);

            // A value outside the enum must throw ArgumentException instead of falling back to
            // Unknown's all-disabled result.
            Assert.Throws<ArgumentException>(() => new FsaFormPermissions((FsaPermissionLevel)17));
        }
    }
#pragma warning restore 618
}
