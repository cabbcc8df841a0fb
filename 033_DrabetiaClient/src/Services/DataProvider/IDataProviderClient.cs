using System;
using System.Threading.Tasks;
using Drabetia.Dictation.Data.Services.ADODB;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// The server requests the client makes without waiting on its window: the checks before a
    /// job is typed, answered with the server's code and the job's record as the server has it now.
    /// </summary>
    public interface IDataProviderClient
    {
        Task<IDataProviderResult<SafeRecordset>> GetPreTypeCheckAsync(int jobNumber);
    }

    /// <summary>A server answer: its code (the server's return code) and the data it came with.</summary>
    public interface IDataProviderResult<T> : IDisposable
    {
        int ErrorCode { get; }

        T Value { get; }
    }
}
