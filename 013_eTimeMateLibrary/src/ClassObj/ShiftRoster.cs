/*
 * Defines a shift rotation: a name, begin and end day strings, a rotation type string, and several
 * independent ways to give a shift id. These are by weekday, by day number 1 to 31, or by
 * ShiftIntervalDays with up to five interval shift ids, plus up to two weekly offs. The class
 * stores all of them without choosing one, and every unset shift id stays 0.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ShiftRoster
    {
        public int ShiftRotationMasterId { get; set; }

        public string ShiftRotationMasterName { get; set; }

        public string BeginDay { get; set; }

        public string EndDay { get; set; }

        /// <summary>
        /// Any case-sensitive name-based mapping must spell this upper-case name exactly as
        /// SHIFTROTATIONTYPE.
        /// </summary>
        public string SHIFTROTATIONTYPE { get; set; }

        public int MondayShiftId { get; set; }

        public int TuesdayShiftId { get; set; }

        public int WednesdayShiftId { get; set; }

        public int ThursdayShiftId { get; set; }

        public int FridayShiftId { get; set; }

        public int SaturdayShiftId { get; set; }

        public int SundayShiftId { get; set; }

        /// <summary>
        /// The day-numbered ids are declared out of numeric order, which has no effect on access by
        /// name.
        /// </summary>
        public int ShiftId1 { get; set; }

        public int ShiftId2 { get; set; }

        public int ShiftId3 { get; set; }

        public int ShiftId4 { get; set; }

        public int ShiftId5 { get; set; }

        public int ShiftId6 { get; set; }

        public int ShiftId7 { get; set; }

        public int ShiftId8 { get; set; }

        public int ShiftId9 { get; set; }

        public int ShiftId10 { get; set; }

        public int ShiftId20 { get; set; }

        public int ShiftId19 { get; set; }

        public int ShiftId18 { get; set; }

        public int ShiftId17 { get; set; }

        public int ShiftId16 { get; set; }

        public int ShiftId15 { get; set; }

        public int ShiftId14 { get; set; }

        public int ShiftId13 { get; set; }

        public int ShiftId12 { get; set; }

        public int ShiftId11 { get; set; }

        public int ShiftId30 { get; set; }

        public int ShiftId29 { get; set; }

        public int ShiftId28 { get; set; }

        public int ShiftId27 { get; set; }

        public int ShiftId26 { get; set; }

        public int ShiftId25 { get; set; }

        public int ShiftId24 { get; set; }

        public int ShiftId23 { get; set; }

        public int ShiftId22 { get; set; }

        public int ShiftId21 { get; set; }

        public int ShiftId31 { get; set; }

        /// <summary>
        /// WeeklyOff1 and WeeklyOff2 are ints paired with day-name strings, while
        /// WeeklyOff2Occurrence is a string that must be parsed before numeric use.
        /// </summary>
        public int WeeklyOff1 { get; set; }

        public int WeeklyOff2 { get; set; }

        public string WeeklyOff1Day { get; set; }

        public string WeeklyOff2Day { get; set; }

        public string WeeklyOff2Occurrence { get; set; }
        public int ShiftIntervalDays { get; set; }
        public int ShiftInterval1ShiftId { get; set; }
        public int ShiftInterval2ShiftId { get; set; }
        public int ShiftInterval3ShiftId { get; set; }
        public int ShiftInterval4ShiftId { get; set; }
        public int ShiftInterval5ShiftId { get; set; }
        public string IntervalType { get; set; }



    }
}
