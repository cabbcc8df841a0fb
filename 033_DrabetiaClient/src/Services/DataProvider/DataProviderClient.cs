using System.Threading.Tasks;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Data.Services.ADODB;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// The data provider over the typist's server requests (Client2): the check before typing is
    /// the server's CheckJobBeforeTyping code, with the job's current record.
    /// </summary>
    public class DataProviderClient : IDataProviderClient
    {
        private readonly clsWsiServerRequests serverRequests;

        public DataProviderClient(clsWsiServerRequests serverRequests)
        {
            this.serverRequests = serverRequests;
        }

        public Task<IDataProviderResult<SafeRecordset>> GetPreTypeCheckAsync(int jobNumber)
        {
            // Both server calls block, so they run on a pool thread rather than the caller's.
            return Task.Run(() =>
            {
                int code = serverRequests.CheckJobBeforeTyping(jobNumber);
                var job = new SafeRecordset(new ADODB.Recordset(serverRequests.GetJobRecordset(jobNumber)));
                // Task.Run infers its result type from the lambda, and Task is not covariant, so
                // the cast to the interface is needed.
                return (IDataProviderResult<SafeRecordset>)new DataProviderResult<SafeRecordset>(code, job);
            });
        }
    }

    public class DataProviderResult<T> : IDataProviderResult<T>
    {
        public DataProviderResult(int errorCode, T value)
        {
            ErrorCode = errorCode;
            Value = value;
        }

        public int ErrorCode { get; private set; }

        public T Value { get; private set; }

        /// <summary>
        /// Dispose leaves Value untouched.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
