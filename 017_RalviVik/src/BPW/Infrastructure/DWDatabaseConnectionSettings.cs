/*
 * Serializable connection-settings record holding a Guid, an int ID, a name and an explanation.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class DWDatabaseConnectionSettings
    {
        public Guid Guid {get;set;}
        public int ID {get;set;}
        public string Name{get;set;}
        public string Explanation{get;set;}
    }
}
