/*
 * Maps a salary head to its JV entry by id, name and code, with flags for net earning, other
 * expense and credit side.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class JV
    {
        public int SalaryHeadId { get; set; }
        /// <summary>
        /// IsEarning is an int here, while other models use a bool of the same meaning.
        /// </summary>
        public int IsEarning { get; set; }
        public bool IsNetEarning { get; set; }
        public int JVID { get; set; }
        public string SalaryHeadName { get; set; }
        public string JVName { get; set; }
        public string JVCode { get; set; }
        public bool IsShowInOtherExpense { get; set; }
        public bool IsJVCredit { get; set; }
    }
}
