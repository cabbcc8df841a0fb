/*
 * Checks whether the DEPTTYPE table of a lookup DataSet holds a row matching both a department and
 * a job type.
 */
using System;
using System.Data;
using System.Linq;

namespace DrabeTia.Client
{
    /// <summary>
    /// Validates the combination of Department and JobType passed to document send.
    /// </summary>
    class DeptJobTypeValidator
    {
        public static bool IsValidDeptJobTypeCombo(DataSet lookupData, int deptId, int jobTypeId)
        {
            // Null columns count as 0, so passing 0 matches rows where that column is empty.
            return lookupData.Tables["DEPTTYPE"].Rows.Cast<DataRow>().
                         Any(
                             x => 
                                 (x.IsNull("DT_DEPTID") ? 0 : Convert.ToInt32(x["DT_DEPTID"])) == deptId && (x.IsNull("DT_JOBTYPE") ? 0 : Convert.ToInt32(x["DT_JOBTYPE"])) == jobTypeId 
                             );        
        }
    }
}
