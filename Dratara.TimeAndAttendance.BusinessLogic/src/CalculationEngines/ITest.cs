/*
 * Declares a check over a work period's results, with a read-only TestName and a settable flag for
 * each checked quantity, from work, total and night time to overtime, five numbered overtime
 * kinds, Sunday and holiday time, delays and earlier exits.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using BusinessObjects;
    using CalculationEngines;
    using Dratara.TimeAndAttendance.BusinessObjects;
    ///<summary>
    /// Interface of class that checks TaWorkPeriod (history of work)
    ///</summary>
    public interface ITest
    {
        string TestName { get; }
        bool IsWorkTimeOK { get; set; }
        bool IsTotalTimeOK { get; set; }
        bool IsWorkTimeAttendanceOK { get; set; }
        bool IsNightTimeOK { get; set; }
        bool IsOvertimeOK { get; set; }
        bool IsOvertimeN1OK{ get; set; }
        bool IsOvertimeN2OK{ get; set; }
        bool IsOvertimeN3OK{ get; set; }
        bool IsOvertimeN4OK{ get; set; }
        bool IsOvertimeN5OK{ get; set; }
        bool IsSunAndholidayOK { get; set; }
        bool IsDelaysOK { get; set; }
        bool IsEarlierExitsOK { get; set; }
        /// <summary>
        /// Each void method below is paired by name with one of the thirteen flags above, for
        /// example WorkTimeOK with IsWorkTimeOK.
        /// </summary>
        void WorkTimeOK();
        void TotalTimeOK();
        void WorkTimeAttendanceOK();
        void NightTimeOK();
        void OvertimeOK();
        void OvertimeN1OK();
        void OvertimeN2OK();
        void OvertimeN3OK();
        void OvertimeN4OK();
        void OvertimeN5OK();
        void SunAndholidayOK();
        void DelaysOK();
        void EarlierExitsOK();
    }
}
