/*
 * Derives a fixed set of form flags from one FSA permission level. The constructor validates the
 * level, stores it and sets the flags through a switch. Every property is read-only, so the result
 * cannot change after construction. A different level needs a new instance, as
 * User.GetFsaFormPermissions creates on each call.
 */
namespace DorraBex.Offline.UserData
{
    using System;
    using DorraBex.Registration.Core;

    public class FsaFormPermissions
    {
        private FsaPermissionLevel mFsaPermissionLevel;
        private bool mKfiFormEnabled;
        private bool mDipFormEnabled;
        private bool mBtlFormEnabled;
        private bool mKfiResidentialAllowed;
        private bool mKfiBtlAllowed;

        public FsaFormPermissions(FsaPermissionLevel fsaPermissionLevel)
        {
            // Rejects any value that is not a named member of the enum, such as an arbitrary
            // integer cast to it. A defined level with no case below, such as Unknown, still
            // passes this check.
            if (! Enum.IsDefined(typeof(FsaPermissionLevel), fsaPermissionLevel))
            {
                throw new ArgumentException("The FCA permission level is invalid", "fsaPermissionLevel");
            }

            mFsaPermissionLevel = fsaPermissionLevel;

            // A level without a case, for example Unknown, leaves all five flags false while
            // FsaPermissionLevel still reports that level.
            switch (mFsaPermissionLevel)
            {
                // Level0 (restricted) allows KFI and buy-to-let forms but not DIP, and KFI only for
                // buy-to-let, not residential.
                case FsaPermissionLevel.Level0:
                    mKfiFormEnabled = true;
                    mBtlFormEnabled = true;
                    mKfiBtlAllowed = true;
                    break;
                    
                // Level1 turns on every flag, so both residential and buy-to-let KFI cases are
                // allowed along with the DIP form.
                case FsaPermissionLevel.Level1:
                    mKfiFormEnabled = true;
                    mDipFormEnabled = true;
                    mBtlFormEnabled = true;
                    mKfiResidentialAllowed = true;
                    mKfiBtlAllowed = true;
                    break;
                    
                // Grants exactly the same forms as Level1.
                case FsaPermissionLevel.Level2:
                    mKfiFormEnabled = true;
                    mDipFormEnabled = true;
                    mBtlFormEnabled = true;
                    mKfiResidentialAllowed = true;
                    mKfiBtlAllowed = true;
                    break;
            }
        }

        public FsaPermissionLevel FsaPermissionLevel
        {
            get { return mFsaPermissionLevel; }
        }

        public bool IsKfiFormEnabled
        {
            get { return mKfiFormEnabled; }
        }

        public bool IsDipFormEnabled
        {
            get { return mDipFormEnabled; }
        }

        public bool IsBtlFormEnabled
        {
            get { return mBtlFormEnabled; }
        }

        public bool IsKfiResidentialAllowed
        {
            get { return mKfiResidentialAllowed; }
        }

        public bool IsKfiBtlAllowed
        {
            get { return mKfiBtlAllowed; }
        }

    }
}
