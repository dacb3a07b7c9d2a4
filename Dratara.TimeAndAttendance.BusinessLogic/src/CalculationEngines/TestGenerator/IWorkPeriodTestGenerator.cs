/*
 * Produces test code text for a work period in parts: header, attendance type setup, employee
 * setup for a date range, test cases and footer, plus GenerateAll, which takes a single date.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator
{
    public interface IWorkPeriodTestGenerator
    {
        TaWorkPeriod WorkPeriod { get; set; }

        string GenerateHeader(DateTime date);
        string GenerateSetupAttendancesType();
        string GenerateSetupEmployee(DateTime fromdate, DateTime todate);
        string GenerateTestCases();
        string GenerateFooter();
        string GenerateAll(DateTime date);
    }
}
