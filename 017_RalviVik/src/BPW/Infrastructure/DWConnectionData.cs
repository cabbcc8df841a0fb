/*
 * Serializable holder for one database connection's settings: name, driver, server and port,
 * database, a trusted-login flag alongside user name and password.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Class for storage data of database connection
    /// </summary>
    [Serializable]
    public class DWConnectionData
    {
        public string Name { get; set; }
        public string Driver { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public string Database { get; set; }
        public bool Trusted { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
