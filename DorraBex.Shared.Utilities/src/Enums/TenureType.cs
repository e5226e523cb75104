namespace DorraBex.Shared.Utilities.Enums
{
    /// <summary>
    /// The Tenure types recorded against your property 
    /// </summary>
    public enum TenureType
    {
        /// <summary>
        /// Freehold tenure
        /// </summary>
        Freehold = 1,
        /// <summary>
        /// Leasehold tenure
        /// </summary>
        Leasehold,
        /// <summary>
        /// Absolute ownership
        /// </summary>
        AbsoluteOwnership,
        /// <summary>
        /// Commonhold tenure
        /// </summary>
        Commonhold,
        /// <summary>
        /// Flying freehold tenure
        /// </summary>
        FlyingFreehold,
        /// <summary>
        /// Tenure is unknown (in the default state)
        /// </summary>
        Unknown,
    }
}
