// Stand-in for the RalviVik.Gapi.Common namespaces of the document server's client library (not to be had).
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalviVik.Gapi.Common
{
    /// <summary>A read-only list handed out by the client.</summary>
    public interface IGapiList<T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int index] { get; }
    }

    /// <summary>Products whose licence the server is asked about.</summary>
    public enum ProductTypes
    {
        C2SB
    }

    internal class GapiList<T> : IGapiList<T>
    {
        private readonly List<T> items;

        public GapiList(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace RalviVik.Gapi.Common.Exceptions
{
    /// <summary>Any failure the client or the server reports.</summary>
    [Serializable]
    public class GapiException : Exception
    {
        public GapiException(string message)
            : base(message)
        {
        }

        public GapiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
