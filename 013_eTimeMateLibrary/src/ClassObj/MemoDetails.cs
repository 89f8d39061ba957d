/*
 * Stores memo templates as subject and text string pairs for absent, late, early, late-and-early,
 * missed punch and all-employee memos, plus two signatures, a switch for copying the manager and a
 * CC address string. Every template is a plain string, and nothing here fills placeholders or
 * checks that a subject has matching text.
 */
namespace eTimeMate_Library.ClassObj {
    public class MemoDetails {
        public string MemoSignature { get; set; }

        public string MemoAllEmpSignature { get; set; }

        public string MemoAbsentSubject { get; set; }

        public string MemoAbsentText { get; set; }

        public string MemoLateEarlySubject { get; set; }

        public string MemoLateEarlyText { get; set; }

        public string MemoLateSubject { get; set; }

        public string MemoLateText { get; set; }

        public string MemoEarlySubject { get; set; }

        public string MemoEarlyText { get; set; }

        public string MemoMissedPunchSubject { get; set; }

        public string MemoMissedPunchText { get; set; }

        public string MemoAllEmpSubject { get; set; }

        public string MemoAllEmpText { get; set; }

        public string MemoHalfDayForLateEarlySubject { get; set; }
        public bool IsIncludeManagerInCC { get; set; }
        public string CCMailId { get; set; }
    }
}
