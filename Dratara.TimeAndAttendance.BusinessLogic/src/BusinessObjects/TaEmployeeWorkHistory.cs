using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Класа описва една историческа история за един служител и період от време
    /// </summary>
    public class TaEmployeeWorkHistory
    {
        /// <summary>
        /// Work history of one employee over a date range.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Дата за начало на историческа история 
        /// </summary>
        private DateTime _begDate;
        /// <summary>
        /// Дата за край на историческа история 
        /// </summary>
        private DateTime _endDate;
        private List<TaWorkHistoryDay> _workdays;

        /// <summary>
        /// Конструктор за историческа история
        /// </summary>
        /// <param name="emp">Един служител</param>
        /// <param name="begD">Начало на историческата история</param>
        /// <param name="endD">Край на историческата история</param>
        public TaEmployeeWorkHistory(TaEmployee emp, DateTime begD, DateTime endD)
        {
            this.Employee = emp;
            this._begDate = begD;
            this._endDate = endD;
            // Workdays stays null until assigned, so readers must allow for null. The dates are
            // stored as given, with no check that begD is not after endD.
            this.Workdays = null;
        }

        public TaEmployee Employee { get { return _employee; } set { this._employee = value; } }
        public DateTime BegDate { get { return _begDate; } set { this._begDate = value; } }
        public DateTime EndDate { get { return _endDate; } set { this._endDate = value; } }

        /// <summary>
        /// Списък описващ всичкчни работни дни за историческата история на един служител.
        /// </summary>
        public List<TaWorkHistoryDay> Workdays
        {
            get { return _workdays; }
            set { _workdays = value; }
        }
    }
}
