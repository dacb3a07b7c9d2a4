/*
 * Puts the clock times of a work-day definition onto real calendar dates. ValidateDayDefinition is
 * the entry point. It first calls AssignWorkDayDate, which moves the night window, optional
 * thresholds, day bounds and first shift start onto the work day's date; for shifted schedules it
 * also lays shifts end to end via AssignWorkDayDateForShifts. It then closes the night window
 * across midnight and passes breaks, and fixed overtimes, through ValidateFixedIntervals. The
 * definition and its interval objects are changed in place, and the same instances are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
  public static class DayDefinitionHelper
  {
    /// <summary>
    /// Методът валидира дадено времеви шаблон, като извична необходимите методи за валидиране и REFERENCE Parameter Type
    /// </summary>
    /// <param name="daydefinition">Данните от времевия шаблон постъпват като INPUT Parameter Type</param>
    /// <returns>Връща се валидиран от методите времеви шаблон като OUTPUT Parameter Type</returns>
    public static TaCalendarWorkDayDef ValidateDayDefinition(TaCalendarWorkDayDef daydefinition)
    {
         // This must run first, because the interval placement below compares against DayDefBegin
         // as this call rebases it.
         AssignWorkDayDate(ref daydefinition);
         daydefinition.NightTimeBegin = new DateTime(daydefinition.WorkDayDate.Year, daydefinition.WorkDayDate.Month, daydefinition.WorkDayDate.Day, daydefinition.NightTimeBegin.Hour, daydefinition.NightTimeBegin.Minute, 0);
         if (daydefinition.NightTimeEnd.Date < daydefinition.WorkDayDate)
         {
          daydefinition.NightTimeEnd = new DateTime(daydefinition.WorkDayDate.Year, daydefinition.WorkDayDate.Month, daydefinition.WorkDayDate.Day, daydefinition.NightTimeEnd.Hour, daydefinition.NightTimeEnd.Minute, 0);
         }
         // A night window whose end clock time is earlier than its begin crosses midnight. For
         // example, 22:00–06:00 gets its end moved to 06:00 of the next day. Equal times get no
         // extra day.
         if (daydefinition.NightTimeEnd.TimeOfDay < daydefinition.NightTimeBegin.TimeOfDay)
         {
          daydefinition.NightTimeEnd = daydefinition.NightTimeEnd.AddDays(1);
         }
      
       if (daydefinition.Breaks != null && daydefinition.Breaks.Count > 0)
       {
        daydefinition.Breaks = ValidateFixedIntervals(daydefinition, daydefinition.WorkDayDate, daydefinition.Breaks);
       }
       // Overtimes are placed only for this calculation type; otherwise the Overtimes list is left
       // as it was.
       if(daydefinition.OvertimeCalcType == TaOvertimeCalcType.FixedOvertimeBeforeWorktime)
       {
         daydefinition.Overtimes = ValidateFixedIntervals(daydefinition, daydefinition.WorkDayDate, daydefinition.Overtimes);
       }

      
      return daydefinition;
    }

    /// <summary>
    /// Валидация на фиксирани интервали(почивки и извънработно)
    /// </summary>
    /// <param name="daydef">Данните от времевия шаблон</param>
    /// <param name="date">Датата която ще бъде приета за основна при валиднието</param>
    /// <param name="list">Интервали</param>
    public static List<TaAttendanceInterval> ValidateFixedIntervals(TaCalendarWorkDayDef daydef, DateTime date, List<TaAttendanceInterval> list)
    {
      // A null list stays null, so the caller's property keeps null.
      if (list == null)
      {
        return null;
      }
      // An empty list is returned unchanged.
      if (list.Any())
      {
        foreach (var ar in list)
        {
         // An interval whose begin clock time is later than its end is taken to cross midnight.
         // For example, 23:00–01:00 becomes date 23:00 to date+1 01:00, a two-hour span.
         if (ar.BeginInterval.TimeOfDay > ar.EndInterval.TimeOfDay)
         {
           ar.BeginInterval = new DateTime(date.Year, date.Month, date.Day, ar.BeginInterval.Hour, ar.BeginInterval.Minute, 0);

           ar.EndInterval = new DateTime(date.AddDays(1).Year, date.AddDays(1).Month, date.AddDays(1).Day, ar.EndInterval.Hour, ar.EndInterval.Minute, 0);
         }
        
          // The duration is taken before begin is moved, so that end can be rebuilt from the final
          // begin without losing the length.
          var timeDifference = ar.EndInterval - ar.BeginInterval;
          if (ar.AttType == TaIntervalType.TaBreak)
         {
          ar.BeginInterval = new DateTime(date.Year, date.Month, date.Day, ar.BeginInterval.Hour, ar.BeginInterval.Minute, 0);
          // A break earlier in the clock than the start of work (fixed schedules) or the
          // day-definition begin (other schedules) belongs to the next calendar day. For example,
          // with StartWork at 22:00, a break at 00:30–01:00 moves to date+1 00:30–01:00.
          if (daydef.WorkingTimeType == TaWorkingTimeType.Fixed)
            {
              if (ar.BeginInterval < daydef.StartWork)
              {              
                ar.BeginInterval = ar.BeginInterval.AddDays(1);
              }
            }
            else
            {              
              if (ar.BeginInterval < daydef.DayDefBegin)
              {                
                ar.BeginInterval = ar.BeginInterval.AddDays(1);
              }
            }
        }
          if (ar.AttType == TaIntervalType.TaOvertime)
          {
            // Shifted overtimes keep their own date and only move forward one day when they start
            // before StartWork. Other schedules are first rebased onto the date and then checked
            // against DayDefBegin.
            if (daydef.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
              if (ar.BeginInterval < daydef.StartWork)
              {
                ar.BeginInterval = ar.BeginInterval.AddDays(1);
              }
            }
            else
            {
              ar.BeginInterval = new DateTime(date.Year, date.Month, date.Day, ar.BeginInterval.Hour, ar.BeginInterval.Minute, 0);
              if (ar.BeginInterval < daydef.DayDefBegin)
              {
                ar.BeginInterval = ar.BeginInterval.AddDays(1);
              }
            }
          }         
         // Intervals of any other type are not moved, so this line leaves their end as it was.
         ar.EndInterval = ar.BeginInterval + timeDifference;         
        }

        if(daydef.WorkingTimeType == TaWorkingTimeType.Shifted)
        { 
             // For shifted schedules, each overtime lying wholly on the base date also gets a copy
             // one day later. The copy carries only type, attendance type and Trim.
             var newIntervalList = new List<TaAttendanceInterval>();
           foreach (var taAttendanceInterval in list)
           {
             if (taAttendanceInterval.AttType ==TaIntervalType.TaOvertime)
             {
               if (taAttendanceInterval.BeginInterval.Date == taAttendanceInterval.EndInterval.Date && taAttendanceInterval.BeginInterval.Date == date.Date)
               {
                 var newOtv = new TaAttendanceInterval()
                                {
                                  AttType = taAttendanceInterval.AttType,
                                  AttendanceType = taAttendanceInterval.AttendanceType,
                                  BeginInterval = taAttendanceInterval.BeginInterval.AddDays(1),
                                  EndInterval = taAttendanceInterval.EndInterval.AddDays(1),
                                  Trim = taAttendanceInterval.Trim
                                };
                 // A copy is skipped when an interval with the same begin and end already exists,
                 // either in the list or among earlier copies. Type is not compared.
                 if (list.Count(x=>x.BeginInterval.Equals(newOtv.BeginInterval) && x.EndInterval.Equals(newOtv.EndInterval)) == 0 && newIntervalList.Count(x=>x.BeginInterval.Equals(newOtv.BeginInterval) && x.EndInterval.Equals(newOtv.EndInterval)) == 0)
                 {
                   newIntervalList.Add(newOtv);
                 }

               }
             }
           }
          // Copies are gathered in a separate list and appended only after the loop, because
          // adding to a List while it is being enumerated throws InvalidOperationException.
          list.AddRange(newIntervalList);
        }
      }
      return list;
    }

    /// <summary>
    /// Преписва проверката на дадена дата и извлича като резултат типа на дадената работна дата
    /// </summary>
    /// <param name="workdaydescr">Входящ параметър, необходим за преписване и извличане</param>
    private static void AssignWorkDayDate(ref TaCalendarWorkDayDef workdaydescr)
    {
      var workdate = workdaydescr.WorkDayDate.Date;
      // DateTime.MinValue marks an optional time as unset. These flags keep unset values at
      // MinValue instead of rebasing them.
      bool hasDelayTime = workdaydescr.DelayAfterTime > DateTime.MinValue;
      bool dayDefHasLeaveBeforeTime = workdaydescr.EarlierExitBeforeTime > DateTime.MinValue;
      bool dayDefHasLeaveBeforeEntryTime = workdaydescr.EarlierEntryTime > DateTime.MinValue;
      bool dayDefHasLaterExitTime = workdaydescr.LaterExitTime > DateTime.MinValue;
      //1. Възлагане на стойности за датата на смяната
      workdaydescr.NightTimeBegin = new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.NightTimeBegin.Hour, workdaydescr.NightTimeBegin.Minute, 0);
      workdaydescr.NightTimeEnd = new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.NightTimeEnd.Hour, workdaydescr.NightTimeEnd.Minute, 0);
      workdaydescr.BegEndWorkHour = new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.BegEndWorkHour.Hour, workdaydescr.BegEndWorkHour.Minute, 0);
      workdaydescr.DelayAfterTime = hasDelayTime ? new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.DelayAfterTime.Hour, workdaydescr.DelayAfterTime.Minute, 0) : DateTime.MinValue;

      workdaydescr.EarlierExitBeforeTime = dayDefHasLeaveBeforeTime ? new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.EarlierExitBeforeTime.Hour, workdaydescr.EarlierExitBeforeTime.Minute, 0) : DateTime.MinValue;

      workdaydescr.EarlierEntryTime = dayDefHasLeaveBeforeEntryTime ? new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.EarlierEntryTime.Hour, workdaydescr.EarlierEntryTime.Minute, 0) : DateTime.MinValue;

      workdaydescr.BegFirstShiftDate = new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.BegFirstShiftDate.Hour, workdaydescr.BegFirstShiftDate.Minute, 0);

      if (workdaydescr.WorkingTimeType != TaWorkingTimeType.Shifted)
      {
        // The length is taken from the stored dates before rebasing. A zero or negative length
        // means a full 24-hour day.
        var span = workdaydescr.DayDefEnd - workdaydescr.DayDefBegin;

        if (span <= TimeSpan.Zero)
        {
          span = new TimeSpan(24, 0, 0);
        }

        int differenceInDaysAddTimes = 0;
        // When the stored bounds lie exactly two calendar days apart, begin is placed on the day
        // before the work date.
        if (workdaydescr.DayDefEnd.Date - workdaydescr.DayDefBegin.Date == new TimeSpan(48, 0, 0))
        {
          differenceInDaysAddTimes = -1;
        }
        // The bounds are rebased only if begin equals end or begin lies more than 24 hours before
        // the work date; otherwise they are kept. For example, stored 08:00–17:00 from long ago
        // becomes workdate 08:00–17:00, with the 9-hour span kept.
        if (workdaydescr.DayDefBegin == workdaydescr.DayDefEnd || ((workdate - workdaydescr.DayDefBegin > new TimeSpan(24, 0, 0))))
        {
          workdaydescr.DayDefBegin = new DateTime(workdate.Year, workdate.Month, workdate.Day, workdaydescr.DayDefBegin.Hour, workdaydescr.DayDefBegin.Minute, 0).AddDays(differenceInDaysAddTimes);
          workdaydescr.DayDefBeginInDB = workdaydescr.DayDefBegin;
          workdaydescr.DayDefEnd = workdaydescr.DayDefBegin + span;
        }
      }
      // The late exit time is placed on whichever day of the day definition its hour belongs to.
      // When unset, it stays MinValue.
      if(dayDefHasLaterExitTime)
      {
        if (workdaydescr.DayDefBegin.Date != workdaydescr.DayDefEnd.Date)
        {
          #region SetLesserDate

          var daydefBeginDate = workdaydescr.DayDefBegin;

          var daydefEndDate = workdaydescr.DayDefEnd;

          // This is 23:59:59 of the begin date, so only its hour, 23, is used below.
          // daydefBeginEndDate is midnight, so its hour is 0.
          var daydefBeginAddedToBeginOfDay = workdaydescr.DayDefBegin.Date.AddDays(1).AddSeconds(-1);

          var daydefBeginEndDate = workdaydescr.DayDefEnd.Date;

          var daydefEndDateEndOfNextDay = workdaydescr.DayDefEnd;

          // For a definition of 22:00 to 06:00 the next day: an exit at 23:xx goes to the begin
          // date and 05:xx to the end date. An hour matching neither range, such as 22 or 07
          // through 21, keeps its previous date.
          if (workdaydescr.LaterExitTime.Hour > daydefBeginDate.Hour && (workdaydescr.LaterExitTime.Hour <= daydefBeginAddedToBeginOfDay.Hour))

          {
            workdaydescr.LaterExitTime = new DateTime(workdaydescr.DayDefBegin.Year, workdaydescr.DayDefBegin.Month, workdaydescr.DayDefBegin.Day, workdaydescr.LaterExitTime.Hour,
                                                      workdaydescr.LaterExitTime.Minute, 0);
          }
          else if ((workdaydescr.LaterExitTime.Hour >= daydefBeginEndDate.Hour) && (workdaydescr.LaterExitTime.Hour <= daydefEndDateEndOfNextDay.Hour))
          {
            workdaydescr.LaterExitTime = new DateTime(workdaydescr.DayDefEnd.Year, workdaydescr.DayDefEnd.Month, workdaydescr.DayDefEnd.Day, workdaydescr.LaterExitTime.Hour,
                                                      workdaydescr.LaterExitTime.Minute, 0);
          }
          #endregion
        }
        else
        {
          // A definition on a single date puts the late exit on that date.
          workdaydescr.LaterExitTime = new DateTime(workdaydescr.DayDefEnd.Year, workdaydescr.DayDefEnd.Month, workdaydescr.DayDefEnd.Day, workdaydescr.LaterExitTime.Hour,
                                                    workdaydescr.LaterExitTime.Minute, 0);
        }
      }
      else
      {
        workdaydescr.LaterExitTime = DateTime.MinValue;
      }

      if (workdaydescr.WorkingTimeType == TaWorkingTimeType.Shifted)
        {
          // The shift count is refreshed from the Shifts list before shift times are spread out.
          workdaydescr.NumberOfShifts = workdaydescr.Shifts.Count;
          AssignWorkDayDateForShifts(workdaydescr);
        }

    }


    /// <summary>
    /// Създава се точната дата за обработка за сменни графици
    /// </summary>
    /// <param name="workdaydescr">Параметър, върху който ще се извършва проверка</param>
    private static void AssignWorkDayDateForShifts(TaCalendarWorkDayDef workdaydescr)
    {

      var begFirstShiftDate = workdaydescr.BegFirstShiftDate;
      // With no shifts there is nothing to place, and returning here also avoids dividing by zero
      // below.
      if (workdaydescr.NumberOfShifts == 0)
        return;
      // Integer division gives each shift an equal whole-hour length. Three shifts give 8 hours;
      // five give 4, leaving 4 hours of the day uncovered.
      int oneShiftInterval = 24 / workdaydescr.NumberOfShifts;

      // Shifts are taken in list order. Each keeps its own clock time but takes its date from a
      // cursor that advances by one shift length. For example, from D 06:00 with three shifts at
      // 06:00, 14:00 and 22:00, the third becomes D 22:00 to D+1 06:00.
      foreach (var sh in workdaydescr.Shifts)
      {
        sh.BeginInterval = new DateTime(begFirstShiftDate.Year
                          , begFirstShiftDate.Month
                          , begFirstShiftDate.Day
                          , sh.BeginInterval.Hour
                          , sh.BeginInterval.Minute, 0);
        sh.EndInterval = sh.BeginInterval + new TimeSpan(oneShiftInterval, 0,0);
        begFirstShiftDate += new TimeSpan(oneShiftInterval, 0, 0);
      }
    }

    /// <summary>
    /// Метода извикава за извлича точната начална дата на работна дата,която се и проверява
    /// </summary>
    /// <param name="daydef">Параметър, върху който ще се извършва проверка</param>
    /// <returns>Резултатът който връща метода е датата дата на работна дата</returns>
    public static DateTime GetStartDateTime(TaCalendarWorkDayDef daydef)
    {
      // The work-day date is returned as stored, time part included.
      return daydef.WorkDayDate;      
    }

  }
}
