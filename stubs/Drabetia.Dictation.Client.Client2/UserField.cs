// Stand-in for UserField of the typist's server client (Drabetia.Dictation.Client.Client2), which is not in the
// repository: one of a job type's user fields as the typist client fills it from the JOBTYPE row.
namespace Drabetia.Dictation.Client.Client2
{
    public class UserField
    {
        /// <summary>The slot's JT_UTYPE letter (T, N, A, V).</summary>
        public string fieldType;
        public string description;
        /// <summary>The field type's number.</summary>
        public int type;
        public int length;
        public string mask;
        public bool isReviewKey;
        public string value;
        /// <summary>The job's column holding the value (J_USER1..5).</summary>
        public string column;
    }
}
