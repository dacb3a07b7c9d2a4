/*
 * Checks whether a column exists in an Access table by selecting it through the subclass-supplied
 * DbConnection. Any exception, whether from a missing column, a missing table or a connection that
 * cannot run the command, makes it return false.
 */
using System.Data.OleDb;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    /// <summary>
    /// Acces db-t importáló ősosztály
    /// </summary>
    public abstract class ABCAccessDbImporter
    {
        public abstract OleDbConnection DbConnection { get; set; }

        public bool ExistsFieldInDb(string fldName, string tableName)
        {
            try
            {
                var cmdText = string.Format("SELECT {0} From {1}", fldName, tableName);
                using (var command = new OleDbCommand(cmdText, this.DbConnection))
                {
                    // ExecuteNonQuery throws away any rows; only whether the command ran without
                    // an exception matters.
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
