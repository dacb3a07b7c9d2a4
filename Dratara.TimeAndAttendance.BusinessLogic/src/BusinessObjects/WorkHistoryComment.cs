using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary dateConverted="2010-07-13">
    /// history comment code
    /// </summary>
    public class WorkHistoryComment
    {
        /// <summary dateConverted="2010-07-13">
        /// date to register comment for
        /// </summary>
        public DateTime ItemDate
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// assigned comment code
        /// </summary>
        public int CommentCode
        {
            // The code is stored as a bare number; this class gives it no meaning and does not
            // check its range.
            get;
            set;
        }
    }
}
