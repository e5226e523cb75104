namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// A full application with material changes against its illustration: the comma-separated
    /// list the application form recorded (its materialChange field), which may start with
    /// "KFI_OUT_OF_DATE".
    /// </summary>
    public class MaterialChangeCase
    {
        public MaterialChangeCase(FormInfo formInfo, string materialChanges)
        {
            FormInfo = formInfo;
            MaterialChanges = materialChanges;
        }

        public FormInfo FormInfo { get; private set; }

        public string MaterialChanges { get; private set; }

        public string ApplicantFirstName
        {
            get { return FormInfo.ApplicantForename; }
        }

        public string ApplicantSurname
        {
            get { return FormInfo.ApplicantSurname; }
        }
    }
}
