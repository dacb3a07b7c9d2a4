/*
 * Matches attendance items against overtime intervals whose bounds are times of day, placed on a
 * real date by adding their hour and minute to the begin of work. Only the attendance-period
 * lookup does any matching. The ending, beginning and event lookups return null for every input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
  public class EventsDuringFloatOvertimesHandler: IEventsDuringOvertimesHandler
  {
    public List<TaAttendanceInterval> Overtimes { get; set; }

    public DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval)
    {
      // The interval's seconds and date part are dropped: a begin of work at 08:00 with an
      // interval begin of 02:30 adds 9000 seconds and gives 10:30.
      DateTime res = refbeginworkdate.AddSeconds((beginterval.Hour*3600) + (beginterval.Minute*60));
      return res;
    }

    public DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval)
    {
      DateTime res = refbeginworkdate.AddSeconds((endinterval.Hour * 3600) + (endinterval.Minute * 60));
      return res;
    }

    public TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      TaAttendanceInterval ov;

      // LastOrDefault takes the last listed interval whose shifted begin the item has reached, and
      // the interval's end is never compared. This pass wants a closed item inside the working
      // span.
      ov = Overtimes.LastOrDefault(ov2 => 
          endwork.StartDate.HasValue 
          && attendancePeriodItem.EndDate.HasValue 
          && begwork.StartDate.HasValue 
          && attendancePeriodItem.StartDate.HasValue 
          && attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value 
          && attendancePeriodItem.StartDate.Value >= GetBeginOvertime(begwork.StartDate.Value, ov2.BeginInterval)
          && attendancePeriodItem.EndDate.Value <= endwork.StartDate.Value
          );

      if (ov == null)
      {
        // Fallback: the item's end and endwork's time are not checked, but the start must now be
        // strictly after the begin of work.
        ov = Overtimes.LastOrDefault(ov2 => endwork.StartDate.HasValue 
          && begwork.StartDate.HasValue 
          && attendancePeriodItem.StartDate.HasValue 
          && attendancePeriodItem.StartDate.Value > begwork.StartDate.Value 
          && attendancePeriodItem.StartDate.Value >= GetBeginOvertime(begwork.StartDate.Value, ov2.BeginInterval));
      }

      return ov;
    }

    public TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      return null;
    }

    public TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      return null;
    }

    public TaAttendanceInterval GetOvertimeForEvent(TaEvent evt)
    {
      return null;
    }
  }
}
