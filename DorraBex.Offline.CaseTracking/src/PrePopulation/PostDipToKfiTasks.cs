/*
 * Runs after an illustration is generated from a DIP. It loads the new illustration's stored data,
 * sets its illustration type field and writes the data back under the same key.
 */
using System.Globalization;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// After an illustration is generated from a DIP, the illustration's type field is set to the
    /// target's illustration type (residential or buy-to-let).
    /// </summary>
    public class PostDipToKfiTasks : PostPrePopTasks
    {
        private readonly IFormIllustration _sourceFormIllustration;
        private readonly IFormIllustration _targetFormIllustration;

        public PostDipToKfiTasks(IFormIllustration sourceFormIllustration, IFormIllustration targetFormIllustration)
        {
            _sourceFormIllustration = sourceFormIllustration;
            _targetFormIllustration = targetFormIllustration;
        }

        public override void Execute()
        {
            StorageManager storageManager = new StorageManager();
            // The storage key is the target form type followed by the new form's id, so
            // TargetFormId must be set before Execute runs.
            string key = _targetFormIllustration.RaldaroFormType + TargetFormId;
            XmlDocument data = storageManager.GetDataWithoutConfig(key) as XmlDocument;
            // Missing data or a missing grpIllustrationType field leaves storage untouched,
            // because the write happens only inside the check below.
            XmlElement field = data == null ? null : data.SelectSingleNode("/data/field[@name='grpIllustrationType']") as XmlElement;
            if (field != null)
            {
                field.SetAttribute("value", ((int)_targetFormIllustration.IllustrationType).ToString(CultureInfo.InvariantCulture));
                storageManager.Add(key, data);
            }
        }
    }
}
