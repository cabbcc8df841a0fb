/*
 * A plain mutable record for one file: its name, full name, folder path and a timestamp. For the
 * FTP case it also holds server, port, user name, password and an anonymous flag, plus a retry
 * counter. The class enforces no consistency between these fields; for example, IsAnonymous and
 * the credentials are stored independently and nothing checks them against each other.
 */
using System;


namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    public class MetaDataObject
    {
        #region Member data
        private string m_fileName;
        private string m_fullFileName;
        private string m_path;
        /// <summary>
        /// Holds whatever DateTime the caller passes as heardDateTime.
        /// </summary>
        private DateTime m_heardAt;

        private bool m_isFtp;
        private string m_server;
        private int m_port;
        private string m_userName;
        private string m_passWord;
        private bool m_isAnonymous;
        private int m_triesCount;
        #endregion

        public MetaDataObject()
        {
        }

        /// <summary>
        /// The parameter order is password before userName and port before server, the reverse of
        /// the field declarations. Named arguments help avoid swapping them.
        /// </summary>
        public MetaDataObject(string fileName, string fullFileName, string path, DateTime heardDateTime, 
            bool isFTP, bool isAnonymous, string password, string userName, int port, string server)
        {
            m_fileName = fileName;
            m_fullFileName = fullFileName;
            m_heardAt = heardDateTime;
            m_path = path;
            m_isFtp = isFTP;
            m_isAnonymous = isAnonymous;
            m_passWord = password;
            m_userName = userName;
            m_port = port;
            m_server = server;
            m_triesCount = 0;
        }

        /// <summary>
        /// Leaves the FTP fields at their defaults: IsFtp and IsAnonymous false, Server, Username
        /// and Password null, and Port 0.
        /// </summary>
        public MetaDataObject(string fileName, string fullFileName, string path, DateTime heardDateTime)
        {
            m_fileName = fileName;
            m_fullFileName = fullFileName;
            m_heardAt = heardDateTime;
            m_path = path;
            m_triesCount = 0;
        }

        public string FileName
        {
            set
            {
                m_fileName = value;
            }
            get
            {
                return m_fileName;
            }
        }

        public string FullFileName
        {
            set
            {
                m_fullFileName = value;
            }
            get
            {
                return m_fullFileName;
            }
        }

        public string Path
        {
            set
            {
                m_path = value;
            }
            get
            {
                return m_path;
            }
        }

        public DateTime HeardAt
        {
            set
            {
                m_heardAt = value;
            }
            get
            {
                return m_heardAt;
            }
        }

        #region gapi scan document info

        public bool IsFtp
        {
            set
            {
                m_isFtp = value;
            }
            get
            {
                return m_isFtp;
            }
        }

        public string Server
        {
            set
            {
                m_server = value;
            }
            get
            {
                return m_server;
            }
        }

        public int Port
        {
            set
            {
                m_port = value;
            }
            get
            {
                return m_port;
            }
        }

        public string Username
        {
            set
            {
                m_userName = value;
            }
            get
            {
                return m_userName;
            }
        }

        public string Password
        {
            set
            {
                m_passWord = value;
            }
            get
            {
                return m_passWord;
            }
        }

        public bool IsAnonymous
        {
            set
            {
                m_isAnonymous = value;
            }
            get
            {
                return m_isAnonymous;
            }
        }

        /// <summary>
        /// Starts at 0 in every constructor. Nothing in this class increments it, so any retry
        /// limit depends on callers updating it.
        /// </summary>
        public int TriesCount
        {
            get
            {
                return m_triesCount;
            }
            set
            {
                m_triesCount = value;
            }
        }
        #endregion
    }
}
