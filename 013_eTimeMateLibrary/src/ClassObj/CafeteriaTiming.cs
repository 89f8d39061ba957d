/*
 * Describes one cafeteria timing window whose begin and end times are strings, linked to a canteen
 * menu through CanteenMenuId and also carrying that menu's name and code.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CafeteriaTiming
    {
        public int CafeteriaTimingId { get; set; }

        public string CanteenMenuName { get; set; }

        public string CanteenMenuCode { get; set; }

        public string BeginTime { get; set; }

        public string EndTime { get; set; }

        public int CanteenMenuId { get; set; }

        public string CafeteriaTimingShortName { get; set; }

        public string CafeteriaTimingName { get; set; }
    }
}
