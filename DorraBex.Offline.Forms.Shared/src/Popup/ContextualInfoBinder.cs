/*
 * Links one control to the shared popup. Focus entering the control shows the popup with this
 * binder's text, and leaving the control or the popup's UserCancel event closes it. Each Attach
 * adds the handlers again, so it should be paired with a Detach.
 */
using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared.Popup
{
    internal class ContextualInfoBinder
    {
        private readonly ContextualInfoPopup _ciPopup;
        private readonly Control             _formControl;
        private readonly string              _popupText;

        public ContextualInfoBinder(ContextualInfoPopup ciPopup, Control formControl, string popupText)
        {
            _ciPopup = ciPopup;
            _formControl = formControl;
            _popupText = popupText;
        }

        internal void Attach()
        {
            _formControl.Enter += OpenPopup;
            _formControl.Leave += ClosePopup;

            // Every attached binder subscribes to UserCancel, so one cancel runs ClosePopup once
            // for each binder.
            _ciPopup.UserCancel += ClosePopup;
        }

        internal void Detach()
        {
            _formControl.Enter -= OpenPopup;
            _formControl.Leave -= ClosePopup;

            _ciPopup.UserCancel -= ClosePopup;
        }

        private void OpenPopup(object sender, EventArgs args)
        {
            _ciPopup.ShowPopup(sender as Control, _popupText);
        }

        /// <summary>
        /// The popup stays open while it holds focus itself, which is possible when popup focus is
        /// allowed.
        /// </summary>
        private void ClosePopup(object sender, EventArgs args)
        {
            if (!_ciPopup.Focused)
                _ciPopup.Close();
        }
    }
}
