/*
 * Classifies attendance periods and events with small boolean tests. Period tests either compare
 * PredefinedCode with fixed codes using C# string equality, which is ordinal and case-sensitive,
 * or read the ToWorkTime, Holiday and ToLeaveAllowance flags. Event tests either take a
 * TaEventType or look an event id up in a list with FirstOrDefault, so the first event with that
 * id decides and an unknown id gives false. Most tests return false for a null period, but
 * IsOutsideWork, IsOutsideWorkAttendanceType, IsPayable and IsWorkOrOvertime read the period
 * directly and throw on null.
 */
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public static class AttendancePeriodHelper
    {
        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: ID (w tym przypadku przemieszczenie)
        /// </summary>
        /// <param name="tAAttendancePeriod">Okres obecności</param>
        /// <see cref="WorkPeriodCalculationEngine2.FillRejims"/>
        public static bool IsOutsideWork(TaAttendancePeriod tAAttendancePeriod)
        {
            // Delegates to IsOutsideWorkAttendanceType, so it is true only for "OWR" or "PP".
            return IsOutsideWorkAttendanceType(tAAttendancePeriod);
        }

        /// <summary>
        /// Returns false when no event in the list has this id; otherwise it is true if the event's
        /// type has the WE event code or is flagged NonStandardInput. The id comes first here,
        /// while IsExit takes the list first.
        /// </summary>
        public static bool IsEntry(int evId, List<TaEvent> AllWorkPeriodEventsList)
        {
            TaEvent tAEvent = AllWorkPeriodEventsList.FirstOrDefault(item => item.EventID == evId);
            if (tAEvent == null)
            {
                return false;
            }
            else
            {
                // The EventCodeTypes member is cast to int to compare it with EventCode, and a
                // found event whose TaType is null throws.
                return (tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WE || tAEvent.TaType.NonStandardInput);
            }
        }

        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: wyjście idzie na służbę z zamknięciem zewnętrznym
        /// </summary>
        /// <param name="attype"></param>
        /// <see cref="WorkPeriodCalculationEngine2.FillRejims"/>
        public static bool IsDutyExitWithClose(this TaAttendancePeriod attype)
        {
            // Extension form of the duty-exit test, working on the period code "WSZ"; the internal
            // overloads with the same name test an event's EventCode instead.
            return (attype != null && attype.PredefinedCode == "WSZ");
        }

        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: wyjście idzie na służbę z zamknięciem wewnętrznym
        /// </summary>
        /// <param name="attype"></param>
        /// <see cref="WorkPeriodCalculationEngine2.FillRejims"/>
        public static bool IsExitWithClose(TaAttendancePeriod attype)
        {
            // Matches only "WS", so a period coded "WSZ" is false here and is caught by
            // IsDutyExitWithClose instead.
            return (attype != null && attype.PredefinedCode == "WS");
        }

        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: zwolnienie
        /// </summary>
        /// <param name="attype"></param>
        /// <see cref="WorkPeriodCalculationEngine2.FillRejims"/>
        public static bool IsDismissal(this TaAttendancePeriod attype)
        {
            return (attype != null && attype.PredefinedCode == "ZP");
        }

        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: 
        /// </summary>
        /// <param name="attype"></param>
        /// <returns></returns>
        public static bool IsPayable(this TaAttendancePeriod attype)
        {
            // Returns the same flag as IsIncludedToWorkTime, but a null period throws here, where
            // that method returns false.
            return (attype.ToWorkTime);
        }

        /// <summary dateConverted="2011-05-18">
        /// Wypełnia pole na postawie typu okresu obecności: NN
        /// </summary>
        /// <param name="attype"></param>
        /// <see cref="WorkPeriodCalculationEngine2.FillRejims"/>
        public static bool IsUnexcusedAbsence(this TaAttendancePeriod attype)
        {
            // Gives the same result as IsAbsenceWithoutExcuse for every input, since both test
            // "NN".
            return (attype != null && attype.PredefinedCode == "NN");
        }

        public static bool IsIncludedToWorkTime(this TaAttendancePeriod attype)
        {
            return (attype != null && attype.ToWorkTime);
        }

        public static bool IsOutsideWorkAttendanceType(TaAttendancePeriod attype)
        {
            // Only these two codes count; "OWR" also counts as a final exit in IsFinalExit.
            return attype.PredefinedCode == "OWR" ||
                   attype.PredefinedCode == "PP";
        }

        /// <summary>
        /// General form of the single-code tests; for example, IsPredefined("SN", p) equals
        /// IsBreakfastTime(p). Passing null as the code matches a period whose PredefinedCode is
        /// null.
        /// </summary>
        public static bool IsPredefined(string code, TaAttendancePeriod att)
        {
            return (att != null && att.PredefinedCode == code);
        }

        public static bool IsOvertime(TaAttendancePeriod att)
        {
            // Ten codes count, OT1 to OT5 and N1 to N5; "WRK" and "PR" are not overtime here.
            return (att != null && (
                        att.PredefinedCode == "OT1" ||
                        att.PredefinedCode == "OT2" ||
                        att.PredefinedCode == "OT3" ||
                        att.PredefinedCode == "OT4" ||
                        att.PredefinedCode == "OT5" ||
                        att.PredefinedCode == "N1" ||
                        att.PredefinedCode == "N2" ||
                        att.PredefinedCode == "N3" ||
                        att.PredefinedCode == "N4" ||
                        att.PredefinedCode == "N5" 
                    )
                   );
        }

        public static bool IsWorkOrOvertime(TaAttendancePeriod tAAttendancePeriod)
        {
            // For a non-null period this equals IsWork(p) || IsOvertime(p): the two work codes
            // plus the same ten overtime codes.
            return (
                    tAAttendancePeriod.PredefinedCode == "WRK" ||
                    tAAttendancePeriod.PredefinedCode == "PR" ||
                    tAAttendancePeriod.PredefinedCode == "N1" ||
                    tAAttendancePeriod.PredefinedCode == "N2" ||
                    tAAttendancePeriod.PredefinedCode == "N3" ||
                    tAAttendancePeriod.PredefinedCode == "N4" ||
                    tAAttendancePeriod.PredefinedCode == "N5" ||
                    tAAttendancePeriod.PredefinedCode == "OT1" ||
                    tAAttendancePeriod.PredefinedCode == "OT2" ||
                    tAAttendancePeriod.PredefinedCode == "OT3" ||
                    tAAttendancePeriod.PredefinedCode == "OT4" ||
                    tAAttendancePeriod.PredefinedCode == "OT5" 
                    );
        }

        public static bool IsWork(TaAttendancePeriod tAAttendancePeriod)
        {
            return tAAttendancePeriod != null &&
                   (
                    tAAttendancePeriod.PredefinedCode == "WRK" ||
                    tAAttendancePeriod.PredefinedCode == "PR"
                    );
        }

        /// <summary>
        /// "UWZ" is included, so any period that passes IsLeaveOnDemand also passes this test.
        /// </summary>
        public static bool IsVacationLeave(TaAttendancePeriod period)
        {
            return period != null &&
                   (period.PredefinedCode == "UW" ||
                    period.PredefinedCode == "UWZ");
        }

        public static bool IsLeaveOnDemand(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "UWZ";
        }

        public static bool IsSickLeave(TaAttendancePeriod period)
        {
            // Sick leave is only "CH", and IsOtherLeave can still be true for such a period when
            // Holiday is set.
            return period != null && period.PredefinedCode == "CH";
        }

        public static bool IsOtherLeave(TaAttendancePeriod period)
        {
            // True for any period with the Holiday flag that is not "UW" or "UWZ"; for example,
            // Holiday set with code "CH" gives true, and with code "UW" gives false. A false
            // Holiday flag always gives false.
            return period != null && (period.Holiday && !IsVacationLeave(period));
        }

        public static bool IsIncludedToLeaveAllowance(TaAttendancePeriod period)
        {
            // Reads only the ToLeaveAllowance flag, whatever the code is.
            return period != null && period.ToLeaveAllowance;
        }

        public static bool IsBreakfastTime(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "SN";
        }


        public static bool IsAbsenceWithoutExcuse(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "NN";
        }

        /// <summary>
        /// Looks up the event, then applies the same test as IsExit(TaEventType) to its TaType:
        /// event code WY, WSZ or WS, or NonStandardOutput set.
        /// </summary>
        public static bool IsExit(List<TaEvent> allWorkPeriodEventsList, int evtid)
        {
            TaEvent tAEvent = allWorkPeriodEventsList.FirstOrDefault(
                                                                     item => item.EventID == evtid
                                                                    );
            if (tAEvent == null)
            {
                return false;
            }
            else
            {
                return (tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WY || tAEvent.TaType.NonStandardOutput == true
                        || tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WSZ || tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WS);
            }
        }

        /// <summary dateConverted="2011-09-30">
        /// Sprawdza czy typ eventu rozpoczyna interwał
        /// </summary>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public static bool IsExit(TaEventType eventType)
        {
            // A null type gives false instead of throwing.
            if (eventType == null)
            {
                return false;
            }
            else
            {
                return (eventType.EventCode == (int)TaEventHelper.EventCodeTypes.WY
                        || eventType.NonStandardOutput == true
                        || eventType.EventCode == (int)TaEventHelper.EventCodeTypes.WSZ
                        || eventType.EventCode == (int)TaEventHelper.EventCodeTypes.WS);
            }
        }

        public static bool IsFinalExit(TaAttendancePeriod attype)
        {
            // Of the two exit-with-close codes, "WSZ" counts as final but "WS" does not.
            return (attype != null && (attype.PredefinedCode == "OWR" ||
                                       attype.PredefinedCode == "WSZ" ||
                                       attype.PredefinedCode == "CEX"));
        }

        /// <summary>
        /// Event-based final exit: unlike IsExit it accepts event code ZW and rejects WS, so an
        /// event with code WS and no NonStandardOutput is an exit but not a final exit.
        /// </summary>
        internal static bool IsFinalExit(int evtid, List<TaEvent> allWorkPeriodEventsList)
        {
            TaEvent tAEvent = allWorkPeriodEventsList.FirstOrDefault(
                                                                     item => item.EventID == evtid
                                                                    );
            if (tAEvent == null)
            {
                return false;
            }
            else
            {
                //EventCode Representation
                //0 entrences
                //150 "Saved closing on duty"
                //16 exit regular
                //25 exit on application
                //PredefinedCode == CEX = NonStandardOutput (also present on this list)

                return ( tAEvent.TaType.NonStandardOutput == true
                        || tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WY 
                        || tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WSZ
                        || tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.ZW);
            }
        }

        internal static bool IsOnDemandExit(this TaAttendancePeriod attype)
        {
            // Matches only code "ODL".
            return (attype != null && (attype.PredefinedCode == "ODL"));
        }

        /// <summary dateConverted="2012-07-24">
        /// <para>Function returns if duty exit is by EventType.EventCode == 150.</para>
        /// <para>Now we're using Attendance.TaEventType.NonStandardOutput</para>
        /// </summary>
        /// <param name="lastExitItem"></param>
        /// <param name="allWorkPeriodEventsList"></param>
        /// <returns></returns>
        internal static bool IsDutyExitWithClose(TaAttendancePeriodItem lastExitItem, List<TaEvent> allWorkPeriodEventsList)
        {
            // An EventId of 0 returns false before any lookup, so an event whose EventID is 0 is
            // never matched.
            if (lastExitItem.EventId == 0)
            {
                return false;
            }

            TaEvent tAEvent = allWorkPeriodEventsList.FirstOrDefault(
                                                                     item => item.EventID == lastExitItem.EventId
                                                                    );
            // Only event code WSZ counts; NonStandardOutput is not tested here.
            return (tAEvent != null && tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WSZ);
        }

        /// <summary dateConverted="2012-07-24">
        /// <para>Function returns if duty exit is by EventType.EventCode == 150.</para>
        /// <para>Now we're using Attendance.TaEventType.NonStandardOutput</para>
        /// </summary>
        /// <param name="allWorkPeriodEventsList"></param>
        /// <returns></returns>
        internal static bool IsDutyExitWithClose(int evtid, List<TaEvent> allWorkPeriodEventsList)
        {
            // Same rule as the TaAttendancePeriodItem overload, with the id passed directly.
            if (evtid==0)
            {
                return false;
            }

            TaEvent tAEvent = allWorkPeriodEventsList.FirstOrDefault(
                                                                     item => item.EventID == evtid
                                                                    );
            return (tAEvent != null && tAEvent.TaType.EventCode == (int)TaEventHelper.EventCodeTypes.WSZ);
        }
    }
}
