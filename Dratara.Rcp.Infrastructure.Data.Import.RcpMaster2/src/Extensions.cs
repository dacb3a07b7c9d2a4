/*
 * Open and close helpers that every importer calls on its DbConnection. Both return at once for an
 * empty connection string, and both check the state first, so repeated calls are no-ops.
 */
using System.Data;
using Dratara.Infrastructure.Data.Import;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public static class Extensions
    {
        public static void TryOpenConnection(this ABCAccessDbImporter dbImporter)
        {
            if (dbImporter.DbConnection.ConnectionString == "")
                return;
            // An empty connection string was already handled by returning, so Open is never called
            // with it.
            if (dbImporter.DbConnection.State != ConnectionState.Open)
                dbImporter.DbConnection.Open();
        }

        public static void TryCloseConnection(this ABCAccessDbImporter dbImporter)
        {
            if (dbImporter.DbConnection.ConnectionString == "")
                return;
            if (dbImporter.DbConnection.State == ConnectionState.Open)
                dbImporter.DbConnection.Close();
        }
    }
}
