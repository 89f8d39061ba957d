using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace eTimeMate_Library
{
    /// <summary>
    /// Asynchronous file writes for the async device handlers and the U-series callbacks (punch
    /// files in DeviceLogs, user files in EmployeeBio, photos). Written from its callers: the file
    /// is created or overwritten; a null encoding writes UTF-8 (as File.WriteAllText does).
    /// </summary>
    public static class FileAsync
    {
        public static async Task WriteAllBytesAsync(string path, byte[] bytes)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read, 4096, true))
            {
                await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
            }
        }

        public static async Task WriteAllTextAsync(string path, string contents, Encoding encoding = null)
        {
            byte[] bytes = (encoding ?? new UTF8Encoding(false)).GetBytes(contents ?? "");
            await WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
        }
    }
}
