/*
 * Applies a day definition's normative maximum constraints to the day's attendance period items.
 * FillMaxAttendancesValuesForAttendancePeriods stores per-type running sums on matching items.
 * InsertMaxAttendanceWarnings then handles every non-work constraint, then the first work
 * constraint, then CalculateOvertimes. For each constraint, the first item whose cumulative time
 * passes the limit gets a warning recorded both on the item and in
 * WorkDayDefinitionDescriptor.ListMaxConstraints. When the constraint trims, that item's
 * CalcTimePeriod is cut, its night, Sunday/holiday and overtime parts are capped to it, and the
 * rest of the list goes to tail processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory:ISingleDayWorkHistory
    {
        /// <summary>
        /// Walks the items in list order once per max constraint and stores, on each matching item,
        /// the cumulative time of that constraint's attendance up to and including the item. An
        /// item that matches several constraints keeps the sum from the last one in the list.
        /// Example: matching items of 1h, 0.5h and 2h get 1h, 1.5h and 3.5h.
        /// </summary>
        public void FillMaxAttendancesValuesForAttendancePeriods()
        {
            foreach (var constr in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints)
            {
                // Reset per constraint so sums of different attendance types never mix.
                var sum= TimeSpan.Zero;
                foreach (var tapi in TaPeriodItems)
                {
                    if (tapi.AttendancePeriod != null && IsAttendanceTheOne(tapi, constr))
                    {
                        // A missing or MinValue computed time counts as zero, so it neither breaks
                        // the sum nor lowers it.
                        var timeForTaPeriod = tapi.CalcTimePeriod == null || tapi.CalcTimePeriod == TimeSpan.MinValue
                                                   ? TimeSpan.Zero
                                                   : tapi.CalcTimePeriod.Value;
                        sum += timeForTaPeriod;
                        tapi.AttendanceTypeRunningSum = sum;
                    }
                }
            }
        }

        /// <summary>
        /// True when the item's attendance has the constraint's type id, or when the item's event
        /// is one whose type begins the constraint's attendance.
        /// </summary>
        private bool IsAttendanceTheOne(TaAttendancePeriodItem taitem, TaConstraint constr)
        {
            return taitem.AttendancePeriod.AttendanceTypeId == constr.AttendancePeriod.AttendanceTypeId ||
                   TriggersAttendance(taitem.EventId, constr.AttendancePeriod);
        }

        private bool TriggersAttendance(int evtId,TaAttendancePeriod taAttendancePeriod)
        {
          // Only the first event with this id is compared; an id not in AllWorkPeriodEventsList
          // matches nothing.
          var evt= AllWorkPeriodEventsList.FirstOrDefault(ev => ev.EventID == evtId);
          if (evt == null)
          {
              return false;
          }

          return evt.TaType.EventTypeId == taAttendancePeriod.BeginEventId;
        }

        /// <summary>
        /// Non-work constraints are handled first, in list order, and the first work-coded
        /// constraint after them, so the work limit sees times already cut by the other limits.
        /// CalculateOvertimes runs last on the result.
        /// </summary>
        public void InsertMaxAttendanceWarnings()
        {
            var maxConstraintList = new List<TaConstraint>();

            foreach (var maxconstraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints)
            {
                if (maxconstraint.AttendancePeriod.Code != AttendanceWorkPeriod.Code)
                {
                    CalculateMaxConstraintForOtherAttendanceType(maxconstraint, ref maxConstraintList);
                }

                // After this assignment the descriptor's list and the local one are the same
                // object, so later warnings passed in through
                // WorkDayDefinitionDescriptor.ListMaxConstraints land in the list written back.
                WorkDayDefinitionDescriptor.ListMaxConstraints = maxConstraintList;
            }
            // Only the first work constraint is used; the loop above skips it by its code.
            var mwc = WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints.FirstOrDefault(wc => wc.AttendancePeriod.Code == AttendanceWorkPeriod.Code);

            if (mwc != null)
            {
                CalculateMaxConstraintForWorkAttendanceType(mwc, ref maxConstraintList);
                WorkDayDefinitionDescriptor.ListMaxConstraints = maxConstraintList;
            }
            CalculateOvertimes();
        }

        /// <summary>
        /// Uses SumCalcTimePeriod, filled by FillRunningSumResultsForPeriods just before, and looks
        /// only at payable items, so this limit applies to all paid time together rather than to
        /// one attendance type.
        /// </summary>
        private void CalculateMaxConstraintForWorkAttendanceType(TaConstraint maxconstraint, ref List<TaConstraint> maxConstraintList)
        {
            FillRunningSumResultsForPeriods();

            // A comparison with a null SumCalcTimePeriod is false, so items without a sum are
            // never picked.
            var tapc = TaPeriodItems.FirstOrDefault(a => a.AttendancePeriod != null &&  AttendancePeriodHelper.IsPayable(a.AttendancePeriod) && a.SumCalcTimePeriod > maxconstraint.TimeValue);
            if (tapc != null)
            {
                if (tapc.SumCalcTimePeriod > maxconstraint.TimeValue)
                {
                    // The warning is recorded whether or not Trim is set; Trim only decides
                    // whether times are changed.
                    maxConstraintList = InsertMaxAttendanceWarning(WorkDayDefinitionDescriptor.ListMaxConstraints, maxconstraint, tapc);

                    if (maxconstraint.Trim)
                    {
                        if (tapc.SumCalcTimePeriod > maxconstraint.TimeValue)
                        {
                            var subtractor = TimeSpan.Zero;

                            if (tapc.SumCalcTimePeriod == null)
                            {
                                subtractor = TimeSpan.Zero;
                            }
                            else
                            {
                                // Example: limit 8h, sum at this item 9h, item CalcTimePeriod 3h.
                                // The subtractor of 1h leaves 2h, so the paid total lands on the
                                // limit.
                                subtractor = (tapc.SumCalcTimePeriod.Value - maxconstraint.TimeValue);
                            }

                            tapc.CalcTimePeriod = tapc.CalcTimePeriod - subtractor;

                            // Each part of the item is capped to the new computed time, so in the
                            // example 2.5h of night time becomes 2h; parts already below it are
                            // kept.
                            tapc.SunAndHolidaysPeriods = (tapc.SunAndHolidaysPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.SunAndHolidaysPeriods;
                            tapc.NightPeriods = (tapc.NightPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.NightPeriods;

                            tapc.Overtime1 = (tapc.Overtime1 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime1;
                            tapc.Overtime2 = (tapc.Overtime2 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime2;
                            tapc.Overtime3 = (tapc.Overtime3 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime3;
                            tapc.Overtime4 = (tapc.Overtime4 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime4;
                            tapc.Overtime5 = (tapc.Overtime5 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime5;
                        }
                        else
                        {
                            var subtractor = (tapc.AttendanceTypeRunningSum - tapc.TimePeriod);
                            tapc.CalcTimePeriod = maxconstraint.TimeValue - subtractor;
                            tapc.SunAndHolidaysPeriods = (tapc.SunAndHolidaysPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.SunAndHolidaysPeriods;
                            tapc.NightPeriods = (tapc.NightPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.NightPeriods;

                            tapc.Overtime1 = (tapc.Overtime1 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime1;
                            tapc.Overtime2 = (tapc.Overtime2 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime2;
                            tapc.Overtime3 = (tapc.Overtime3 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime3;
                            tapc.Overtime4 = (tapc.Overtime4 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime4;
                            tapc.Overtime5 = (tapc.Overtime5> tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime5;
                        }
                        // The rest of the list relative to the cut item, as returned by
                        // GetTailOfTheList, is processed only when it is not empty.
                        var tail = GetTailOfTheList(TaPeriodItems, tapc);

                        if (tail.Any())
                        {
                          ProcessWorkMaxConstraintForTail(tail);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the first item of this attendance whose running sum from
        /// FillMaxAttendancesValuesForAttendancePeriods passes the limit, then warns and, with
        /// Trim, cuts it the same way as the work path.
        /// </summary>
        private void CalculateMaxConstraintForOtherAttendanceType(TaConstraint maxconstraint, ref List<TaConstraint> maxConstraintList)
        {
            var tapc = TaPeriodItems.FirstOrDefault(a => a.AttendancePeriod != null && IsAttendanceTheOne(a, maxconstraint) && a.AttendanceTypeRunningSum > maxconstraint.TimeValue);
            if (tapc != null)
            {
                if (tapc.AttendanceTypeRunningSum > maxconstraint.TimeValue)
                {
                    // With a zero limit no warning is added, but trimming below still applies when
                    // Trim is set.
                    if (!maxconstraint.TimeValue.Equals(new TimeSpan(0, 0, 0)))
                    {
                        maxConstraintList = InsertMaxAttendanceWarning(WorkDayDefinitionDescriptor.ListMaxConstraints,
                                                                       maxconstraint, tapc);
                    }
                    if (maxconstraint.Trim)
                    {
                        if (tapc.AttendanceTypeRunningSum > maxconstraint.TimeValue)
                        {
                            var subtractor = TimeSpan.Zero;
                            // For items that are neither overtime nor work, the subtractor is the
                            // time of this attendance before the item: the running sum minus the
                            // item's own TimePeriod. For work or overtime items it stays zero.
                            if (!AttendancePeriodHelper.IsOvertime(tapc.AttendancePeriod) && !AttendancePeriodHelper.IsWork(tapc.AttendancePeriod))
                            {
                                subtractor = (tapc.AttendanceTypeRunningSum == null)
                                                 ? TimeSpan.Zero
                                                 : (tapc.AttendanceTypeRunningSum.Value - tapc.TimePeriod.Value);
                            }
                            var subtr = (tapc.AttendanceTypeRunningSum - tapc.TimePeriod);
                            // Only the first trim sets the computed time. MaxCalcTimePeriod then
                            // holds it, so a later pass skips recomputing and only caps the parts
                            // below.
                            if (tapc.MaxCalcTimePeriod == null)
                            {
                              
                                // Example: limit 1h, running sum 1.5h, item TimePeriod 1h. The
                                // subtractor of 0.5h gives CalcTimePeriod 0.5h. With a zero
                                // subtractor the item gets the whole limit.
                                tapc.CalcTimePeriod = maxconstraint.TimeValue - subtractor;
                                // This is a reference comparison. For the work period the earlier
                                // time of the attendance is taken off here through subtr instead.
                                if (tapc.AttendancePeriod == AttendanceWorkPeriod)
                                {
                                    tapc.CalcTimePeriod = tapc.CalcTimePeriod - subtr;
                                }
                                if (tapc.MaxCalcTimePeriod == null)
                                {
                                    tapc.MaxCalcTimePeriod = tapc.CalcTimePeriod;
                                }
                            }
                            tapc.SunAndHolidaysPeriods = (tapc.SunAndHolidaysPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.SunAndHolidaysPeriods;
                            tapc.NightPeriods = (tapc.NightPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.NightPeriods;

                            tapc.Overtime1 = (tapc.Overtime1 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime1;
                            tapc.Overtime2 = (tapc.Overtime2 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime2;
                            tapc.Overtime3 = (tapc.Overtime3 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime3;
                            tapc.Overtime4 = (tapc.Overtime4 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime4;
                            tapc.Overtime5 = (tapc.Overtime5 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime5;
                        }
                        else
                        {
                            var subtractor = (tapc.AttendanceTypeRunningSum - tapc.TimePeriod);
                            tapc.CalcTimePeriod = maxconstraint.TimeValue - subtractor;
                            tapc.SunAndHolidaysPeriods = (tapc.SunAndHolidaysPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.SunAndHolidaysPeriods;
                            tapc.NightPeriods = (tapc.NightPeriods > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.NightPeriods;

                            tapc.Overtime1 = (tapc.Overtime1 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime1;
                            tapc.Overtime2 = (tapc.Overtime2 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime2;
                            tapc.Overtime3 = (tapc.Overtime3 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime3;
                            tapc.Overtime4 = (tapc.Overtime4 > tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime4;
                            tapc.Overtime5 = (tapc.Overtime5> tapc.CalcTimePeriod) ? tapc.CalcTimePeriod : tapc.Overtime5;
                        }

                        var tail = GetTailOfTheList(TaPeriodItems, tapc);

                        if (tail.Any())
                        {
                            // Unlike the work path, the tail step also receives the constraint.
                            ProcessMaxConstraintForTail( maxconstraint,tail);
                        }
                    }
                }
            }

               
        }

        /// <summary>
        /// Builds a warning that copies the constraint's attendance and limit and points
        /// ActualValue at the offending item, creating either list when it is null. A second
        /// warning for the same AttendancePeriod on the same item is left out of both lists.
        /// Returns listConstraints, which is a new list when null was passed.
        /// </summary>
        private List<TaConstraint> InsertMaxAttendanceWarning(List<TaConstraint> listConstraints, TaConstraint maxconstraint,TaAttendancePeriodItem whichperiod)
        {

            var constr = new TaConstraint()
            {
                AttendancePeriod = maxconstraint.AttendancePeriod,
                TimeValue = maxconstraint.TimeValue,
                ActualValue = whichperiod,
                ErrorCode = TaErrorCode.TaMaxConstraintWarning
            };
            if (listConstraints == null)
            {
                listConstraints = new List<TaConstraint>();
            }

            if (whichperiod.ConstraintList == null)
            {
                whichperiod.ConstraintList = new List<TaConstraint>();
            }

            // Matches an existing warning on the item by AttendancePeriod using ==.
            var mc = whichperiod.ConstraintList.FirstOrDefault(c => c.AttendancePeriod == constr.AttendancePeriod);

            if (mc == null)
            {

                whichperiod.ConstraintList.Add(constr);
                listConstraints.Add(constr);

            }

            return listConstraints;
        }

    }
}
