/*
 * Plain data holder for an employee leave entry: name, color, number of days, work-time flag,
 * attendance type id, code, employee and year. It has no behavior and does not implement
 * IDumpableToCode, so it cannot be passed to the reflective dumper.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaEmployeeLeave
    {
        #region Name

        public string Name { get; set; }


        #endregion

        #region Color

        public int Color
        {
            get;
            set;
        }


        #endregion

        #region NumDays

        public int NumDays
        {
            get;
            set;
        }


        #endregion

        #region ToWorkTime

        public bool ToWorkTime
        {
            get;
            set;
        }


        #endregion

        #region AttendanceTypeId

        public int AttendanceTypeId
        {
            get;
            set;
        }


        #endregion

        #region Code

        public string Code
        {
            get;
            set;
        }


        #endregion

        #region Employee

        public TaEmployee  Employee
        {
            get;
            set;
        }


        #endregion

        #region Year

        public Int16 Year
        {
            get;
            set;
        }


        #endregion

    }
}
