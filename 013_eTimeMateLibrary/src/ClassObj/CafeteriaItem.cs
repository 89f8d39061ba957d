/*
 * Holds one cafeteria item: its id, code and name, plus the double values EmpContri and
 * EmprContri.
 */
namespace eTimeMate_Library.ClassObj {
    public class CafeteriaItem {
        public int CafeteriaItemId { get; set; }
        public string CafeteriaItemCode { get; set; }
        public string CafeteriaItemName { get; set; }
        public double EmpContri { get; set; }
        public double EmprContri { get; set; }


    }
}
