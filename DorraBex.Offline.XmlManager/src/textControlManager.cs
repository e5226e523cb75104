/*
 * Relays the text of a text control to subscribed handlers and writes stored values back to it.
 * The constructor picks one trigger: date changes or text changes when validating on change,
 * otherwise the Validated event. Each trigger ends in inputValidated(object, EventArgs), which
 * hands the current ControlText to every handler registered via SubscribeFieldValidated.
 */
namespace DorraBex.Offline.XmlManager
{
    using System;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Shared.Utilities;


    /// <summary>
    /// Represents the Xml data manager implementation for Text Controls that
    /// contain Text fields.
    /// </summary>
    public class textControlManager : ITalkToControl
    {
        #region " Private Variables "

        private cxSelectorSearchHandler validationListeners;

        private ITextControl managedControl;

        #endregion

        #region Constructors

        public textControlManager(ITextControl controlToManage, bool validateOnChange)
        {
            managedControl = controlToManage;
            // The managed object must also be a Windows Forms Control, since the non-date branches
            // cast it; otherwise the cast throws InvalidCastException.
            if (validateOnChange)
            {
                if (managedControl is DateFields dtFields)
                {
                    // in the case of the date field we want to validate when any one of the fields change
                    dtFields.DateChanged += inputValidated;
                }
                else
                {
                    ((System.Windows.Forms.Control)managedControl).TextChanged += inputValidated;
                }
            }
            else
            {
                ((System.Windows.Forms.Control)managedControl).Validated += inputValidated;
            }
        }

        #endregion

        #region " Public Methods "

        #region Implementation of ITalkToControl

        public bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler)
        {
            this.validationListeners += subscriberEventHandler;
            return true;
        }

        /// <summary>
        /// Sets a value on the screen.
        /// </summary>
        /// <param name="theValue">The text to set on screen.</param>
        public void SetControlValue(string theValue)
        {
            // The data layer's null marker is shown as an empty box rather than as its own text.
            string nullToken = xmlData.NullValue;

            string valueToSet = theValue == nullToken ? string.Empty : theValue;

            this.managedControl.ControlText = valueToSet;
        }

        #endregion

        /// <summary>
        /// DateChanged supplies no sender, so this overload passes the managed control itself,
        /// letting the shared handler read its ControlText.
        /// </summary>
        private void inputValidated()
        {
            this.inputValidated(this.managedControl, EventArgs.Empty);
        }

        private void inputValidated(object sender, EventArgs e)
        {
            if (this.validationListeners != null)
            {
                foreach (cxSelectorSearchHandler eventHandler in this.validationListeners.GetInvocationList())
                {
                    // A failing handler is printed to the console and later handlers still run,
                    // except under an attached debugger, where the exception is rethrown and the
                    // loop stops.
                    try
                    {
                        eventHandler.Invoke(((ITextControl)sender).ControlText);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine(exception.ToString());
                        if (System.Diagnostics.Debugger.IsAttached)
                            throw;
                    }
                }
            }
        }

        #endregion
    }
}
