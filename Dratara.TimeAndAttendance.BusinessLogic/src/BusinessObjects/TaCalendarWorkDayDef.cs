/*
 * Carries one calendar date's resolved day definition: the day window, the work start and end,
 * entry and exit tolerances, rounding precision and margins, night time, shifts, breaks, overtime
 * intervals and normative constraints, plus fields for a partial correction of the day. Instances
 * are copied with the copy constructor, ordered by date through CompareTo, and written as C#
 * initializer text by DumpToCode.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaCalendarWorkDayDef : IComparable<TaCalendarWorkDayDef>, IDumpableToCode
    {
        /// <summary>
        /// Only the date part of this value is used for ordering.
        /// </summary>
        public DateTime WorkDayDate { get; set; }

        public int DayDefinitionId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int ColorCode { get; set; }

        public List<string> Comments { get; set; }

        public TaWorkDayType WorkDayType { get; set; }

        public TaWorkingTimeType WorkingTimeType { get; set; }

        public bool DayDefBeginMoveWarning { get; set; }

        public DateTime DayDefBeginInDB { get; set; }




        public DateTime StartWork { get; set; }

        public DateTime EndWork { get; set; }

        public DateTime DayDefBegin { get; set; }

        public DateTime DayDefEnd { get; set; }

        public TimeSpan CalendarDayTypeWorkTimeFrom { get; set; }

        public TimeSpan CalendarDayTypeWorkTimeTo { get; set; }


        /// <summary>
        /// Does calendar day def was partially corrected
        /// </summary>
        public bool IsCorrected { get; set; }

        /// <summary>
        /// Corrected calendar day def DayDefBeginAfterCorrect.
        /// </summary>
        public DateTime DayDefBeginAfterCorrect { get; set; }

        /// <summary>
        /// Corrected calendar day def DayDefEndAfterCorrect
        /// </summary>
        public DateTime DayDefEndAfterCorrect { get; set; }

        /// <summary>
        /// The correction comment for this day
        /// </summary>
        public string CommetAfterCorrect { get; set; }





        public int TimeForExit { get; set; }

        public DateTime LaterExitTime { get; set; }


        public DateTime EarlierEntryTime { get; set; }

        /// <summary>
        /// 0-2 - CalcType
        /// </summary>
        public int OvertimeCalcType { get; set; }

        /// <summary>
        /// Written through ToCSharpCode, like the DateTime values.
        /// </summary>
        public TimeSpan WorkHoursNorm { get; set; }

        public bool NightTimeAllwaysZero { get; set; }

        public DateTime NightTimeBegin { get; set; }

        public DateTime NightTimeEnd { get; set; }

        public int NumberOfShifts { get; set; }

        public DateTime BegFirstShiftDate { get; set; }

        public DateTime BegEndWorkHour { get; set; }

        public DateTime SunAndHolidayCountBegin { get; set; }


        public bool BeginWorkPrecisionEnabled { get; set; }

        public bool EndWorkPrecisionEnabled { get; set; }

        /// <summary>
        /// The name is kept as it stands, and DumpToCode writes it under the same name.
        /// </summary>
        public int BeginWorkPresision { get; set; }

        public int EndWorkPrecision { get; set; }

        public int BeginWorkMargin { get; set; }

        public int EndWorkMargin { get; set; }

        public DateTime DelayAfterTime { get; set; }

        public DateTime EarlierExitBeforeTime { get; set; }

        /// <summary>
        /// Breaks, Overtimes and Shifts are reference lists, and the copy constructor shares them
        /// rather than duplicating them.
        /// </summary>
        public List<TaAttendanceInterval> Breaks { get; set; }

        public List<TaAttendanceInterval> Overtimes { get; set; }

        public List<TaAttendanceInterval> Shifts { get; set; }



        /// <summary>
        ///  2L-Determine the object min constraints; 4L -for each 
        /// </summary>
        public List<TaConstraint> ListNormativeMinConstraints { get; set; }

        /// <summary>
        ///  2L-Determine the object max constraints; 4L -for each
        /// </summary>
        public List<TaConstraint> ListNormativeMaxConstraints { get; set; }

        /// <summary>
        /// Leaves every list property null and every date at its default value.
        /// </summary>
        public TaCalendarWorkDayDef()
        {
        }

        /// <summary>
        /// Makes a shallow copy. Value-type members (DateTime, TimeSpan, int, bool, enums) are
        /// copied, but Comments, Breaks, Overtimes, Shifts and both constraint lists end up as the
        /// same list instances as in other. Adding to or removing from a list in either object is
        /// therefore seen by both. A null other throws NullReferenceException.
        /// </summary>
        public TaCalendarWorkDayDef(TaCalendarWorkDayDef other)
        {
            WorkDayDate = other.WorkDayDate;
            DayDefinitionId = other.DayDefinitionId;
            Code = other.Code;
            Name = other.Name;
            ColorCode = other.ColorCode;
            // Shared list reference, not a new list.
            Comments = other.Comments;
            WorkDayType = other.WorkDayType;
            WorkingTimeType = other.WorkingTimeType;
            DayDefBeginMoveWarning = other.DayDefBeginMoveWarning;
            DayDefBeginInDB = other.DayDefBeginInDB;

            DayDefBegin = other.DayDefBegin;
            DayDefEnd = other.DayDefEnd;

            StartWork = other.StartWork;
            TimeForExit = other.TimeForExit;
            EndWork = other.EndWork;


            LaterExitTime = other.LaterExitTime;
            EarlierEntryTime = other.EarlierEntryTime;

            OvertimeCalcType = other.OvertimeCalcType;
            WorkHoursNorm = other.WorkHoursNorm;
            NightTimeAllwaysZero = other.NightTimeAllwaysZero;
            NightTimeBegin = other.NightTimeBegin;
            NightTimeEnd = other.NightTimeEnd;
            NumberOfShifts = other.NumberOfShifts;
            BegFirstShiftDate = other.BegFirstShiftDate;
            BegEndWorkHour = other.BegEndWorkHour;

            SunAndHolidayCountBegin = other.SunAndHolidayCountBegin;
            BeginWorkPrecisionEnabled = other.BeginWorkPrecisionEnabled;
            EndWorkPrecisionEnabled = other.EndWorkPrecisionEnabled;
            BeginWorkPresision = other.BeginWorkPresision;
            EndWorkPrecision = other.EndWorkPrecision;
            BeginWorkMargin = other.BeginWorkMargin;
            EndWorkMargin = other.EndWorkMargin;
            DelayAfterTime = other.DelayAfterTime;
            EarlierExitBeforeTime = other.EarlierExitBeforeTime;

            // These five lists are shared with other; replace them with new lists if the copy must
            // change independently.
            Breaks = other.Breaks;
            Overtimes = other.Overtimes;
            Shifts = other.Shifts;
            ListNormativeMinConstraints = other.ListNormativeMinConstraints;
            ListNormativeMaxConstraints = other.ListNormativeMaxConstraints;

            IsCorrected = other.IsCorrected;
            DayDefBeginAfterCorrect = other.DayDefBeginAfterCorrect;
            DayDefEndAfterCorrect = other.DayDefEndAfterCorrect;
            CommetAfterCorrect = other.CommetAfterCorrect;

            CalendarDayTypeWorkTimeFrom = other.CalendarDayTypeWorkTimeFrom;
            CalendarDayTypeWorkTimeTo = other.CalendarDayTypeWorkTimeTo;

        }

        /// <summary>
        /// Compares only the calendar date, so entries at 09:00 and 17:00 on the same day return 0
        /// and keep no defined relative order when sorted. A null other throws.
        /// </summary>
        public int CompareTo(TaCalendarWorkDayDef other)
        {
            return WorkDayDate.Date.CompareTo(other.WorkDayDate.Date);
        }

        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // Each DateTime and TimeSpan is rendered through ToCSharpCode, and booleans are
            // lower-cased. All list properties are emitted as new empty lists, so their contents
            // are lost. Properties that do not appear in the template, such as Comments,
            // NightTimeAllwaysZero, DayDefBeginMoveWarning, the correction fields and the
            // CalendarDayTypeWorkTime values, take their defaults in the rebuilt object.
            var _result = String.Format(
                "new TaCalendarWorkDayDef {{" +
                "WorkDayDate={1}, DayDefinitionId ={2}, Code={0}{3}{0}, Name={0}{4}{0}, " +
                " ColorCode={5}," +
                "WorkDayType=TaWorkDayType.{6}, WorkingTimeType=TaWorkingTimeType.{7}, " +
                "DayDefBegin={8}, DayDefEnd={9},StartWork={10}, " +
                " EndWork={11}, TimeForExit={12}," +
                "LaterExitTime={13}, EarlierEntryTime={14}, " +
                "OvertimeCalcType={15}," +
                "WorkHoursNorm={16}, " +
                "NightTimeBegin={17}, NightTimeEnd={18}, NumberOfShifts={19}, " +
                "BegFirstShiftDate={20}," +
                "BegEndWorkHour={21}, BeginWorkPrecisionEnabled={22}, EndWorkPrecisionEnabled={23}, " +
                "BeginWorkPresision={24}," +
                "EndWorkPrecision={25}, BeginWorkMargin={26}, EndWorkMargin={27}, DelayAfterTime={28}," +
                "EarlierExitBeforeTime={29}, SunAndHolidayCountBegin={30}, " +
                "Breaks=new  List<TaAttendanceInterval>(), " +
                "Overtimes= new  List<TaAttendanceInterval>()," +
                "Shifts = new  List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>()," +
                "ListNormativeMaxConstraints=new List<TaConstraint>()" +
                " }}",
                '"',                  //0
                WorkDayDate.ToCSharpCode(),        //1
                DayDefinitionId,        //2
                Code,                   //3
                Name,                   //4
                ColorCode,              //5
                WorkDayType,          //6
                WorkingTimeType,      //7
                DayDefBegin.ToCSharpCode(),            //8
                DayDefEnd.ToCSharpCode(),              //9
                StartWork.ToCSharpCode(),              //10
                EndWork.ToCSharpCode(),                //11
                TimeForExit,            //12
                LaterExitTime.ToCSharpCode(),          //13
                EarlierEntryTime.ToCSharpCode(),       //14
                OvertimeCalcType,       //15
                WorkHoursNorm.ToCSharpCode(),          //16
                NightTimeBegin.ToCSharpCode(),         //17
                NightTimeEnd.ToCSharpCode(),           //18
                NumberOfShifts,         //19
                BegFirstShiftDate.ToCSharpCode(),      //20
                BegEndWorkHour.ToCSharpCode(),         //21
                BeginWorkPrecisionEnabled.ToString().ToLower(),          //22
                EndWorkPrecisionEnabled.ToString().ToLower(),            //23
                BeginWorkPresision,     //24
                EndWorkPrecision,       //25
                BeginWorkMargin,        //26
                EndWorkMargin,          //27
                DelayAfterTime.ToCSharpCode(),          //28
                EarlierExitBeforeTime.ToCSharpCode(),   //29
                SunAndHolidayCountBegin.ToCSharpCode()  //30
                    );
            return _result;
        }

        #endregion
    }
}
