namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A document uploaded for a candidate (table CandidateUploadDocument) with its document name
    /// and category.
    /// </summary>
    public class CandidateUploadDocument
    {
        public int CandidateUploadDocumentId { get; set; }
        public int CandidateId { get; set; }
        public int UploadDocumentId { get; set; }
        public string UploadDocumentFile { get; set; }
        public string UploadDocumentName { get; set; }
        public string CategoryName { get; set; }
    }
}
