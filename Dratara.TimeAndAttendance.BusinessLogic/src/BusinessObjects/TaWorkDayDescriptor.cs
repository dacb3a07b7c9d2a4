namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    using System;
    ///<summary>
    /// KLASA OPISUJĄCA DZIEŃ KALENDARZOWY PRACOWNIKA
    /// W sposób szczegółowy definiuje zasady pracy, zasady obliczenia wynagrodzenia
    /// w trakcie normatywnych dla tego pracownika godzin pracy.
    ///</summary>
    public class TaWorkDayDescriptor
    {
        ///<summary>
        /// ENUM określający rodzaj czasu pracy
        ///</summary>
        public TaWorkingTimeType WorkingTimeType { get; set; }
        ///<summary>
        /// GODZINA Rozpoczęcia Tolerancji
        /// TolFrom
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime DayDefBegin { get; set; }
        ///<summary>
        /// ZAKRES CZASU NA WYJŚCIE
        /// TolanceTime
        ///</summary>
        public int TimeForExit { get; set; }
        ///<summary>
        /// GODZINA KOŃCŚWŚ TOLERANCJI
        /// TolTo
        /// DateTime.MinValue
        ///</summary>
        public DateTime DayDefEnd { get; set; }
        ///<summary>
        /// GODZINA ROZPOCZĘCIA PRACY
        /// BeginWork
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime StartWork { get; set; }
        ///<summary>
        /// GODZINA ZAKOŃCZĘNIA PRACY
        /// EndWork
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime EndWork { get; set; }
        ///<summary>
        /// OUTPUT 
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime LaterExitTime { get; set; }
        ///<summary>
        /// OUTPUT
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime EarlierEntryTime { get; set; }
        ///<summary>
        /// TYPE OF OVERTIME (FIXED OR FLEXIBLE)
        ///</summary>
        public int OvertimeCalcType { get; set; }
        ///<summary>
        /// ILOŚĆ GODZIN W DNIU NORMATYWNEGO CZASU PRACY DLA PRACOWNIKA
        /// TimeOfWork
        ///</summary>
        public TimeSpan WorkHoursNorm { get; set; } //TimeOfWork na formie
        ///<summary>
        /// OPCJA USTAWIENIA PÓŁNOCY
        /// NightZero
        ///</summary>
        public bool NightZeroOption { get; set; }
        ///<summary>
        /// GODZINA POCZĄTKU POCZĄTKU PÓŁNOCY
        /// NightFrom
        /// DateTime(1,1,1,0,0,0)
        ///</summary>
        public DateTime NightTimeBegin { get; set; }
        ///<summary>
        /// GODZINA KOŃCA POCZĄTKU PÓŁNOCY
        /// NightTo
        /// DateTime(1,1,1,0,0)
        ///</summary>
        public DateTime NightTimeEnd { get; set; }
        ///<summary>
        /// ILOŚĆ ZMIAN W DNIU (DLA PRACOWNIKÓW NA ZMIANY)
        /// NumOfZm
        /// 0
        ///</summary>
        public int NumberOfShifts { get; set; }
        ///<summary>
        /// GODZINA ROZPOCZĘCIA PIERWSZEJ ZMIANY
        /// BJMPP
        /// DateTime(1,1,1,0,0,0)
        ///</summary>
        public DateTime BegFirstShiftDate { get; set; }
        ///<summary>
        /// GODZINA POCZĄTKU WYLICZANIA PRACY W NIEDZIELĘ I ŚWIĘTO
        /// SunFSH
        /// DateTime(1,1,1,0,0,0)
        ///</summary>
        public DateTime SunAndHolidayCountBegin { get; set; }
        ///<summary>
        /// GODZINA ROZPOCZĘCIA ITP
        /// BegToW
        /// DateTime
        ///</summary>
        public DateTime BegEndWorkHour { get; set; }
        /// <summary>
        /// Flag for start-of-work precision, paired with BeginWorkPresision and BeginWorkMargin. A
        /// bool property defaults to false, so a new descriptor has this off until it is set. The
        /// empty constructor sets nothing, so every DateTime here starts at DateTime.MinValue and
        /// WorkingTimeType starts at Fixed (0).
        /// </summary>
        public bool BeginWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// End-of-work counterpart of the flag above, paired with EndWorkPrecision and
        /// EndWorkMargin. The two flags are separate, so either end can be enabled alone. It is
        /// also false until set.
        /// </summary>
        public bool EndWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// A plain int with no range check in this class, so zero or negative values are stored as
        /// given. Together with BeginWorkMargin it mirrors the EndWorkPrecision and EndWorkMargin
        /// pair for the start of the day.
        /// </summary>
        public int BeginWorkPresision { get; set; }
        ///<summary>
        /// DŁUGOŚĆ PRZEDZIAŁU ZAOKRĄGLENIA DLA CRLPr
        /// CRLPr_MinsPrec
        /// int
        ///</summary>
        public int EndWorkPrecision { get; set; }
        ///<summary>
        /// ILOŚĆ MINUT MARGINESU ZAOKRĄGLENIA
        /// CRLPr_MinsToRnd
        /// int
        ///</summary>
        public int BeginWorkMargin { get; set; }
        ///<summary>
        /// ILOŚĆ MINUT MARGINESU ZAOKRĄGLENIA
        /// CRLPr_MinsToRnd
        /// int
        ///</summary>
        public int EndWorkMargin { get; set; }
        ///<summary>
        /// OUTPUT
        /// DateTime(1,1,1,0,0,0)
        ///</summary>
        public DateTime DelayAfterTime { get; set; }
        ///<summary>
        /// OUTPUT
        /// DateTime(1,1,1,0,0,0)
        ///</summary>
        public DateTime EarlierExitBeforeTime { get; set; }
        /// <summary>
        /// Konstruktor default
        /// </summary>
        public TaWorkDayDescriptor()
        {
        }
    }
}
