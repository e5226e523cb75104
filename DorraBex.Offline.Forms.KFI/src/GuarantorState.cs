/*
 * Holds the result of a guarantor check: whether the question is shown and which yes/no answer it
 * carries. A default-constructed value is hidden with NotSet.
 */
namespace DorraBex.Offline.Forms.KFI
{
    public enum YesNoState
    {
        NotSet,
        Yes,
        No
    }

    public struct GuarantorState
    {
        private bool m_visible;
        private YesNoState m_yesNoState;

        public GuarantorState(bool visible, YesNoState yesNoState)
        {
            m_visible = visible;
            m_yesNoState = yesNoState;
        }

        public bool Visible
        {
            get { return m_visible; }
        }

        public YesNoState YesNoState
        {
            get { return m_yesNoState; }
        }
    }
}
