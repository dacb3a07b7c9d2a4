/*
 * Turns one attendance interval into two period items, one stamped at the interval's begin and one
 * at its end. Each carries both interval bounds, the interval type and the attendance type as its
 * AttendancePeriod, and sets IsIntervalBegin or IsIntervalEnd. When the interval has no
 * AttendanceType, an item holds only StartDate and an empty ControllerName.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class TaAttendanceIntervalExtensions
    {
        public static TaAttendancePeriodItem MapToBeginIntervalItem(this TaAttendanceInterval taInterval)
        {
            var attendancePeriodItem = new TaAttendancePeriodItem
            {
                StartDate = taInterval.BeginInterval,
                ControllerName = string.Empty,
            };

            if (taInterval.AttendanceType != null)
            {
                attendancePeriodItem.EventName = taInterval.AttendanceType.Name;
                attendancePeriodItem.IsIntervalBegin = true;
                attendancePeriodItem.IntervalBegin = taInterval.BeginInterval;
                attendancePeriodItem.IntervalEnd = taInterval.EndInterval;
                attendancePeriodItem.IntervalType = taInterval.AttType;
                attendancePeriodItem.AttendancePeriod = taInterval.AttendanceType;
                // With TaEventType null, the item's IsEntry, IsExit and duty-exit checks all
                // return false, because the event-type extensions treat null as no match.
                attendancePeriodItem.AttendancePeriod.TaEventType = null;
            }

            // These branches write to AttendancePeriod only when it was assigned above.
            if (taInterval.AttType == TaIntervalType.TaOvertime && attendancePeriodItem.AttendancePeriod != null)
            {
                // Only the begin item sets the Overtime or attendance kind; the end item leaves
                // AttendanceType as it came from the interval.
                attendancePeriodItem.AttendancePeriod.AttendanceType = AdditionalsType.Overtime;
            }
            else if (taInterval.AttType == TaIntervalType.TaAttendance && attendancePeriodItem.AttendancePeriod != null)
            {
                attendancePeriodItem.AttendancePeriod.AttendanceType = AdditionalsType.Attendace;
            }

            return attendancePeriodItem;
        }

        public static TaAttendancePeriodItem MapToEndIntervalItem(this TaAttendanceInterval taInterval)
        {
            var attendancePeriodItem = new TaAttendancePeriodItem
            {
                StartDate = taInterval.EndInterval,
                ControllerName = string.Empty,
            };
            if (taInterval.AttendanceType != null)
            {
                attendancePeriodItem.EventName = taInterval.AttendanceType.Name;
                attendancePeriodItem.IntervalBegin = taInterval.BeginInterval;
                attendancePeriodItem.IntervalEnd = taInterval.EndInterval;
                attendancePeriodItem.IsIntervalEnd = true;
                attendancePeriodItem.IntervalType = taInterval.AttType;
                // Unlike the begin mapping, TaEventType is kept here.
                attendancePeriodItem.AttendancePeriod = taInterval.AttendanceType;
            }

            return attendancePeriodItem;
        }
    }
}
