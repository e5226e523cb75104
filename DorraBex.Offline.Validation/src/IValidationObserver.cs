/*
 * Receives a callback naming each control reported valid or invalid.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.Validation
{
	public interface IValidationObserver
	{
		void ControlValid(Control validControl);
		void ControlInvalid(Control invalidControl);
	}
}
