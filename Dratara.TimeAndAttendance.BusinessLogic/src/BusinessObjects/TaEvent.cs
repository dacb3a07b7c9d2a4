/*
 * Defines an attendance event with date, employee, controller, type and assignment state, plus an
 * equality comparer that treats events as equal when their EventIDs match. Events sort by date and
 * then by id. They dump themselves as C# text that refers to an employee variable rather than
 * writing the employee out.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Equality and hash both use only EventID, so the hash stays consistent with Equals; neither
    /// argument may be null because EventID is read directly.
    /// </summary>
    internal class TaEventEqualityComparer : IEqualityComparer<TaEvent>
    { 
        #region IEqualityComparer<TaEvent> Members

        public bool Equals(TaEvent e1, TaEvent e2)
        {
            if (e1.EventID == e2.EventID)
                return true;
            return false;
        }

        public int GetHashCode(TaEvent e)
        {
            return e.EventID.GetHashCode();
        }

        #endregion
    }
    public class TaEvent : IComparable<TaEvent>, IDumpableToCode
    {
        #region EventID

        public int EventID { get; set; }

        #endregion

        #region EventDate

        public DateTime EventDate { get; set; }

        #endregion

        #region AnEmployee

        public TaEmployee AnEmployee { get; set; }

        #endregion

        #region EventController

        public TaControlPoint EventController { get; set; }

        #endregion

        #region IsDeleted

        public bool IsDeleted { get; set; }

        #endregion

        #region IsEdited

        public bool IsEdited { get; set; }

        #endregion

        #region TaType

        public TaEventType TaType { get; set; }

        #endregion

        #region Assigned

        public bool Assigned { get; set; }

        #endregion

        #region AssignedTo

        public TaWorkDay AssignedTo { get; set; }

        #endregion

        //for out of range event with trim attendance type
        public bool OutOfDefRange { get; set; }

        #region IComparable<TaEvent> Members

        /// <summary>
        /// Events at the same moment are ordered by EventID, so ids 12 and 15 at 9:00 sort 12
        /// first; a null other sorts after this event.
        /// </summary>
        public int CompareTo(TaEvent other)
        {
            if ((this == null) && (other == null))
                return 0;

            if ((this == null) && (other != null))
                return 1;

            if ((this != null) && (other == null))
                return -1;


            if (this.EventDate == other.EventDate)
                return this.EventID.CompareTo(other.EventID);
            else
                return this.EventDate.CompareTo(other.EventDate);


        }
        #endregion

        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // AnEmployee is written as the identifier _employee, so the text only compiles where a
            // variable of that name is in scope. EventController must be non-null, and IsEdited,
            // Assigned, AssignedTo and OutOfDefRange are not written.
            string result = string.Format(@"new TaEvent {{EventID={0}, AnEmployee = _employee, EventController={4}, EventDate={1}, IsDeleted={2}, TaType={3}}}",
                                    this.EventID,
                                    BoExtensions.ToCSharpCode(this.EventDate),
                                    this.IsDeleted.ToString().ToLower(),
                                    this.TaType.DumpToCode(),this.EventController.DumpToCode());

            return result;
        }


        #endregion
    }
}
