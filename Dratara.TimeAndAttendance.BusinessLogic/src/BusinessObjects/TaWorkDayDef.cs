using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Schedule definition of a work day used by the calculators. WorkingTimeType, EndWork,
    /// DayDefBegin and DayDefEnd decide how a period is closed at the planned end.
    /// </summary>
    public class TaWorkDayDef : IDumpableToCode
    {
        public int DayDefinitionId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int ColorCode { get; set; }

        public List<string> Comments { get; set; }

        public TaWorkDayType WorkDayType { get; set; }

        public TaWorkingTimeType WorkingTimeType { get; set; }

        public DateTime DayDefBegin { get; set; }

        public DateTime DayDefEnd { get; set; }


        public int TimeForExit { get; set; }

        public DateTime StartWork { get; set; }

        public DateTime EndWork { get; set; }


        public DateTime LaterExitTime { get; set; }

        public DateTime EarlierEntryTime { get; set; }

        /// <summary>
        /// 0 -Само извънредно работно време, 
        /// 1-Общо отработено и извънсрдно работно време, 
        /// 2 -Извънредно с натрупване на часове
        /// </summary>
        public int OvertimeCalcType { get; set; }

        public TimeSpan WorkHoursNorm { get; set; }

        public bool NightTimeAllwaysZero { get; set; }


        public DateTime NightTimeBegin { get; set; }


        public DateTime NightTimeEnd { get; set; }


        public int NumberOfShifts { get; set; }


        public DateTime BegFirstShiftDate { get; set; }

        public DateTime BegEndWorkHour { get; set; }

        /// <summary>
        /// If the Date is less than [Sunday 00:00] 
        /// the work day is not taken in account while
        /// the calculation of Sunday and Holiday working time
        /// In other words this is the Sunday work day
        /// </summary>
        public DateTime SunAndHolidayCountBegin { get; set; }


        public bool BeginWorkPrecisionEnabled { get; set; }

        public bool EndWorkPrecisionEnabled { get; set; }

        public int BeginWorkPresision { get; set; }

        public int EndWorkPrecision { get; set; }

        public int BeginWorkMargin { get; set; }

        public int EndWorkMargin { get; set; }

        public DateTime DelayAfterTime { get; set; }

        public DateTime EarlierExitBeforeTime { get; set; }

        /// <summary>
        /// Говори с кои интервали  за обедна почивка работим
        /// </summary>
        public List<TaAttendanceInterval> Breaks { get; set; }

        /// <summary>
        /// Говори с кои интервали за понделено извънредно работно време
        /// </summary>
        public List<TaAttendanceInterval> Overtimes { get; set; }

        /// <summary>
        /// Говори с кои интервали при работа на смени ми описват съответните
        /// смени и началния запис, който ще се използва при генериране на 
        /// графиците: min start, max end;
        /// </summary>
        public List<TaAttendanceInterval> Shifts { get; set; }

        /// <summary>
        ///  4L.0- Determine the object min constraints;
        /// </summary>
        public List<TaConstraint> ListNormativeMinConstraints { get; set; }

        /// <summary>
        ///  4L.1- Determine the object max constraints;
        /// </summary>
        public List<TaConstraint> ListNormativeMaxConstraints { get; set; }

        #region IDumpableToCode Members
        public string DumpToCode()
        {
            // The ToCSharpCode extension for IDumpableToCode produces the text, unlike
            // TaCalendarWorkDayDef, which builds its own format string.
            var _result = ((IDumpableToCode)this).ToCSharpCode();
            return _result;
        }
        #endregion
    }
}
