using System.Windows.Forms;

namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published on the application events just before a form is shown, so the frame can take it
    /// in as an MDI child.
    /// </summary>
    public class FormOpeningEvent
    {
        public FormOpeningEvent(Form form)
        {
            Form = form;
        }

        public Form Form { get; private set; }
    }
}
