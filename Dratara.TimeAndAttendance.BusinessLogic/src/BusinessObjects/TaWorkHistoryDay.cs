using System;
using System.Collections.Generic;
using RACSControllersSDK;


namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Класа описва един ден, който ще ни трябва, при изчисляване на ист. истори.
    /// </summary>
    public class TaWorkHistoryDay
    {
        /// <summary>
        /// One calendar date of a work history with its definition, events and periods.
        /// </summary>
        private DateTime _workdate;

        /// <summary>
        /// Свойство, което описва дата на историческата история.
        /// </summary>
        public DateTime Workdate
        {
            get { return _workdate; }
            set { _workdate = value; }
        }

        /// <summary>
        /// Свойство, което описва работния ден, определен в календара за съответния ден. 
        /// </summary>
        public TaWorkDayDef Workdaydefinition { get; private set; }
        /// <summary>
        /// Списък съдържащ  всичкчни събития за съответния ден от историческата история.
        /// </summary>
        public List<RACSEvent> DayEvents { get; private set; }
        /// <summary>
        /// Списък съдържащ всичкчни периоди за съответния ден от историческата история.
        /// </summary>
        public List<TaAttendancePeriod> Attendanceperiods { get; private set; }

        /// <summary>
        ///  Конструктор за ден от иститорическата история.
        /// </summary>
        /// <param name="workdate">Дата на историческата история</param>
        /// <param name="workdaydefinition">Работният ден за историческата история</param>
        /// <param name="dayEvents">Списък съдържащ събитията  за историческата история</param>
        /// <param name="attendanceperiods">Списък съдържащ периодите за историческата история</param>
        public TaWorkHistoryDay(DateTime workdate, TaWorkDayDef workdaydefinition, List<RACSEvent> dayEvents, List<TaAttendancePeriod> attendanceperiods)
        {
            Workdate = workdate;
            Workdaydefinition = workdaydefinition;
            DayEvents = dayEvents;
            Attendanceperiods = attendanceperiods;
        }
    }
}
