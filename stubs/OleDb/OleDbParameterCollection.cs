// Stand-in for System.Data.OleDb.OleDbParameterCollection and OleDbParameter: holds the
// parameters that the OleDbCommand stand-in hands on to SQLite.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            var parameter = new OleDbParameter { ParameterName = parameterName, OleDbType = oleDbType };
            Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbParameter
    {
        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public object Value { get; set; }
    }
}
