/*
 * Matches attendance items and events against overtime intervals whose bounds are already absolute
 * date-times. Callers set Overtimes before any lookup. Each lookup scans the list in order and
 * returns the first interval that fits, or null when none does. The event and attendance-period
 * lookups use begin <= time < end. The ending and beginning lookups need an exact match on one
 * bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
  public class EventsDuringFixedOvertimeHandler: IEventsDuringOvertimesHandler
  {
    public List<TaAttendanceInterval> Overtimes { get; set; }
    /// <summary>
    /// Fixed intervals already hold full date-times, so the work-begin reference is ignored and the
    /// bound comes back unchanged; GetEndOvertime does the same.
    /// </summary>
    public DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval)
    {
      return beginterval;
    }

    public DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval)
    {
      return endinterval;
    }

    public TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      TaAttendanceInterval ov;
      // This item's StartDate and begwork's StartDate are both read through Value here, so both
      // must be set. A start before the begin of work is clamped to it for the open-ended check.
      DateTime refstartvalue = attendancePeriodItem.StartDate.Value;
      if(attendancePeriodItem.StartDate < begwork.StartDate.Value)
      { refstartvalue = begwork.StartDate.Value; }
      if (!attendancePeriodItem.EndDate.HasValue)
      {
        // Item with no end yet: the clamped start must reach the interval's begin, and the
        // unclamped start must fall before its end.
        ov = Overtimes.FirstOrDefault(attp =>
            attendancePeriodItem.StartDate.HasValue
            &&
            attendancePeriodItem.StartDate.HasValue && (refstartvalue >= attp.BeginInterval && attendancePeriodItem.StartDate.Value < attp.EndInterval)
        );
        return ov;
      }
      // Closed item: its start must lie in [BeginInterval, EndInterval) and not before the begin
      // of work, and its end must come strictly before endwork starts.
      ov = Overtimes.FirstOrDefault(attp => 
          endwork.StartDate.HasValue
          && attendancePeriodItem.EndDate.HasValue 
          && begwork.StartDate.HasValue 
          && attendancePeriodItem.StartDate.HasValue 
          && attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value 
          && attendancePeriodItem.StartDate.Value >= attp.BeginInterval
          && attendancePeriodItem.EndDate.Value < endwork.StartDate.Value
          && attendancePeriodItem.StartDate.Value < attp.EndInterval);
      return ov;
    }

    public TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      TaAttendanceInterval ov;
      if (!attendancePeriodItem.EndDate.HasValue)
      {
        // An open item counts only when it starts exactly at an interval's end, the moment that
        // overtime stops.
        ov = Overtimes.FirstOrDefault(attp => attendancePeriodItem.StartDate.HasValue && attendancePeriodItem.StartDate.Value == attp.EndInterval);
        return ov;
      }

      ov = Overtimes.FirstOrDefault(attp => endwork.StartDate.HasValue && attendancePeriodItem.EndDate.HasValue && begwork.StartDate.HasValue && attendancePeriodItem.StartDate.HasValue && attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value && attendancePeriodItem.StartDate.Value == attp.EndInterval);
      return ov;
    }

    public TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
    {
      TaAttendanceInterval ov;
      if (!attendancePeriodItem.EndDate.HasValue)
      {
        // Mirrors the ending lookup: the item's start must equal an interval's BeginInterval
        // exactly.
        ov = Overtimes.FirstOrDefault(attp => attendancePeriodItem.StartDate.HasValue && attendancePeriodItem.StartDate.Value == attp.BeginInterval);
        return ov;
      }

      ov = Overtimes.FirstOrDefault(attp => endwork.StartDate.HasValue && attendancePeriodItem.EndDate.HasValue && begwork.StartDate.HasValue && attendancePeriodItem.StartDate.HasValue && attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value && attendancePeriodItem.StartDate.Value == attp.BeginInterval);
      return ov;
    }

    public TaAttendanceInterval GetOvertimeForEvent(TaEvent evt)
    {
      // An event at 18:00 falls in an 18:00–20:00 interval but not in a 16:00–18:00 one, since the
      // end is excluded.
      TaAttendanceInterval ov = Overtimes.FirstOrDefault(attp => evt.EventDate >= attp.BeginInterval && evt.EventDate < attp.EndInterval);
      return ov;
    }
  }
}
