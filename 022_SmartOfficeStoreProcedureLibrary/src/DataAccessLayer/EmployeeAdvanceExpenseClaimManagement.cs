/*
 * Stores and reads employee travel advances and the receipts filed against them. Every statement
 * is built as text, with values passed through SqlText or SqlIdList. Public methods that open a
 * connection close it in a finally block; methods without one run on whatever connection state the
 * caller leaves. Writes are gated by the payroll-month lock from PRoll_MonthManagement. For
 * non-admin callers, approvals first go through the approver tables
 * (PRoll_EmployeeExpenseAdvance_Approver and the receipt counterpart), which are matched by value
 * columns rather than by id. Most writes end with UpdateEmployeeExpenseAdvanceBalanceamount, which
 * keeps BalanceAmountForProffSubmit in step with the approved amounts.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;

using eTimeMate_Library.ClassObj;

using SmartOfficeStoreProcedureLibrary.DataAccessLayer;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{


	/// <summary>
	/// Gets its connection handling and the SmartOfficePayroll_* query helpers from DatabaseGlobal.
	/// Each instance is bound to one tenant context and one session user, and hands both to every
	/// helper manager it creates inside its methods.
	/// </summary>
	public class EmployeeAdvanceExpenseClaimManagement : DatabaseGlobal
	{
		/// <summary>
		/// Kept so that the helper managers built inside the methods (month lock, settings,
		/// employee, expense claim) work against the same tenant as this instance.
		/// </summary>
		TenantDbContext _tenantDbContext;
		/// <summary>
		/// Session user passed, together with the tenant, to each helper manager; it is fixed at
		/// construction.
		/// </summary>
		private readonly SystemUser objSessionSystemUser;
		AuditLogManagement objAuditLogManagement = null;

		public EmployeeAdvanceExpenseClaimManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
		{
			// The tenant goes both to the base class, which owns the connection, and to this
			// field, which is used for helper managers.
			this._tenantDbContext = tenant;
			objSessionSystemUser = objSystemUser;

			objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
		}

		/// <summary>
		/// Validates and stores a new advance request. The two business refusals are returned as
		/// message strings rather than thrown: a duplicate (same employee, travel request and
		/// advance type) and a locked payroll month. The duplicate check runs first, so a duplicate
		/// in a locked month gets the duplicate message.
		/// </summary>
		public string AddEmployeeAdvanceExpenseClaim(AdvanceExpenseClaimDetails objAdvanceExpenseClaimDetails)
		{
			
			try
			{
				OpenConnection();
				// Employee, travel request and advance type are treated as a unique triple. The id
				// read-back after the insert relies on this count having been zero.
				string strSQLCount = "Select count(*) from PRoll_EmployeeExpenseAdvance " +
				" where " +
				" EmployeeId=" + objAdvanceExpenseClaimDetails.EmployeeId.ToString() +
				" and EmployeeTravelRequestID=" + objAdvanceExpenseClaimDetails.EmployeeTravelRequestID.ToString() +
				" and AdvanceType='" + SqlText(objAdvanceExpenseClaimDetails.AdvanceType) + "'";
				int intCount = SmartOfficePayroll_ExecuteScalarInt(strSQLCount);

				if (intCount > 0)
					return "You have already applied for select AdvanceType";
				PRoll_MonthManagement objMonthManagement = new PRoll_MonthManagement(this._tenantDbContext, objSessionSystemUser);
				// The lock is checked against the claim's PayrollMonth, formatted as yyyy-MM-dd.
				bool IsLocked = objMonthManagement.IsAttendanceLocked(objAdvanceExpenseClaimDetails.PayrollMonth.ToString("yyyy-MM-dd"));
				if (IsLocked)
					return "Payroll is locked for the selected Month.";

				// A new row always starts with IsApproved '0', and AppliedOn is stamped from the
				// server clock. The approval and recovery fields are copied from the caller's
				// object as given.
				string strSQLInsert = "INSERT INTO PRoll_EmployeeExpenseAdvance " +
					"(EmployeeId,EmployeeTravelRequestID,AdvanceType,PayrollMonth,Amount,PendingReceiptAmount,EmployeeRemarks,ManagerRemarks,IsApproved, AppliedOn,ApprovedOn,ApprovedBy,RecoveredBalanceAmount,RecoveredBalanceAmountOn,ModeOfPayment,EmployeeClaimStatus,BalanceRecoveredPayrollMonth ) " +
					" Values ( " + objAdvanceExpenseClaimDetails.EmployeeId.ToString() +
					"," + objAdvanceExpenseClaimDetails.EmployeeTravelRequestID.ToString() +
					",'" + SqlText(objAdvanceExpenseClaimDetails.AdvanceType) +
					"',#" + objAdvanceExpenseClaimDetails.PayrollMonth.ToString("yyyy-MM-dd") +
					"#,'" + objAdvanceExpenseClaimDetails.Amount.ToString() +
					"','" + objAdvanceExpenseClaimDetails.PendingReceiptAmount +
					"','" + SqlText(objAdvanceExpenseClaimDetails.EmployeeRemarks) +
					"','" + SqlText(objAdvanceExpenseClaimDetails.ManagerRemarks) +
					"','0',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
					"#,'" + objAdvanceExpenseClaimDetails.ApprovedOn.ToString("yyyy-MM-dd HH:mm:ss") +
					"','" + SqlText(objAdvanceExpenseClaimDetails.ApprovedBy) +
					"','" + objAdvanceExpenseClaimDetails.RecoveredBalanceAmount +
					"',#" + objAdvanceExpenseClaimDetails.RecoveredBalanceAmountOn.ToString("yyyy-MM-dd HH:mm:ss") +
					"#,'" + SqlText(objAdvanceExpenseClaimDetails.ModeOfPayment) +
					"','" + SqlText(objAdvanceExpenseClaimDetails.EmployeeClaimStatus) +
					"','" + objAdvanceExpenseClaimDetails.BalanceRecoveredPayrollMonth.ToString("yyyy-MM-dd") + "')";
				

		   SmartOfficePayroll_ExecuteNonQuery(strSQLInsert);
				// The insert does not return the new id, so it is read back by the same triple as
				// the duplicate check. The id is then used to set BalanceAmountForProffSubmit for
				// the new row.
				int intEmployeeExpenseAdvanceId = GetEmployeeExpenseAdvanceId(objAdvanceExpenseClaimDetails);
				UpdateEmployeeExpenseAdvanceBalanceamount(intEmployeeExpenseAdvanceId);
				
				return "Advance Expense Claim Added Successfully.";
			}
			finally
			{
				// Runs on every path, including the early message returns and any exception thrown
				// by a query.
				CloseConnection();
			}
		 
			
		}

		/// <summary>
		/// Applies an approve or decline to an existing advance. Non-admin calls need the
		/// IsEnableApprovedByMail master setting to be on, and they pass through the multi-approver
		/// table before the main row is touched. Admin calls write the main row directly.
		/// </summary>
		public string UpdateEmployeeAdvanceExpenseClaimByManager(AdvanceExpenseClaimDetails objEmployeeAdvanceExpenseClaim, bool IsRequestCameFromAdmin = false)
		{
			EmployeeManagement objOperations = null;
			PRoll_MonthManagement objPayroll = null;
			bool IsLocked;
			AdvanceExpenseClaimDetails objEmployeeAdvanceExpenseClaimExists = null;
			string strISApproved;
			try
			{
				OpenConnection();
				if (IsRequestCameFromAdmin == false)
				{
					SettingManagement objSettings = new SettingManagement(this._tenantDbContext, objSessionSystemUser);
					bool IsEnableApprovedByMail = objSettings.GetSettingsScalerBool("MasterSettings", "IsEnableApprovedByMail");
					if (IsEnableApprovedByMail)
					{ }

					else
					{
						// When the setting is off, a non-admin call ends here with an exception
						// instead of a message string, so callers must handle both outcomes.
						throw new Exception("User Session has been expired");
					}
				}
				objOperations = new EmployeeManagement(this._tenantDbContext,objSessionSystemUser);
				objPayroll = new PRoll_MonthManagement(this._tenantDbContext, objSessionSystemUser);
				// The lock is checked on the incoming PayrollMonth rather than the stored one, so
				// moving a claim into a locked month is refused.
				IsLocked = objPayroll.IsAttendanceLocked(objEmployeeAdvanceExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"));
				if (IsLocked)
					return "Payroll is locked for the selected Month.";

				// LoginManagerId 0 skips the approver overlay, so this returns the raw row. An id
				// of 0 on the result means that no row matched.
				objEmployeeAdvanceExpenseClaimExists = GetEmployeeAdvanceExpenseClaimDetails(objEmployeeAdvanceExpenseClaim.EmployeeExpenseAdvanceId, 0);


				if (objEmployeeAdvanceExpenseClaimExists.EmployeeExpenseAdvanceId == 0)
					return "EmployeeExpenseAdvance  does not exist with id ." + objEmployeeAdvanceExpenseClaim.EmployeeExpenseAdvanceId.ToString();
				else
				{

					if (IsRequestCameFromAdmin == false)
					{
						// The condition and the insert both identify the approver row by employee,
						// travel request, advance type and amount. A changed Amount therefore
						// addresses a different approver row.
						string strCondition2 = string.Format("EmployeeId={0} and EmployeeTravelRequestID={1}", objEmployeeAdvanceExpenseClaim.EmployeeId, objEmployeeAdvanceExpenseClaim.EmployeeTravelRequestID) +
							string.Format(" and AdvanceType='{0}' and Amount={1}", SqlText(objEmployeeAdvanceExpenseClaim.AdvanceType), objEmployeeAdvanceExpenseClaim.Amount);
						string strInsertSQL = "insert into PRoll_EmployeeExpenseAdvance_Approver(EmployeeId,EmployeeTravelRequestID,AdvanceType,Amount) " +
							string.Format("values({0},{1},'{2}','{3}')", objEmployeeAdvanceExpenseClaim.EmployeeId, objEmployeeAdvanceExpenseClaim.EmployeeTravelRequestID, SqlText(objEmployeeAdvanceExpenseClaim.AdvanceType), objEmployeeAdvanceExpenseClaim.Amount);
						// Passes the workflow name 'AdvanceExpenseClaim', the approver table, the
						// row condition and the insert statement to use. The boolean it returns
						// decides, below, whether the main row is updated.
						bool blnApproveDecline = objOperations.Approve_Decline_MultiApproverDetails(objEmployeeAdvanceExpenseClaim.EmployeeId.ToString(), "AdvanceExpenseClaim",
							"PRoll_EmployeeExpenseAdvance_Approver", strCondition2, strInsertSQL, Convert.ToBoolean(objEmployeeAdvanceExpenseClaim.IsApproved), objEmployeeAdvanceExpenseClaim.LastModifiedBy_EmployeeId, objEmployeeAdvanceExpenseClaim.ManagerRemarks);
						// If the call approves and the result is false, the success text is
						// returned while PRoll_EmployeeExpenseAdvance stays unchanged and no
						// balance is recomputed. A decline always falls through to the update.
						if (Convert.ToBoolean(objEmployeeAdvanceExpenseClaim.IsApproved) && blnApproveDecline == false)
						{
							return " Advance Expense Claim Updated Successfully.";
						}
					}

					// EmployeeClaimStatus is derived here, not taken from the caller: true gives
					// 'Approved' and false gives 'Decline'.
					strISApproved = Convert.ToBoolean(objEmployeeAdvanceExpenseClaim.IsApproved) ? "Approved" : "Decline";
					string strSQL;
					// Besides the approval fields, the update rewrites PayrollMonth, travel
					// request, payment mode and BalanceRecoveredPayrollMonth from the caller's
					// object. ApprovedOn is written to the minute (yyyy-MM-dd HH:mm).
					strSQL = "UPDATE  PRoll_EmployeeExpenseAdvance SET " +
					" PayrollMonth = #" + objEmployeeAdvanceExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd") + "#" +
		", IsApproved = '" + objEmployeeAdvanceExpenseClaim.IsApproved.ToString() + "'" +
		", ApprovedBy= '" + SqlText(objEmployeeAdvanceExpenseClaim.ApprovedBy) + "'" +
		", EmployeeTravelRequestID= '" + objEmployeeAdvanceExpenseClaim.EmployeeTravelRequestID.ToString() + "'" +
		", ModeOfPayment= '" + SqlText(objEmployeeAdvanceExpenseClaim.ModeOfPayment) + "'" +
		", EmployeeClaimStatus= '" + strISApproved + "'" +
		", ApprovedOn = #" + objEmployeeAdvanceExpenseClaim.ApprovedOn.ToString("yyyy-MM-dd HH:mm") + "#" +
		", BalanceRecoveredPayrollMonth = #" + objEmployeeAdvanceExpenseClaim.BalanceRecoveredPayrollMonth.ToString("yyyy-MM-dd") + "#" +
		", ManagerRemarks = '" + SqlText(objEmployeeAdvanceExpenseClaim.ManagerRemarks) + "'" +
	" WHERE  EmployeeExpenseAdvanceId = " + objEmployeeAdvanceExpenseClaim.EmployeeExpenseAdvanceId.ToString();
					SmartOfficePayroll_ExecuteNonQuery(strSQL);
					// The balance counts the advance amount only while IsApproved=1, so it is
					// recomputed after every change of approval state.
					UpdateEmployeeExpenseAdvanceBalanceamount(objEmployeeAdvanceExpenseClaim.EmployeeExpenseAdvanceId);
					return "Advance Expense Claim Updated Successfully.";
				}

			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Looks up the id by employee, travel request and advance type.
		/// AddEmployeeAdvanceExpenseClaim depends on this triple matching at most one row.
		/// </summary>
		public int GetEmployeeExpenseAdvanceId(AdvanceExpenseClaimDetails objAdvanceExpenseClaimDetails)
		{
			
			try
			{
				OpenConnection();
				string strSQL = "Select EmployeeExpenseAdvanceId from PRoll_EmployeeExpenseAdvance " +
				" where " +
				" EmployeeId='" + objAdvanceExpenseClaimDetails.EmployeeId.ToString() + "'" +
				" and EmployeeTravelRequestID=" + objAdvanceExpenseClaimDetails.EmployeeTravelRequestID.ToString() +
				" and AdvanceType='" + SqlText(objAdvanceExpenseClaimDetails.AdvanceType) + "'";

				return SmartOfficePayroll_ExecuteScalarInt(strSQL);
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Returns the same rows as GetAdvanceExpenseClaimDetailsDataTable, mapped to objects by
		/// CommonFunction.ConvertDataTable. An empty ESSEmployeeIds means no employee-id filter is
		/// applied.
		/// </summary>
		public List<AdvanceExpenseClaimDetails> GetAdvanceExpenseClaimDetails(string ESSEmployeeIds = "")
		{
			List<AdvanceExpenseClaimDetails> objlist = new List<AdvanceExpenseClaimDetails>();
			DataTable dt = GetAdvanceExpenseClaimDetailsDataTable(ESSEmployeeIds);
			objlist = CommonFunction.ConvertDataTable<AdvanceExpenseClaimDetails>(dt);
			return objlist;
		}


		public DataTable GetAdvanceExpenseClaimDetailsDataTable(string ESSEmployeeIds)
		{
			DataTable dtb = new DataTable();
			try
			{
				OpenConnection();
				// Only employees with RecordStatus=1 are listed. The inner joins also drop any
				// advance whose employee or travel-request row is missing.
				string strSQLTransaction = "SELECT PRoll_EmployeeExpenseAdvance.*," +
		" Employees.EmployeeName,Employees.EmployeePhotoVersion,Employees.EmployeeCode, Proll_EmployeeTravelRequest.TripName,  Proll_EmployeeTravelRequest.EmployeeTravelRequestID " +
		" FROM  PRoll_EmployeeExpenseAdvance INNER JOIN " +
		" Employees ON PRoll_EmployeeExpenseAdvance.EmployeeId = Employees.EmployeeId INNER JOIN " +
		" Proll_EmployeeTravelRequest ON PRoll_EmployeeExpenseAdvance.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID where  Employees.RecordStatus=1";

				
				EmployeeManagement objOEmployeeManagement = new EmployeeManagement(this._tenantDbContext,objSessionSystemUser);
				// When the access filter from EmployeeManagement is not blank, it is appended
				// as-is. The caller's visibility rules therefore narrow the list before any ESS id
				// filter is added.
				string strWhere = objOEmployeeManagement.GetEmployeeAccessWiseFilterExpression("");
				if (!string.IsNullOrWhiteSpace(strWhere))
				{
					strSQLTransaction += " and " + strWhere;
				}
				if (!string.IsNullOrWhiteSpace(ESSEmployeeIds))
				{
					// SqlIdList keeps a list such as '4, 9, 12' unchanged but turns text with any
					// other character into '0'. Bad input therefore yields 'in (0)', which returns
					// no rows unless an employee has id 0.
					strSQLTransaction += " and Employees.EmployeeId in (" + SqlIdList(ESSEmployeeIds) + ")";
				}

				// Newest applications come first.
				strSQLTransaction += " order by PRoll_EmployeeExpenseAdvance.AppliedOn desc";
				SmartOfficePayroll_FillDataTable(strSQLTransaction, "", dtb);
			}
			finally
			{
				CloseConnection();
			}
			return dtb;
		}

		/// <summary>
		/// Removes an advance together with its receipts and its approver row. Refusals come back
		/// as message strings. An id of zero or less skips every step and still returns the success
		/// text.
		/// </summary>
		public string DeleteEmployeeAdvanceExpenseClaim(int EmployeeExpenseAdvanceId, bool IsAdminRequest = false)
		{
			string strSQL;
			try
			{
				OpenConnection();
				if (EmployeeExpenseAdvanceId > 0)
				{
					// Loaded first because the lock check needs its PayrollMonth, and the
					// approver-row delete below needs its employee, type and amount after the main
					// row is gone.
					AdvanceExpenseClaimDetails objEmployeeAdvanceExpenseClaim = GetEmployeeAdvanceExpenseClaimDetails(EmployeeExpenseAdvanceId, 0);
					PRoll_MonthManagement objPayroll = new PRoll_MonthManagement(this._tenantDbContext, objSessionSystemUser);
					bool IsLocked = objPayroll.IsAttendanceLocked(objEmployeeAdvanceExpenseClaim.PayrollMonth.ToString("yyyy-MM-dd"));
					if (IsLocked)
					{
						return "Month is locked.";
					}

					// Non-admins may delete only while IsApproved=0 and no approver has acted.
					// Admins skip both checks but are still stopped by the month lock above.
					if (IsAdminRequest == false)
					{
						strSQL = "Select count(*) FROM  PRoll_EmployeeExpenseAdvance " +
						" WHERE IsApproved=0 and EmployeeExpenseAdvanceId = " + EmployeeExpenseAdvanceId.ToString();
						int intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
						if (intCount == 0)
							return "Only Applied entry can be deleted.";
						// The approver row is matched on employee, advance type and amount only,
						// without the travel request. This is the same key the final delete uses.
						strSQL = string.Format("Select count(*) FROM  PRoll_EmployeeExpenseAdvance_Approver WHERE EmployeeId={0} and AdvanceType='{1}' and Amount='{2}'", objEmployeeAdvanceExpenseClaim.EmployeeId, SqlText(objEmployeeAdvanceExpenseClaim.AdvanceType), objEmployeeAdvanceExpenseClaim.Amount);
						intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
						if (intCount > 0)
							return "one of the approver has taken the action, so entry can't be deleted.";
					}



					// Main row first, then its receipts, then the approver row. Each delete uses
					// values already held in memory, so none depends on a row removed earlier.
					strSQL = "DELETE FROM  PRoll_EmployeeExpenseAdvance WHERE EmployeeExpenseAdvanceId = " + EmployeeExpenseAdvanceId.ToString();
					SmartOfficePayroll_ExecuteNonQuery(strSQL);

					strSQL = "DELETE FROM  PRoll_EmployeeExpenseAdvanceReceipt WHERE EmployeeExpenseAdvanceId = " + EmployeeExpenseAdvanceId.ToString();
					SmartOfficePayroll_ExecuteNonQuery(strSQL);


					strSQL = string.Format("DELETE FROM  PRoll_EmployeeExpenseAdvance_Approver WHERE EmployeeId={0} and AdvanceType='{1}' and Amount='{2}'", objEmployeeAdvanceExpenseClaim.EmployeeId, SqlText(objEmployeeAdvanceExpenseClaim.AdvanceType), objEmployeeAdvanceExpenseClaim.Amount);
					SmartOfficePayroll_ExecuteNonQuery(strSQL);



				}
			}
			finally
			{
				CloseConnection();
			}
			return "Claim Deleted Successfully.";
		}

		/// <summary>
		/// Returns a claim with EmployeeExpenseAdvanceId 0 when nothing matches; callers test that
		/// id instead of null. When LoginManagerId is above 0, the result is replaced by what
		/// GetRemarksAndIsApprovedForMultiApprover returns for that manager from
		/// PRoll_EmployeeExpenseAdvance_Approver.
		/// </summary>
		public AdvanceExpenseClaimDetails GetEmployeeAdvanceExpenseClaimDetails(int EmployeeExpenseAdvanceId, int LoginManagerId = 0)
		{
			AdvanceExpenseClaimDetails objAdvanceExpenseClaimDetails = new AdvanceExpenseClaimDetails() { EmployeeExpenseAdvanceId = 0 };
			DataSet ds = new DataSet();
			try
			{
				OpenConnection();
				string strSQLTransaction = "SELECT PRoll_EmployeeExpenseAdvance.*, Proll_EmployeeTravelRequest.EmployeeTravelRequestID , " +
					"Proll_EmployeeTravelRequest.TripName, " +
					"Employees.EmployeeId,Employees.EmployeeName,Employees.EmployeePhotoVersion,Employees.EmployeeCode " +
				"FROM  PRoll_EmployeeExpenseAdvance INNER JOIN  " +
				"Employees ON PRoll_EmployeeExpenseAdvance.EmployeeId = Employees.EmployeeId INNER JOIN " +
				"Proll_EmployeeTravelRequest ON PRoll_EmployeeExpenseAdvance.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID " +
				"where EmployeeExpenseAdvanceId = " + EmployeeExpenseAdvanceId.ToString();
				SmartOfficePayroll_FillDataset(strSQLTransaction, "", ds);
				// The connection is closed as soon as the DataSet is filled, and mapping reads
				// only from memory. The finally block disposes the DataSet and calls
				// CloseConnection again.
				CloseConnection();


				if (ds.Tables[0].Rows.Count > 0)
				{
					objAdvanceExpenseClaimDetails.EmployeeExpenseAdvanceId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeExpenseAdvanceId"]);
					objAdvanceExpenseClaimDetails.EmployeeId = Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeId"]);
				  
					objAdvanceExpenseClaimDetails.EmployeeCode = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCode"]);
					objAdvanceExpenseClaimDetails.EmployeeName = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
					// A null IsApproved reads as 0. Only the value 1 sets IsApproved to true
					// below; any other value leaves the object's default.
					int IsApproved = ds.Tables[0].Rows[0]["IsApproved"] != DBNull.Value ? Convert.ToInt16(ds.Tables[0].Rows[0]["IsApproved"]) : 0;
					objAdvanceExpenseClaimDetails.AdvanceType = Convert.ToString(ds.Tables[0].Rows[0]["AdvanceType"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["AdvanceType"]));
					objAdvanceExpenseClaimDetails.EmployeeRemarks = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeRemarks"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["EmployeeRemarks"]));
					objAdvanceExpenseClaimDetails.ManagerRemarks = Convert.ToString(ds.Tables[0].Rows[0]["ManagerRemarks"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ManagerRemarks"]));
					objAdvanceExpenseClaimDetails.Amount = Convert.ToInt32(ds.Tables[0].Rows[0]["Amount"] == DBNull.Value ? "": Convert.ToString(ds.Tables[0].Rows[0]["Amount"]));
					objAdvanceExpenseClaimDetails.ModeOfPayment = (ds.Tables[0].Rows[0]["ModeOfPayment"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["ModeOfPayment"]));
					objAdvanceExpenseClaimDetails.AppliedOn = Convert.ToDateTime(ds.Tables[0].Rows[0]["AppliedOn"]);
					// A null travel-request id reads as 0.
					objAdvanceExpenseClaimDetails.EmployeeTravelRequestID =  ds.Tables[0].Rows[0]["EmployeeTravelRequestID"] == DBNull.Value ? 0: Convert.ToInt32(ds.Tables[0].Rows[0]["EmployeeTravelRequestID"]);
					objAdvanceExpenseClaimDetails.PayrollMonth = Convert.ToDateTime(ds.Tables[0].Rows[0]["PayrollMonth"]);
					objAdvanceExpenseClaimDetails.TripName = Convert.ToString(ds.Tables[0].Rows[0]["TripName"] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0]["TripName"]));
					// A null BalanceRecoveredPayrollMonth is replaced by the fixed fallback date
					// written in the code, so the property always holds a value.
					objAdvanceExpenseClaimDetails.BalanceRecoveredPayrollMonth = ds.Tables[0].Rows[0]["BalanceRecoveredPayrollMonth"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(ds.Tables[0].Rows[0]["BalanceRecoveredPayrollMonth"]);
					// Holds the stored result of UpdateEmployeeExpenseAdvanceBalanceamount; null
					// reads as 0.
					objAdvanceExpenseClaimDetails.BalanceAmountForProffSubmit = ds.Tables[0].Rows[0]["BalanceAmountForProffSubmit"] == DBNull.Value ? 0 : Convert.ToDecimal(ds.Tables[0].Rows[0]["BalanceAmountForProffSubmit"]);
					if (IsApproved == 1)
						objAdvanceExpenseClaimDetails.IsApproved = true;
					if (LoginManagerId > 0)
					{
						EmployeeExpenseClaimManagement objEmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement(this._tenantDbContext, objSessionSystemUser);
						// For this lookup, approver rows are matched by employee, advance type and
						// amount, which is the same key used in DeleteEmployeeAdvanceExpenseClaim.
						string strCondition2 = string.Format("EmployeeId={0} and AdvanceType='{1}' and Amount='{2}'", objAdvanceExpenseClaimDetails.EmployeeId, SqlText(objAdvanceExpenseClaimDetails.AdvanceType), objAdvanceExpenseClaimDetails.Amount);
						objAdvanceExpenseClaimDetails = objEmployeeExpenseClaimManagement.GetRemarksAndIsApprovedForMultiApprover(objAdvanceExpenseClaimDetails, strCondition2, "PRoll_EmployeeExpenseAdvance_Approver", LoginManagerId);
					}
				}
			}
			finally
			{
				ds.Dispose();
				CloseConnection();
			}
			return objAdvanceExpenseClaimDetails;
		}

		/// <summary>
		/// Records one manager's approve or decline for each approval role that the workflow
		/// requires and the manager holds. It then reports whether every required role has
		/// approved. If no AdvanceExpenseClaim workflow row exists for category 0 or the employee's
		/// category, it returns true at once and writes nothing.
		/// </summary>
		public bool ApproveMultiApproverAdvanceExpenseClaim(
			string EmployeeId, string EmployeeTravelRequestID, string AdvanceType, string ModeOfPayment,decimal Amount,
			bool IsApproved, string ManagerId, string ManagerRemarks)
		{
			// Id arguments go through SqlIdList and text arguments through SqlText before being
			// spliced into the statements below. A ManagerId with a non-numeric character becomes
			// '0'.
			EmployeeId = SqlIdList(EmployeeId);
			EmployeeTravelRequestID = SqlIdList(EmployeeTravelRequestID);
			ManagerId = SqlIdList(ManagerId);
			AdvanceType = SqlText(AdvanceType);
			ManagerRemarks = SqlText(ManagerRemarks);
			EmployeeManagement objEmployeeManagement = new EmployeeManagement(this._tenantDbContext, objSessionSystemUser);
			int intCategoryId = objEmployeeManagement.GetCategoryIdByEmployeeId(EmployeeId);
			// Workflow rows with CategoryId 0 apply in addition to those for the employee's own
			// category, so a row with either value counts.
			string strSQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='AdvanceExpenseClaim' and CategoryId in (0," + intCategoryId.ToString() + ")";
			int intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);

			if (intCount > 0)
			{
				//Check if selected member is admin
				strSQL = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsCompnayHead=1";
				// Role flags for the acting manager: company head and department head come from
				// Employees, and primary and secondary come from EmployeeReportingManagers for
				// this employee. One manager can hold several roles, and each matching role is
				// then updated in this single call.
				bool IsCompanyHead = SmartOfficePayroll_ExecuteScalarBool(strSQL);
				//Check if selected member is department head
				strSQL = "select count(*) from Employees where EmployeeId=" + ManagerId + " and IsDepartmentHead=1";
				bool IsDepartmentHead = SmartOfficePayroll_ExecuteScalarBool(strSQL);
				//Check whether the primary manager is selected
				strSQL = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + ManagerId + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Primary'";
				bool IsPrimaryCountManager = SmartOfficePayroll_ExecuteScalarBool(strSQL);
				//Check whether the secondary manager is selected
				strSQL = "select count(*) from EmployeeReportingManagers where ReportingManagerId=" + ManagerId + " and EmployeeId=" + EmployeeId + " and ManagerLevel='Secondary'";
				bool IsSecondaryCountManager = SmartOfficePayroll_ExecuteScalarBool(strSQL);
				strSQL = "select count(*) from PRoll_EmployeeExpenseAdvance_Approver where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
				int intApproverCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				// Creates the approver row on the first action, so the role updates below have a
				// row to change.
				if (intApproverCount == 0)
				{
					//Insert into PRoll_EmployeeExpenseAdvance_Approver
					strSQL = "insert into PRoll_EmployeeExpenseAdvance_Approver(EmployeeId,EmployeeTravelRequestID,AdvanceType,Amount) values(" + EmployeeId + "," + EmployeeTravelRequestID + ",'" + AdvanceType + "','" + Amount.ToString() + "')";
					SmartOfficePayroll_ExecuteNonQuery(strSQL);
				}


				strSQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='AdvanceExpenseClaim' and IsPrimaryManager=1 and CategoryId in (0," + intCategoryId.ToString() + ")";
				int intPrimaryCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				// Each role block needs both the workflow to require the role and the manager to
				// hold it. '&' evaluates both sides, but on bools it gives the same result as
				// '&&'.
				if (intPrimaryCount > 0 & IsPrimaryCountManager)
				{
					if (IsApproved)
					{
						// An approval stores the manager id, the remarks and a timestamp. A
						// decline, in the branch below, resets the flag and the id to 0, keeps the
						// remarks and leaves the last-modified time as it was.
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsPrimaryManagerApproved=1,PrimaryManagerId=" + ManagerId + ",PrimaryManagerRemarks='" + ManagerRemarks + "',PrimaryManagerLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
							"# where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
					else
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsPrimaryManagerApproved=0,PrimaryManagerId=0,PrimaryManagerRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
				}

				strSQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='AdvanceExpenseClaim' and IsSecondaryManager=1 and CategoryId in (0," + intCategoryId.ToString() + ")";
				int intSecondaryCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				// The secondary, company-head and department-head blocks repeat the primary
				// pattern, each on its own columns.
				if (intSecondaryCount > 0 & IsSecondaryCountManager)
				{
					if (IsApproved)
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsSecondaryApproved=1,SecondaryManagerId=" + ManagerId + ",SecondaryManagerRemarks='" + ManagerRemarks + "',SecondaryManagerLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
							"# where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
					else
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsSecondaryApproved=0,SecondaryManagerId=0,SecondaryManagerRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
				}
				//Admin
				strSQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='AdvanceExpenseClaim' and IsCompanyHead=1 and CategoryId in (0," + intCategoryId.ToString() + ")";
				int intAdminCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				if (intAdminCount > 0 & IsCompanyHead)
				{
					if (IsApproved)
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsCompanyHeadApproved=1,CompanyHeadId=" + ManagerId + ",CompanyHeadRemarks='" + ManagerRemarks + "',CompanyHeadLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
							"# where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
					else
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsCompanyHeadApproved=0,CompanyHeadId=0,CompanyHeadRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
				}
				strSQL = "select count(*) from ApprovalWorkFlow where WorkFlowType='AdvanceExpenseClaim' and IsDepartmentHead=1 and CategoryId in (0," + intCategoryId.ToString() + ")";
				int intDepartmentHead = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				if (intDepartmentHead > 0 & IsDepartmentHead)
				{
					if (IsApproved)
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsDepartmentHeadApproved=1,DepartmentHeadId=" + ManagerId + ",DepartmentHeadRemarks='" + ManagerRemarks + "',DepartmentHeadLastModified=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
							"# where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
					else
					{
						strSQL = "Update PRoll_EmployeeExpenseAdvance_Approver set IsDepartmentHeadApproved=0,DepartmentHeadId=0,DepartmentHeadRemarks='" + ManagerRemarks + "' where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
						SmartOfficePayroll_ExecuteNonQuery(strSQL);
					}
				}
				// The final count adds one 'flag=1' clause for each required role. Example: the
				// workflow requires primary and department head. After only the primary manager
				// approves, IsDepartmentHeadApproved has not been set to 1, the count is 0 and the
				// result is false. Once the department head also approves, the count is 1 and the
				// result is true.
				strSQL = "select count(*) from PRoll_EmployeeExpenseAdvance_Approver where EmployeeId=" + EmployeeId + "  and EmployeeTravelRequestID=" + EmployeeTravelRequestID + " and AdvanceType='" + AdvanceType + "' and Amount='" + Amount.ToString() + "'";
				// If the workflow requires none of the four roles, no clause is added and only the
				// row's existence is counted. The insert above ensures the row exists, so the
				// result is true.
				if (intPrimaryCount > 0)
					strSQL = strSQL + " and IsPrimaryManagerApproved=1";
				if (intSecondaryCount > 0)
					strSQL = strSQL + " and IsSecondaryApproved=1";
				if (intAdminCount > 0)
					strSQL = strSQL + " and IsCompanyHeadApproved=1";
				if (intDepartmentHead > 0)
					strSQL = strSQL + " and IsDepartmentHeadApproved=1";
				int intApprovedRecordsCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				if (intApprovedRecordsCount > 0)
					return true;
				else
					return false;
			}
			else
				return true;
		}

		/// <summary>
		/// Sets BalanceAmountForProffSubmit to the approved advance amount minus the sum of
		/// approved receipts, floored at 0. Example: an advance of 5000 with approved receipts of
		/// 1200 and 800 gives 3000. Approved receipts totalling 6000 give 0, not -1000. Unapproved
		/// receipts never reduce the balance.
		/// </summary>
		public void UpdateEmployeeExpenseAdvanceBalanceamount(int EmployeeExpenseAdvanceId)
		{
			// The IsApproved=1 filter means an unapproved advance returns no row here.
			string strSQL = "select Amount from PRoll_EmployeeExpenseAdvance where IsApproved=1 and EmployeeExpenseAdvanceId=" + EmployeeExpenseAdvanceId.ToString();
			decimal AdvanceAmount = SmartOfficePayroll_ExecuteScalarDecimal(strSQL);
			strSQL = string.Format("select sum(Amount) from PRoll_EmployeeExpenseAdvanceReceipt where EmployeeExpenseAdvanceId={0} and IsApproved=1", EmployeeExpenseAdvanceId);
			decimal ReceiptApprovedAmount = SmartOfficePayroll_ExecuteScalarDecimal(strSQL);
			decimal BalanceAmount = AdvanceAmount - ReceiptApprovedAmount;
			// When receipts exceed the advance, the balance is clamped at 0 so it never goes
			// negative.
			if (BalanceAmount < 0)
				BalanceAmount = 0;
			strSQL = "Update PRoll_EmployeeExpenseAdvance set BalanceAmountForProffSubmit=" + BalanceAmount.ToString() + " where EmployeeExpenseAdvanceId=" + EmployeeExpenseAdvanceId.ToString();
			SmartOfficePayroll_ExecuteNonQuery(strSQL);
		}


		#region EmployeeExpenseAdvanceReceipt

		/// <summary>
		/// Lists the receipts of one advance along with employee and trip details. The
		/// travel-request join matches both the employee and the request id, so a receipt whose
		/// advance points at another employee's request is left out.
		/// </summary>
		public List<EmployeeExpenseAdvanceReceipt> GetAdvanceExpenseClaimReceiptDetails(int EmployeeExpenseAdvanceId)
		{
			List<EmployeeExpenseAdvanceReceipt> objlist = new List<EmployeeExpenseAdvanceReceipt>();
			string strQuery = "SELECT PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceReceiptId, PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, PRoll_EmployeeExpenseAdvanceReceipt.Amount, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.InvoiceDate, PRoll_EmployeeExpenseAdvanceReceipt.ReceiptFileName, PRoll_EmployeeExpenseAdvanceReceipt.IsApproved, PRoll_EmployeeExpenseAdvanceReceipt.ApprovedOrDeclineOn, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.ApproveOrDeclinedBy, PRoll_EmployeeExpenseAdvanceReceipt.EmployeeRemarks, PRoll_EmployeeExpenseAdvanceReceipt.ManagerRemarks, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.AppliedOn, PRoll_EmployeeExpenseAdvanceReceipt.ReceiptClaimStatus, PRoll_EmployeeExpenseAdvance.EmployeeId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, Proll_EmployeeTravelRequest.TripName, " +
				" Proll_EmployeeTravelRequest.TripFromDate, Proll_EmployeeTravelRequest.TripToDate " +
				" FROM  PRoll_EmployeeExpenseAdvanceReceipt INNER JOIN " +
				" PRoll_EmployeeExpenseAdvance ON PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId = PRoll_EmployeeExpenseAdvance.EmployeeExpenseAdvanceId INNER JOIN " +
				" Employees ON PRoll_EmployeeExpenseAdvance.EmployeeId = Employees.EmployeeId INNER JOIN " +
				" Proll_EmployeeTravelRequest ON Employees.EmployeeId = Proll_EmployeeTravelRequest.EmployeeId AND PRoll_EmployeeExpenseAdvance.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID where PRoll_EmployeeExpenseAdvance.EmployeeExpenseAdvanceId=" + EmployeeExpenseAdvanceId.ToString();
			DataTable dt = SmartOfficePayroll_ReturnDataTable(strQuery);
			objlist = CommonFunction.ConvertDataTable<EmployeeExpenseAdvanceReceipt>(dt);
			return objlist;
		}




		/// <summary>
		/// Returns the same columns as GetAdvanceExpenseClaimReceiptDetails, filtered to a list of
		/// employee ids. IsShowPeningEntries true keeps only receipts with IsApproved=0; false
		/// returns receipts in every state.
		/// </summary>
		public List<EmployeeExpenseAdvanceReceipt> GetAdvanceExpenseClaimReceiptDetailsByEmployeeIds(string EmployeeIds, bool IsShowPeningEntries)
		{
			List<EmployeeExpenseAdvanceReceipt> objlist = new List<EmployeeExpenseAdvanceReceipt>();
			string strQuery = "SELECT PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceReceiptId, PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, PRoll_EmployeeExpenseAdvanceReceipt.Amount, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.InvoiceDate, PRoll_EmployeeExpenseAdvanceReceipt.ReceiptFileName, PRoll_EmployeeExpenseAdvanceReceipt.IsApproved, PRoll_EmployeeExpenseAdvanceReceipt.ApprovedOrDeclineOn, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.ApproveOrDeclinedBy, PRoll_EmployeeExpenseAdvanceReceipt.EmployeeRemarks, PRoll_EmployeeExpenseAdvanceReceipt.ManagerRemarks, " +
				" PRoll_EmployeeExpenseAdvanceReceipt.AppliedOn, PRoll_EmployeeExpenseAdvanceReceipt.ReceiptClaimStatus, PRoll_EmployeeExpenseAdvance.EmployeeId, Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, Proll_EmployeeTravelRequest.TripName, " +
				" Proll_EmployeeTravelRequest.TripFromDate, Proll_EmployeeTravelRequest.TripToDate " +
				" FROM  PRoll_EmployeeExpenseAdvanceReceipt INNER JOIN " +
				" PRoll_EmployeeExpenseAdvance ON PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId = PRoll_EmployeeExpenseAdvance.EmployeeExpenseAdvanceId INNER JOIN " +
				" Employees ON PRoll_EmployeeExpenseAdvance.EmployeeId = Employees.EmployeeId INNER JOIN " +
				" Proll_EmployeeTravelRequest ON Employees.EmployeeId = Proll_EmployeeTravelRequest.EmployeeId AND PRoll_EmployeeExpenseAdvance.EmployeeTravelRequestID = Proll_EmployeeTravelRequest.EmployeeTravelRequestID where Employees.EmployeeId in ("+SqlIdList(EmployeeIds)+")";
			if (IsShowPeningEntries)
				strQuery = strQuery + " and PRoll_EmployeeExpenseAdvanceReceipt.IsApproved=0";
			DataTable dt = SmartOfficePayroll_ReturnDataTable(strQuery);
			objlist = CommonFunction.ConvertDataTable<EmployeeExpenseAdvanceReceipt>(dt);
			return objlist;
		}

		/// <summary>
		/// Filters on the advance id alone, not on any receipt field. When one advance has several
		/// receipts, the id returned is whatever the scalar call yields, not a specific receipt.
		/// </summary>
		public int GetEmployeeExpenseAdvanceReceiptId(EmployeeExpenseAdvanceReceipt objEmployeeExpenseAdvanceReceipt)
		{
			try
			{
				OpenConnection();
				string strSQL = "Select EmployeeExpenseAdvanceReceiptId from PRoll_EmployeeExpenseAdvanceReceipt " +
				" where " +
				" EmployeeExpenseAdvanceId='" + objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId.ToString() + "' ";

				return SmartOfficePayroll_ExecuteScalarInt(strSQL);
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Receipts can only be added to an approved advance; otherwise the refusal text is
		/// returned and nothing is written. After the insert, the balance is recomputed. It changes
		/// only if the new receipt was stored with IsApproved set.
		/// </summary>
		public string AddAdvanceExpenseClaimReceiptDetails(EmployeeExpenseAdvanceReceipt objEmployeeExpenseAdvanceReceipt)
		{
			string strSQL = "Select count(*) FROM  PRoll_EmployeeExpenseAdvance " +
				" WHERE IsApproved=1 and EmployeeExpenseAdvanceId = " + objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId.ToString();
			int intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
			if (intCount == 0)
				return "Only Approved entry can be have receipt.";
			else
			{
				strSQL = "insert into PRoll_EmployeeExpenseAdvanceReceipt" +
				"(EmployeeExpenseAdvanceId,Amount,InvoiceDate,ReceiptFileName,IsApproved,ApprovedOrDeclineOn,ApproveOrDeclinedBy,EmployeeRemarks,ManagerRemarks,ReceiptClaimStatus) " +
				string.Format("values ({0},{1}", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount) +
				",'" + objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlText(objEmployeeExpenseAdvanceReceipt.ReceiptFileName) + "'" +
				string.Format(",{0},'{1}'", objEmployeeExpenseAdvanceReceipt.IsApproved, objEmployeeExpenseAdvanceReceipt.ApprovedOrDeclineOn.ToString("yyyy-MM-dd HH:mm:ss")) +
				",'" + SqlText(objEmployeeExpenseAdvanceReceipt.ApproveOrDeclinedBy) + "','" + SqlText(objEmployeeExpenseAdvanceReceipt.EmployeeRemarks) +
				"','" + SqlText(objEmployeeExpenseAdvanceReceipt.ManagerRemarks) + "','" + SqlText(objEmployeeExpenseAdvanceReceipt.ReceiptClaimStatus) + "')";
				SmartOfficePayroll_ExecuteNonQuery(strSQL);
				UpdateEmployeeExpenseAdvanceBalanceamount(objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId);
				return "Advance Receipt Claim Added Successfully";
			}
		}

		/// <summary>
		/// Returns a receipt with EmployeeExpenseAdvanceReceiptId 0 when nothing matches.
		/// EmployeeId comes from the joined advance row. When LoginManagerId is above 0, the object
		/// is replaced by the multi-approver lookup on
		/// PRoll_EmployeeExpenseAdvanceReceipt_Approver.
		/// </summary>
		public EmployeeExpenseAdvanceReceipt GetEmployeeExpenseAdvanceReceipt(int EmployeeExpenseAdvanceReceiptId, int LoginManagerId = 0)
		{
			EmployeeExpenseAdvanceReceipt objEmployeeExpenseAdvanceReceipt = new EmployeeExpenseAdvanceReceipt() { EmployeeExpenseAdvanceReceiptId = 0 };
			DataSet objDs = new DataSet();
			OpenConnection();
			string strQuery = "SELECT PRoll_EmployeeExpenseAdvanceReceipt.*,EmployeeId FROM  PRoll_EmployeeExpenseAdvanceReceipt " +
			"INNER JOIN PRoll_EmployeeExpenseAdvance ON PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId= PRoll_EmployeeExpenseAdvance.EmployeeExpenseAdvanceId " +
			"where " +
			" PRoll_EmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceReceiptId = " + EmployeeExpenseAdvanceReceiptId.ToString();
			SmartOfficePayroll_FillDataset(strQuery, "", objDs);
			// The connection is closed before the row is read, so the mapping below works only on
			// the filled DataSet.
			CloseConnection();
			if (objDs.Tables[0].Rows.Count > 0)
			{
				objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceReceiptId = Convert.ToInt32(objDs.Tables[0].Rows[0]["EmployeeExpenseAdvanceReceiptId"]);
				objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId = Convert.ToInt32(objDs.Tables[0].Rows[0]["EmployeeExpenseAdvanceId"]);
				// A null IsApproved reads as 0. Only the value 1 sets IsApproved to true below.
				int IsApproved = objDs.Tables[0].Rows[0]["IsApproved"] != DBNull.Value ? Convert.ToInt16(objDs.Tables[0].Rows[0]["IsApproved"]) : 0;
				objEmployeeExpenseAdvanceReceipt.ReceiptFileName = Convert.ToString(objDs.Tables[0].Rows[0]["ReceiptFileName"] == DBNull.Value ? "" : Convert.ToString(objDs.Tables[0].Rows[0]["ReceiptFileName"]));
				objEmployeeExpenseAdvanceReceipt.EmployeeRemarks = Convert.ToString(objDs.Tables[0].Rows[0]["EmployeeRemarks"] == DBNull.Value ? "" : Convert.ToString(objDs.Tables[0].Rows[0]["EmployeeRemarks"]));
				objEmployeeExpenseAdvanceReceipt.ManagerRemarks = Convert.ToString(objDs.Tables[0].Rows[0]["ManagerRemarks"] == DBNull.Value ? "" : Convert.ToString(objDs.Tables[0].Rows[0]["ManagerRemarks"]));
				objEmployeeExpenseAdvanceReceipt.EmployeeId = (objDs.Tables[0].Rows[0]["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(objDs.Tables[0].Rows[0]["EmployeeId"]));
				objEmployeeExpenseAdvanceReceipt.Amount = Convert.ToInt32(objDs.Tables[0].Rows[0]["Amount"] == DBNull.Value ? "" : Convert.ToString(objDs.Tables[0].Rows[0]["Amount"]));
				objEmployeeExpenseAdvanceReceipt.InvoiceDate = Convert.ToDateTime(objDs.Tables[0].Rows[0]["InvoiceDate"]);
				objEmployeeExpenseAdvanceReceipt.AppliedOn = Convert.ToDateTime(objDs.Tables[0].Rows[0]["AppliedOn"]);
				objEmployeeExpenseAdvanceReceipt.ApprovedOrDeclineOn = Convert.ToDateTime(objDs.Tables[0].Rows[0]["ApprovedOrDeclineOn"]);
				objEmployeeExpenseAdvanceReceipt.ApproveOrDeclinedBy = Convert.ToString(objDs.Tables[0].Rows[0]["ApproveOrDeclinedBy"] == DBNull.Value ? "" : Convert.ToString(objDs.Tables[0].Rows[0]["ApproveOrDeclinedBy"]));
				if (IsApproved == 1)
					objEmployeeExpenseAdvanceReceipt.IsApproved = true;
				if (LoginManagerId > 0)
				{
					EmployeeExpenseClaimManagement objEmployeeExpenseClaimManagement = new EmployeeExpenseClaimManagement(this._tenantDbContext, objSessionSystemUser);
					// Receipt approver rows are keyed by advance id, amount and invoice day
					// (yyyy-MM-dd). Two receipts on one advance with equal amount and the same
					// invoice day therefore share one approver row.
					string strCondition2 = string.Format("EmployeeExpenseAdvanceId={0} and Amount='{1}' and InvoiceDate='{2}'", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount, objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd"));
					objEmployeeExpenseAdvanceReceipt = objEmployeeExpenseClaimManagement.GetRemarksAndIsApprovedForMultiApprover(objEmployeeExpenseAdvanceReceipt, strCondition2, "PRoll_EmployeeExpenseAdvanceReceipt_Approver", LoginManagerId);
				}
			}
			return objEmployeeExpenseAdvanceReceipt;
		}

		/// <summary>
		/// Applies an approve or decline to a receipt. Non-admin calls need the
		/// IsEnableApprovedByMail setting to be on, otherwise an exception is thrown, and they pass
		/// through the receipt approver table first. Admin calls update the receipt row directly.
		/// </summary>
		public string UpdateExpenseClaimReceiptDetails(EmployeeExpenseAdvanceReceipt objEmployeeExpenseAdvanceReceipt, bool IsAdminRequest = false)
		{
			EmployeeManagement objOperations = null;
			string strQuery;
			objOperations = new EmployeeManagement(this._tenantDbContext, objSessionSystemUser);
			if (IsAdminRequest == false)
			{
				SettingManagement objSettings = new SettingManagement(this._tenantDbContext, objSessionSystemUser);
				bool IsEnableApprovedByMail = objSettings.GetSettingsScalerBool("MasterSettings", "IsEnableApprovedByMail");
				if (IsEnableApprovedByMail)
				{ }

				else
				{
					throw new Exception("User Session has been expired");
				}
			}
			if (IsAdminRequest == false)
			{
				// Uses the same key as GetEmployeeExpenseAdvanceReceipt and
				// DeleteExpenseClaimReceiptDetails: advance id, amount and invoice day.
				string strCondition2 = string.Format("EmployeeExpenseAdvanceId={0} and Amount={1}", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount) +
					" and InvoiceDate='" + objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd") + "'";
				string strInsertSQL = "insert into PRoll_EmployeeExpenseAdvanceReceipt_Approver(EmployeeExpenseAdvanceId,Amount,InvoiceDate) " +
					string.Format("values({0},{1},'{2}')", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount, objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd"));
				bool blnApproveDecline = objOperations.Approve_Decline_MultiApproverDetails(objEmployeeExpenseAdvanceReceipt.EmployeeId.ToString(), "AdvanceExpenseClaimReceipt",
					"PRoll_EmployeeExpenseAdvanceReceipt_Approver", strCondition2, strInsertSQL, Convert.ToBoolean(objEmployeeExpenseAdvanceReceipt.IsApproved), objEmployeeExpenseAdvanceReceipt.LastModifiedBy_EmployeeId, objEmployeeExpenseAdvanceReceipt.ManagerRemarks);
				// The balance is recomputed here as well as after the final update, because the
				// early return below skips that later call.
				UpdateEmployeeExpenseAdvanceBalanceamount(objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId);
				// If the call approves and the multi-approver result is false, the method returns
				// without updating the receipt row. A decline always continues to the update.
				if (Convert.ToBoolean(objEmployeeExpenseAdvanceReceipt.IsApproved) && blnApproveDecline == false)
				{
					return " Advance Expense Claim Updated Successfully.";
				}
			}

			strQuery = string.Format("update PRoll_EmployeeExpenseAdvanceReceipt set IsApproved={0},", objEmployeeExpenseAdvanceReceipt.IsApproved) +
				"ApprovedOrDeclineOn='" + objEmployeeExpenseAdvanceReceipt.ApprovedOrDeclineOn.ToString("yyyy-MM-dd HH:mm:ss") + "',ApproveOrDeclinedBy='" + SqlText(objEmployeeExpenseAdvanceReceipt.ApproveOrDeclinedBy) + "',ReceiptClaimStatus='" + SqlText(objEmployeeExpenseAdvanceReceipt.ReceiptClaimStatus) + "',ManagerRemarks='" + SqlText(objEmployeeExpenseAdvanceReceipt.ManagerRemarks) + "' ";
			// Only admin requests overwrite Amount.
			if (IsAdminRequest)
				strQuery = strQuery + ",Amount='" + objEmployeeExpenseAdvanceReceipt.Amount.ToString() + "'";

			strQuery = strQuery + string.Format(" where EmployeeExpenseAdvanceReceiptId={0}", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceReceiptId);
			SmartOfficePayroll_ExecuteNonQuery(strQuery);
			// Recomputed after the row changes, so approving a receipt lowers the remaining
			// balance of its advance and declining one raises it.
			UpdateEmployeeExpenseAdvanceBalanceamount(objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId);

			return "Advance Receipt Claim Updated Successfully";
		}

		/// <summary>
		/// Deletes a receipt and its approver row. Non-admins may delete only an unapproved receipt
		/// with no approver action. The advance balance is recomputed afterwards.
		/// </summary>
		public string DeleteExpenseClaimReceiptDetails(int EmployeeExpenseAdvanceReceiptId, bool IsAdminRequest = false)
		{
			string strSQL;
			// Loaded before any delete, because the approver-row key (advance id, amount, invoice
			// day) and the advance id for the balance update are still needed after the receipt
			// row is gone.
			EmployeeExpenseAdvanceReceipt objEmployeeExpenseAdvanceReceipt = GetEmployeeExpenseAdvanceReceipt(EmployeeExpenseAdvanceReceiptId, 0);
			if (IsAdminRequest == false)
			{
				strSQL = "Select count(*) FROM  PRoll_EmployeeExpenseAdvanceReceipt " +
						" WHERE IsApproved=0 and EmployeeExpenseAdvanceReceiptId = " + EmployeeExpenseAdvanceReceiptId.ToString();
				int intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				// Non-admins are refused once the receipt is approved, or once any approver row
				// exists for its key. Admins skip both checks.
				if (intCount == 0)
					return "Only Applied entry can be deleted.";
				strSQL = string.Format("Select count(*) FROM  PRoll_EmployeeExpenseAdvanceReceipt_Approver WHERE EmployeeExpenseAdvanceId={0} and Amount='{1}' and InvoiceDate='{2}'", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount, objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd"));
				intCount = SmartOfficePayroll_ExecuteScalarInt(strSQL);
				if (intCount > 0)
					return "one of the approver has taken the action, so entry can't be deleted.";
			}

			strSQL = "Delete from  PRoll_EmployeeExpenseAdvanceReceipt where EmployeeExpenseAdvanceReceiptId=" + EmployeeExpenseAdvanceReceiptId.ToString();
			SmartOfficePayroll_ExecuteNonQuery(strSQL);
			strSQL = string.Format("Delete from  PRoll_EmployeeExpenseAdvanceReceipt_Approver WHERE EmployeeExpenseAdvanceId={0} and Amount='{1}' and InvoiceDate='{2}'", objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId, objEmployeeExpenseAdvanceReceipt.Amount, objEmployeeExpenseAdvanceReceipt.InvoiceDate.ToString("yyyy-MM-dd"));
			SmartOfficePayroll_ExecuteNonQuery(strSQL);
			// Recomputes the balance of the parent advance, so deleting an approved receipt raises
			// the balance again.
			UpdateEmployeeExpenseAdvanceBalanceamount(objEmployeeExpenseAdvanceReceipt.EmployeeExpenseAdvanceId);

			return "Entry Deleted Successfully.";
		}

		public int GetEmployeeIdByEmployeeExpenseAdvanceId(int EmployeeExpenseAdvanceId)
		{
			// Reads the owning employee of an advance with one scalar query.
			string strSQL = "Select EmployeeId from PRoll_EmployeeExpenseAdvance where EmployeeExpenseAdvanceId=" + EmployeeExpenseAdvanceId.ToString();
			return SmartOfficePayroll_ExecuteScalarInt(strSQL);
		}

		#endregion

		private static string SqlText(object value)
		{
			// Converts any value to text (null becomes empty) and doubles each single quote, so
			// it's becomes it''s and stays inside one quoted SQL literal.
			return Convert.ToString(value).Replace("'", "''");
		}

		private static string SqlIdList(string value)
		{
			// Null or blank input is returned unchanged. Any other value is kept only if it
			// consists of digits, whitespace, commas and hyphens: '3, 7,12' stays as it is, while
			// '3;7' becomes '0'.
			if (string.IsNullOrWhiteSpace(value))
				return value;
			return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[\d\s,\-]+$") ? value : "0";
		}

	}



}
