/*
 * Builds a Jet 4.0 OLE DB connection for a password-protected Access file, with the file path
 * quoted inside the connection string.
 */
using System.Data.OleDb;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public static class AccessDbConnection
    {
        public static OleDbConnection GetConnection(string accessFileName, string dbPassword)
        {
            var connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;OLE DB Services=-1;Jet OLEDB:Database Password={1};",
                accessFileName, dbPassword);
            // The connection is returned unopened, and the caller owns it.
            return new OleDbConnection(connectionString);
        }
    }
}
