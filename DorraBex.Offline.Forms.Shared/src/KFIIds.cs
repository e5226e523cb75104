namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// The field ids KFI.DisableField takes. The full applications lock the first box of the
    /// illustration reference on their introduction tab (the FAF passes 1 itself).
    /// </summary>
    public static class KFIIds
    {
        public const int DateOfIssue = 1;
    }
}
