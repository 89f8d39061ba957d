/*
 * Runs the payroll batch for a date range and reads back its stored net earnings.
 * ProcessMonthlyPayroll and ProcessDailyPayroll each select employees through
 * GetEmployeesIdsDepartmentIds, which builds a SQL where clause from the request's filters or
 * explicit ids plus a salary-mode condition. When the request asks for it, they recalculate
 * attendance through CalculateAttendance. They then recalculate payroll one employee at a time and
 * collect each employee's error text into a single log entry. The monthly path first re-allots
 * salary heads for every salary structure when theoretical calculation is requested, and it stops
 * at the first attendance-locked month.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Web;
using eTimeMate_Library.ClassObj;
using log4net;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeePayRollProcessManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns one item per employee that has a net-earnings row whose PayrollMonth equals
        /// PayMonth; the yyyy-MM-dd format drops the time part. The aliases rename GrossTotal to
        /// TotalEarning, so the table columns carry those names. If the fill or the conversion
        /// throws, the finally block still disposes the DataSet and closes the connection, and the
        /// exception propagates.
        /// </summary>
        public List<EmployeePayRollProcess> GetEmployeePayRollProcess(DateTime PayMonth)
        {
            DataSet ds = new DataSet();
            List< EmployeePayRollProcess> obj = new List<EmployeePayRollProcess>();
            try
            {
                OpenConnection();
                string strQuery = @"select Employees.EmployeeCode, Employees.EmployeeName,Employees.EmployeePhotoVersion, 
                                PRoll_EmployeeNetEarnings.GrossTotal as TotalEarning,PRoll_EmployeeNetEarnings.PayrollMonth,PRoll_EmployeeNetEarnings.TotalDeduction as TotalDeduction,
                                PRoll_EmployeeNetEarnings.NetEarning as NetEarning from dbo.PRoll_EmployeeNetEarnings
                                inner join Employees on PRoll_EmployeeNetEarnings.EmployeeId= Employees.EmployeeId  
                              where PayrollMonth='" + PayMonth.ToString("yyyy-MM-dd") + "'";

                SmartOfficePayroll_FillDataset(strQuery, "", ds, "");

                obj =  CommonFunction.ConvertDataTable<EmployeePayRollProcess>(ds.Tables[0]); 
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return obj;
        }


        /// <summary>
        /// The tenant context and the session user are kept so that every helper manager created in
        /// the methods below works against the same tenant and user.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// The constructor does not set these two public fields. The one-argument
        /// GetEmployeesIdsDepartmentIds reads objEmployeePayRollProcess. The two-argument one reads
        /// objSystemUser when no employee ids are given. A caller must assign them before using
        /// those paths.
        /// </summary>
        public SystemUser objSystemUser;
        public EmployeePayRollProcess objEmployeePayRollProcess;
        private static readonly ILog logger = LogManager.GetLogger(typeof(EmployeePayRollProcessManagement));

        /// <summary>
        /// The session user passed here is the one used for employee selection, attendance and
        /// salary-head allotment. It is separate from the public objSystemUser field.
        /// </summary>
        public EmployeePayRollProcessManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
{
    _tenantDbContext = tenant;
    objSessionSystemUser = objSystemUser;
    objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
}



        /// <summary>
        /// Runs only when IsTheoriticalCalculated is set. It re-allots salary-head amounts for each
        /// salary structure id over SalaryFromMonth to SalaryToMonth, and with no structure ids the
        /// loop does nothing.
        /// </summary>
        private void CalculateTheoritical(EmployeePayRollProcess objEmployeePayRollProcess,string ScreenName)
        {
            if (objEmployeePayRollProcess.IsTheoriticalCalculated)
            {
                SalaryStructureManagement objSalaryStructureManagement = new SalaryStructureManagement(_tenantDbContext, objSessionSystemUser);
                List<int> lstSalaryStructureId = objSalaryStructureManagement.GetSalaryStructureIds();
                foreach (int SalStructId in lstSalaryStructureId)
                {
                    UpdateEmployeeSalaryHeads(SalStructId, Convert.ToDateTime(objEmployeePayRollProcess.SalaryFromMonth), Convert.ToDateTime(objEmployeePayRollProcess.SalaryToMonth), ScreenName);
                }
            }
        }
        /// <summary>
        /// Expects the array returned by GetEmployeesIdsDepartmentIds: index 0 holds the
        /// comma-separated employee ids, index 1 the e_ids list and index 2 the department ids.
        /// </summary>
        public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds, DateTime PayrollFromMonth, EmployeePayRollProcess objEmployeePayRollProcess)
        {
            string Emp_ids = array_EmployeesIdsDepartmentIds[0];
            String e_ids = array_EmployeesIdsDepartmentIds[1];
            AttMonthDAL objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
            eTimeMate_Library.ClassObj.AttMonth objAttMonth = objAttMonthDAL.GetAttMonthDetailsByMonth(PayrollFromMonth.ToString("yyyy-MM-dd"));

            // The attendance window defaults to the payroll begin and end dates stored for the
            // month of PayrollFromMonth. For ModeOfCalculation "Daily", the request's
            // SalaryFromMonth and SalaryToMonth replace them.
            string AttFrmdt = objAttMonth.PayrollBeginDate;
            string AttTodt = objAttMonth.PayrollEndDate;

            if (objEmployeePayRollProcess.ModeOfCalculation == "Daily")
            {
                AttFrmdt = objEmployeePayRollProcess.SalaryFromMonth.ToString("yyyy-MM-dd");
                AttTodt = objEmployeePayRollProcess.SalaryToMonth.ToString("yyyy-MM-dd");

            }

            // One calculator is built for the whole batch and then run once per employee over the
            // same window.
            CalculateAttendance objCalculateAttendance = new CalculateAttendance(AttFrmdt, AttTodt, e_ids, Emp_ids, "EmployeePayrollProcess", array_EmployeesIdsDepartmentIds[2], "", _tenantDbContext, objSessionSystemUser);
            double j = 0;
            foreach (string id in Emp_ids.Split(','))
            {
                // Blank entries, from an empty list or a doubled comma, are skipped and not
                // counted in j.
                if (!string.IsNullOrWhiteSpace(id))
                {
                    objCalculateAttendance.CalculateEmployeeAttendance(AttFrmdt, AttTodt, id, false, "");
                    j++;
                    // The divisor is the raw entry count, blanks included: for "5,,8" the value
                    // after both real ids is (2/3)*100, truncated to 66.
                    int percentage = (int)((j / Emp_ids.Split(',').Length) * 100);

                }
            }

        }

        /// <summary>
        /// Reads the instance field objEmployeePayRollProcess, not a parameter, so that field must
        /// be set first. The clause always starts with the EmployeeId list, so the mode condition
        /// is always joined with "and". For example, EmployeeID "3,5" gives "EmployeeId in(3,5) and
        /// (ModeOfSalaryCalculation='Daily' or ...)".
        /// </summary>
        public string[] GetEmployeesIdsDepartmentIds(string ModeOfSalaryCalculation)
        {
            String[] array_Alltogether_Id = new String[3];
            string sqlWhere = "";
            string Emp_Ids = "";
            string e_Ids = "";
            string Dept_Ids = "";

            sqlWhere = "EmployeeId in(" + ToIdList(objEmployeePayRollProcess.EmployeeID) + ")";


            if (!String.IsNullOrWhiteSpace(sqlWhere))
                sqlWhere += " and " + ModeOfSalaryCalculation;
            else
                sqlWhere = ModeOfSalaryCalculation;

            //Get Employeeids and Department Ids
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // The DAL fills the three ref strings. A trailing comma on the employee and e_Ids
            // lists is trimmed below, while Dept_Ids is returned as filled.
            objEmployeeDAL.GetEmployeeIdsDepartmentIds(sqlWhere, ref Emp_Ids, ref e_Ids, ref Dept_Ids, "");
            if ((e_Ids != "") && (e_Ids.EndsWith(",")))
                e_Ids = e_Ids.Remove(e_Ids.LastIndexOf(",")); //Trim the last ","
            if ((Emp_Ids != "") && (Emp_Ids.EndsWith(",")))
                Emp_Ids = Emp_Ids.Remove(Emp_Ids.LastIndexOf(",")); //Trim the last ","

            // The result order is fixed: [0] employee ids, [1] e_Ids, [2] department ids.
            // CalculateAttendance and both process methods index it that way.
            array_Alltogether_Id[0] = Emp_Ids; array_Alltogether_Id[1] = e_Ids; array_Alltogether_Id[2] = Dept_Ids;
            return array_Alltogether_Id;
        }
        /// <summary>
        /// Processes employees whose salary mode is Daily or DailyHour over one continuous range.
        /// The objSessionSystemUser parameter shadows the field, so only the managers created
        /// inside the loop use it. Employee selection and attendance use the field set in the
        /// constructor, and selection reads the objEmployeePayRollProcess field rather than this
        /// parameter.
        /// </summary>
        public void ProcessDailyPayroll(EmployeePayRollProcess objEmployeePayRollProcess, SystemUser objSessionSystemUser)
        {
           
            DateTime payRollDatesFromMonth = Convert.ToDateTime(objEmployeePayRollProcess.Fromdatepicker.ToString("yyyy-MM-dd"));
            // The range ends on the last day of Todatepicker's month: a To date on the 10th of
            // February in a leap year becomes the 29th.
            DateTime payRollDatesToMonth = Convert.ToDateTime(objEmployeePayRollProcess.Todatepicker.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(objEmployeePayRollProcess.Todatepicker.Year, objEmployeePayRollProcess.Todatepicker.Month));

            string ErrorMessage = "";
            string EmployeeCode = "";

            string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds("(ModeOfSalaryCalculation='Daily' or ModeOfSalaryCalculation='DailyHour')");
            string Emp_ids = array_EmployeesIdsDepartmentIds[0];

            // Attendance is recalculated from the first day of the From month, because the yyyy-MM
            // round trip drops the day.
            if (objEmployeePayRollProcess.IsRecalculated == true)
                CalculateAttendance(array_EmployeesIdsDepartmentIds, Convert.ToDateTime(payRollDatesFromMonth.ToString("yyyy-MM")), objEmployeePayRollProcess);

            double j = 0;
            foreach (string id in Emp_ids.Split(','))
            {
                if (id != "")
                {
                    // Each employee gets a fresh recalculation manager. A non-empty return is
                    // treated as an error and recorded against the employee code rather than the
                    // id, and the loop continues with the next employee.
                    RecalculateDailyWagesPayrollManagement objRecalculatePayrollBL = new RecalculateDailyWagesPayrollManagement(_tenantDbContext, objSessionSystemUser);
                    ErrorMessage = objRecalculatePayrollBL.RecalculatePayroll(id, payRollDatesFromMonth.ToString("yyyy-MM-dd"), payRollDatesToMonth.ToString("yyyy-MM-dd"),0);
                    if (ErrorMessage != "")
                    {
                        EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        string employeeCod = objEmployeeDAL.GetEmployeeCodeByEmployeeId(id, "");
                        EmployeeCode = EmployeeCode + ("For EmployeeCode " + employeeCod) + "-" + ErrorMessage + Environment.NewLine;
                    }
                }
                // Unlike in CalculateAttendance, j here also counts blank entries.
                j++;

                int percentage = (int)((j / Emp_ids.Split(',').Length) * 100);
            }
            // All collected errors go out as one multi-line log entry; nothing is thrown back to
            // the caller.
            if (EmployeeCode != "")
                logger.Error(EmployeeCode);
        }

        /// <summary>
        /// Processes employees whose salary mode is Monthly, MonthlyHour or unset, one month at a
        /// time, from SalaryFromMonth through the last day of SalaryToMonth's month.
        /// </summary>
        public void ProcessMonthlyPayroll(EmployeePayRollProcess objEmployeePayRollProcess, SystemUser objSessionSystemUser, string ScreenName)
        {
           
            DateTime payRollDatesFromMonth = Convert.ToDateTime(objEmployeePayRollProcess.SalaryFromMonth.ToString("yyyy-MM-dd"));
            DateTime payRollDatesToMonth = Convert.ToDateTime(objEmployeePayRollProcess.SalaryToMonth.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(objEmployeePayRollProcess.SalaryToMonth.Year, objEmployeePayRollProcess.SalaryToMonth.Month));

            // Salary heads are re-allotted once for the whole range, before any month is
            // processed.
            CalculateTheoritical(objEmployeePayRollProcess, ScreenName);

            string ErrorMessage = "";
            string EmployeeCode = "";
            // Stepping uses AddMonths on the start date, so a start on the 15th visits the 15th of
            // each following month until the date passes the end of the last month.
            for (; payRollDatesFromMonth <= payRollDatesToMonth; payRollDatesFromMonth = payRollDatesFromMonth.AddMonths(1))
            {
                PRoll_MonthManagement objPRoll_MonthManagement = new PRoll_MonthManagement(_tenantDbContext, objSessionSystemUser);
                // A locked month ends the whole run. Months before it stay processed and later
                // months are not touched. Errors gathered so far are not logged, because the
                // return skips the final log call.
                bool IsLocked = objPRoll_MonthManagement.IsAttendanceLocked(payRollDatesFromMonth.ToString("yyyy-MM-dd"), "");
                if (IsLocked)
                {

                    logger.Error(MessageBox("Selected month is locked. Please unlok it to process the payroll"));
                    return;
                }
                // The employee list is fetched again for every month from the same request
                // filters.
                string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds("(ModeOfSalaryCalculation='Monthly' or ModeOfSalaryCalculation='MonthlyHour' or ModeOfSalaryCalculation is null)", objEmployeePayRollProcess);

                string Emp_ids = array_EmployeesIdsDepartmentIds[0];
                if (objEmployeePayRollProcess.IsRecalculated == true)
                {
                    CalculateAttendance(array_EmployeesIdsDepartmentIds, payRollDatesFromMonth, objEmployeePayRollProcess);
                }

                foreach (string id in Emp_ids.Split(','))
                {
                    if (id != "")
                    {
                        RecalculatePayrollManagement objRecalculatePayrollBL = new RecalculatePayrollManagement(_tenantDbContext, objSessionSystemUser);
                        // The recalculation receives this iteration's month date, so each call
                        // covers one employee for one month.
                        ErrorMessage = objRecalculatePayrollBL.RecalculatePayroll(id, payRollDatesFromMonth.ToString("yyyy-MM-dd"),0);
                        if (ErrorMessage != "")
                        {
                            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                            string employeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeId(id, "");
                            EmployeeCode = EmployeeCode + ("For EmployeeCode " + employeeCode) + "-" + ErrorMessage + Environment.NewLine;
                        }
                    }
                }
            }
            if (EmployeeCode != "")
                logger.Error(EmployeeCode);
        }

        /// <summary>
        /// Hands the allotment for one salary structure and effective range to EmployeeManagement,
        /// with the fixed extra arguments 0, false and an empty string.
        /// </summary>
        private void UpdateEmployeeSalaryHeads(int SalaryStructureId, DateTime EffectiveFrom, DateTime EffectiveTo, string ScreenName)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
            objEmployeeManagement.AllotAmountToSalaryHeadsBySalaryStructureId(SalaryStructureId, EffectiveFrom, EffectiveTo, ScreenName, 0, false, "");

        }
        /// <summary>
        /// Returns its text unchanged; it only supplies the message that ProcessMonthlyPayroll
        /// logs.
        /// </summary>
        public string MessageBox(string str)
        {
            return str;
        }

        /// <summary>
        /// Builds the where clause from the request's filter fields when it carries no employee
        /// ids, and otherwise restricts the clause to those ids. Text values are escaped, numeric
        /// lists go through ToIdList, and then the salary-mode condition is appended.
        /// </summary>
        public string[] GetEmployeesIdsDepartmentIds(string ModeOfSalaryCalculation, EmployeePayRollProcess objEmployeePayRollProcess)
        {
            String[] array_Alltogether_Id = new String[3];
            string sqlWhere = "";
            string Emp_Ids = Convert.ToString(objEmployeePayRollProcess.EmployeeID);
            string e_Ids = "";
            string Dept_Ids = "";

            // A null result means no explicit ids were given, so the filter branch runs. Any other
            // value, including an empty string, takes the explicit-id branch.
            if (Emp_Ids == null)
            {
                if (objEmployeePayRollProcess.IsFilterEmployee)
                {
                    // The filter terms sit inside one parenthesis, which " EmployeeId>0)" closes,
                    // so the group stays valid even when no text filter is set.
                    sqlWhere = "(";
                    //Trim the extra spaces when searching based on Employee Code
                    if (objEmployeePayRollProcess.EmployeeCode.Trim() != "")
                    {
                        // IsExact selects an equality match on the trimmed code; otherwise the
                        // code is matched anywhere with LIKE '%...%'.
                        if (objEmployeePayRollProcess.IsExact)
                        {
                            sqlWhere = sqlWhere + (" EmployeeCode='" + EscapeSqlText(objEmployeePayRollProcess.EmployeeCode.Trim()) + "' and ");
                        }
                        else
                        {
                            sqlWhere = sqlWhere + (" EmployeeCode like '%" + EscapeSqlText(objEmployeePayRollProcess.EmployeeCode.Trim()) + "%' and ");
                        }
                    }
                    if (objEmployeePayRollProcess.EmployeeName.Trim() != "")
                    {
                        sqlWhere = sqlWhere + (" EmployeeName like '%" + EscapeSqlText(objEmployeePayRollProcess.EmployeeName.Trim()) + "%' and ");
                    }

                    // Category 0, Designation "All", Location "0" and EmploymentType "None" each
                    // mean no filter on that field.
                    if (Convert.ToInt16(objEmployeePayRollProcess.EmployeeCategoryID) != 0)
                    {
                        sqlWhere = sqlWhere + (" CategoryId=" + objEmployeePayRollProcess.EmployeeCategoryID.ToString() + " and ");
                    }

                    if (objEmployeePayRollProcess.EmployeeDesignation != "All")
                    {
                        sqlWhere = sqlWhere + (" Designation='" + EscapeSqlText(objEmployeePayRollProcess.EmployeeDesignation) + "' and ");
                    }

                    if (objEmployeePayRollProcess.Location != "0")
                    {
                        sqlWhere = sqlWhere + (" Location='" + EscapeSqlText(objEmployeePayRollProcess.Location) + "' and ");
                    }

                    if (objEmployeePayRollProcess.EmploymentType != "None")
                    {
                        sqlWhere = sqlWhere + (" EmployementType='" + EscapeSqlText(objEmployeePayRollProcess.EmploymentType) + "' and ");
                    }

                    sqlWhere = sqlWhere + (" EmployeeId>0) and ");
                    sqlWhere = sqlWhere +(("DepartmentId in ("));
                    // The appended 0 is a separate item only when the list ends with a comma. For
                    // example, "4,9," gives "DepartmentId in (4,9,0)", and a null or empty list
                    // gives "in (0)".
                    sqlWhere = sqlWhere +(ToIdList(objEmployeePayRollProcess.DepartmentId)); sqlWhere = sqlWhere + ("0) and ");
                    sqlWhere = sqlWhere +(("CompanyId in ("));
                    sqlWhere = sqlWhere +(ToIdList(objEmployeePayRollProcess.CompanyId)); sqlWhere = sqlWhere +(("0) and "));
                }
                // Non-admin users whose company ids are set on the public objSystemUser field are
                // limited to those companies, whether or not the filter is on.
                if (!(Convert.ToBoolean(objSystemUser.IsAdmin)) && objSystemUser.strCompanyIds != "")
                {
                    sqlWhere = sqlWhere + (" (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ");
                }

                // SalaryStructureId 0 means that no structure restriction is added.
                if (Convert.ToInt16(objEmployeePayRollProcess.SalaryStructureId) != 0)
                {
                    sqlWhere = sqlWhere + (" SalaryStructureId=" + objEmployeePayRollProcess.SalaryStructureId.ToString() + " and ");
                }
                // Only the last "and" is cut, so "( EmployeeId>0) and " becomes "( EmployeeId>0)
                // ". If nothing was added, sqlWhere stays empty and the mode condition becomes the
                // whole clause.
                if (sqlWhere != "" && sqlWhere.EndsWith("and "))
                    sqlWhere = sqlWhere.Remove(sqlWhere.LastIndexOf("and")); //Trim the last "and"
            }
            else
            {
                sqlWhere = "EmployeeId in(" + ToIdList(objEmployeePayRollProcess.EmployeeID) + ")";
            }


            if (!String.IsNullOrWhiteSpace(sqlWhere))
            {
                sqlWhere = sqlWhere + (" and " + ModeOfSalaryCalculation);
            }
            else
            {
                sqlWhere = ModeOfSalaryCalculation;
            }

            //Get Employeeids and Department Ids
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // Emp_Ids goes in holding the converted EmployeeID and comes back as filled by the
            // DAL. A trailing comma is then trimmed from it and from e_Ids.
            objEmployeeDAL.GetEmployeeIdsDepartmentIds(sqlWhere, ref Emp_Ids, ref e_Ids, ref Dept_Ids, "");
            if ((e_Ids != "") && (e_Ids.EndsWith(",")))
                e_Ids = e_Ids.Remove(e_Ids.LastIndexOf(",")); //Trim the last ","
            if ((Emp_Ids != "") && (Emp_Ids.EndsWith(",")))
                Emp_Ids = Emp_Ids.Remove(Emp_Ids.LastIndexOf(",")); //Trim the last ","

            array_Alltogether_Id[0] = Emp_Ids; array_Alltogether_Id[1] = e_Ids; array_Alltogether_Id[2] = Dept_Ids;
            return array_Alltogether_Id;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal: it's becomes
        /// it''s. Null stays null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated id list. Each piece is trimmed and re-parsed as a signed
        /// 64-bit number in invariant culture, and empty pieces stay empty, so " 12, 7,,-3" becomes
        /// "12,7,,-3". A piece that is not a whole number throws FormatException, and one outside
        /// the long range throws OverflowException.
        /// </summary>
        private static string ToIdList(object value)
        {
            string text = Convert.ToString(value);
            if (text == null)
                return null;
            string[] parts = text.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                parts[i] = part.Length == 0 ? "" : long.Parse(part, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }

    }
}
