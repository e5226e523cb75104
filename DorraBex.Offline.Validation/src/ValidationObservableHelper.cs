/*
 * Forwards validity changes from form controls to the observers that asked about those controls. A
 * dictionary maps each observer to the controls it watches, and one control may appear under many
 * observers. NotifyValidationObservers looks up every observer whose list holds the control and
 * calls ControlValid or ControlInvalid on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorraBex.Offline.Validation
{
    public class ValidationObservableHelper : IValidationObservationSubject
    {
        private Dictionary<IValidationObserver, List<Control>> register = new Dictionary<IValidationObserver, List<Control>>();

        public void RegisterValidationObsever(IValidationObserver observer, Control observee)
        {
            List<Control> observees = null;
            if (register.ContainsKey(observer))
            {
                observees = register[observer];
            }
            else
            {
                observees = new List<Control>();
                register.Add(observer, observees);
            }
            // The duplicate check keeps each control once per observer, so one notification
            // produces one callback per observer.
            if (!observees.Contains(observee))
            {
                observees.Add(observee);
            }
        }
	
        public void UnregisterValidationObserver(IValidationObserver observer)
        {
            if (register.ContainsKey(observer))
            {
                register.Remove(observer);
            }
        }
        /// <summary>
        /// This overload can leave an observer with an empty list; notifications then skip it.
        /// </summary>
        public void UnregisterValidationObserver(IValidationObserver observer, Control observee)
        {
            if (register.ContainsKey(observer))
            {
                List<Control> observees = register[observer];
                if (observees.Contains(observee))
                {
                    observees.Remove(observee);
                }
            }
        }
        public void NotifyValidationObservers(Control control, bool controlIsValid)
        {
            // An observer that registers a new observer from inside its callback adds a dictionary
            // key during this enumeration, which makes the loop throw.
            foreach (IValidationObserver observer in register.Keys)
            {
                List<Control> observees = register[observer];
                if (observees.Contains(control))
                {
                    if (controlIsValid)
                    {
                        observer.ControlValid(control);
                    }
                    else
                    {
                        observer.ControlInvalid(control);
                    }
                }
            }
        }
    }
}
