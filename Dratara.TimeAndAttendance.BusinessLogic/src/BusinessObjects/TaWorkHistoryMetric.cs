using System;

using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Describes one generated work history run: the covered dates, the groups, who generated it
    /// and where the data came from.
    /// </summary>
    public class TaWorkHistoryMetric
    {
        /// <summary dateConverted="2010-07-13">
        /// start date
        /// </summary>
        public DateTime BeginDate
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// end date
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// group ids
        /// </summary>
        public string GroupIds
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// Operator name + code ?
        /// </summary>
        public string OperatorName
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// generation date
        /// </summary>
        public DateTime GenerationDate
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-07-13">
        /// database path
        /// </summary>
        public string DatabasePath
        {
            get;
            set;
        }

        /// <summary dateConverted="2010-08-13">
        /// external, need to gen in month and add +
        /// </summary>
        public bool IsExternal
        {
            // When true, generation is run month by month and the results are added together, per
            // the existing note.
            get;
            set;
        }

        /// <summary dateConverted="2010-08-17">
        /// need to add Operator ID - gen in month call
        /// </summary>
        public int OperatorId { get; set; }
    }
}
