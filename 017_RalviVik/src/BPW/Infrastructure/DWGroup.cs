using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Serializable group record; ID is Guid.Empty until assigned.
    /// </summary>
    [Serializable]
    public class DWGroup
    {
        /// <summary>
        /// Gets or sets group identity
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// Gets or sets group name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets flag which indicates whether the group is available for all organizations or not
        /// </summary>
        public bool IsPublic { get; set; }
    }
}
