/*
 * Serializable document field as a plain string name and string value.
 */
using System;

using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class DWDocField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
