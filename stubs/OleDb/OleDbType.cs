// Stand-in for System.Data.OleDb.OleDbType: only the member the importers name. SQLite takes the
// parameter's value as it is, so the type is kept but not used.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3
    }
}
