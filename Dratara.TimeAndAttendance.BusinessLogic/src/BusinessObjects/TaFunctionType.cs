/*
 * Plain data holder for a function's id, number and name, with no behavior.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaFunctionType
    {
        #region FunctionId

        public Int32 FunctionId { get; set; }

        #endregion

        #region FunctionNo

        public Int32 FunctionNo { get; set; }

        #endregion

        #region FunctionName

        public string FunctionName { get; set; }

        #endregion
        
    }
}
