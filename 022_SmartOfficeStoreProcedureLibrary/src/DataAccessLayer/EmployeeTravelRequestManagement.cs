/*
 * Manages employee travel requests in Proll_EmployeeTravelRequest: adding them with overlap and
 * date checks, recording approval decisions, reading one or many joined to Employees for code and
 * name, and deleting those not approved. SQL is built as text through three helpers. EscapeSql
 * escapes text, ToSqlDate normalises dates and ToIdList rebuilds comma-separated id lists. The
 * result runs through the inherited SmartOfficePayroll_* helpers, with dates written as #...#
 * literals. IsApproved holds the state, where 0 is applied, 1 approved and 2 declined, and the
 * list read turns it into status text. Listing also applies the access filter that
 * EmployeeManagement builds for the session user.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Tenant and session user are kept so that GetEmployeeTravelRequest can build an
    /// EmployeeManagement with the same context.
    /// </summary>
    public class EmployeeTravelRequestManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        public EmployeeTravelRequestManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles single quotes for use inside '...' literals. Null stays null, which ends up as
        /// '' in the concatenated SQL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture and rewrites the value as
        /// yyyy-MM-dd, dropping any time of day. An empty or unparseable string throws
        /// FormatException, while null gives DateTime.MinValue.
        /// </summary>
        private static string ToSqlDate(string value)
        {
            return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Rebuilds the list so only integers reach an IN (...) clause. For example, "3, 7,,12"
        /// splits into 3, 7 and 12, with the empty entry dropped, and joins back as "3,7,12". An
        /// entry that is not an integer, including one of only spaces as in "3, ,7", makes
        /// Convert.ToInt32 throw. Callers test for null or blank first.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt32(s.Trim()).ToString()));
        }

        /// <summary>
        /// Failures are thrown as exceptions and success returns a message. The overlap query runs
        /// before the from/to order check, so a reversed range that touches an existing trip is
        /// reported as an overlap. IsAdminRequest chooses between a plain applied row and a row
        /// already carrying decision fields.
        /// </summary>
        public String AddEmployeeTravelRequest(EmployeeTravelRequest objEmployeeTravelRequest, Boolean IsAdminRequest = false)
        {
            try
            {
                OpenConnection();
                // Overlap test: a trip matches when either end of the new trip falls inside an
                // existing trip for the same employee, or an existing trip starts inside the new
                // trip, which also covers a new trip that fully contains an existing one.
                string sql1 = "Select count(*) from Proll_EmployeeTravelRequest where EmployeeId=" + objEmployeeTravelRequest.EmployeeId.ToString() + " and (#" + ToSqlDate(objEmployeeTravelRequest.TripFromDate) + "# between TripFromDate and TripToDate or #" + ToSqlDate(objEmployeeTravelRequest.TripToDate) + "# between TripFromDate and TripToDate or TripFromDate between #" + ToSqlDate(objEmployeeTravelRequest.TripFromDate) + "# and #" + ToSqlDate(objEmployeeTravelRequest.TripToDate) + "#)";
                int found = SmartOfficePayroll_ExecuteScalarInt(sql1);
                // The count does not filter on IsApproved, so any existing trip, even a declined
                // one, blocks an overlapping insert.
                if (found > 0)
                    throw new Exception("Trip is already exists between the given date.");
                // Compares whole days, so a one-day trip whose from and to dates are equal is
                // accepted.
                if (Convert.ToDateTime(objEmployeeTravelRequest.TripFromDate).Date > Convert.ToDateTime(objEmployeeTravelRequest.TripToDate).Date)
                    throw new Exception("Trip from date cannot be greater than trip todate.");
                if (IsAdminRequest == false)
                {
                    // For a user request, IsApproved is 0, AppliedOn is the current local time,
                    // and ApprovedDeclineOn gets a fixed placeholder date because no decision
                    // exists yet. ApprovedBy and TravelClaimStatus are left out.
                    string str = "INSERT INTO PRoll_EmployeeTravelRequest (EmployeeId, TripName,TripFromDate, TripToDate, TripDescription, IsApproved, AppliedOn, ApprovedDeclineOn,MOT,EstimatePrice,EstimateFileName)  Values ( " + objEmployeeTravelRequest.EmployeeId.ToString() + ",'" + EscapeSql(objEmployeeTravelRequest.TripName) + "',#" + Convert.ToDateTime(objEmployeeTravelRequest.TripFromDate).ToString("yyyy-MM-dd") + "#,#" + Convert.ToDateTime(objEmployeeTravelRequest.TripToDate).ToString("yyyy-MM-dd") + "#,'" + EscapeSql(objEmployeeTravelRequest.TripDescription) + "',0,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#,'" + EscapeSql(objEmployeeTravelRequest.MOT) + "','" + objEmployeeTravelRequest.EstimatePrice.ToString() + "','" + EscapeSql(objEmployeeTravelRequest.EstimateFileName) + "')";

                    SmartOfficePayroll_ExecuteNonQuery(str);
                }
                else
                {
                    // For an admin request, IsApproved, ApprovedBy and TravelClaimStatus come from
                    // the model, and AppliedOn and ApprovedDeclineOn are both set to now, so the
                    // row is stored already decided. IsApproved is embedded unquoted.
                    string str = "INSERT INTO PRoll_EmployeeTravelRequest (EmployeeId, TripName,TripFromDate, TripToDate, TripDescription, IsApproved,ApprovedBy, AppliedOn, ApprovedDeclineOn,MOT,EstimatePrice,EstimateFileName,TravelClaimStatus)  Values ( " + objEmployeeTravelRequest.EmployeeId.ToString() + ",'" + EscapeSql(objEmployeeTravelRequest.TripName) + "',#" + Convert.ToDateTime(objEmployeeTravelRequest.TripFromDate).ToString("yyyy-MM-dd") + "#,#" + Convert.ToDateTime(objEmployeeTravelRequest.TripToDate).ToString("yyyy-MM-dd") + "#,'" + EscapeSql(objEmployeeTravelRequest.TripDescription) + "'," + objEmployeeTravelRequest.IsApproved + ",'" + EscapeSql(objEmployeeTravelRequest.ApprovedBy) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSql(objEmployeeTravelRequest.MOT) + "','" + objEmployeeTravelRequest.EstimatePrice.ToString() + "','" + EscapeSql(objEmployeeTravelRequest.EstimateFileName) + "','"+ EscapeSql(objEmployeeTravelRequest.TravelClaimStatus) + "')";

                    SmartOfficePayroll_ExecuteNonQuery(str);
                }
                return "Trip Request Added Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Finds a trip's id from its employee and start day, since AddEmployeeTravelRequest
        /// returns only a message. The overlap check there rejects a second trip starting on a day
        /// an earlier trip covers. For rows added that way, this pair therefore picks out one trip.
        /// </summary>
        public int GetEmployeeTravelRequestID(EmployeeTravelRequest objEmployeeTravelRequest)
        {
            try
            {
                OpenConnection();
                string sql1 = "Select EmployeeTravelRequestID from PRoll_EmployeeTravelRequest where  EmployeeId=" + objEmployeeTravelRequest.EmployeeId.ToString() + " and TripFromDate='" + Convert.ToDateTime(objEmployeeTravelRequest.TripFromDate).ToString("yyyy-MM-dd") + "'";
                int found = SmartOfficePayroll_ExecuteScalarInt(sql1);
                return found;
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// Changes only IsApproved, ApprovedBy, TravelClaimStatus and ApprovedDeclineOn; trip dates
        /// and the other columns stay as they are. ApprovedDeclineOn keeps its time of day. The
        /// message is returned even if no row has the id.
        /// </summary>
        public string UpdateEmployeeTravelRequest(EmployeeTravelRequest objEmployeeTravelRequest)
        {
            try
            {
                OpenConnection();
                string str = "UPDATE  Proll_EmployeeTravelRequest SET IsApproved = '" + objEmployeeTravelRequest.IsApproved + "', ApprovedBy= '" + EscapeSql(objEmployeeTravelRequest.ApprovedBy) + "', TravelClaimStatus= '"+ EscapeSql(objEmployeeTravelRequest.TravelClaimStatus) + "', ApprovedDeclineOn = #" + Convert.ToDateTime(objEmployeeTravelRequest.ApprovedDeclineOn).ToString("yyyy-MM-dd HH:mm:ss") + "#  WHERE  EmployeeTravelRequestID = " + objEmployeeTravelRequest.EmployeeTravelRequestID.ToString();

                SmartOfficePayroll_ExecuteNonQuery(str);
                return "Travel Request Updated Successfully.";
            }
            finally
            {
                CloseConnection();
            }
        }
        public String GetTripNameByEmployeeTravelRequestID(int EmployeeTravelRequestID)
        {
            String sql1 = "Select TripName from Proll_EmployeeTravelRequest where EmployeeTravelRequestID=" + EmployeeTravelRequestID.ToString();
            return SmartOfficePayroll_ExecuteScalarString(sql1);
        }
        /// <summary>
        /// The inner join means a request whose employee row is missing also yields no row. In that
        /// case the model keeps EmployeeTravelRequestID 0, just as for an unknown id.
        /// </summary>
        public EmployeeTravelRequest GetEmployeeTravelRequestDetails(int EmployeeTravelRequestID)
        {
            DataSet objDataSet = new DataSet();
            EmployeeTravelRequest objEmployee = new EmployeeTravelRequest { EmployeeTravelRequestID = 0 };
            try
            {
                OpenConnection();
                string str = " SELECT Proll_EmployeeTravelRequest.*,Employees.EmployeeCode,Employees.EmployeeName FROM  Proll_EmployeeTravelRequest inner join employees on Proll_EmployeeTravelRequest.Employeeid=Employees.EmployeeId WHERE  EmployeeTravelRequestID = " + EmployeeTravelRequestID.ToString();
                SmartOfficePayroll_FillDataset(str, "", objDataSet);
                // The data is already in the DataSet, so the mapping below needs no connection.
                CloseConnection();
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // The id columns go through Convert.ToInt32.
                    objEmployee.EmployeeTravelRequestID = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeTravelRequestId"]);
                    objEmployee.EmployeeId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    objEmployee.EmployeeCode = Convert.ToString(objDataSet.Tables[0].Rows[0]["EmployeeCode"]);
                    objEmployee.EmployeeName = Convert.ToString(objDataSet.Tables[0].Rows[0]["EmployeeName"]);
                    objEmployee.TripName = Convert.ToString(objDataSet.Tables[0].Rows[0]["TripName"]);
                    // Only the values 1 and 2 are copied into IsApproved. Any other value leaves
                    // the model's default value.
                    int IsApproved = objDataSet.Tables[0].Rows[0]["IsApproved"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["IsApproved"]) : 0;
                    objEmployee.ApprovedBy = Convert.ToString(objDataSet.Tables[0].Rows[0]["ApprovedBy"]);
                    // A NULL estimate becomes 0 instead of throwing.
                    objEmployee.EstimatePrice= objDataSet.Tables[0].Rows[0]["EstimatePrice"]== DBNull.Value ? 00 : Convert.ToDecimal(objDataSet.Tables[0].Rows[0]["EstimatePrice"]);
                    // Dates become display text in dd-MMM-yyyy form, with the month name taken
                    // from the current culture. AppliedOn and ApprovedDeclineOn must not be NULL,
                    // because Convert.ToDateTime throws on DBNull. For an undecided user request,
                    // ApprovedDeclineOn shows the placeholder date written on insert.
                    objEmployee.TripFromDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["TripFromDate"]).ToString("dd-MMM-yyyy");
                    objEmployee.TripToDate = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["TripToDate"]).ToString("dd-MMM-yyyy");
                    objEmployee.TripDescription = Convert.ToString(objDataSet.Tables[0].Rows[0]["TripDescription"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["TripDescription"]));
                    objEmployee.MOT = Convert.ToString(objDataSet.Tables[0].Rows[0]["MOT"] == DBNull.Value ? "" : Convert.ToString(objDataSet.Tables[0].Rows[0]["MOT"]));
                    objEmployee.AppliedOn = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["AppliedOn"]).ToString("dd-MMM-yyyy");
                    objEmployee.ApprovedDeclineOn = Convert.ToDateTime(objDataSet.Tables[0].Rows[0]["ApprovedDeclineOn"]).ToString("dd-MMM-yyyy");
                    if (IsApproved == 1)
                        objEmployee.IsApproved = 1;
                    else if (IsApproved == 2)
                        objEmployee.IsApproved = 2;
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployee;
        }
       
        /// <summary>
        /// Returns the raw joined rows for all employees when EmployeeIds is null or blank, and
        /// otherwise only for the ids that ToIdList keeps. No ordering or access filter is applied
        /// here.
        /// </summary>
        public DataTable GetEmployeeTravelRequestsDataTable(string EmployeeIds)
        {
            DataTable objDataTable = new DataTable();
            try
            {
                OpenConnection();
                string str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId";
                    if (!string.IsNullOrWhiteSpace(EmployeeIds))
                    str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId where Employees.EmployeeId in (" + ToIdList(EmployeeIds) + ")";
                SmartOfficePayroll_FillDataTable(str, "", objDataTable);
            }
            finally
            {
                CloseConnection();
            }
            return objDataTable;
        }
        /// <summary>
        /// Returns requests with the latest trip start first. The date window and the access filter
        /// are combined into strfilter, and ESSEmployeeIds adds an IN list. The branches below
        /// build the WHERE for both, one or neither, so no empty WHERE or dangling "and" is
        /// produced.
        /// </summary>
        public List<EmployeeTravelRequest> GetEmployeeTravelRequest(String ESSEmployeeIds = "", String TripFromDate = "", String TripToDate = "")
        {
            DataSet objDataset = new DataSet();
            List<EmployeeTravelRequest> objEmployeeTravelRequestList = new List<EmployeeTravelRequest>();
            try
            {
                OpenConnection();
                string strfilter = "";
                // The window applies only when TripFromDate is given, and TripToDate must then
                // parse too. A trip is kept when its start or its end falls in the window, so a
                // trip that starts before and ends after the window is not matched.
                if (!string.IsNullOrWhiteSpace(TripFromDate))
                {
                    string fromDate = ToSqlDate(TripFromDate);
                    string toDate = ToSqlDate(TripToDate);
                    strfilter = "(TripFromDate between #" + fromDate + "# and #" + toDate + "# or TripToDate between #" + fromDate + "# and #" + toDate + "#)";
                }
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext,objSessionSystemUser);
                // The expression returned here decides whether a WHERE is added, even when no
                // dates were passed.
                strfilter = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression(strfilter);
                string str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId order by TripFromDate Desc";
                
                if (!string.IsNullOrWhiteSpace(strfilter) && !string.IsNullOrWhiteSpace(ESSEmployeeIds))
                    str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId where "+ strfilter + " and Employees.EmployeeId in (" + ToIdList(ESSEmployeeIds) + ") order by TripFromDate Desc";
                else if (!string.IsNullOrWhiteSpace(strfilter))
                    str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId where " + strfilter+"  order by TripFromDate Desc";
                else if(!string.IsNullOrWhiteSpace(ESSEmployeeIds))
                    str = "SELECT  Proll_EmployeeTravelRequest.*,Employees.EmployeeCode, Employees.EmployeeName FROM Proll_EmployeeTravelRequest inner join Employees on Proll_EmployeeTravelRequest.EmployeeId=Employees.EmployeeId where Employees.EmployeeId in (" + ToIdList(ESSEmployeeIds) + ")  order by TripFromDate Desc";

                SmartOfficePayroll_FillDataset(str, "", objDataset);
                objEmployeeTravelRequestList = CommonFunction.ConvertDataTable<EmployeeTravelRequest>(objDataset.Tables[0]);
                foreach (EmployeeTravelRequest row in objEmployeeTravelRequestList)
                {
                    // IsApproved 0, 1 and 2 replace TravelClaimStatus with Applied, Approved or
                    // Decline, overriding any status an admin stored. Other values keep what the
                    // conversion produced.
                    if(row.IsApproved==0)
                        row.TravelClaimStatus = "Applied";
                    else if (row.IsApproved == 1)
                        row.TravelClaimStatus = "Approved";
                    else if (row.IsApproved == 2)
                        row.TravelClaimStatus = "Decline";
                }
            
            }
            finally
            {
                objDataset.Dispose();
                CloseConnection();
            }
            return objEmployeeTravelRequestList;
        }
        /// <summary>
        /// An approved request (IsApproved 1) is refused with a returned message rather than an
        /// exception, so callers must check the text. Applied and declined requests are deleted. An
        /// unknown id passes the check and still returns the success message.
        /// </summary>
        public string DeleteEmployeeTravelRequest(int EmployeeTravelRequestID)
        {
            try
            {
                OpenConnection();
                string sqlstr = "select count(*) FROM  PRoll_EmployeeTravelRequest WHERE EmployeeTravelRequestID = " + EmployeeTravelRequestID.ToString()+" and IsApproved=1";

                int found = SmartOfficePayroll_ExecuteScalarInt(sqlstr);
                if (found > 0)
                    return "Travel request cannot be deleted, Since it is already approved.";

                sqlstr = "DELETE FROM  PRoll_EmployeeTravelRequest WHERE EmployeeTravelRequestID = " + EmployeeTravelRequestID.ToString();

                SmartOfficePayroll_ExecuteNonQuery(sqlstr);
            }
            finally
            {
                CloseConnection();
            }
            return "Travel Request Deleted Successfully.";
        }


    }
}
