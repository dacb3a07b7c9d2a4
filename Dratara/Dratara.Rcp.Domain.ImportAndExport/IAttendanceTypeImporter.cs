/*
 * Reads an import source's attendance types in three kinds: time-range, overtime and whole-day
 * absence types.
 */
using System.Collections.Generic;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    public interface IAttendanceTypeImporter
    {
        IList<RangeAttendanceTypeData> GetRangeAttendanceTypes();

        IList<OvertimeTypeData> GetOvertimeAttendanceTypes();

        IList<AbsenceTypeData> GetAbsenceAttendanceTypes();
    }
}
