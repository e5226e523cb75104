using System;
using DorraBex.DataModel;
using DorraBex.Offline.XmlManager.DataModelHook;

namespace DorraBex.Offline.Forms.AIP
{
    /// <summary>
    /// Hooks the DIP form's saving for its framework model: once the form is saved, the model's
    /// metadata takes the form's id and the time of the save, and the model counts as unmodified.
    /// The stamp is not passed back to the legacy form as a data change.
    /// </summary>
    internal sealed class DipFormSaveHandler
    {
        private readonly NewLoanDataModel _model;

        public DipFormSaveHandler(NewLoanDataModel model, AIPForm form)
        {
            _model = model;
            form.FormSaved += (sender, e) => OnSaved(((AIPForm)sender).FormID);
        }

        private void OnSaved(string formId)
        {
            using (LegacyEventSuppression.SuppressDataChanges())
            {
                // SaveId is write-once: the first save gives it the form's id.
                if (string.IsNullOrEmpty(_model.Metadata.SaveId))
                {
                    _model.Metadata.SaveId = formId;
                }
                _model.Metadata.ModifiedAt = DateTime.UtcNow;
            }
            _model.ClearModified();
        }
    }

    /// <summary>
    /// While a suppression scope is open on this thread, changes of the framework model are not
    /// passed to the legacy form.
    /// </summary>
    internal static class LegacyEventSuppression
    {
        [ThreadStatic]
        private static int _depth;

        public static bool IsDataChangeSuppressed()
        {
            return _depth > 0;
        }

        public static IDisposable SuppressDataChanges()
        {
            _depth++;
            return new Scope();
        }

        private sealed class Scope : IDisposable
        {
            private bool _closed;

            public void Dispose()
            {
                if (!_closed)
                {
                    _closed = true;
                    _depth--;
                }
            }
        }
    }

    /// <summary>
    /// Tells whether the model change being handled came from the legacy form, i.e. is being
    /// relayed to the model through the legacy data change conduit.
    /// </summary>
    internal static class LegacyChangeDetector
    {
        public static bool IsLegacyOriginatedChange()
        {
            return LegacyDataChangeConduit.IsRelaying;
        }
    }
}
