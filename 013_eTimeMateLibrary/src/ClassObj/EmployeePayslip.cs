namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Model class for Employee Payslip Class for Web, ESS and API
    /// </summary>
    public class EmployeePayslip
    {
        /// <summary>
        /// Year and Month are strings, so any range or format check falls to the caller.
        /// </summary>
        public string EmployeeCode { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string APIKey { get; set; }
    }
}
