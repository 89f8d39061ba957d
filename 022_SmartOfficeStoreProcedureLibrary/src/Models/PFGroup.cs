namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_PFGroup: a PF establishment code and its office details.
    /// </summary>
    public class PFGroup
    {
        public int PFGroupId { get; set; }
        public string PFGroupName { get; set; }
        public string PFNumber { get; set; }
        public string PFDBFFilecode { get; set; }
        public string PFExtension { get; set; }
        public string PFDepartmentAddress { get; set; }
    }
}
