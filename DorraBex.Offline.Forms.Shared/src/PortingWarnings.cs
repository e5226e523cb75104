using DorraBex.Offline.Storage;
using System;
using System.Windows.Forms ;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// This class handles all functionality around porting warnings
    /// </summary>
    public class PortingWarnings
    {
        #region Fields

        private bool _hasBeenShown = false;
        /// <summary>
        /// This lender id is compared against Lender both in ShouldShowPortingWarning and in the
        /// switch.
        /// </summary>
        private const short DorraBex = 22;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public PortingWarnings()
        {
            // A new instance starts as not porting (false) rather than unknown (null).
            IsPorting = false ;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// IsPorting flag is used to determine if the loan has any porting
        /// Status. If there is no porting status the flag is null.
        /// </summary>
        public Nullable<bool> IsPorting { get; set; }

        /// <summary>
        /// Lender field
        /// </summary>
        public Nullable<int> Lender { get; set; }

        #endregion
       
        #region Public Functions

        /*If a user moves from one customer to another customer using the back and forward buttons or
         * makes changes to the customer details such rerun the porting status warning for the new customer if
         * it applies.*/
        /// <summary>
        /// Reset the HasBeenShown flag as this will cause the warning to appear the next time
        /// the attempt to show it happens.
        /// </summary>
        public void Reset()
        {
            // Only the shown flag is cleared; IsPorting and Lender keep their values.
            _hasBeenShown = false;
        }

        /// <summary>
        /// A method, which determines if the Porting status warning should run. 
        /// It is based on the porting 
        /// status flag and whether the user had already been shown the warning.
        /// </summary>
        /// <returns>Flag indicating whether the porting warning should be shown or not</returns>
        private bool ShouldShowPortingWarning()
        {
            // Once shown, the warning stays suppressed until Reset is called.
            if (_hasBeenShown)
                return false;

            //
            //Disable the close of loan warning.
            //
            bool notifyCloseLoan = ReferenceDataManager.ObsoleteGetSystemParameterAsBool(ReferenceDataManager.DIP_FAF_PORTING);

            // A null or false IsPorting never shows the warning. A null Lender also fails the
            // lifted comparison below. The system parameter is read again on every call.
            if (IsPorting.HasValue)
            {
                if (IsPorting.Value == true)
                    if (Lender == PortingWarnings.DorraBex && !notifyCloseLoan)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// A method, which will show the porting warning for every lender it 
        /// needs to.
        /// </summary>
        public void ShowPortingWarning()
        {
            if (!ShouldShowPortingWarning())
                return;

            string askOptionText = String.Empty;

            switch (Lender)
            {
                // ShouldShowPortingWarning already requires this lender, so the message text
                // always comes from this case.
                case PortingWarnings.DorraBex:
                    askOptionText = ReferenceDataManager.GetErrorMessage("E0126"); // lender porting message
                    break;
                default:
                    // Do nothing
                    break;
            }

            // The flag is set before the modal box opens, so a call made while the box is up does
            // not show the warning a second time.
            _hasBeenShown = true;
            // Just show information message as user cannot change the porting mortgage in the system.
            BriterioMessageBox.Show(askOptionText, String.Empty, System.Windows.Forms.MessageBoxButtons.OK);
        }

        #endregion
    }
}
