namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

    /// <summary>
    /// Taks to support working with tAWorkDay object.
    /// </summary>
    public class TaWorkDayHelper : ITaWorkDayManipulator
    {
        #region Properties

        /// <summary>
        /// Work day object to analyze
        /// </summary>
        public TaWorkDay TaWorkDay { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Checks whether floating overtimes option is on
        /// </summary>
        /// <returns>True - option is on</returns>
        public bool HasFloatOvertimesOptionOn()
        {
            // Floating overtime is on only for calculation type 1.
            return this.TaWorkDay.WorkDayDef.OvertimeCalcType == 1;
        }

        /// <summary>
        /// Checks whether Begin Rounding is Turned On
        /// </summary>
        /// <returns>
        /// True when { Begin rounding = On } 
        /// </returns>
        public bool IsBeginRoundingOn()
        {
            return this.TaWorkDay.WorkDayDef.BeginWorkPrecisionEnabled;
        }

        /// <summary>
        /// Checks whether End Rounding is Turned On
        /// </summary>
        /// <returns>True when { End rounding = On }</returns>
        public bool IsEndRoundingOn()
        {
            return this.TaWorkDay.WorkDayDef.EndWorkPrecisionEnabled;
        }

        /// <summary>
        /// Check rounding options On<br/>
        /// Checks whether BEGIN OR END rounding is Turned On 
        /// </summary>
        /// <returns>True when { Begin rounding = On OR End rounding = On} </returns>
        public bool IsRoundingOn()
        {
            return this.IsBeginRoundingOn() || this.IsEndRoundingOn();
        }

        /// <summary>
        /// The has maximum attendances option on.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool HasMaxAttendancesOptionOn()
        {
            // A null list and an empty list both mean the option is off.
            return this.TaWorkDay.WorkDayDef.ListNormativeMaxConstraints != null
                   && this.TaWorkDay.WorkDayDef.ListNormativeMaxConstraints.Any();
        }

        /// <summary>
        /// The has minimum attendances option on.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool HasMinAttendancesOptionOn()
        {
            return this.TaWorkDay.WorkDayDef.ListNormativeMinConstraints != null
                   && this.TaWorkDay.WorkDayDef.ListNormativeMinConstraints.Any();
        }

        /// <summary>
        /// Adds begin of off work before warning.
        /// </summary>
        public void AddBeginWorkMissing()
        {
            if (this.TaWorkDay.ListStandardErrors == null)
            {
                this.TaWorkDay.ListStandardErrors = new List<TaError>();
            }

            // At most one missing-entry error is kept; repeated calls add nothing.
            var existingError =
                this.TaWorkDay.ListStandardErrors.Find(err => err != null && err.ErrorCode == TaErrorCode.TaMissingEntry);

            if (existingError == null)
            {
                this.TaWorkDay.ListStandardErrors.Add(
                    new TaError { ErrorCode = TaErrorCode.TaMissingEntry, ErrorType = TaErrorType.TaError });
            }
        }

        /// <summary>
        /// Adds end of off work before warning.
        /// </summary>
        public void AddEndWorkMissing()
        {
            if (this.TaWorkDay.ListStandardErrors == null)
            {
                this.TaWorkDay.ListStandardErrors = new List<TaError>();
            }

            // At most one missing-exit error is kept; repeated calls add nothing.
            var existingError =
                this.TaWorkDay.ListStandardErrors.Find(err => err != null && err.ErrorCode == TaErrorCode.TaMissingExit);

            if (existingError == null)
            {
                this.TaWorkDay.ListStandardErrors.Add(
                    new TaError { ErrorCode = TaErrorCode.TaMissingExit, ErrorType = TaErrorType.TaError });
            }
        }

        /// <summary>
        /// Adds begin and end of off work before warning.
        /// </summary>
        public void AddBeginaAndEndMissing()
        {
            if (this.TaWorkDay.ListStandardErrors == null)
            {
                this.TaWorkDay.ListStandardErrors = new List<TaError>();
            }

            // This is its own code, so it can coexist with separate missing entry and missing exit
            // errors.
            var existingError =
                this.TaWorkDay.ListStandardErrors.Find(
                    err => err != null && err.ErrorCode == TaErrorCode.TaMissingEntryandExit);

            if (existingError == null)
            {
                this.TaWorkDay.ListStandardErrors.Add(
                    new TaError { ErrorCode = TaErrorCode.TaMissingEntryandExit, ErrorType = TaErrorType.TaError });
            }
        }

        /// <summary>
        /// The get earliest start.
        /// </summary>
        /// <returns>
        /// The <see cref="DateTime"/>.
        /// </returns>
        public DateTime GetEarliestStart()
        {
            var date = this.TaWorkDay.WorkDayDef.DayDefBegin;
            // The date comes from DayDefBegin and the hour and minute from EarlierEntryTime, with
            // seconds set to zero.
            return new DateTime(
                date.Year,
                this.TaWorkDay.WorkDayDef.DayDefBegin.Month,
                this.TaWorkDay.WorkDayDef.DayDefBegin.Day,
                this.TaWorkDay.WorkDayDef.EarlierEntryTime.Hour,
                this.TaWorkDay.WorkDayDef.EarlierEntryTime.Minute,
                0);
        }

        #endregion
    }
}
