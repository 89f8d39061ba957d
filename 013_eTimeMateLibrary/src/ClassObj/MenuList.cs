namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A mobile app menu entry (table MobileMenu) and whether it is visible.
    /// </summary>
    public class MenuList
    {
        public int MobileMenuId { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public int isVisibleMobile { get; set; }
        public string icon { get; set; }
        public string modulename { get; set; }
        public int CategoryId { get; set; }
    }
}
