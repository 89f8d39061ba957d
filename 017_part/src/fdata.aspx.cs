/*
 * Handles a device's POST of an attendance photo, whose body is a newline-separated text header
 * ended by a NUL byte, followed by raw image bytes. It records the device ping by SN, saves the
 * bytes after the first zero byte under EmployeeAttendancePhoto named by the header's PIN, stores
 * any OpStamp and replies "ok". Non-POST requests get an empty text/plain response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.Profile;
using System.Web.Configuration;
using System.Reflection;
using log4net;
using System.Web.SessionState;
using System.Text;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;

public partial class iclock_fdata : System.Web.UI.Page, IRequiresSessionState
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Static, so one lock is shared by every request to this page in the application domain.
    /// </summary>
    private static object thisLock = new object();
    /// <summary>
    /// 对识别记录加锁，一次只处理一个上传的文件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        lock (thisLock)
        {
            Response.ContentType = "text/plain";

            if (Request.ServerVariables["REQUEST_METHOD"] == "POST")
            {
                string strSN = Request.QueryString["SN"];
                DeviceDAL _DeviceDAL = new DeviceDAL();
                _DeviceDAL.UpdateDeviceLastPing(strSN);

                int iToLen = Request.TotalBytes;
                byte[] imgData = Request.BinaryRead(iToLen);//上传实时抓图内容

                int startIndex = 0;
                // Finds the first zero byte; with none, startIndex stops on the last byte, so
                // after the increment the copied image is empty.
                for (int i = 0; i < imgData.Length; i++)
                {
                    startIndex = i;
                    if (imgData[i] == 00)
                        break;
                }
                startIndex++;
                byte[] newImageData = new byte[imgData.Length - startIndex];
                Array.Copy(imgData, startIndex, newImageData, 0, imgData.Length - startIndex);

                // Decodes the entire body, image bytes included, as gb2312 text; the header fields
                // are then found by searching this string.
                string strContent = Encoding.GetEncoding("gb2312").GetString(imgData); //这里是为了防止后面的字符乱码而取不到

                //要分成两部分，前面一part是描述该文件的内容，后一部分是文件的内容本身，这个内容是二进制的
                string strPhotoFileInfo = strContent.Substring(0, strContent.IndexOf("\0", 1));
                // Each field runs up to the next newline searched from index 1; for a header
                // "PIN=12\nT\nF\nR" this gives PIN "PIN=12", last-op time "T", file name "F" and
                // remainder "R".
                string strEmpPIN = strPhotoFileInfo.Substring(0, strPhotoFileInfo.IndexOf("\n", 1));

                string strSubTmp = strPhotoFileInfo.Substring(strPhotoFileInfo.IndexOf("\n", 1) + 1);
                string strLastOPTime = strSubTmp.Substring(0, strSubTmp.IndexOf("\n", 1));

                string strSubTmpFileName = strSubTmp.Substring(strSubTmp.IndexOf("\n", 1) + 1);
                string strFileName = strSubTmpFileName.Substring(0, strSubTmpFileName.IndexOf("\n", 1));

                string strSubTmpRequest = strSubTmpFileName.Substring(strSubTmpFileName.IndexOf("\n", 1) + 1);

                string strLeftContent = strContent.Replace(strPhotoFileInfo, "").Replace("\0", "");//把描述的内容去掉，去后重构成一个字符串
                string strPhotoDir = Path.GetFullPath(Server.MapPath("~") + "\\EmployeeAttendancePhoto\\");
                // GetFullPath resolves relative segments in the PIN; the check below writes only
                // when the result lies strictly inside the photo folder, compared
                // case-insensitively, and no such file exists, so "PIN=12" becomes a file named 12
                // and existing photos are never overwritten.
                string strPhotoName = Path.GetFullPath(strPhotoDir + strEmpPIN.Replace("PIN=", ""));
                if (strPhotoName.Length > strPhotoDir.Length
                    && strPhotoName.StartsWith(strPhotoDir, StringComparison.OrdinalIgnoreCase)
                    && !System.IO.File.Exists(strPhotoName))
                {
                    System.IO.File.WriteAllBytes(strPhotoName, newImageData);
                }


                // Request.Params also covers form values, and the stamp is stored against the SN
                // only when non-empty.
                if (Request.Params["OpStamp"] != null && Request.Params["OpStamp"] != "")
                {
                    DeviceDAL oDeviceDAL = new DeviceDAL();
                    oDeviceDAL.UpdatePushDeviceOPStamp(Request.Params["SN"],Request.Params["OpStamp"]);

                }
                Response.Output.Write("ok");

            }
        }
    }
    private void WriteLogFile2(string strMessage)
    {
        // Prefixes the message with the current time in braces and logs it at Info level.
        log.Info("{" + System.DateTime.Now + "}" + strMessage+System.Environment.NewLine);
    }
}
