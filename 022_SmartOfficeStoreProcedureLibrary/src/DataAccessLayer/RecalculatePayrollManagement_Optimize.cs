/*
 * Holds the private state of a payroll recalculation class derived from DatabaseGlobal: data
 * cached as DataTables, one company DataRow, voluntary PF settings, the payroll period bounds, six
 * daily wage values and a final-settlement flag. No field gets a starting value beyond false,
 * zero, null or its type default, so code in this class must fill each one before depending on it.
 */
using System;
using System.Data;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using MoreLinq;
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// A single row, unlike the table fields around it, so it holds one record at a time.
        /// </summary>
        private DataRow proll_MastercompanyDataRow;

        private DataTable FBPSalaryHeadsDataTable;


        private DataTable SalaryHeadsDataTable;

        private DataTable objPRoll_TaxRebate;

        private DataTable objPRoll_TaxRebateNewRegime;

        private DataTable SurchargeRateDataTable;

        private DataTable SurchargeRateNewRegimeDataTable;


        private DataTable ActualShiftDataTable;

        private DataTable ShiftDataTable;

        private DataTable LeaveTypeDataTable;

        private DataTable EmployeeTDSExemptionDataTable;

        private DataTable EmployeeActualEarningSalaryAsOfDataTable;

        private DataTable PRoll_EmployeeArrearEarningSalaryAsOfDataTable;

        private DataTable PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable;

        private DataTable objPreviousEmploymentDataTable;

        private DataTable Local_AttendanceLogsDetails;

        private DataTable Local_NoPayDaysDetails;

        private DataTable MultiShiftEmployeeAttendanceDetailsDataTable;

        private DataTable objPRoll_EmployeeActualPresentDaysDataTable;

        private DataTable objProcessedCalOnPayrollProcess;

        private DataTable EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable;

        private DataTable EmployeeTheoriticalFixedDeductionRatesDataTable;

        private DataTable EmployeeActualDeductionSalaryHeadsDataTable;

        private DataTable EmployeeActualEarningSalaryHeadsWithAllComponentDataTable;

        private DataTable EmployeeSalaryStructureHeadsDataTable;

        /// <summary>
        /// These three default to false and zero, so they read as off and empty until assigned.
        /// </summary>
        private bool IsPFVolPercent = false;

        private decimal PFVolAmount = 0;

        private decimal PFVolPercent = 0;

        private PRoll_Month objPRoll_Month;

        /// <summary>
        /// Both bounds are kept as strings, not DateTime, and stay null until assigned, so any
        /// parsing or comparison must handle null.
        /// </summary>
        private string PayrollBeginDate = null;

        private string PayrollEndDate = null;

        /// <summary>
        /// The six daily wage values start at zero and are independent fields, not an array.
        /// </summary>
        private decimal DailyWage1 = 0;

        private decimal DailyWage2 = 0;

        private decimal DailyWage3 = 0;

        private decimal DailyWage4 = 0;

        private decimal DailyWage5 = 0;

        private decimal DailyWage6 = 0;

        private bool IsFinalSettlementDone = false;
        /// <summary>
        /// Being readonly, this and the next field can be set only at declaration or in a
        /// constructor, so each instance keeps the same context and user for its lifetime.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Not readonly, unlike the two fields above, so it can be replaced after construction.
        /// </summary>
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Holds the five system-defined leave type ids, named in the order of GetAllSystemDefinedLeaveTypeIds.
        /// </summary>
        private (int RHO, int CompOffLeave, int CLLeave, int PLLeave, int SLLeave) objSystemDefinedLeaveTypes;
    }
}
