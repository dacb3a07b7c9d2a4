using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefinitionValidation
{
  /// <summary>
  /// Class DayDefListValidator implements IDayDefListValidator interface which 
  /// is responsible for checking if for the workday where a day definition ends the next workday has begun. If this the situation then the day definition of the first workday is shortened as 
  /// much as it is needed.
  /// </summary>
  public class DayDefListValidator:IDayDefListValidator
  {
    /// <summary>
    /// Implements interface IDayDefListValidator method. The parameter srclist is a list of workdays with event data and day definitions that is valid for one 
    /// employee. If in this list the day definitions end date is greater than the next day definition begin date the day definition end date is changed so the overlaping wont occur in time.
    /// </summary>
    /// <param name="srclist">List of workdays</param>
    /// <returns>The method returns a list of workdays with modified day definitions, where there is no overlaping between the day definition begin and end time.</returns>
    public List<TaWorkDay> ValidateWorkDaysList(List<TaWorkDay> srclist)
   {
     // A single work day has no neighbour to clip against. An empty list is returned as it is
     // by this check as well.
     if (srclist.Count <= 1)
     {
       return srclist;
     }
          
     var retlist = new List<TaWorkDay>();
     for (int i = 0, j = (i + 1); i <= (srclist.Count - 1) && j <= (srclist.Count - 1); i++, j++)
     {
       var currWorkDay = srclist[i];
       var nextWorkDay = srclist[j];

       // If the current day ends at or after the next one begins, its end is set one second before
       // the next begin. For example, next begin 06:00 gives current end 05:59:59.
       if (currWorkDay.WorkDayDef.DayDefEnd >= nextWorkDay.WorkDayDef.DayDefBegin)
       {
         currWorkDay.WorkDayDef.DayDefEnd = nextWorkDay.WorkDayDef.DayDefBegin.AddSeconds(-1);
       }
       retlist.Add(currWorkDay);
     }
     // The last day has no successor, so it is added unchanged.
     retlist.Add(srclist.Last());
     return retlist;
   }

  }
}
