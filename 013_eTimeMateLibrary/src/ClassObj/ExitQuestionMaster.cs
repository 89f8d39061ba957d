/*
 * Holds one exit question master row with an int active flag, a display order and an answer link
 * string.
 */
namespace eTimeMate_Library.ClassObj {
    public class ExitQuestionMaster {
        public int ExitQuestionId { get; set; }
        public string ExitQuestion { get; set; }
        public int IsActive { get; set; }
        public int DisplayOrderId { get; set; }
        public string ExitAnswerLink { get; set; }




    }
}
