using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class TaEventHelper
    {
        public enum EventCodeTypes
        {
            WE = 0, // Work entry

            WY = 16, // Work exit

            WS = 17, // Start of shift

            SN = 18, // End of shift/dimission

            /// <summary>
            /// Obdéní
            /// </summary>
            OBD = 19, 

            /// <summary>
            /// Nemocenská
            /// </summary>
            ND1 = 20, 

            /// <summary>
            /// Nemocenská
            /// </summary>
            ND2 = 21, 

            /// <summary>
            /// Nemocenská
            /// </summary>
            ND3 = 22, 

            /// <summary>
            /// Nemocenská
            /// </summary>
            ND4 = 23, 

            /// <summary>
            /// Nemocenská
            /// </summary>
            ND5 = 24, 

            /// <summary>
            /// Zamstnanecká výhoda
            /// </summary>
            ZW = 25, 

            /// <summary>
            /// Dovolena z vlastních zdrojù
            /// </summary>
            DYZ = 26,

            /// <summary>
            /// Ostatní času
            /// </summary>
            US1 = 101, 

            /// <summary>
            /// Ostatní času
            /// </summary>
            US2 = 102, 

            /// <summary>
            /// Ostatní času
            /// </summary>
            US3 = 103, 

            /// <summary>
            /// Ostatní času
            /// </summary>
            US4 = 104, 

            /// <summary>
            /// Ostatní času
            /// </summary>
            US5 = 105,

            WSZ = 150 // Duty exit with close
        }

        public static bool IsExitEvent(TaEventType tAEventType)
        {
            // Nonstandard output events count as exits whatever their code; WSZ counts as an exit
            // as well as WY.
            return tAEventType.NonStandardOutput || tAEventType.EventCode == (int)EventCodeTypes.WY || tAEventType.EventCode == (int)EventCodeTypes.WSZ;
        }

        public static bool IsEntryEvent(TaEventType tAEventType)
        {
            // Nonstandard input events count as entries whatever their code.
            return tAEventType.NonStandardInput || tAEventType.EventCode == (int)EventCodeTypes.WE;
        }

        public static bool IsDutyExitWithClose(TaEventType tAEventType)
        {
            return tAEventType.EventCode == (int)EventCodeTypes.WSZ;
        }

        public static bool IsDismissal(TaEventType tAEventType)
        {
            // This compares against ZW, not SN.
            return tAEventType.EventCode == (int)EventCodeTypes.ZW;
        }
    }
}
