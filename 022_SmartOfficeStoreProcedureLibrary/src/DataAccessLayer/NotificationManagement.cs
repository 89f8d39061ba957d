/*
 * Builds the day's notification list for employees and also returns raw employee and TDS exemption
 * lists. Four query helpers return employees with RecordStatus 1 and Status 'Working', narrowed by
 * an optional filter or extended by a trailing clause, and two of them join the important-dates
 * table to reach marriage anniversaries. GetNotificationDataTable runs those helpers with date
 * conditions built from the current clock, adds pending month checklists from a second management
 * class, and flattens everything into a two-column table of type and message. Each helper opens
 * the inherited connection, fills a DataSet, closes the connection in finally and returns its
 * first table.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class NotificationManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;

        private readonly SystemUser objSessionSystemUser;

        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant and session user for later use, such as building the checklist manager,
        /// and creates an audit-log helper for the same pair.
        /// </summary>
        public NotificationManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser  = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        public DataTable GetEmpDOBDataTable( )
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSQL = "SELECT EmployeeId  FROM   Employees    WHERE RecordStatus=1  ";
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }
        public DataTable GetDataTable()
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // Reads every row and column of the TDS exemption table with no filter.
                string strSQL = "select *from PRoll_TDSExemption ";
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }
        /// <summary>
        /// A blank or whitespace filter returns all working employees; otherwise the filter is
        /// joined with AND, so it must be a bare condition without a leading keyword.
        /// </summary>
        public DataTable GetEmpanniversaryDataTable(string FilterExpression="")
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSQL = "SELECT EmployeeId,EmployeeCode,EmployeeName,DOB,DOJ,DOC,Gender  FROM   Employees    WHERE RecordStatus=1 and Status='Working'  ";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    strSQL = "SELECT EmployeeId,EmployeeCode,EmployeeName,DOB,DOJ,DOC,Gender  FROM   Employees    WHERE RecordStatus=1 and Status='Working'  and " + FilterExpression;
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        public DataTable GetEmpMarriageAnniversaryDataTable(string FilterExpression = "")
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // The inner join keeps only employees that have a row in
                // proll_EmployeeImportantDates; EmployeeId and DOB are prefixed with Employees to
                // fix which table they come from, and a filter on shared columns needs the same
                // prefix.
                string strSQL = "SELECT Employees.EmployeeId,EmployeeCode,EmployeeName,Employees.DOB,DOJ,DOC,Gender,MarriageAnniversary  FROM   Employees inner join proll_EmployeeImportantDates on Employees.EmployeeId=proll_EmployeeImportantDates.EmployeeId    WHERE RecordStatus=1 and Status='Working'  ";
                if (!string.IsNullOrWhiteSpace(FilterExpression))
                    strSQL = "SELECT Employees.EmployeeId,EmployeeCode,EmployeeName,Employees.DOB,DOJ,DOC,Gender,MarriageAnniversary  FROM   Employees  inner join proll_EmployeeImportantDates on Employees.EmployeeId=proll_EmployeeImportantDates.EmployeeId   WHERE RecordStatus=1 and Status='Working'  and " + FilterExpression;
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        public DataTable GetEmpanniversary_DataTable(string SortExpression)
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // SortExpression is appended straight after the condition, so it must carry its
                // own keyword, such as an ORDER BY clause or a leading AND; an empty string
                // returns all working employees.
                string strSQL = "SELECT EmployeeId,EmployeeCode,EmployeeName,DOB,DOJ,DOC,Gender  FROM   Employees    WHERE RecordStatus=1 and Status='Working'  " + SortExpression;
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }
        public DataTable GetEmpWeddinganniversary_DataTable(string SortExpression)
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // Same trailing-clause rule as the previous method, limited to employees with an
                // important-dates row.
                string strSQL = "SELECT Employees.EmployeeId,EmployeeCode,EmployeeName,Employees.DOB,DOJ,DOC,Gender,MarriageAnniversary  FROM   Employees inner join proll_EmployeeImportantDates on Employees.EmployeeId=proll_EmployeeImportantDates.EmployeeId   WHERE RecordStatus=1 and Status='Working'  " + SortExpression;
                SmartOfficePayroll_FillDataset(strSQL, "", objDataSet, "");

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        /// <summary>
        /// Adds one message row per match in the order birthdays, work anniversaries, marriage
        /// anniversaries, confirmations, then pending checklists; when nothing matches, an empty
        /// table with the two columns comes back.
        /// </summary>
        public DataTable GetNotificationDataTable( )
        {
            DataTable Notification_dt = new DataTable();
            Notification_dt.Columns.Add("NotificationType", typeof(string));
            Notification_dt.Columns.Add("Notification", typeof(string));
            CheckBoxListsManagement checkBoxListsManagement = new CheckBoxListsManagement(_tenantDbContext,objSessionSystemUser);
            // Birthdays and joining anniversaries compare only day and month, so any year matches:
            // on 14 March the clause is DatePart(DD,DOB)=14 and DatePart(MM,DOB)=3. DateTime.Now
            // is the local clock of the machine running this code.
            string Wereclause1 = "DatePart(DD,DOB)=" + DateTime.Now.Day.ToString() + " and DatePart(MM,DOB)=" + DateTime.Now.Month.ToString();
            string Wereclause2 = "DatePart(DD,DOJ)=" + DateTime.Now.Day.ToString() + " and DatePart(MM,DOJ)=" + DateTime.Now.Month.ToString();
            // Confirmation and marriage dates are compared with today's full date, year included,
            // between 00:00 and 23:59.
            string Wereclause3 = "DOC between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00' and '"+ DateTime.Now.ToString("yyyy-MM-dd") + " 23:59'";
            string Wereclause4 = "MarriageAnniversary between '" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59'";
            DataTable Birthday_dt = GetEmpanniversaryDataTable(Wereclause1);
            DataTable Anniversary_dt = GetEmpanniversaryDataTable(Wereclause2);
            DataTable confirmation_dt = GetEmpanniversaryDataTable(Wereclause3);
            // The marriage clause goes through the joined query because MarriageAnniversary is
            // only selected there.
            DataTable WeedingAnniversary_dt = GetEmpMarriageAnniversaryDataTable(Wereclause4);
            DataTable PendingChecklist_dt = checkBoxListsManagement.GetPendingMonthCheckBoxListsDataTable();
            foreach (DataRow dr in Birthday_dt.Rows)
            {
                // The ?. operator guards only against null; a DBNull name or code prints as an
                // empty string.
                string Notification="Happy Birthday for Employee '" + dr["EmployeeName"]?.ToString() + "' and EmployeeCode '" + dr["EmployeeCode"]?.ToString() + "'";
                Notification_dt.Rows.Add("Birthday", Notification);
            }
            foreach (DataRow dr in Anniversary_dt.Rows)
            {
                string Notification = "Happy Work Anniversary for Employee '" + dr["EmployeeName"]?.ToString() + "' and EmployeeCode '" + dr["EmployeeCode"]?.ToString() + "'";
                Notification_dt.Rows.Add("WorkAnniversary", Notification);
            }
            foreach (DataRow dr in WeedingAnniversary_dt.Rows)
            {
                string Notification = "Happy Marriage Anniversary for Employee '" + dr["EmployeeName"]?.ToString() + "' and EmployeeCode '" + dr["EmployeeCode"]?.ToString() + "'";
                Notification_dt.Rows.Add("MarriageAnniversary", Notification);
            }
            // Confirmations are queried third but added after marriage anniversaries, which sets
            // their place in the output.
            foreach (DataRow dr in confirmation_dt.Rows)
            {
                string Notification = "Confirmation for Employee '" + dr["EmployeeName"]?.ToString() + "' and EmployeeCode '" + dr["EmployeeCode"]?.ToString() + "'";
                Notification_dt.Rows.Add("Confirmation", Notification);
            }
            foreach (DataRow dr in PendingChecklist_dt.Rows)
            {
                // Convert.ToDateTime needs a non-null PayrollMonth; the month is shown as
                // yyyy-MM-dd.
                string Notification = "Pending CheckList for Month '" + Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM-dd") + "' and Name '" + dr["CheckBoxListName"]?.ToString() + "'";
                Notification_dt.Rows.Add("Month CheckList", Notification);
            }
            return Notification_dt;
        }
    }
}
