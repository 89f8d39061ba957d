/*
 * Defines the view models for shift rotation rosters: a row for the roster list, the edit form, a
 * dropdown shift option and a monthly grid cell. The form holds validation rules, weekly offs, a
 * shift id per weekday, numbered day slots and interval settings. It carries defaults for rotation
 * type and weekly off days, so a new form starts filled in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    // ================================================================
    // GRID VIEW
    // ================================================================
    public class ShiftRosterGridViewModel
    {
        /// <summary>
        /// BeginDay and EndDay are nullable, so a roster without dates reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
        public int ShiftRotationMasterId { get; set; }
        public string ShiftRotationMasterName { get; set; }
        public string SHIFTROTATIONTYPE { get; set; }
        public DateTime? BeginDay { get; set; }
        public DateTime? EndDay { get; set; }
    }

    // ================================================================
    // FORM VIEW  (dropdown lists + all daily shift slots)
    // ================================================================
    public class ShiftRosterFormViewModel
    {
        // ---------- ROSTER MASTER FIELDS ----------
        public int ShiftRotationMasterId { get; set; }

        /// <summary>
        /// Required fails at model validation for null, empty or whitespace-only names, because
        /// empty strings are not allowed by default.
        /// </summary>
        [Required(ErrorMessage = "Rotation Name is required.")]
        public string ShiftRotationMasterName { get; set; }

        /// <summary>
        /// Required can only catch a missing date because the property is nullable; a plain
        /// DateTime always has a value. Nothing checks BeginDay against EndDay.
        /// </summary>
        [Required(ErrorMessage = "Begin Day is required.")]
        public DateTime? BeginDay { get; set; }

        [Required(ErrorMessage = "End Day is required.")]
        public DateTime? EndDay { get; set; }

        /// <summary>
        /// The default applies only when no value is bound, and nothing limits the text to known
        /// rotation types.
        /// </summary>
        public string SHIFTROTATIONTYPE { get; set; } = "Weekly"; // default is Weekly

        // ---------- WEEKLY OFF ----------
        public bool WeeklyOff1 { get; set; }                    // Enable/Disable 1st weekly off
        /// <summary>
        /// The day names keep their defaults even when their flag is false, so readers should check
        /// WeeklyOff1 or WeeklyOff2 first.
        /// </summary>
        public string WeeklyOff1Day { get; set; } = "Sunday";    // Day of week

        public bool WeeklyOff2 { get; set; }                    // Enable/Disable 2nd weekly off
        public string WeeklyOff2Day { get; set; } = "Saturday";  // Day of week
        public string WeeklyOff2Occurrence { get; set; } = "Every";

        // ---------- DAILY SHIFT DATA ----------

        public int MondayShiftId { get; set; }
        /// <summary>
        /// Unassigned shift ids read as 0, and nothing here tells that apart from a shift whose id
        /// is 0.
        /// </summary>
        public int TuesdayShiftId { get; set; }
        public int WednesdayShiftId { get; set; }
        public int ThursdayShiftId { get; set; }
        public int FridayShiftId { get; set; }
        public int SaturdayShiftId { get; set; }
        public int SundayShiftId { get; set; }

        /// <summary>
        /// Each day slot is its own property rather than an array entry, so filling slots by day
        /// number needs a switch or reflection on "ShiftId" plus the number.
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
        public int ShiftId11 { get; set; }
        public int ShiftId12 { get; set; }
        public int ShiftId13 { get; set; }
        public int ShiftId14 { get; set; }

        // ---------- MONTHLY DAYS 15-31 ----------
        public int ShiftId15 { get; set; }
        public int ShiftId16 { get; set; }
        public int ShiftId17 { get; set; }
        public int ShiftId18 { get; set; }
        public int ShiftId19 { get; set; }
        public int ShiftId20 { get; set; }
        public int ShiftId21 { get; set; }
        public int ShiftId22 { get; set; }
        public int ShiftId23 { get; set; }
        public int ShiftId24 { get; set; }
        public int ShiftId25 { get; set; }
        public int ShiftId26 { get; set; }
        public int ShiftId27 { get; set; }
        public int ShiftId28 { get; set; }
        public int ShiftId29 { get; set; }
        public int ShiftId30 { get; set; }
        public int ShiftId31 { get; set; }

        // ---------- MONTHLY INTERVAL ----------
        public bool IsMonthlyInterval { get; set; }
        /// <summary>
        /// The interval length and the five interval shift ids are not tied to IsMonthlyInterval,
        /// so they keep their values when that flag is false.
        /// </summary>
        public int ShiftIntervalDays { get; set; }
        public int ShiftInterval1ShiftId { get; set; }
        public int ShiftInterval2ShiftId { get; set; }
        public int ShiftInterval3ShiftId { get; set; }
        public int ShiftInterval4ShiftId { get; set; }
        public int ShiftInterval5ShiftId { get; set; }

        // ---------- DROPDOWN LISTS ----------
        public List<ShiftDropdownItem> ShiftList { get; set; } = new List<ShiftDropdownItem>();
    }

    // ================================================================
    // SIMPLE SHIFT DROPDOWN ITEM
    // ================================================================
    public class ShiftDropdownItem
    {
        public int ShiftId { get; set; }
        public string ShiftName { get; set; }
    }

    // ================================================================
    // MONTHLY GRID CELL
    // ================================================================
    public class MonthlyGridCell
    {
        public int Day { get; set; }         // 1-31
        public string DayLabel { get; set; }
        public int ShiftId { get; set; }     // currently assigned shift
        public string ShiftCode { get; set; }
    }
}
