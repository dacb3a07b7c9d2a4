// Stand-in for System.Data.OleDb.OleDbCommand: runs the command text unchanged on the SQLite
// connection behind the OleDbConnection stand-in. Parameters are bound by the name they are added
// under, which the callers' SQL also uses (OLE DB itself binds by position).
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private SqliteCommand _command;

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
            : this(cmdText)
        {
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(CreateCommand().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return CreateCommand().ExecuteNonQuery();
        }

        private SqliteCommand CreateCommand()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");

            if (_command != null)
                _command.Dispose();
            _command = Connection.SqliteConnection.CreateCommand();
            _command.CommandText = CommandText;
            foreach (var parameter in Parameters)
                _command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            return _command;
        }

        public void Dispose()
        {
            if (_command != null)
                _command.Dispose();
            _command = null;
        }
    }
}
