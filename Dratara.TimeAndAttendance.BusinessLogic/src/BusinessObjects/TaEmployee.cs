/*
 * Holds one employee's identity, calendar, group, employment dates and contact data, together with
 * the list of transponder users linked to them. DumpToCode writes it as a C# initializer and
 * embeds the calendar's own dump.
 */
using System;
using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Клас съдържащ информация за единствения служител в системата. 
    /// Ако има повече параметричните данни за служителя, да се разширяват тук.
    /// </summary>
    public class TaEmployee : IDumpableToCode
    {
        //IT is the same as RACSUser ID !
        public int EmployeeId { get; set; }

        public string EmployeeTaid { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public TaCalendar Calendar { get; set; }

        public int Groupid { get; set; }

        public DateTime EmploymentDate { get; set; }

        public DateTime DismissDate { get; set; }

        /// <summary>
        /// Nullable, unlike EmploymentDate and DismissDate.
        /// </summary>
        public DateTime? BirthdayDate { get; set; }

        public byte[] Photo { get; set; }

        /// <summary>
        /// Uses RACSUser from RACSControllersSDK.
        /// </summary>
        public List<RACSUser> Transponders { get; set; }

        public string Email { get; set; }


        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // Calendar.DumpToCode is called directly, so a null Calendar throws
            // NullReferenceException. BirthdayDate, Photo, Transponders and Email are not written
            // to the text.
            var _result =
                String.Format(
                    "new TaEmployee {{" +
                    "EmployeeId={1}, EmployeeTaid ={0}{2}{0}, LastName={0}{3}{0}, FirstName={0}{4}{0}, Calendar = {5}, " +
                    "Groupid={6}, EmploymentDate={7}, DismissDate={8} }}",
                    '"',                  //0
                    EmployeeId,                 //1
                    EmployeeTaid,               //2
                    LastName,                   //3
                    FirstName,                  //4
                    Calendar.DumpToCode(),      //5
                    Groupid,                     //6
                    EmploymentDate.ToCSharpCode(),//7
                    DismissDate.ToCSharpCode()    //8
                    );
            return _result;
        }
        #endregion

    }
}
