/*
 * Classifies event types by flags and EventCode values. All but IsDismissal return false for a
 * null type; IsEntry and IsExit also accept the non-standard input or output flag instead of the
 * code.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class TaEventTypeExtension
    {
        public static bool IsEntry(this TaEventType tAEventType)
        {
            return tAEventType != null && (tAEventType.NonStandardInput || tAEventType.EventCode == 0);
        }

        public static bool IsExit(this TaEventType tAEventType)
        {
            return tAEventType != null && (tAEventType.NonStandardOutput || tAEventType.EventCode == 16);
        }

        public static bool IsDutyExitWithClose(this TaEventType tAEventType)
        {
            return tAEventType != null && tAEventType.EventCode == 150;
        }

        public static bool IsDutyExit(this TaEventType tAEventType)
        {
            return tAEventType != null && tAEventType.EventCode == 17;
        }

        public static bool IsDismissal(this TaEventType tAEventType)
        {
            // Needs a non-null argument, since it reads EventCode without the null check the other
            // tests make.
            return tAEventType.EventCode == 25;
        }
    }
}
