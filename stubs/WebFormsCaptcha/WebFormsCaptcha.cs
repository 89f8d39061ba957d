// Stand-in, written for this project, for the captcha control that the login page
// (005 Default.aspx, WebFormsCaptcha1) declares in its markup: the library it came from is
// unknown. The page uses the control only when the appSetting IsIncludeCaptcha is true (it is
// off in web/web.config). This stand-in shows no challenge and can check none, so Validate()
// refuses: with IsIncludeCaptcha on, every login stops at "Invalid Captcha" until a real
// captcha control takes its place.
using System.Web.UI;

namespace WebFormsCaptcha
{
    public class WebFormsCaptcha : Control
    {
        /// <summary>True when the code typed by the user matches the challenge shown.</summary>
        public bool Validate()
        {
            return false;
        }
    }
}
