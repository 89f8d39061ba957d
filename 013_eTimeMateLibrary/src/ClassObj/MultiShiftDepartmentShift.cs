namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One day's multi shifts of a department (table MultiShiftDepartmentShift, view
    /// vw_DepartmentMultiShift): up to nine MultiShifts ids for the date.
    /// </summary>
    public class MultiShiftDepartmentShift
    {
        public int MultiShiftDepartmentShiftId { get; set; }
        public int DepartmentId { get; set; }
        public string Shiftdate { get; set; }
        public int MultiShiftId1 { get; set; }
        public int MultiShiftId2 { get; set; }
        public int MultiShiftId3 { get; set; }
        public int MultiShiftId4 { get; set; }
        public int MultiShiftId5 { get; set; }
        public int MultiShiftId6 { get; set; }
        public int MultiShiftId7 { get; set; }
        public int MultiShiftId8 { get; set; }
        public int MultiShiftId9 { get; set; }
    }
}
