/*
 * Serializable filter pairing a file cabinet name with a list of document fields; the list stays
 * null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [System.Serializable()]
    public class DWDocFilter
    {
        public string FileCabinetName { get; set; }
        public List<DWDocField> DWDocFields { get; set; }
 }

}
