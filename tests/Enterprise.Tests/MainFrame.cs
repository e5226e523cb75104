using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace Enterprise.Tests
{
    /// <summary>
    /// Stands for the program's main window, which the forms are opened under and find by its name. When
    /// FormFailure is set, opening a form throws it (as under Mono, where the full application form is not
    /// registered).
    /// </summary>
    internal sealed class MainFrame : Form, IShowForm
    {
        public Exception FormFailure;

        public MainFrame() { Name = "mdiFrame"; IsMdiContainer = true; }
        public void ShowForm(string formType, string formID) { }
        public void ShowForm(string formType, string formID, bool readOnly) { }
        public void ShowForm(string formType, string formID, bool readOnly, bool generateNewForm) { if (FormFailure != null) throw FormFailure; }
        public void EnableSave(bool enabled) { }
        public void EnableSaveAndClose(bool enabled) { }
        public void EnableExport(bool enabled) { }
        public void EnableExit(bool enabled) { }
        public void EnableClose(bool enabled) { }
        public void SetStatusBarText(string text) { }
        public void ReopenForm(string formType, string newFormID, string oldFormID) { }
        public bool FormsOpen(bool showMessage) { return false; }
    }
}
