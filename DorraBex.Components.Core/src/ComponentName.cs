namespace DorraBex.Components.Core
{

    /// <summary>
    /// all known managed component names, subject as the identifying names for this
    /// enumerated type map against the definition for the component.  
    /// </summary>
    public enum ComponentName
    {
        /// <summary>
        /// Represents an unmanaged component type, providing a means to retrieve the identity
        /// for a component from the definition document when no other means is available. 
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Components which manage the documentation used within the HelpDesk application.
        /// </summary>
        Documentation = 1,

        /// <summary>
        /// Components for the RALDARO Help UI content.
        /// </summary>
        RALDAROHelp = 2,

        /// <summary>
        /// Components which provide the valuation fee scalers.
        /// </summary>
        ValuationFeeScales = 3,

        /// <summary>
        /// Components to load the Residential LTV Scale.
        /// </summary>
        ResidentialLTVScale = 4,

        /// <summary>
        /// Components to represent lifetime lump sums
        /// </summary>
        LifetimeLumpSums = 5,

        /// <summary>
        /// Components to represent conditions for lifetime equity release.
        /// </summary>
        LifetimeCashRelease = 6,

        /// <summary>
        /// Components to represent conditions for Residential Negative Value Income LTV scales.
        /// </summary>
        ResiNVILTVScale = 7,

        /// <summary>
        /// Product components for Brochureware content.
        /// </summary>
        BrochureWare = 8,

        /// <summary>
        /// Residential NewLoan LTV Scale components to represent the buckets and associated values from the LTV spreadsheet
        /// </summary>
        ResiNewLoanLTVScale = 9,

        /// <summary>
        /// Residential ReMortgage LTV Scale components to represent the buckets and associated values from the LTV spreadsheet
        /// </summary>
        ResiRemtgLTVScale = 10,

        /// <summary>
        /// Components to represent the context information for the SRD 
        /// </summary>
        ContextInformation = 11,

        /// <summary>
        /// Components to represent the buckets and associated values from the LTV Reference Calculator - Helpdesk Scale_v5
        /// </summary>
        LTVBand = 12,

    }

}
