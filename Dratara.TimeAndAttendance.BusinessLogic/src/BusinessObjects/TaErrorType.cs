namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// WIELORAKICH TYPÓW BŁĘDÓW
    ///</summary>
    public enum TaErrorType
    {
        /// <summary>
        /// TaWarning is 0, so an unset TaErrorType reads as a warning.
        /// </summary>
        TaWarning = 0,
        TaError = 1
    }
}
