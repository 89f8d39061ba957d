namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A canteen menu (CanteenMenu row) with the share of its cost paid by the employee and by the
    /// employer, and the work code punched for it.
    /// </summary>
    public class CafeteriaMenu
    {
        public string CafeteriaMenuCode { get; set; }
        public string CafeteriaMenuName { get; set; }
        public double EmpContri { get; set; }
        public double EmprContri { get; set; }
        public int WorkCode { get; set; }
    }
}
