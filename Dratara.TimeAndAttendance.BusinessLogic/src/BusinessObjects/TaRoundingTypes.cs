namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Kierunek zaokrąglenia wejścia (TaAttendancePeriodItem.RoundType):
    /// Rising - zaokrąglone wejście jest wcześniejsze niż zarejestrowane
    /// Decreasing - zaokrąglone wejście jest późniejsze niż zarejestrowane
    /// Same - zaokrąglone wejście jest równe zarejestrowanemu
    /// Rising and Decreasing have the numbers of RoundType.BeginUp and RoundType.BeginDown, which
    /// CalculateRoundings and the work time calculators read.
    ///</summary>
    public enum TaRoundingTypes
    {
        Rising = 0,
        Decreasing = 1,
        Same = 2
    }
}
