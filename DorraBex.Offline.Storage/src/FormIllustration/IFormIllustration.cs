using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.Storage.FormIllustration
{
    /// <summary>
    /// A kind of form (KFI, DIP, FAF...) for one illustration type, with what a user needs to use it.
    /// </summary>
    public interface IFormIllustration
    {
        FormType FormType { get; }

        IllustrationType IllustrationType { get; }

        raldaroFormType RaldaroFormType { get; }

        FsaPermissionLevel MinimumFsaPermissionLevel { get; }

        string CaseTrackingDisplayText { get; }

        IList<UserPermission> RequiredPermissions { get; }

        string GetToken();
    }
}
