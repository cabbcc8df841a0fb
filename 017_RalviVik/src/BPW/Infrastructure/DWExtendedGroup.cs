using RalviVik.BPW.Infrastructure.Extensions;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Adds the member users to DWGroup. The list is not created on demand, so it stays null until
    /// assigned.
    /// </summary>
    public class DWExtendedGroup:DWGroup
    {
        /// <summary>
        /// Gets or sets the list of RalviVik users included into the group
        /// </summary>
        private List<DWUser> ralviVikUsers;

        /// <summary>
        /// Gets or sets the list of RalviVik users included into the group
        /// </summary>
        public List<DWUser> RalviVikUsers 
        {
            get
            {
                return ralviVikUsers;
            }
            set
            {
                ralviVikUsers = value;
            }
        }
        
    }
}
