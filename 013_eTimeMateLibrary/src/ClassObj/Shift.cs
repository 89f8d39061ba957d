/*
 * Holds one shift's settings as plain auto-properties: int ids, durations and on/off ints, string
 * times, and two sets of five bools. Nothing here converts or validates, so readers parse the
 * string times themselves.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    public class Shift
    {
        public int ShiftId { get; set; }
        public int Break1 { get; set; }
        public int Break2 { get; set; }
        public int ShiftDuration { get; set; }
        public int Break1Duration { get; set; }
        public int Break2Duration { get; set; }
        public int RecordStatus { get; set; }
        public int PunchBeginDuration { get; set; }
        public int companyId { get; set; }
        public int Break1PunchBeginBefore { get; set; }
        public int Break1PunchEndAfter { get; set; }
        public int MinBreak1Duration { get; set; }
        public int PunchEndDuration { get; set; }
        /// <summary>
        /// The Is...Applicable and IsMark... ints are stored apart from the values they govern,
        /// such as GraceTime, PartialDay and MarkHalfDayTime, which are strings. A value can be
        /// present while its switch is 0, so readers must check both.
        /// </summary>
        public int IsGraceTimeApplicable { get; set; }
        public int IsPartialDayApplicable { get; set; }
        public int IsPunchBeginDuration { get; set; }
        public int IsPunchEndDuration { get; set; }
        public int IsMarkHalfDayTime { get; set; }
        public int IsFlexiShiftEndNextDay { get; set; }
        public int HalfDayGraceTime { get; set; }
        public int TimeGroupId { get; set; }
        public int IsMarkHalfEarlyBy { get; set; }
        public int IsThirdFourthEarlyBy { get; set; }
        public string ShiftName { get; set; }
        public string ShiftCode { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public string Break1BeginTime { get; set; }
        public string Break2BeginTime { get; set; }
        public string Break1EndTime { get; set; }
        public string Break2EndTime { get; set; }
        public string ShiftType { get; set; }
        public string GraceTime { get; set; }
        public string PartialDay { get; set; }
        public string PartialDayBeginTime { get; set; }
        public string PartialDayEndTime { get; set; }
        public string HalfDaydays { get; set; }
        public string MarkHalfDayTime { get; set; }
        public string HalfDayStartFrom { get; set; }
        public string MarkHalfEarlyTime { get; set; }
        public string MarkhirdFourthEarlyByDayTime { get; set; }
        public string MarkQuarterDayTime { get; set; }
        public string MarkThreeQuarterDayTime { get; set; }
        /// <summary>
        /// The second partial-day set mirrors the first: IsPartialDay2Applicable, PartialDay2 and
        /// HalfDay2Days run parallel to IsPartialDayApplicable, PartialDay and HalfDaydays.
        /// </summary>
        public int IsPartialDay2Applicable { get; set; }
        public string PartialDay2 { get; set; }
        public string HalfDay2Days { get; set; }
        public string ShiftScheduleType { get; set; }
        /// <summary>
        /// FlexiShiftDuration and FlexiShiftBreakDuration are ints, whereas
        /// FlexiShiftNextDayEndTime is a string. The IsFlexiShiftEndNextDay switch above is a
        /// separate int.
        /// </summary>
        public int FlexiShiftDuration { get; set; }
        public int FlexiShiftBreakDuration { get; set; }
        public string FlexiShiftNextDayEndTime { get; set; }
        public string PartialHalfDay1 { get; set; }
        public string PartialHalfDay2 { get; set; }
        /// <summary>
        /// There are ten independent bools, five per group, all false on a new instance. Group 1
        /// sits with the PartialHalfDay1 string and group 2 with PartialHalfDay2, and nothing ties
        /// their values together.
        /// </summary>
        public bool PartialHalfDay1_Day1 { get; set; }
        public bool PartialHalfDay1_Day2 { get; set; }
        public bool PartialHalfDay1_Day3 { get; set; }
        public bool PartialHalfDay1_Day4 { get; set; }
        public bool PartialHalfDay1_Day5 { get; set; }
        public bool PartialHalfDay2_Day1 { get; set; }
        public bool PartialHalfDay2_Day2 { get; set; }
        public bool PartialHalfDay2_Day3 { get; set; }
        public bool PartialHalfDay2_Day4 { get; set; }
        public bool PartialHalfDay2_Day5 { get; set; }
    }
}
