/*
 * A role identified by its Guid. Equality and hashing use ID alone, so two instances with
 * different names but the same ID are equal, and ToString shows the Name.
 */
using System;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.DataContracts;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWRole : IExternalEntity
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            // A null or non-DWRole argument falls through to object.Equals, which compares
            // references and so returns false for null.
            if (obj is DWRole)
                return ID == (obj as DWRole).ID;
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
