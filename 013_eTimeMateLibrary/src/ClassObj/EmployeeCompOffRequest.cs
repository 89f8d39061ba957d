namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A comp-off request: the present day worked on a weekly off or holiday (WOP_HPDate) for
    /// which the employee may take a day off.
    /// </summary>
    public class EmployeeCompOffRequest
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string WOP_HPDate { get; set; }
        public int IsApproved { get; set; }
        public string ApprovedBy { get; set; }
        public string Remarks { get; set; }
        public string CompOff { get; set; }   // the day's comp-off from attendance, which the manager's list adds
    }
}
