using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// This interface specify method by which class instances can dump themselves
    /// to other program code (by programmer-defined format).
    /// </summary>
    public interface IDumpableToCode
    {
        /// <summary>
        /// Dump instance of class into string by programmer-defined format.
        /// </summary>
        /// <returns>String that represents instance of class.</returns>
        string DumpToCode();
    }
}
