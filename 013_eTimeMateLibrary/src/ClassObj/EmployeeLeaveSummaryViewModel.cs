/*
 * Supplies the models behind an employee leave summary screen. These cover filter options and
 * labels for the page, a wide row with Allowed, Taken and Balance strings for up to 24 leave
 * types, a save request, a per-employee list form and a grid wrapper around a DataTable.
 * EmployeeLeaveSummaryRow is filled by index through SetLeaveValue, so its numbered property names
 * are the contract between whoever fills a row and whoever reads it. LeaveSummary derives Allowed
 * from its other two figures instead of storing it.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeLeaveSummaryViewModel
    {
        /// <summary>
        /// Every list and the labels object are created up front, so a freshly built model renders
        /// empty dropdowns without null checks.
        /// </summary>
        public EmployeeLeaveSummaryViewModel()
        {
            Years = new List<string>();
            Companies = new List<SelectListItem>();
            Departments = new List<SelectListItem>();
            Statuses = new List<SelectListItem>();
            Labels = new CustomLabels();
            LeaveTypeColumns = new List<LeaveTypeColumnMeta>();
        }

        public bool IsBackgroundLeaveRunning { get; set; }

        public List<string> Years { get; set; }

        /// <summary>
        /// SelectedYear is a string, like the entries in Years, so it matches them by text, not by
        /// number.
        /// </summary>
        public string SelectedYear { get; set; }

        public List<SelectListItem> Companies { get; set; }

        public List<SelectListItem> Departments { get; set; }

        public List<SelectListItem> Statuses { get; set; }

        public CustomLabels Labels { get; set; }

        public List<LeaveTypeColumnMeta> LeaveTypeColumns { get; set; }
    }


    public class CustomLabels
    {
        /// <summary>
        /// Default captions are set here, and any of them can be overwritten afterwards.
        /// </summary>
        public CustomLabels()
        {
            EmployeeCode = "Employee Code";
            EmployeeName = "Employee Name";
            Company = "Company";
            Department = "Department";
        }

        public string EmployeeCode { get; set; }

        public string EmployeeName { get; set; }

        public string Company { get; set; }

        public string Department { get; set; }
    }

    public class LeaveTypeColumnMeta
    {
        /// <summary>
        /// Only Index values 1 to 24 have matching LeaveType properties on EmployeeLeaveSummaryRow.
        /// </summary>
        public int Index { get; set; }

        public string Code { get; set; }

        public bool IsVisible { get; set; }
    }

    public class EmployeeLeaveSummaryRow
    {
        public string EmployeeId { get; set; }

        public string EmployeeCode { get; set; }

        public string EmployeeName { get; set; }

        public string EmployeeCodeInDevice { get; set; }

        public string CompanySName { get; set; }

        public string DepartmentSName { get; set; }

        //// Generic leave columns (1-24)
        public string LeaveType1Allowed { get; set; }
        /// <summary>
        /// Each leave type has three string slots, so the figures are stored as text and any
        /// arithmetic on them needs parsing first.
        /// </summary>
        public string LeaveType1Taken { get; set; }
        public string LeaveType1Balance { get; set; }

        public string LeaveType2Allowed { get; set; }
        public string LeaveType2Taken { get; set; }
        public string LeaveType2Balance { get; set; }

        public string LeaveType3Allowed { get; set; }
        public string LeaveType3Taken { get; set; }
        public string LeaveType3Balance { get; set; }

        public string LeaveType4Allowed { get; set; }
        public string LeaveType4Taken { get; set; }
        public string LeaveType4Balance { get; set; }

        public string LeaveType5Allowed { get; set; }
        public string LeaveType5Taken { get; set; }
        public string LeaveType5Balance { get; set; }

        public string LeaveType6Allowed { get; set; }
        public string LeaveType6Taken { get; set; }
        public string LeaveType6Balance { get; set; }

        public string LeaveType7Allowed { get; set; }
        public string LeaveType7Taken { get; set; }
        public string LeaveType7Balance { get; set; }

        public string LeaveType8Allowed { get; set; }
        public string LeaveType8Taken { get; set; }
        public string LeaveType8Balance { get; set; }

        public string LeaveType9Allowed { get; set; }
        public string LeaveType9Taken { get; set; }
        public string LeaveType9Balance { get; set; }

        public string LeaveType10Allowed { get; set; }
        public string LeaveType10Taken { get; set; }
        public string LeaveType10Balance { get; set; }

        public string LeaveType11Allowed { get; set; }
        public string LeaveType11Taken { get; set; }
        public string LeaveType11Balance { get; set; }

        public string LeaveType12Allowed { get; set; }
        public string LeaveType12Taken { get; set; }
        public string LeaveType12Balance { get; set; }

        public string LeaveType13Allowed { get; set; }
        public string LeaveType13Taken { get; set; }
        public string LeaveType13Balance { get; set; }

        public string LeaveType14Allowed { get; set; }
        public string LeaveType14Taken { get; set; }
        public string LeaveType14Balance { get; set; }

        public string LeaveType15Allowed { get; set; }
        public string LeaveType15Taken { get; set; }
        public string LeaveType15Balance { get; set; }

        public string LeaveType16Allowed { get; set; }
        public string LeaveType16Taken { get; set; }
        public string LeaveType16Balance { get; set; }

        public string LeaveType17Allowed { get; set; }
        public string LeaveType17Taken { get; set; }
        public string LeaveType17Balance { get; set; }

        public string LeaveType18Allowed { get; set; }
        public string LeaveType18Taken { get; set; }
        public string LeaveType18Balance { get; set; }

        public string LeaveType19Allowed { get; set; }
        public string LeaveType19Taken { get; set; }
        public string LeaveType19Balance { get; set; }

        public string LeaveType20Allowed { get; set; }
        public string LeaveType20Taken { get; set; }
        public string LeaveType20Balance { get; set; }

        public string LeaveType21Allowed { get; set; }
        public string LeaveType21Taken { get; set; }
        public string LeaveType21Balance { get; set; }

        public string LeaveType22Allowed { get; set; }
        public string LeaveType22Taken { get; set; }
        public string LeaveType22Balance { get; set; }

        public string LeaveType23Allowed { get; set; }
        public string LeaveType23Taken { get; set; }
        public string LeaveType23Balance { get; set; }

        public string LeaveType24Allowed { get; set; }
        public string LeaveType24Taken { get; set; }
        public string LeaveType24Balance { get; set; }

        /// <summary>
        /// Builds the property name from its arguments and sets that property by reflection, so
        /// index 3 with suffix "Taken" writes LeaveType3Taken.
        /// </summary>
        public void SetLeaveValue(int index, string suffix, string value)
        {
            // GetProperty matches public property names case-sensitively. A suffix of "taken", an
            // index of 0 or 25, or any other name without a property therefore returns null.
            var prop = this.GetType().GetProperty("LeaveType" + index + suffix);
            // An unmatched name is skipped without an error, so a misspelt suffix leaves that
            // column at its previous value.
            if (prop != null)
            {
                prop.SetValue(this, value);
            }
        }
    }

    public class SaveLeaveBalanceRequest
    {
        public string EmployeeIds { get; set; }
        public string LeaveTypeCode { get; set; }
        /// <summary>
        /// One request carries a single leave type code and balance for all the listed employees,
        /// with the year kept as text.
        /// </summary>
        public double LeaveBalance { get; set; }
        public string Year { get; set; }
    }

    public class EmployeeLeaveSummaryVM
    {
        public string EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Designation { get; set; }
        public string Department { get; set; }

        /// <summary>
        /// Initialised to an empty list, so callers can add summaries without creating it.
        /// </summary>
        public List<LeaveSummary> LeaveSummaries { get; set; } = new List<LeaveSummary>();
    }

    public class LeaveSummary
    {
        public string LeaveTypeCode { get; set; }
        public double Taken { get; set; }
        public double Balance { get; set; }

        /// <summary>
        /// Allowed has no setter and is recomputed on every read, so Taken 2.5 and Balance 7.5 give
        /// 10.
        /// </summary>
        public double Allowed => Taken + Balance; // computed
    }

    public class EmployeeLeaveSummaryGridVM
    {
        public System.Data.DataTable GridData { get; set; }
        /// <summary>
        /// TotalCount is held apart from GridData and can differ from the table's row count.
        /// GridData is null until it is set.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
