// Stand-in for JobTypeRules of the typist's server client (Drabetia.Dictation.Client.Client2), which is not in the
// repository: the rules a job type sets for the values of its user fields. J_USER<n> is the n-th of the job
// type's kept slots (JT_UTYPE<i> T, N or A, as the typist client counts them): a value longer than the slot's
// JT_ULEN (when above 0) is cut to it, and a numeric slot (N) refuses a value that is not a number (the value
// becomes empty). Other properties have no job type rule.
using System;
using System.Data;
using System.Linq;

namespace Drabetia.Dictation.Client.Client2
{
    public class JobTypeRules
    {
        public void CheckJobTypeRules(ref string value, string propertyName, DataRow jobTypeRow)
        {
            if (value == null || jobTypeRow == null || !propertyName.StartsWith("J_USER", StringComparison.OrdinalIgnoreCase))
                return;
            int field;
            if (!Int32.TryParse(propertyName.Substring(6), out field) || field < 1)
                return;

            int kept = 0;
            for (int i = 0; i < 10; i++)
            {
                string type = Convert.ToString(jobTypeRow["JT_UTYPE" + i]).ToUpper();
                if (type != "T" && type != "N" && type != "A")
                    continue;
                if (++kept < field)
                    continue;

                int length = jobTypeRow["JT_ULEN" + i] == DBNull.Value ? 0 : Convert.ToInt32(jobTypeRow["JT_ULEN" + i]);
                if (length > 0 && value.Length > length)
                    value = value.Substring(0, length);
                if (type == "N" && value.Length > 0 && !value.All(Char.IsDigit))
                    value = String.Empty;
                return;
            }
        }
    }
}
