using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Class for store organization data
    /// </summary>
    [Serializable]
    public class DWOrganization
    {
        /// <summary>
        /// Carries both an int Id and a Guid.
        /// </summary>
        public int Id { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
    }
}
