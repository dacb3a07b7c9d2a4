namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using BusinessObjects;
    ///<summary>
    /// (*Wcześniej w obiektowej wersji tawv2)
    /// TaWorkDay Controller
    ///</summary>
    public interface ITaWorkDayManipulator
    {
        /// <summary>
        /// The property is settable, so the same manipulator can be reused across work days by
        /// swapping this reference.
        /// </summary>
        TaWorkDay TaWorkDay { get; set; }
        bool HasFloatOvertimesOptionOn();
        bool IsBeginRoundingOn();
        bool IsEndRoundingOn();
        bool IsRoundingOn();
        bool HasMaxAttendancesOptionOn();
        bool HasMinAttendancesOptionOn();
        void AddBeginWorkMissing();
        void AddEndWorkMissing();
        void AddBeginaAndEndMissing();
        /// <summary>
        /// Policz od poczatku tych z terminami
        /// </summary>
        DateTime GetEarliestStart();
    }
}
