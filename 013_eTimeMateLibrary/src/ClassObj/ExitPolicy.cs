/*
 * Defines an exit policy: notice periods in days, int switches for who may start a resignation or
 * ask to change notice days and for which approvals are required, and the exit question lists for
 * employees and managers.
 */
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
	public class ExitPolicy
	{
		public int ExitPolicyId { get; set; }
		public int NoticePeriodDays { get; set; }
		
		public int ProbationNoticePeriodDays { get; set; }
		public int IsEmployeeInitiateResignation { get; set; }
		
		public int IsManagerInitiateResignation { get; set; }
		public int IsEmpRequestChangeNoticeDays { get; set; }
		
		public int IsManagerRequestChangeNoticeDays { get; set; }
		public int IsHRManagerApprovalRequired { get; set; }
		
		public int IsFinanceManagerApprovalRequired { get; set; }
		public int IsOperationManagerApprovalRequired { get; set; }
		public string ExitPolicyName { get; set; }
		
		public string LastCreatedModifiedBy { get; set; }
		public string CreatedOn { get; set; }

		/// <summary>
		/// Neither list is initialized, so both are null on a new instance and must be assigned
		/// before Add is called.
		/// </summary>
		public List<string> ExitQuestionList { get; set; }
		public List<string> ExitQuestionList_Manager { get; set; }
		
		public int IsQuestionForManager { get; set; }
	}
}
