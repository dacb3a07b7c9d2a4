/*
 * Describes an event type by numeric id, code, name and three flags, and writes itself as C#
 * object-initializer text through DumpToCode. TaEvent.DumpToCode embeds this text as the value of
 * its TaType property.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaEventType : IDumpableToCode
    {
        #region EventTypeID

        public int EventTypeId { get; set; }

        #endregion

        #region EventCode

        public int EventCode { get; set; }

        #endregion

        #region EventName

        public string EventName { get; set; }

        #endregion

        #region Predefined

        public bool Predefined { get; set; }

        #endregion

        #region NonStandardInput

        public bool NonStandardInput { get; set; }

        #endregion

        #region NonStandardOutput

        public bool NonStandardOutput { get; set; }

        #endregion

        #region DumpToCode

        /// <summary>
        /// Arguments {1} to {6} follow the properties in order. For example, Id 3, code 10, name In
        /// and all flags false give new TaEventType{EventTypeId=3, EventCode=10, EventName="In",
        /// Predefined=false, NonStandardInput=false, NonStandardOutput=false}. A null EventName
        /// comes out as an empty string literal.
        /// </summary>
        public string DumpToCode()
        {
            // '"' fills {0} to quote the name. The flags are lowercased so the output compiles.
            string result = String.Format(@"new TaEventType{{EventTypeId={1}, EventCode={2}, EventName={0}{3}{0}, Predefined={4}, NonStandardInput={5}, NonStandardOutput={6}}}",
                                                                '"',
                                                               this.EventTypeId,
                                                               this.EventCode,
                                                               this.EventName,
                                                               this.Predefined.ToString().ToLower(),
                                                               this.NonStandardInput.ToString().ToLower(),
                                                               this.NonStandardOutput.ToString().ToLower());

            return result;
        }

        #endregion
    }
}
