namespace DorraBex.Offline.XmlManager
{
    using System;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Shared.Utilities;
    using DorraBex.Utilities.Logging;

    /// <summary>
    /// Represents the Xml data manager implementation for simple Text Boxes.
    /// </summary>
    public class textBoxManager : ITalkToControl
    {

        #region " Public methods "

        /// <summary>
        /// Sets a value on the screen.
        /// </summary>
        /// <param name="theValue">The text to set on screen.</param>
        public void SetControlValue(string theValue)
        {
            string nullToken = xmlData.NullValue;

            // The model's null token is shown as an empty box.
            string valueToSet = theValue == nullToken ? "" : theValue;

            this._textBox.Text = valueToSet;
        }

        #endregion

        #region " Private variables "

        private System.Windows.Forms.TextBox _textBox;

        private cxSelectorSearchHandler _textChange;

        /// <summary>
        /// Set by edits and cleared on focus and after notifying, so a focus loss without edits
        /// stays silent unless the box is empty.
        /// </summary>
        private bool changed;

        private bool _validateOnChange;

        #endregion

        #region " Public properties "

        /// <summary>
        /// Set to true to revalidate content whenever the text changes.
        /// Typically used for when the content is copied from another field or set in code.
        /// </summary>
        public bool ValidateOnChange
        {
            get => this._validateOnChange;
            set => this._validateOnChange = value;
        }

        #endregion

        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            this._textChange += subscriberEventHandler;
            return true;
        }

        public bool unsubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            this._textChange -= subscriberEventHandler;
            return true;
        }

        #region " Private methods "
        private void inputGotFocus(object sender, EventArgs e)
        {
            changed = false;
        }

        private void inputChanged(object sender, EventArgs e)
        {
            changed = true;

            if (_validateOnChange)
            {
                // Get validation manager to re validate the input
                // Ignore the event args, there are none for a text change.
                inputLostFocus(sender, e);
            }
        }

        private void inputLostFocus(object sender, EventArgs e)
        {
            // An empty box always notifies, so clearing a field is still validated.
            if (this._textBox.Text.Length == 0)
            {
                // this is to still fire the event if there is nothing in the text box
                // ie. field could be blank
                changed = true;
            }

            if (changed)
            {
                if (this._textChange != null)
                {
                    foreach (cxSelectorSearchHandler eventHandler in this._textChange.GetInvocationList())
                    {
                        try
                        {
                            eventHandler.Invoke(((System.Windows.Forms.TextBox)sender).Text);
                        }
                        catch (Exception exception)
                        {
                            Logging.Log.Error(exception.Message, exception);
                            if (System.Diagnostics.Debugger.IsAttached)
                                throw;
                        }
                    }
                }

                changed = false;
            }
        }

        #endregion

        #region Constructors

        /// <param name="textBox">The textbox to manage.</param>
        /// <param name="validateOnChange">Set to true to revalidate content whenever the text changes.
        /// Typically used for when the content is copied from another field or set in code.</param>
        /// <summary>
        /// Constructor for a text box
        /// </summary>
        public textBoxManager(System.Windows.Forms.TextBox textBox, bool validateOnChange)
        {
            _validateOnChange = validateOnChange;
            _textBox = textBox;
            // GotFocus resets the change flag before the user edits, so LostFocus reports only
            // changes made in this visit.
            _textBox.LostFocus += inputLostFocus;
            _textBox.TextChanged += inputChanged;
            _textBox.GotFocus += inputGotFocus;
        }

        #endregion
    }
}
