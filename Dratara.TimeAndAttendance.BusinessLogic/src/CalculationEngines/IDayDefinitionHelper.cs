namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using BusinessObjects;
    ///<summary>
    /// Interface of component that is able to calculate day definition output
    /// for one work day - TaWorkDay.
    ///</summary>
    public interface IDayDefinitionHelper
    {
        /// <summary>
        /// Validate if day definition is correct.
        /// </summary>
        /// <returns>Default Day Definition - if day definition is invalid.</returns> 
        /// <returns>Day Definition - if day definitin is valid.</returns>
        TaCalendarWorkDayDef ValidateDayDefinition( TaCalendarWorkDayDef daydefinition );
        /// <summary>
        /// Get start date time for a day definition.
        /// Date of Start calculated for the 'date' attribute of day definition.
        /// Time for start is calculated upon day definition:
        /// 1. if fixed - day definition start PLANNED start of work (occurs if there are no Arrivals)
        /// 2. if flexible - day definition start TOLERANCE START (OCCURS if there is an arrival between Begin of Tolerance and End of Tolerance)
        /// </summary>
        /// <returns>Start Date Time calculated as above.</returns>
        DateTime GetStartDateTime( TaCalendarWorkDayDef daydef);
    }
}
