/*
 * Holds one company branch record: names, address, contact details, zone, assigned employee count
 * and employee-code generation settings. IsMetro and IsAutoGenerateEmpCode are int flags,
 * BranchIsVisible is a string, and Length is a string, so it must be parsed before any numeric
 * use.
 */
namespace eTimeMate_Library.ClassObj {
    public class Company {
        public int BranchId { get; set; }
        public string BranchFullName { get; set; }
        public string BranchShortName { get; set; }
        public string BranchAddress { get; set; }
        public string BranchIsVisible { get; set; }
        public string BrancheMail { get; set; }
        public string BranchWebsite { get; set; }
        public int IsMetro { get; set; }
        public int IsAutoGenerateEmpCode { get; set; }
        public string Prefix { get; set; }
        public string EmpCodePrefix { get; set; }
        public string Length { get; set; }
        public int ZoneId { get; set; }
        public int TotalAssignedEmployeeCount { get; set; }
        public string CompanyOldName { get; set; }
        public string UploadedImageFileName { get; set; }
        public string BranchUrl { get; set; }
        public string CompanyRemarks { get; set; }
    }
}
