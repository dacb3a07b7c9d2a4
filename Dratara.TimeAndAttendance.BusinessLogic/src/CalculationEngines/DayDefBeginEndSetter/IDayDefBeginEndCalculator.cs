namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter
{
    using System;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;
    ///<summary>
    /// Komponent ustalający początek definicju i koniec definicji (DayDefBegin i DayDefEnd)
    ///dla dnia kalendarzowego, dnia z normatywnymi godzinami pracy (taw - TaWorkDay)
    ///</summary>
    ///<since>
    ///DayDefBegin i DayDefEnd są ustalane na podstawie StartWork, EndWork
    ///</since>
    public interface IDayDefBeginEndCalculator
    {
        TaWorkDay WorkDayDefinition { get; set; }
        IRawEventAnalyzer EventAnalyzer { get; set; }
        /// <summary>
        /// These methods take no arguments. This interface supplies the work day and the event
        /// analyzer only through the two settable properties above.
        /// </summary>
        void CalculatorSetup();
        DateTime DayDefBegin();
        DateTime DayDefEnd();
    }
}
