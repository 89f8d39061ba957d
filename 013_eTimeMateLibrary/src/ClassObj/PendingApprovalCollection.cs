/*
 * Carries a batch of PendingApproval items with one shared IsApproved value and the acting login
 * name.
 */
namespace eTimeMate_Library.ClassObj
{
    using System.Collections.Generic;

    public class PendingApprovalCollection
    {
        public List<PendingApproval> objPendingApprovalList { get; set; }
        public int IsApproved { get; set; }
        public string SystemUser_LoginName { get; set; }
    }
}
