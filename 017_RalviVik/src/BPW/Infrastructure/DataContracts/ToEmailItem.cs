using System;

namespace RalviVik.BPW.Infrastructure.DataContracts
{
    /// <summary>
    /// One recipient of a workflow e-mail: a user, a role, a variable (by its name) or a plain
    /// address; Type tells which.
    /// </summary>
    [Serializable]
    public class ToEmailItem
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public Type Type { get; set; }

        public string Email { get; set; }

        /// <summary>Whether the designer's recipient list shows the item as chosen.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelected { get; set; }
    }
}
