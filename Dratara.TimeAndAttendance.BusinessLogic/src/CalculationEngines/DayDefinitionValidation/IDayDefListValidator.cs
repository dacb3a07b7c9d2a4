namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefinitionValidation
{
    using System.Collections.Generic;
    using BusinessObjects;
    ///<summary>
    /// Iterfejs obiektu walidującego listę dni kalendarzowych, dnie z normatywnym czasem pracy (TaWorkDay)
    ///</summary>
    public interface IDayDefListValidator
    {
        ///<summary>
        /// Zwraca listę poprawnie utworzonych dni kalendarzowych, dniu z normatywnym czasem pracy (TaWorkDay)
        ///</summary>
        ///<param name="srclist">Lista wejściowa na podstawie której tworzone są dni (TaWorkDay)</param>
        List<TaWorkDay> ValidateWorkDaysList( List<TaWorkDay> srclist);
    }
}
