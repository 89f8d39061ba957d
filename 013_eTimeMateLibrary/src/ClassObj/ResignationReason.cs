namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A reason for resignation (table ResignationReason).
    /// </summary>
    public class ResignationReason
    {
        public string Description { get; set; }
        public string Reason { get; set; }
        public int ResignationReasonId { get; set; }
    }
}
