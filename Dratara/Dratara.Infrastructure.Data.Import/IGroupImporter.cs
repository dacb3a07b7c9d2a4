/*
 * A source of group records for import, returned as one list.
 */
using System.Collections.Generic;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Infrastructure.Data.Import
{
    public interface IGroupImporter
    {
        IList<GroupData> GetGroupData();
    }
}
