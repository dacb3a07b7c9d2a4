/*
 * Reads every row of EmployeeGroups into GroupData items holding the name and the two custom
 * fields, with null custom fields mapped to string.Empty. The connection is opened before the
 * query and closed in a finally block after the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class GroupImporter : ABCAccessDbImporter, IGroupImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<GroupData> GetGroupData()
        {
            var groupsDataList = new List<GroupData>();
            GroupData groupsDataItem = null;

            string getGroupDataCommand = "SELECT Name, Custom1, Custom2 FROM EmployeeGroups";

            using (var command = new OleDbCommand(getGroupDataCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (OleDbDataReader groupReader = command.ExecuteReader())
                    {
                        while (groupReader != null && groupReader.Read())
                        {
                            // Name is cast directly, so a null name throws InvalidCastException.
                            var name = (string)groupReader["Name"];
                            var comment1 = groupReader["Custom1"] is DBNull ? string.Empty : (string)groupReader["Custom1"];
                            var comment2 = groupReader["Custom2"] is DBNull ? string.Empty : (string)groupReader["Custom2"];

                            // A new GroupData is created for each row, so the variable declared
                            // before the loop ends up holding the last item.
                            groupsDataItem = new GroupData
                            {
                                Name = name,
                                Comment1 = comment1,
                                Comment2 = comment2
                            };

                            groupsDataList.Add(groupsDataItem);
                        }
                        return groupsDataList;
                    }
                }
                finally
                {
                    this.TryCloseConnection();
                }
            }
        }
    }
}
