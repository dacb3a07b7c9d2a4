/*
 * Describes a control point with its ids, address, name, custom fields, active flag, attendance
 * type id and network endpoint, and writes itself as C# initializer text.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaControlPoint : IDumpableToCode
    {
        #region ControlPointId

        public int ControlPointId { get; set; }

        #endregion

        #region ControlPointTAID

        public string ControlPointTaid { get; set; }

        #endregion

        #region Address

        public int Address { get; set; }

        #endregion

        #region Name

        public string Name { get; set; }

        #endregion

        #region Custom1

        public string Custom1 { get; set; }

        #endregion

        #region Custom2

        public string Custom2 { get; set; }

        #endregion

        #region IsActive

        public bool IsActive { get; set; }

        #endregion

        #region AttypeId

        public int AttypeId { get; set; }

        #endregion

        #region IpAddress

        public string IpAddress { get; set; }

        #endregion

        #region IpPort

        public int IpPort { get; set; }

        #endregion
        #region IDumpableToCode Members

        /// <summary>
        /// Custom1 and Custom2 are not included in the text.
        /// </summary>
        public string DumpToCode()
        {
            // Argument {0} is the double-quote character and is placed around each string
            // property. The placeholders do not follow argument order, so ControlPointId is {1}
            // and ControlPointTaid is {2}. A null string comes out as empty quotes, since
            // string.Format renders null as empty, and IsActive is lowercased to read as a C#
            // bool.
            string result = String.Format(@"new TaControlPoint{{ControlPointId={1}, ControlPointTaid={0}{2}{0},  Address={3}, Name={0}{4}{0}, IsActive={5}, AttypeId={6}, IpAddress = {0}{7}{0}, IpPort={8}}}",
                                                                '"',
                                                                this.ControlPointId,
                                                                this.ControlPointTaid,
                                                                this.Address,
                                                                this.Name,
                                                                this.IsActive.ToString().ToLower(),
                                                                this.AttypeId,
                                                                this.IpAddress,
                                                                this.IpPort);
            return result;
        }

        #endregion

    }
}
