// Stand-in for the response builder of the shared server library, which no registry serves.
using System;
using System.Data;

namespace RoyalCommon.Server.RoyalServer
{
    /// <summary>
    /// Builds the result table of a response and its total record count.
    /// </summary>
    public class ResponseBuilder
    {
        public DataTable ResultTable { get; } = new DataTable();

        public int TotalRecords { get; set; }

        public void AddResultTableColumn(string name, string description, Type type)
        {
            ResultTable.Columns.Add(name, type).Caption = description;
        }

        public void AddResultTableRow(params object[] values)
        {
            ResultTable.Rows.Add(values);
        }
    }
}
