/*
 * Bundles a byte buffer, a socket, a hashtable, a SyncEvents instance and a file stream into one
 * mutable object, so that a single reference can carry them all together. Each property is a plain
 * get/set over its backing field, with no checks, and any of them may be null. The class holds
 * these objects and performs no work with them.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.IO;

using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Util
{
	/// <summary>
	/// With no access modifier, the class is internal, so only code in this assembly can use it.
	/// </summary>
	class AsyncStateObject : IDisposable
	{
        public AsyncStateObject()
        {}
        /// <summary>
        /// Clears all references held by this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose only drops the references and does not close the socket or the file stream,
            // so whoever created them must close them. Every property reads null afterwards.
            m_data = null;
            m_socket = null;
            m_pool = null;
            m_events = null;
            m_stream = null;
        }

        private byte[] m_data;
        public byte[] Data
		{
			get
			{
                return this.m_data;
			}
			set
			{
                this.m_data = value;
            }
		}

        private Socket m_socket;
        public Socket Socket
        {
            get
            {
                return this.m_socket;
            }
            set
            {
                this.m_socket = value;
            }
        }

        private Hashtable m_pool;
        public Hashtable Pool
        {
            get
            {
                return this.m_pool;
            }
            set
            {
                this.m_pool = value;
            }
        }

        private SyncEvents m_events;
        public SyncEvents Events
        {
            get
            {
                return this.m_events;
            }
            set
            {
                this.m_events = value;
            }
        }

        private FileStream m_stream;
        public FileStream Stream
        {
            get
            {
                return this.m_stream;
            }
            set
            {
                this.m_stream = value;
            }
        }
	}
}
