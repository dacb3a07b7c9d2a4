using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using System;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays
{
    /// <summary>
    /// Decides whether an attendance item touches a Sunday or holiday. The day boundary is
    /// StartSundayOrHoliday's time of day rather than midnight.
    /// </summary>
    public class HolidayAndSundayAttendancePeriodItemValidator : IHolidayAndSundayAttendancePeriodItemValidator
    {
        public DateTime StartSundayOrHoliday { get; set; }

        public TaWorkPeriod WorkPeriod { get; set; }

        public TaAttendancePeriodItem AttendancePeriodItem { get; set; }

        public bool IsAttendancePeriodValidInTermsOfHolidayAndSundays()
        {
            // Missing data, an unset end date or a period that does not count as work time all
            // make the item not qualify.
            if (AttendancePeriodItem == null)
                return false;    


            if(WorkPeriod == null)
                return false; 

            DateTime startdate;
            DateTime enddate;


            if (AttendancePeriodItem.StartDate == null)
                return false;

            if (AttendancePeriodItem.EndDate == null)
                return false;

            if (AttendancePeriodItem.EndDate == DateTime.MinValue)
                return false;

            if(AttendancePeriodItem.AttendancePeriod == null || !AttendancePeriodItem.AttendancePeriod.ToWorkTime)
                return false;  

            startdate = AttendancePeriodItem.StartDate.Value;
            enddate = AttendancePeriodItem.EndDate.Value; 
            // Qualifies when either end falls in a holiday day; a period fully between two holiday
            // days is rejected.
            if (!(IsHoliday(startdate) || IsHoliday(enddate)))
                return false;

            //need this later on to calculate the holiday part. 
            //! if arbeiter comes on monday at 00:05h, it is not a sunday
            //but enddate = 00:00h , so we need to change the 
            //left hand side / begginging date to 0:00h, so that the morning 
            //that he worked for, counts as holiday (monday morning)
            if (!IsHoliday(startdate) && IsHoliday(enddate))
                StartSundayOrHoliday = new DateTime(enddate.Year, enddate.Month, enddate.Day, StartSundayOrHoliday.Hour , StartSundayOrHoliday.Minute, 0);



            return true;

        }

        /// <summary>
        /// Only the time of day of StartSundayOrHoliday is used; its date is ignored.
        /// </summary>
        public bool IsHoliday(DateTime startdate)
        {


            var isSunday = false;

            //extra check if standard time for holiday is not set... 
            if (startdate.DayOfWeek == DayOfWeek.Sunday)
            {
                // Sunday before the configured time still belongs to Saturday's day.
                if (startdate.TimeOfDay >= StartSundayOrHoliday.TimeOfDay)
                    isSunday = true;

                else
                    isSunday = false;

            }
            else
            {
                //sundays are not only per 00 - 0:0... for some people it is different
               //bugfix: need this for some customers, when 
                //sundays are not from 00:00 - 00:00, but i.e. from monday 06:00 - sunday 06:00h..
               //if so, it is sundays freakin' only at 24:00! 
                if (startdate.DayOfWeek == DayOfWeek.Monday && (StartSundayOrHoliday.Hour!=0 || StartSundayOrHoliday.Minute!=0)) 
                {
                    // With a non-midnight boundary, Monday before that time is still the tail of
                    // Sunday. With a midnight boundary, Monday never counts.
                    if(startdate.TimeOfDay < StartSundayOrHoliday.TimeOfDay)
                       isSunday = true;

                }

            }



            var isHoliday = false;


            if (WorkPeriod != null && WorkPeriod.Holidays.Any())
            {
                //try working time before , in case it shifted a day before...       
                var foundHoliday = WorkPeriod.Holidays.FirstOrDefault(hd1 => hd1.HolidayDate == startdate.Date);

                // The exact date already failed, so this can only match the previous day's
                // holiday.
                if (foundHoliday == null)
                    foundHoliday = WorkPeriod.Holidays.FirstOrDefault(hd1 => hd1.HolidayDate == startdate.Date || hd1.HolidayDate == startdate.Date.AddDays(-1));


                if (foundHoliday == null)
                {
                    isHoliday = false;
                }
                else
                if (foundHoliday.HolidayDate == startdate.Date)
                {
                    // On the holiday date itself, only times from the boundary onward count.
                    isHoliday = startdate.TimeOfDay >= StartSundayOrHoliday.TimeOfDay ? true : false;


                }
                else
                    isHoliday = startdate.TimeOfDay < StartSundayOrHoliday.TimeOfDay ? true : false; 
            }

            return isSunday || isHoliday;

        }

        public DateTime? GetStartPeriod()
        {
            // Unset dates yield DateTime.MinValue, not null.
            if (AttendancePeriodItem.StartDate != null)
                return SecondsTrimmer.TrimSeconds(AttendancePeriodItem.StartDate.Value);
            else
                return DateTime.MinValue;

        }

        public DateTime? GetEndPeriod()
        {


            if (AttendancePeriodItem.EndDate != null)
                return SecondsTrimmer.TrimSeconds(AttendancePeriodItem.EndDate.Value);
            else
                return DateTime.MinValue;
        }


    }
}
