/*
 * Helpers that read or adjust attendance period items: event-type tests go through the item's
 * AttendancePeriod to the TaEventType extensions; nullable flags read as false when unset; and
 * copies come from Clone, with some fields reset. SortByStartDate always returns a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class TaAttendancePeriodItemExtension
    {
        /// <summary>
        /// AttendancePeriod must be non-null here; a null TaEventType just gives false.
        /// </summary>
        public static bool IsEntry(this TaAttendancePeriodItem item)
        {
            return item.AttendancePeriod.TaEventType.IsEntry();
        }

        public static bool IsExit(this TaAttendancePeriodItem item, bool checkWithOriginal = false)
        {
            // With checkWithOriginal, AttendancePeriodOriginal takes precedence when present,
            // otherwise the current AttendancePeriod is tested.
            if (checkWithOriginal)
            {
                if (item.AttendancePeriodOriginal != null)
                {
                    return item.AttendancePeriodOriginal.TaEventType.IsExit();
                }
            }

            return item.AttendancePeriod.TaEventType.IsExit();
        }

        public static bool IsDutyExitWithClose(this TaAttendancePeriodItem item)
        {
            return item.AttendancePeriod.TaEventType.IsDutyExitWithClose();
        }

        public static bool IsDutyExit(this TaAttendancePeriodItem item)
        {
            return item.AttendancePeriod.TaEventType.IsDutyExit();
        }

        public static bool StartDateEqualsWithoutSeconds(this TaAttendancePeriodItem item, DateTime dateTime)
        {
            if (item.StartDate == null)
            {
                return false;
            }

            // Compares at minute precision: 08:00:59 and 08:00:05 are equal. A null StartDate
            // never matches.
            return item.StartDate.Value.RemoveSeconds().Equals(dateTime.RemoveSeconds());
        }

        public static List<TaAttendancePeriodItem> SortByStartDate(
            this IEnumerable<TaAttendancePeriodItem> attendancePeriodItems, bool orderByDescending = false)
        {
            var result = new List<TaAttendancePeriodItem>();

            if (attendancePeriodItems == null || !attendancePeriodItems.Any())
            {
                return result;
            }

            // Seřadim
            var workItems = attendancePeriodItems.Where(i => i.StartDate != null).ToList();

            if (workItems.Any())
            {
                if (orderByDescending)
                {
                    return workItems.OrderByDescending(i => i.StartDate.Value).ToList();
                }

                // LINQ ordering is stable, so items with equal start times keep their input order.
                return workItems.OrderBy(i => i.StartDate.Value).ToList();
            }

            return result;
        }
        
        public static TaAttendancePeriodItem Copy(this TaAttendancePeriodItem item)
        {
            // A null item yields null instead of throwing.
            return (TaAttendancePeriodItem)item?.Clone();
        }

        public static TaAttendancePeriodItem CopyAndMapToEndInterval(this TaAttendancePeriodItem item, DateTime? startDate, string eventName)
        {
            var itemToCopy = (TaAttendancePeriodItem)item.Clone();
            itemToCopy.ControllerName = string.Empty;
            itemToCopy.StartDate = startDate;
            itemToCopy.EventName = eventName;
            // Clearing these makes IsRounded, IsNotRounded and ToWorkTime return false for the
            // copy, whatever the source held.
            itemToCopy.IsRounded = null;
            itemToCopy.ToWorkTime = null;
            return itemToCopy;
        }

        public static bool IsRounded(this TaAttendancePeriodItem item)
        {
            if (item.IsRounded != null)
            {
                return item.IsRounded.Value;
            }

            return false;
        }

        public static bool IsNotRounded(this TaAttendancePeriodItem item)
        {
            // A null flag gives false here as well as in IsRounded, so an unset item is neither
            // rounded nor not rounded.
            if (item.IsRounded != null)
            {
                return !item.IsRounded.Value;
            }

            return false;
        }

        public static bool ToWorkTime(this TaAttendancePeriodItem item)
        {
            if (item.ToWorkTime != null)
            {
                return item.ToWorkTime.Value;
            }

            return false;
        }

        public static TaAttendancePeriodItem ReplaceAttendancePeriod(this TaAttendancePeriodItem item, TaAttendancePeriod attendancePeriod)
        {
            // Changes the item in place and returns that same item so the call can be chained.
            item.AttendancePeriod = attendancePeriod;
            return item;
        }
    }
}
