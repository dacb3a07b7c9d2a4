namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Rodzaj składowej czasu pracy (attendance time) przez który liczona jest 
    /// długość składnika
    ///</summary>
    public enum AdditionalsType
    {
        /// <summary>
        /// Members are numbered explicitly, so reordering them keeps each value stable.
        /// </summary>
        Overtime = 0,
        Night = 1,
        SundaysAndHolidays = 2,
        Absence = 3,
        Attendace = 4
    }
}
