namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An approval workflow (table ApprovalWorkFlow): its name, the entity type it applies to, the
    /// role groups and which managers or heads must approve.
    /// </summary>
    public class ApprovalWorkFlow
    {
        public int ApprovalWorkFlowId { get; set; }
        public int CategoryId { get; set; }
        public string EntityType { get; set; }
        public bool IsCompanyHead { get; set; }
        public bool IsDepartmentHead { get; set; }
        public bool IsFullTrustFlow { get; set; }
        public bool IsLevelBasedWorkFlow { get; set; }
        public bool IsPrimaryManager { get; set; }
        public bool IsSecondaryManager { get; set; }
        public int RoleGroup1Id { get; set; }
        public int RoleGroup2Id { get; set; }
        public int RoleGroup3Id { get; set; }
        public string WorkFlowDescription { get; set; }
        public string WorkFlowName { get; set; }
        public string WorkFlowType { get; set; }
    }
}
