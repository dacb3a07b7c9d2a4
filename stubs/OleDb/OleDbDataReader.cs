// Stand-in for System.Data.OleDb.OleDbDataReader over a SQLite reader. SQLite keeps only a few
// storage classes (0/1 for Yes/No, text for dates), so each value is returned as the .NET type
// that Access gives for the column's declared type: BIT/BOOLEAN/YESNO -> bool,
// DATETIME/DATE/TIME -> DateTime, BYTE/TINYINT -> byte, SMALLINT/SHORT -> short,
// INTEGER/INT/LONG/COUNTER -> int, BIGINT -> long, DOUBLE/FLOAT/REAL -> double,
// CURRENCY/DECIMAL/NUMERIC -> decimal; text and binary columns as string and byte[]; null as DBNull.
using System;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        /// <summary>
        /// The value of the first column of that name, compared without case as Access does; an
        /// unknown name throws IndexOutOfRangeException.
        /// </summary>
        public object this[string name]
        {
            get
            {
                for (var ordinal = 0; ordinal < _reader.FieldCount; ordinal++)
                {
                    if (string.Equals(_reader.GetName(ordinal), name, StringComparison.OrdinalIgnoreCase))
                        return GetValue(ordinal);
                }
                throw new IndexOutOfRangeException(name);
            }
        }

        private object GetValue(int ordinal)
        {
            if (_reader.IsDBNull(ordinal))
                return DBNull.Value;

            var declaredType = _reader.GetDataTypeName(ordinal).ToUpperInvariant();
            var bracket = declaredType.IndexOf('(');
            if (bracket >= 0)
                declaredType = declaredType.Substring(0, bracket);

            switch (declaredType.Trim())
            {
                case "BIT":
                case "BOOLEAN":
                case "YESNO":
                    return _reader.GetInt64(ordinal) != 0;
                case "DATETIME":
                case "DATE":
                case "TIME":
                    return _reader.GetDateTime(ordinal);
                case "BYTE":
                case "TINYINT":
                    return _reader.GetByte(ordinal);
                case "SMALLINT":
                case "SHORT":
                    return _reader.GetInt16(ordinal);
                case "INTEGER":
                case "INT":
                case "LONG":
                case "COUNTER":
                    return _reader.GetInt32(ordinal);
                case "BIGINT":
                    return _reader.GetInt64(ordinal);
                case "DOUBLE":
                case "FLOAT":
                case "REAL":
                    return _reader.GetDouble(ordinal);
                case "CURRENCY":
                case "DECIMAL":
                case "NUMERIC":
                    return _reader.GetDecimal(ordinal);
                default:
                    return _reader.GetValue(ordinal);
            }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
