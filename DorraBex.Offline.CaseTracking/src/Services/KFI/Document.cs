namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// A document held by the lender for an illustration: its id and type and, once fetched, its
    /// content.
    /// </summary>
    public class Document
    {
        public int Id { get; set; }

        /// <summary>
        /// The document type, e.g. "KFI" for an illustration PDF.
        /// </summary>
        public string Type { get; set; }

        public byte[] Data { get; set; }
    }
}
