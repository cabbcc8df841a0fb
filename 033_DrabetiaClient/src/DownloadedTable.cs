/*
 * Pairs a DataTable and name with a ProcessingOrder; CompareTo sorts instances by that order,
 * lowest first.
 */
using System;
using System.Data;

namespace DrabeTia.Client
{
    internal class DownloadedTable : IComparable
    {
        internal DataTable Table;
        internal int ProcessingOrder;
        internal string Name;      

        public int CompareTo(object obj)
        {
            return ProcessingOrder.CompareTo((obj as DownloadedTable).ProcessingOrder);
        }
    }
}
