// Stand-in for SafeRecordset of the dictation data library (Drabetia.Dictation.Data.Services.ADODB), which is
// not in the repository: a recordset from the server handed round by the client, giving its fields.
using ADODB;

namespace Drabetia.Dictation.Data.Services.ADODB
{
    public class SafeRecordset
    {
        private readonly Recordset recordset;

        public SafeRecordset(Recordset recordset)
        {
            this.recordset = recordset;
        }

        /// <summary>The fields of the current record.</summary>
        public Fields Fields
        {
            get { return recordset.Fields; }
        }
    }
}
