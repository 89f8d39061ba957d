/*
 * Describes the visibility of one ESS screen within a module, with separate flags for web and
 * mobile.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ESSOptionSetting
    {
        public int VisibleInvisibleOpESSId { get; set; }
        public string ScreenName { get; set; }
        public bool IsVisible { get; set; }
        public bool isVisibleMobile { get; set; }
        public string ModuleName { get; set; }
    }
}
