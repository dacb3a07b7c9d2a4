// Stand-in for System.Data.OleDb.OleDbConnection (the Jet/Access OLE DB provider, which Mono does
// not implement). It opens the file named by "Data Source" as a SQLite database through
// Microsoft.Data.Sqlite; "Jet OLEDB:Database Password", when not empty, is handed on as the SQLite
// password (an encrypting SQLite build uses it, the system's plain SQLite ignores it). Compiled into
// the importers' assembly, so it takes the place of System.Data's type there.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private SqliteConnection _connection;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State
        {
            get { return _connection == null ? ConnectionState.Closed : _connection.State; }
        }

        internal SqliteConnection SqliteConnection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Opens the database file. As with Jet, a missing file throws instead of being created.
        /// </summary>
        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");

            var settings = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            var sqliteSettings = new SqliteConnectionStringBuilder
            {
                DataSource = (string)settings["Data Source"],
                Mode = SqliteOpenMode.ReadWrite
            };
            object password;
            if (settings.TryGetValue("Jet OLEDB:Database Password", out password) && !string.IsNullOrEmpty((string)password))
                sqliteSettings.Password = (string)password;

            if (_connection != null)
                _connection.Dispose();
            _connection = new SqliteConnection(sqliteSettings.ToString());
            _connection.Open();
        }

        public void Close()
        {
            if (_connection != null)
                _connection.Close();
        }

        public void Dispose()
        {
            if (_connection != null)
                _connection.Dispose();
            _connection = null;
        }
    }
}
