using System;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;
using GAPIWrapperLib;


namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
    /// Represents a strongly typed in-memory cache of data
    /// with its primary key set to a Guid.
    /// </summary>
    [Serializable]
    public abstract class GuidPkDataTable : TypedDataTable
    {
        public const string GUID = "GUID";


        /// <summary>
        /// Must be implemented to initialize columns, expressions
        /// and DataColumnChange events.
        /// </summary>
        protected abstract void initColumns();


        public GuidPkDataTable()
        {
        }


        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        public GuidPkDataTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        public GuidPkDataTable(string tableName)
            : base(tableName)
        {
        }


        /// <summary>
        /// Adds the GUID key column. A second call throws DuplicateNameException, since that column
        /// name already exists.
        /// </summary>
        protected virtual void initClass()
        {
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = Columns.Add(GUID, typeof(System.Guid));
            // Setting the key makes ADO.NET enforce uniqueness and disallow nulls in this column,
            // so rows with a duplicate or missing GUID throw.
            this.PrimaryKey = PrimaryKeyColumns;
        }
    }
}
