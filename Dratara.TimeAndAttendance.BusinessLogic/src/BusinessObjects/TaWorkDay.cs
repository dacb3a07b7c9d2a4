/*
 * Holds the inputs and results for one work day as plain auto-properties: day definitions, error
 * and warning lists, sums, an absence, min and max constraints, and the day's events split into
 * assigned and not assigned. Nothing here computes or validates anything, so every list stays null
 * until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary dateConverted="2010-06-30">
    /// different sums for TA,WP, WH classes
    /// </summary>
    public class TaWorkDay : ICloneable, ITaWorkDay
    {
        #region ITaWorkDay Members

        public DateTime StartDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// WorkDayDefOryginal and WorkDayDef have the same type but are independent, so setting one
        /// never changes the other.
        /// </summary>
        public TaCalendarWorkDayDef WorkDayDefOryginal { get; set; }

        public TaCalendarWorkDayDef WorkDayDef
        {
            get;
            set;
        }


        public List<TaError> ListStandardErrors
        {
            get;
            set;
        }


        public List<TaError> ListEntryExitWarnings
        {
            get;
            set;
        }

        //co do warnings exit-entry

        public TaError Delay
        {
            get;
            set;
        }

        public TaError EarlyExit
        {
            get;
            set;
        }

        public List<TaError> RegistrationsOnDayOff
        {
            get;
            set;
        }

        public TaSumResultRecord DaySums
        {
            get;
            set;
        }

        public List<TaSumResultRecord> AttendancesSums
        {
            get;
            set;
        }


        public TAAbsence Absence
        {
            get;
            set;
        }

        #endregion

        public List<TaConstraint> ListMinConstraints
        {
            get;
            set;
        }

        public List<TaConstraint> ListMaxConstraints
        {
            get;
            set;
        }


        public List<TaEvent> EventsAssigned
        {
            get;
            set;
        }

        public List<TaEvent> EventsNotAssigned
        {
            get;
            set;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares every List and referenced
        /// object with the original. Adding an error to the clone's ListStandardErrors therefore
        /// also shows up in the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
