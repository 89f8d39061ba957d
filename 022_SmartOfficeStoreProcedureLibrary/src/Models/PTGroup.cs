namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_PTGroup: a professional tax registration (state, certificate, return period).
    /// </summary>
    public class PTGroup
    {
        public int PTGroupId { get; set; }
        public string PTGroupName { get; set; }
        public int StateId { get; set; }
        public string CertificateNo { get; set; }
        public string PTOCircleNo { get; set; }
        public string Address { get; set; }
        public string ReturnPeriod { get; set; }
        public bool LockEditing { get; set; }
    }
}
