/*
 * Declares how an IValidationObserver is registered against a control and unregistered, with or
 * without naming that control.
 */
using System.Windows.Forms;
namespace DorraBex.Offline.Validation {
    public interface IValidationObservationSubject {       
		
		void RegisterValidationObsever(IValidationObserver observer, Control observee);

		void UnregisterValidationObserver(IValidationObserver observer);

		void UnregisterValidationObserver(IValidationObserver observer, Control observee);
    } // interface
} // namespace
