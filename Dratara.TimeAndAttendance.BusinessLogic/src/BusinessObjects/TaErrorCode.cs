namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// KODY ZDARZEŃ TERMINALOWYCH
    ///</summary>
    public enum TaErrorCode
    {
        ///<summary>
        /// BRAK WEJŚCIA DO PRACY
        ///</summary>
        TaMissingEntry = 0,
        ///<summary>
        /// BRAK WYJŚCIA Z PRACY
        ///</summary>
        TaMissingExit = 1,
        ///<summary>
        /// BRAK WEJŚCIA I WYJŚCIA PRACOWNIKA
        ///</summary>
        TaMissingEntryandExit = 2,
        ///<summary>
        /// BRAK WEJŚCIA DO RÓWNOLEGŁEJ STREFY PRACY
        ///</summary>
        TaMissingEntryToArea = 3,
        ///<summary>
        /// BRAK WYJŚCIA ZE STREFY RÓWNOLEGŁEGO POBYTU
        ///</summary>
        TaMissingExitFromArea = 4,
        ///<summary>
        /// OPÓŹNIENIE W PRACY
        ///</summary>
        TaDelay = 5,
        ///<summary>
        /// WCZESNE WYJŚCIE
        ///</summary>
        TaEarlyExit = 6,
        ///<summary>
        /// WCHODZENIE DO PRACY W DZIEŃ WOLNY OD PRACY
        ///</summary>
        TaRegistrationOnDayOff = 7,
        ///<summary>
        /// WIADOMOŚĆ OSTRZEGAJĄCA O ZBYT MAŁEJ ILOŚCI WYSTĄPIEŃ 
        /// WSKAZANEGO RODZAJU OBECNOŚCI 
        /// (Np. BelowMinAttendances(AttType, Name Description) 
        ///       eg. w Polsce - min. 12 nadgodzin "białych" w miesiącu
        ///           "Below min. 12 white hours of overtime in a month")
        /// W MOJEJ IMPLEMENTACJI BĘDZIE OZNACZAŁO
        /// LICZBĘ TAKICH 
        /// PRZYPADKÓW
        ///</summary>
        TaMinConstraintWarning = 8,
        ///<summary>
        /// WIADOMOŚĆ OSTRZEGAJĄCA O ZBYT WIELKIEJ ILOŚCI WYSTĄPIEŃ 
        /// WSKAZANEGO RODZAJU OBECNOŚCI 
        /// (Np. AboveMaxAttendances(AttType, Name Description) 
        ///        eg. w Polsce - max. 12 nadgodzin "białych" w miesiącu
        ///            "Above max. 12 white hours of overtime in a month")
        ///  W MOJEJ IMPLEMENTACJI BĘDZIE OZNACZAŁO
        /// LICZBĘ TAKICH 
        /// PRZYPADKÓW
        ///</summary>
        TaMaxConstraintWarning = 9,
        ///<summary>
        /// STAN PRZEJŚCIOWY.
        /// PRZEZNACZENIE NIEZNANE
        /// W MOJEJ IMPLEMENTACJI => illegal type IN WORK!!! TO JEST BŁĄD
        ///</summary>
        TaMissingNormativeEventWarning = 10
    }
}
