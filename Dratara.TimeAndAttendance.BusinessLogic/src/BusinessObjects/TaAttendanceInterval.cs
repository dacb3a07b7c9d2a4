/*
 * An attendance interval with begin and end times, a type, an optional attendance period and a
 * trim flag. It writes itself as C# initializer text and sorts by begin time, then by end time.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaAttendanceInterval : IDumpableToCode, IComparable<TaAttendanceInterval>
    {
        #region AttType

        public TaIntervalType AttType { get; set; }

        #endregion

        #region BeginInterval

        public DateTime BeginInterval { get; set; }
        public DateTime EndInterval { get; set; }

        #endregion

        #region AttendancePeriod
        public TaAttendancePeriod AttendanceType { get; set; }


        #endregion

        #region Trim
        public bool Trim { get; set; }
        #endregion

        /// <summary>
        /// AttendanceType may be null and is then written as the literal null; Trim is lowercased
        /// so it reads as a C# bool.
        /// </summary>
        public string DumpToCode()
        {
            var result = String.Format("new TaAttendanceInterval {{AttType=TaIntervalType.{0}, " +
                "BeginInterval = {1}, EndInterval={2}, AttendanceType={3}, Trim={4} }}",
                AttType,
                BoExtensions.ToCSharpCode(BeginInterval),
                BoExtensions.ToCSharpCode(EndInterval),
                (AttendanceType==null?"null":AttendanceType.DumpToCode()),
                Trim.ToString().ToLower());

            return result;
        }

        #region IComparable Members

        /// <summary>
        /// A null other sorts after this instance. Equal begins fall back to end times, so 8:00 to
        /// 12:00 comes before 8:00 to 16:00, and otherwise the earlier begin comes first regardless
        /// of end.
        /// </summary>
        public int CompareTo(TaAttendanceInterval other)
        {
            if (this == other)
                return 0;

            if ((this != null) && (other == null))
                return -1;

            if ((this == null) && (other != null))
                return 1;

            if (this.BeginInterval == other.BeginInterval)
            {
                return this.EndInterval.CompareTo(other.EndInterval);
            }


            if ((this.BeginInterval < other.BeginInterval))
                return -1;

            return 1;
        }
        #endregion



    }
}
