/*
 * Connects a Windows Forms check box to field subscribers. The constructor hooks the box's events
 * to inputValidated, which hands a string form of the checked state to each handler added through
 * SubscribeFieldValidated. SetControlValue pushes a stored value back into the box.
 */
namespace DorraBex.Offline.XmlManager
{
    using System;


    /// <summary>
    /// Represents the Xml data manager that implements behaviour on data update for
    /// a check box.
    /// </summary>
    public class checkBoxManager : ITalkToControl
    {
        #region " Public "

        /// <summary>
        /// Handlers are combined into one multicast delegate, so adding the same handler twice
        /// makes it run twice per notification; the result is always true.
        /// </summary>
        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            this._valueChange += subscriberEventHandler;
            return true;
        }

        /// <summary>
        /// Sets the value of the check box.
        /// </summary>
        /// <param name="theValue">0 or 1.</param>
        public void SetControlValue(string theValue)
        {
            // Only "1" ticks the box; "0", null or any other text, such as "true", leaves it
            // unchecked.
            switch (theValue)
            {
                case "0":
                    this._checkBox.Checked = false;
                    break;
                case "1":
                    this._checkBox.Checked = true;
                    break;
                default:
                    this._checkBox.Checked = false;
                    break;
            }
        }

        #endregion

        #region " Private Variables "
        System.Windows.Forms.CheckBox _checkBox;

        private cxSelectorSearchHandler _valueChange;
        #endregion

        #region Constructors

        public checkBoxManager(System.Windows.Forms.CheckBox checkBox, bool validateOnChange)
        {
            this._checkBox = checkBox;
            this._checkBox.Validated += this.inputValidated;
            // When set, each tick change notifies subscribers at once, and leaving the box
            // notifies them again through Validated.
            if (validateOnChange)
            {
                this._checkBox.CheckedChanged += this.inputValidated;
            }
        }

        #endregion

        #region " Private "
        private void inputValidated(object sender, EventArgs e)
        {
            if (this._valueChange != null)
            {
                string seSearch =  ((System.Windows.Forms.CheckBox)sender).Checked ? "1" : "2";

                // Each handler runs in its own try block, so an exception from one is logged at
                // debug level and later handlers still run.
                foreach (cxSelectorSearchHandler eventHandler in this._valueChange.GetInvocationList())
                {
                    try
                    {
                        eventHandler.Invoke(seSearch);
                    }
                    catch (Exception exception)
                    {
                        DorraBex.Utilities.Logging.Logging.Log.Debug(exception.Message, exception);
                    }
                }
            }
        }

        #endregion
    }
}
