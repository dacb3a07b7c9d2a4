using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck
{
  /// <summary>
  /// Класът EntryExitPairChecker проверява дали дадения тип отитване се явява част от двойка. Двойката в случая е от типа Вход-Изход
  /// EntryExitPairChecker проверява дали дадена атестация е раожден или завършек на двойка.
  /// </summary>
  public  class EntryExitPairChecker:IEntryExitPairChecker
  {
    /// <summary>
    /// EntryExitPairChecker съхранява зададените двойки, чрез този списък се проверява дадена атестация като начало на двойка, край на двойка или като част от двойка
    /// </summary>
    public List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }

    /// <summary>
    /// Метод проверяващ дадена атестация като начало на двойка
    /// </summary>
    /// <param name="beg">Параметър на дадена атестация</param>
    /// <returns>Метода връща TRUE, ако атестацията е начало на двойка и FALSE,ако не е такава</returns>
    public  bool IsBeginOfPair(TaAttendancePeriodItem beg)
    {
      // A match is by attendance type id only. A null AttendanceTypesPairs or a null item
      // attendance throws.
      var found = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId);
      return found != null;
    }

    /// <summary>
    /// Метод проверяващ дадена атестация като край на двойка
    /// </summary>
    /// <param name="end">Параметър на дадена атестация</param>
    /// <returns>Метода връща TRUE, ако атестацията е край на двойка и FALSE, ако не е такава</returns>
    public  bool IsEndOfPair(TaAttendancePeriodItem end)
    {
      var found = AttendanceTypesPairs.FirstOrDefault(pr => pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
      return found != null;
    }

    /// <summary>
    /// Метод проверяващ дадена атестация като част от двойка
    /// </summary>
    /// <param name="it">Параметър на дадена атестация</param>
    /// <returns>Метода връща TRUE, ако атестацията е част от двойка и FALSE,ако не е такава</returns>
    public bool IsIncludedInAnyPair(TaAttendancePeriodItem it)
    {
      // True if the type is used as either end of any configured pair.
      var found = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == it.AttendancePeriod.AttendanceTypeId || pr.EndAttendancePeriod.AttendanceTypeId == it.AttendancePeriod.AttendanceTypeId);
      return found != null;
    }

    /// <summary>
    /// Метод проверяващ дали две атестации са начало и край на двойка
    /// </summary>
    /// <param name="beg">Първи параметър на дадена атестация</param>
    /// <param name="end">Втори параметър на дадена атестация</param>
    /// <returns>Метода връща TRUE, ако атестациите са начало и край на двойка и FALSE,ако не са такива</returns>
    public  bool IsThisProperPair(TaAttendancePeriodItem beg, TaAttendancePeriodItem end)
    {
      // Begin and end must come from the same configured pair. Two types from different pairs are
      // not a proper pair.
      var found = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId && pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
      return found != null;
    }

    /// <summary>
    /// Метода извлича края на двойка
    /// </summary>
    /// <param name="beg">Параметър,върху който ще се направи проверка</param>
    /// <returns>Метода връща резултат атестацията,която е с край на двойката</returns>
    public TaAttendancePeriod GetEndOfPair(TaAttendancePeriodItem beg)
     {
       // If several pairs share the same begin type, the first one in list order decides the
       // result. Null means the type begins no pair.
       var found = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId);
       if (found != null)
       {
         return found.EndAttendancePeriod;
       }
       return null;
     }

    /// <summary>
    /// Метода извлича началото на двойка
    /// </summary>
    /// <param name="end">Параметър,върху който ще се направи проверка</param>
    /// <returns>Метода връща резултат атестацията,която е с начало на двойката</returns>
    public TaAttendancePeriod GetBeginOfPair(TaAttendancePeriodItem end)
     {
       var found = AttendanceTypesPairs.FirstOrDefault(pr=>pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
       if(found != null)
       {
         return found.BeginAttendancePeriod;
       }
       return null;
     }



  }
}
