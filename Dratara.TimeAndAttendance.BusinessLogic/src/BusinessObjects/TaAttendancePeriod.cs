/*
 * Describes one kind of attendance period: its codes, names, color, the event that begins it, and
 * flags for whether it counts toward work time, holiday, leave allowance or a break. DumpToCode
 * renders it as the text of a C# object initializer that rebuilds the same values.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaAttendancePeriod : IDumpableToCode
    {
        public int AttendanceTypeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public int Color { get; set; }

        public List<string> Comments { get; set; }

        public TaAttendancePeriodType PeriodType { get; set; }

        public int BeginEventId { get; set; }

        /// <summary>
        /// Nullable; DumpToCode writes -1 in place of a missing value.
        /// </summary>
        public int? BeginEventCode { get; set; }

        public string PredefinedCode { get; set; }

        public bool ToWorkTime { get; set; }

        public bool Holiday { get; set; }

        public bool ToLeaveAllowance { get; set; }

        public bool IsBreak { get; set; }

        public AdditionalsType AttendanceType { get; set; }

        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // In the template, doubled braces produce literal braces. Argument 11 is a
            // double-quote character that wraps each string value, so Code "AB" becomes Code
            // ="AB". Booleans are lower-cased to give the C# literals true and false. Enum values
            // are written by member name after the type prefix.
            var _result =
                String.Format(
                    "new TaAttendancePeriod" +
                    "{{" +
                    "AttendanceTypeId={0}, Code ={11}{1}{11}," +
                    "Name={11}{2}{11}, ShortName={11}{3}{11}, " +
                    "Color={4}, PeriodType=TaAttendancePeriodType.{5}, " +
                    "BeginEventId={6}, " +
                    "BeginEventCode= {12}, " +
                    "PredefinedCode={11}{7}{11}, " +
                    "ToWorkTime={8}, Holiday={9}, ToLeaveAllowance={10}," +
                    "IsBreak={13}, " +
                    "AttendanceType=AdditionalsType.{14} " +
                    "}}",
                    AttendanceTypeId,       //0
                    Code,                   //1
                    Name,                   //2
                    ShortName,              //3
                    Color,                  //4
                    PeriodType,             //5
                    BeginEventId,           //6
                    PredefinedCode,         //7
                    ToWorkTime.ToString().ToLower(), //8
                    Holiday.ToString().ToLower(),    //9
                    ToLeaveAllowance.ToString().ToLower(), //10
                    '"',                    //11
                    BeginEventCode != null ? BeginEventCode : -1, //12
                    IsBreak.ToString().ToLower(), //13
                    AttendanceType
                    );
            return _result;
        }

        #endregion
    }
}
