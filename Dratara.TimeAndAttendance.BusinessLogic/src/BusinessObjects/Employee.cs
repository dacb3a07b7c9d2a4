/*
 * Holds an employee's identifiers, names and calendar, and dumps itself through the reflective
 * BoExtensions.ToCSharpCode. Each property is therefore written by that method's type rules, and
 * Calendar appears only if its value matches one of them.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class Employee : IDumpableToCode
    {
        #region EmployeeID

        public int EmployeeId { get; set; }

        #endregion

        #region EmployeeTAID

        public string EmployeeTaid { get; set; }

        #endregion

        #region LastName

        public string LastName { get; set; }

        #endregion

        #region FirstName

        public string FirstName { get; set; }

        #endregion

        #region Calendar

        public TaCalendar Calendar { get; set; } 



        #endregion


        public string DumpToCode()
        {
            string result = BoExtensions.ToCSharpCode(this);

            return result;
        }
    }
}
