// Stand-in for ADO's Recordset, Fields and Field (ADODB COM interop): a recordset over the rows of a
// DataTable; Fields are the columns of the current row, Value that row's value (DBNull when empty).
using System;
using System.Collections;
using System.Data;

namespace ADODB
{
    public class Recordset
    {
        private readonly DataTable table;
        private int position;

        public Recordset(DataTable table)
        {
            this.table = table ?? throw new ArgumentNullException(nameof(table));
        }

        public int RecordCount => table.Rows.Count;
        public bool EOF => position >= table.Rows.Count;
        public bool BOF => table.Rows.Count == 0 || position < 0;
        public Fields Fields => new Fields(table, position);

        public void MoveFirst() => position = 0;
        /// <summary>
        /// This only advances the position. ADO raises an error when MoveNext is called while EOF
        /// is already true.
        /// </summary>
        public void MoveNext() => position++;
    }

    public class Fields : IEnumerable
    {
        private readonly DataTable table;
        private readonly int row;

        internal Fields(DataTable table, int row)
        {
            this.table = table;
            this.row = row;
        }

        public int Count => table.Columns.Count;
        public Field this[int index] => new Field(table, row, table.Columns[index]);
        public Field this[string name] => new Field(table, row,
            table.Columns[name] ?? throw new IndexOutOfRangeException("Item cannot be found in the collection: " + name));

        public IEnumerator GetEnumerator()
        {
            foreach (DataColumn column in table.Columns)
                yield return new Field(table, row, column);
        }
    }

    public class Field
    {
        private readonly DataTable table;
        private readonly int row;
        private readonly DataColumn column;

        internal Field(DataTable table, int row, DataColumn column)
        {
            this.table = table;
            this.row = row;
            this.column = column;
        }

        public string Name => column.ColumnName;

        public object Value
        {
            get
            {
                if (row < 0 || row >= table.Rows.Count)
                    throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                return table.Rows[row][column];
            }
        }
    }
}
