/*
 * Assigns a shift to a department for one date; ShiftDate and LastModifiedDate are strings, and
 * ShiftType is a free string.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DepartmentShift
    {
        public int DepartmentShiftId { get; set; }

        public int DepartmentId { get; set; }

        public int ShiftId { get; set; }

        public string ShiftDate { get; set; }

        public string ShiftType { get; set; }

        public string LastModifiedDate { get; set; }



    }
}
