/*
 * Holds the settings for a prefill that reads from an external database: a connection id, a table,
 * a column given both by name and as a DataField, and a where clause. Code that needs only the
 * where clause can reach it through IPrefillWithWhereClause. Name returns a resource string.
 */
using System;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class ExternalDataSource : PreFillSource, IPrefillWithWhereClause
    {
        public override string Name
        {
            get
            {
                return WfDesignerLanguages.DWBPW_ENUM_PrefillType_ExternalData;
            }
        }

        private Guid _databaseConnectionGuid;
        public Guid DatabaseConnectionGuid
        {
            get { return _databaseConnectionGuid; }
            set { _databaseConnectionGuid = value; }
        }
        
        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        private string _columnName;
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// Set apart from ColumnName, since neither setter updates the other, so callers must keep
        /// the two consistent.
        /// </summary>
        private DataField _column;
        public DataField Column
        {
            get { return _column; }
            set { _column = value; }
        }

        private string _whereClause;

        public string WhereClause
        {
            get { return _whereClause; }
            set { _whereClause = value; }
        }
        
    }
}
