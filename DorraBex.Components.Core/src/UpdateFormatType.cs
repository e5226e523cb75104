namespace DorraBex.Components.Core
{
    /// <summary>
    /// Determines the format of the bytes in a ComponentVersion data field.
    /// </summary>
    public enum UpdateFormatType
    {
        /// <summary>
        /// A fully assembled Update Package for a Component, which could be
        /// considered to be an oldVersion = null update for a Component.
        /// This should be a collection of all files required for the
        /// component definition (not the content).
        /// </summary>
        Package,

        /// <summary>
        /// An uncommitted update patch to a component, for a known Component
        /// version (or a full package version).
        /// </summary>
        Patch,

        /// <summary>
        /// A collection of resource files / data, which can be empty if no
        /// resources are managed by the component.
        /// </summary>
        Zip,

        /// <summary>
        /// A single file of content necessary for the component - could be
        /// any form of content.
        /// </summary>
        RawFile,

        /// <summary>
        /// An artificial declaration to indicate that no version change has occurred
        /// for a component.  Although it is perfectly valid to send 'Package' data
        /// this version change declaration clearly conveys the identity of the
        /// versions without sending the component definition itself.
        /// </summary>
        NoChange
    }
}
