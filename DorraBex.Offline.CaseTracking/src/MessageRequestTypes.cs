namespace DorraBex.Offline.CaseTracking
{
    ///<summary>
    /// This enum values correspond to the range provided by DorraBex in the mq message
	/// in the attribute MESSAGE.type
	///</summary>
    public enum MessageRequestTypes
    {
        /// <summary>
        /// Values must match the MESSAGE type numbers in the queue message; zero means no type was
        /// given.
        /// </summary>
        NotSet = 0,
        CaseTrack = 1,
        AIP = 2,
        FAF = 3,
        KFI = 4,
        BTLDIP = 5
    }
}
