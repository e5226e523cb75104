using System.Collections.Generic;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Finds the full applications (FAF and BTL FAF) among forms to submit whose stored data lists
    /// material changes against their illustration.
    /// </summary>
    public static class MaterialChangeCaseBuilder
    {
        public const string NoMaterialChanges = "none";

        /// <summary>
        /// One case per full application whose materialChange field is neither empty nor "none",
        /// in the order given.
        /// </summary>
        public static MaterialChangeCase[] BuildMaterialChangeCases(FormInfo[] forms)
        {
            List<MaterialChangeCase> cases = new List<MaterialChangeCase>();
            foreach (FormInfo formInfo in forms)
            {
                if (formInfo == null || (formInfo.FormType != "FAF" && formInfo.FormType != "BTLFAF"))
                {
                    continue;
                }

                XmlDocument formData = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);
                string materialChanges = XmlUtils.GetInnerText(formData, "/form/data/field[@name='materialChange']");
                if (materialChanges.Length > 0 && materialChanges != NoMaterialChanges)
                {
                    cases.Add(new MaterialChangeCase(formInfo, materialChanges));
                }
            }
            return cases.ToArray();
        }
    }
}
