/*
 * A user identified by its Guid, with name, e-mail and out-of-office details. Equality and hashing
 * use ID alone, and ToString returns Name. The out-of-office properties are marked XmlIgnore, so
 * XmlSerializer neither writes nor reads them, and they hold their defaults after a round trip.
 */
using System;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.DataContracts;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

using System.Xml.Serialization;
using System.ComponentModel;

namespace RalviVik.BPW.Infrastructure
{
    public class DWUser : IExternalEntity
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string EMail { get; set; }
        
        #region out of office properties
        
        [XmlIgnore]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool IsOutOfOffice { get; set; }
		
        [XmlIgnore]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDateTime { get; set; }
        
        /// <summary>
        /// Nullable, unlike StartDateTime, so an instance can hold no end time at all.
        /// </summary>
        [XmlIgnore]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? EndDateTime { get; set; }

        
        [XmlIgnore]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive { get; set; }
        
        #endregion

        /// <summary>
        /// A null or non-DWUser argument falls through to object.Equals, which is a reference
        /// comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DWUser)
                return ID == (obj as DWUser).ID;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
