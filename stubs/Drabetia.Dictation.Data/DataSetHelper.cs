// Stand-in for DataSetHelper of the dictation data library (Drabetia.Dictation.Data), which is not in the
// repository: builds a table of the distinct values of one column of another table (the report wizard's
// filter lists).
using System;
using System.Data;

namespace Drabetia.Dictation.Data
{
    public class DataSetHelper
    {
        /// <summary>
        /// A table named tableName with the one column fieldName, holding each distinct non-null value of that
        /// column of sourceTable once, in the order met.
        /// </summary>
        public DataTable SelectDistinct(string tableName, DataTable sourceTable, string fieldName)
        {
            var table = new DataTable(tableName);
            table.Columns.Add(fieldName, sourceTable.Columns[fieldName].DataType);

            object last = null;
            foreach (DataRow row in sourceTable.Select(String.Empty, fieldName))
            {
                var value = row[fieldName];
                if (value == DBNull.Value || (last != null && Equals(last, value)))
                {
                    continue;
                }

                last = value;
                table.Rows.Add(value);
            }

            return table;
        }
    }
}
