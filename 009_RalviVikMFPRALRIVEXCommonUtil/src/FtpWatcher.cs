/*
 * Polls an FTP server over a raw TCP control socket and turns newly seen ".xml" names into
 * MetaDataObject entries in a shared Hashtable pool. Each startWatching call logs in, lists the
 * login directory through a passive-mode data socket, compares that listing with the one cached by
 * the previous call, adds unseen files to the pool and sends QUIT. Replies come through readReply,
 * which leaves the queued three-digit codes in m_retValue and the reply lines in m_reply; each
 * command then checks m_retValue[0]. Listing, download and upload use Begin/End socket calls whose
 * callbacks set one of a pair of AutoResetEvents, so the calling thread still blocks until the
 * transfer ends or fails. The control socket, m_message and m_buffer are shared by every
 * operation, so overlapping calls on one instance would use the same state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Util
{
	public class FtpWatcher : IDisposable
	{
		#region Constructor & Destructor

        /// <summary>
	    /// Initializes a new instance of the <see cref="FtpWatcher"/> class.
	    /// </summary>
	    public FtpWatcher(string uri, string username, string password, int port)
	    {
            // initializeComponent must run first: it sets m_port to DEFAULT_PORT (21), which the
            // port check below overrides, and it creates the buffers, reply lists and events that
            // every other method uses.
            initializeComponent();

            uri = uri.Replace('\\', '/');

            m_uri = new Uri(uri);
		    m_credentials = new NetworkCredential(username, password);

		    // A port of 0 keeps the default 21.
		    if (port != 0) m_port = port;

            m_isAnonymous = false;
	    }

        /// <summary>
        /// Initializes a new instance of the <see cref="FtpWatcher"/> class.
        /// </summary>
        public FtpWatcher(string uri, int port)
        {
            // Same setup order as the credential constructor; only the login identity differs.
            initializeComponent();

            uri = uri.Replace('\\', '/');

            m_uri = new Uri(uri);
            // USER is sent as "anonymous", and this fixed string is sent as the password only if
            // the server answers USER with 331.
            m_credentials = new NetworkCredential("anonymous", "anonymous@ftp.net");
            
            if (port != 0) m_port = port;

            m_isAnonymous = true;
        }

		
        /// <summary>
        /// Finalizes an instance of the <see cref="FtpWatcher"/> class.
        /// </summary>
		~FtpWatcher()
		{
			// Call dispose with false.  Since we're in the
			// destructor call, the managed resources will be
			// disposed of anyway.
		    dispose(false);

            GC.SuppressFinalize(this);
		}
		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>The URI.</value>
		public Uri Uri
		{
			get { return m_uri; }
			set { m_uri = value; }
		}

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
		public NetworkCredential Credentials
		{
			get { return m_credentials; }
			set { m_credentials = value; }
		}

        /// <summary>
        /// Gets or sets the response code.
        /// </summary>
        /// <value>The response code.</value>
		public FTPResponseCode ResponseCode
		{
			get { return m_responseCode; }
			set { m_responseCode = value; }
		}

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
		public string Message
		{
			// Returns the current contents of the shared builder: the raw text of the last control
			// reply read, or the listing text while getFileList is receiving it.
			get { return m_message.ToString(); }
		}

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
	    {
	        get
	        {
	            if(m_clientSocket == null) return false;
	            
                // Socket.Connected reflects the state as of the socket's last send or receive, so
                // it can still be true after the server has dropped the link.
                return m_clientSocket.Connected;
	        }
	    }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is logged.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is logged; otherwise, <c>false</c>.
        /// </value>
        public bool IsLogged
	    {
	        // Set true only at the end of a successful login and false by cleanup; the public
	        // operations call login first when it is false.
	        get {  return m_isLogged; }
	        set {  m_isLogged = value; }
	    }
        
        /// <summary>
        /// Gets/Sets the port
        /// </summary>
        /// <value>The port.</value>
		public int Port
        {
            get { return m_port;  }
            set { m_port = value; }
        }

        /// <summary>
        /// Gets/Sets if this ftp wather is anonymous
        /// </summary>
        /// <value>The isAnonymous.</value>
        public bool IsAnonymous
        {
            get { return m_isAnonymous; }
            set { m_isAnonymous = value; }
        }

		#endregion

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Passes true, so only the URI and credential references are dropped; the control
            // socket is closed by closeSocket, not here.
            dispose(true);
        }

        #region Public Methods

        /// <summary>
        /// Starts the watching.
        /// </summary>
        /// <param name="pool">The pool.</param>
        /// <param name="events">The event.</param>
        public void startWatching(Hashtable pool, SyncEvents events)
        {
            // Each poll opens a new control connection; if login fails the poll ends here without
            // listing.
            try
            {
                login();
            }
            catch (Exception exception)
            {
                // Only the first login failure in a row is written to the event log; login clears
                // m_errorLogged after its next success, so a server that stays unreachable is
                // logged once instead of on every poll.
                if (!m_errorLogged)
                {
                    EventLogger.writeEntry(exception);
                    m_errorLogged = true;
                }
                return;
            }


            // The mask "." lists the current directory, which login has already changed to the URI
            // path.
            try
            {
                // Get a file list and return if nothing changed 
                string[] results = getFileList(".", pool, events);

                // Get the list of metaobjects
                var metaObjects = new List<MetaDataObject>();
                foreach (var file in results)
                {
                    string fullFileName = this.m_uri + "/" + file;
                    if (file.EndsWith(".xml"))
                    {
                        // Besides the two names, each entry receives the current time, the
                        // anonymous flag, the credentials, the port and the URI.
                        var metaObject = new MetaDataObject(file, 
                                                            fullFileName,
                                                            this.m_uri.ToString(),
                                                            DateTime.Now,
                                                            true,
                                                            this.m_isAnonymous,
                                                            this.m_credentials.Password,
                                                            this.m_credentials.UserName,
                                                            this.m_port,
                                                            this.m_uri.AbsoluteUri);
                        metaObjects.Add(metaObject);
                    }
                }



                // Returns all entries on the first poll, afterwards only entries whose full name
                // was absent from the previous listing.
                List<MetaDataObject> metaObjectsList = compareListings(metaObjects);

                // Add new meta objects in pool
                addFilesInPool(pool, metaObjectsList, ref events);

                closeSocket();
            }
            catch (Exception e)
            {
                // let the user know what happen
                EventLogger.writeEntry(e + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Login to the remote server
        /// </summary>
        public void login()
        {
            try
            {
                // IPv4 TCP control socket, connected to the first address DNS returns for the URI
                // host.
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint server = new IPEndPoint(Dns.GetHostEntry(m_uri.DnsSafeHost).AddressList[0], m_port);
                m_clientSocket.Connect(server);


                // The server speaks first; its greeting must be 220 before USER is sent. On any
                // other code the text after the code and space, e.g. "Too many users" from "421
                // Too many users", becomes the exception message.
                readReply();
                if (m_retValue[0] != 220)
                {
                    closeSocket();
                    throw new IOException(m_reply[0].Substring(4));
                }


                sendCommand(USER_COMMAND + m_credentials.UserName);
                // 331 means a password is required; 230 means the user is already logged in, in
                // which case PASS is skipped.
                if (!(m_retValue[0] == 331 || m_retValue[0] == 230))
                {
                    cleanup();
                    throw new IOException(m_reply[0].Substring(4));
                }
                if (m_retValue[0] != 230)
                {
                    sendCommand(PASS_COMMAND + m_credentials.Password);
                    // After PASS, both 230 and 202 count as logged in.
                    if (!(m_retValue[0] == 230 || m_retValue[0] == 202))
                    {
                        cleanup();
                        throw new IOException(m_reply[0].Substring(4));
                    }
                }
    
                // m_isLogged must be true before changeDir, because changeDir calls login again
                // whenever it is false.
                m_isLogged = true;
                m_errorLogged = false;

                changeDir(Uri.UnescapeDataString(m_uri.AbsolutePath).Remove(0, 1));
                
            }
            catch (Exception e)
            {
                // Every failure above, including the IOExceptions, is logged in full and rethrown
                // as a plain Exception whose message starts with the user name.
                EventLogger.writeEntry(e.ToString());
                throw new Exception(m_credentials.UserName + ":" + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Close the socket
        /// </summary>
        public void closeSocket()
        {
            // QUIT is sent without waiting for its reply; with no socket only cleanup runs, which
            // still clears m_isLogged.
            if (m_clientSocket != null)
            {
                sendCommand(QUIT_COMMAND, false);
            }
            cleanup();
        }

        /// <summary>
        /// Return a list of file on the server
        /// </summary>
        /// <param name="mask"></param>
        /// <param name="pool"></param>
        /// <returns></returns>
        public string[] getFileList(string mask, Hashtable pool, SyncEvents events)
        {
            // pool and events only travel on the state object; asyncReadCallBack does not read
            // them.
            if (!m_isLogged)
            {
                login();
            }

            // PASV comes before NLST so the data socket is already connected when the server
            // starts sending the listing.
            Socket socket = createDataSocket();
            sendCommand(NLST_COMMAND + mask);
            
            // 150 and 125 mean the listing transfer is starting; 226 is accepted as well.
            if (!(m_retValue[0] == 150 || m_retValue[0] == 125 || m_retValue[0] == 226))
            {
                throw new IOException(m_reply[0].Substring(4));
            }
            
            // The builder is emptied so the callback appends only listing text; the text must be
            // parsed before the next readReply, which clears m_message again.
            m_message.Remove( 0, m_message.Length);
            var asyncStateObject = new AsyncStateObject();
            asyncStateObject.Data = m_buffer;
            asyncStateObject.Socket = socket;
            asyncStateObject.Pool = pool;
            asyncStateObject.Events = events;
            // The callback re-arms BeginReceive into m_buffer until the server closes the data
            // connection.
            socket.BeginReceive(asyncStateObject.Data,
                                0,
                                asyncStateObject.Data.Length,
                                SocketFlags.None,
                                asyncReadCallBack,
                                asyncStateObject);


            // Blocks until the callback sets an event; index 0 is the success event and index 1
            // the error event, matching the array built in initializeComponent.
            int eventIndex = WaitHandle.WaitAny(m_getFileListEventArray);

            // an error occured
            if (eventIndex == 1)
                throw new SocketException();
            
            // Get end character
            string endChar = string.Empty;

            // Names are split on "\n" if present, otherwise on "\r"; when the text has neither,
            // the separator array is empty and String.Split then splits on white space.
            if(m_message.ToString().Contains(NEW_LINE_CODE.ToString()))
            {
                endChar = NEW_LINE_CODE.ToString();
            }
            else if(m_message.ToString().Contains(CARRIGE_RETURN_CODE))
            {
                endChar = CARRIGE_RETURN_CODE;
            }

            // Get the result
            char[] separator = endChar.ToCharArray();
            string[] results = m_message.ToString().Split(separator);
            var resultsList = new List<string>();

            foreach (string file in results)
            {
                string newFile = file;
                // remove eventual trailling return code
                bool lastChar = true;

                // Trailing "\r", "\t" and "\n" characters are stripped, so "a.xml\r" becomes
                // "a.xml".
                while (lastChar)
                {
                    if (newFile.EndsWith(CARRIGE_RETURN_CODE) || newFile.EndsWith(TAB_CODE) || newFile.EndsWith(NEW_LINE_CODE.ToString()))
                    {
                        newFile = newFile.Remove(file.Length - 1);
                    }
                    else
                    {
                        lastChar = false;
                    }
                }

                // Path.GetFileName drops any directory part the server puts in NLST output, e.g.
                // "in/a.xml" becomes "a.xml"; empty pieces, such as the one after a final newline,
                // are skipped.
                newFile = Path.GetFileName(newFile);
                if (newFile != string.Empty)
                {
                    resultsList.Add(newFile);
                }
            }

            results = resultsList.ToArray();
            // The data socket is closed before the completion reply is read from the control
            // connection.
            socket.Close();

            readReply();

            // 226 on the control connection confirms that the listing transfer completed.
            if (m_retValue[0] != 226)
            {
                throw new IOException(m_reply[0].Substring(4));
            }

            return results;
        }

        /// <summary>
        /// Return the file size
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public long getFileSize(string fileName)
        {
            if (!m_isLogged) login();
            
            // A reply such as "213 1024" yields 1024; any code other than 213 throws with the
            // server's text.
            sendCommand(SIZE_COMMAND + fileName);
            long size = 0;
            if (m_retValue[0] == 213) 
            {
                size = long.Parse(m_reply[0].Substring(4));
            } 
            else 
            {
                throw new IOException(m_reply[0].Substring(4));
            }
            return size;
        }

        /// <summary>
        /// Download a file from the ftp
        /// </summary>
        /// <param name="remFileName"></param>
        public void download(string remFileName)
        {
            // An empty local name makes the four-argument overload use the remote name as the
            // local path.
            download(remFileName, "", false);
        }

        /// <summary>
        /// Download a file with resume from the ftp
        /// </summary>
        /// <param name="remFileName"></param>
        /// <param name="resume"></param>
        public void download(string remFileName, bool resume)
        {
            download(remFileName, "", resume);
        }

        /// <summary>
        /// Download a file from the ftp
        /// </summary>
        /// <param name="remFileName"></param>
        /// <param name="locFileName"></param>
        public void download(string remFileName, string locFileName)
        {
            download(remFileName, locFileName, false);
        }

        /// <summary>
        /// Download file from the ftp
        /// </summary>
        /// <param name="remFileName"></param>
        /// <param name="locFileName"></param>
        /// <param name="resume"></param>
        public void download(string remFileName, string locFileName, bool resume)
        {
            FileStream output = null;
            try
            {

                if (!m_isLogged)
                {
                    login();
                }

                // Binary type (TYPE I) so the server sends the file bytes unchanged.
                setBinaryMode(true);

                if (locFileName.Equals(""))
                {
                    locFileName = remFileName;
                }
                // An empty file is created first so that FileMode.Open succeeds when resuming a
                // file that does not yet exist locally; its length 0 then means no restart.
                if (!File.Exists(locFileName))
                {
                    Stream st = File.Create(locFileName);
                    st.Close();
                }

                // Opened without truncation only when resuming; otherwise the file is truncated.
                output = new FileStream(locFileName, resume ? FileMode.Open : FileMode.Create);

                // The passive data socket is connected before REST and RETR are sent.
                Socket socket = createDataSocket();
                long offset = 0;

                if (resume)
                {
                    // The restart point is the local file length: a 4096-byte partial file sends
                    // "REST 4096" and writing continues at byte 4096.
                    offset = output.Length;
                    if (offset > 0)
                    {
                        sendCommand(REST_COMMAND + offset);
                        // 350 means the server accepted the restart point; any other reply resets
                        // the offset to 0 and no seek is done.
                        if (m_retValue[0] != 350)
                        {
                            //Failed to resume download
                            offset = 0;
                        }
                    }
                    if (offset > 0)
                    {
                        output.Seek(offset, SeekOrigin.Begin);
                    }
                }

                // RETR must answer 150 or 125 before data flows.
                sendCommand(RETR_COMMAND + remFileName);
                if (!(m_retValue[0] == 150 || m_retValue[0] == 125))
                {
                    throw new IOException(m_reply[0].Substring(4));
                }



                // The download receives into the shared m_buffer; the callback writes each chunk
                // to output.
                var asyncStateObject = new AsyncStateObject();
                asyncStateObject.Data = m_buffer;
                asyncStateObject.Socket = socket;
                asyncStateObject.Stream = output;
                
                socket.BeginReceive(asyncStateObject.Data,
                                     0,
                                     asyncStateObject.Data.Length,
                                     SocketFlags.None,
                                     asyncDownloadCallBack,
                                     asyncStateObject);


                // Same success/error event pair pattern as the listing; index 1 is failure.
                int eventIndex = WaitHandle.WaitAny(m_downloadEventArray);

                // an error occured
                if (eventIndex == 1)
                    throw new SocketException();  

                // The file is closed before the completion reply is read, so all received bytes
                // are written even if that reply is rejected.
                output.Close();

                if (socket.Connected)
                {
                    socket.Close();
                }

                readReply();

                // 226 or 250 confirms the transfer completed on the server side.
                if (!(m_retValue[0] == 226 || m_retValue[0] == 250))
                {
                    throw new IOException(m_reply[0].Substring(4));
                }
            }
            finally
            {
                // Closes the local file on every exit, including the exceptions thrown for bad
                // replies.
                if (output != null)
                {
                    output.Close();
                }
            }
        }

        /// <summary>
        /// Upload a file to the ftp
        /// </summary>
        /// <param name="fileName"></param>
        public void upload(string fileName)
        {
            upload(fileName, false);
        }

        /// <summary>
        /// Upload a file with resume from the ftp
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="resume"></param>
        public void upload(string fileName, bool resume)
        {
            if (!m_isLogged)
            {
                login();
            }

            // Binary type so the uploaded bytes are stored unchanged.
            setBinaryMode(true);

            // The data socket is connected before REST and STOR are sent.
            Socket socket = createDataSocket();

            long offset = 0;

            if (resume)
            {
                try
                {
                    setBinaryMode(true);
                    // The restart point is the remote size from SIZE; any failure there, such as
                    // the file not yet existing on the server, means a full upload from 0.
                    offset = getFileSize(fileName);
                }
                catch (Exception)
                {
                    offset = 0;
                }
            }

            if (offset > 0)
            {
                // REST must be answered with 350, otherwise the whole file is sent from byte 0.
                sendCommand(REST_COMMAND + offset);
                if (m_retValue[0] != 350)
                {
                    //Failed to resume upload 
                    offset = 0;
                }
            }

            // Only the file name part is sent, so the file is stored under its local name in the
            // current remote directory.
            sendCommand(STOR_COMMAND + Path.GetFileName(fileName));

            if (!(m_retValue[0] == 125 || m_retValue[0] == 150))
            {
                throw new IOException(m_reply[0].Substring(4));
            }

            // The local file is opened after STOR is accepted and positioned at the restart point,
            // so only the missing tail is sent.
            FileStream input = new FileStream(fileName, FileMode.Open);
            
            if (offset != 0)
            {
                input.Seek(offset, SeekOrigin.Begin);
            }

            var asyncStateObject = new AsyncStateObject();
            // Upload uses its own BLOCK_SIZE buffer instead of the shared m_buffer.
            asyncStateObject.Data = new byte[BLOCK_SIZE];

            // The first block is read here and sent; the callback reads and sends each later block
            // until a read returns 0 bytes. An empty file sends 0 bytes and then signals success.
            int readBytes = input.Read(asyncStateObject.Data, 0, asyncStateObject.Data.Length);
            asyncStateObject.Socket = socket;
            asyncStateObject.Stream = input;

            socket.BeginSend(asyncStateObject.Data,
                             0,
                             readBytes,
                             SocketFlags.None,
                             asyncUploadCallBack,
                             asyncStateObject);
            
            // Blocks until the callback sets the success or error event.
            int eventIndex = WaitHandle.WaitAny(m_uploadEventArray);

            // an error occured
            if (eventIndex == 1)
                throw new SocketException();

            input.Close();

            if (socket.Connected)
            {
                socket.Close();
            }

            readReply();

            // 226 or 250 confirms the server stored the whole file.
            if (!(m_retValue[0] == 226 || m_retValue[0] == 250))
            {
                throw new IOException(m_reply[0].Substring(4));
            }
        }

        /// <summary>
        /// Deletes a file in the remote ftp
        /// </summary>
        /// <param name="fileName"></param>
        public void deleteRemoteFile(string fileName)
        {
            if (!m_isLogged)
            {
                login();
            }

            // DELE must be answered with 250.
            sendCommand(DELE_COMMAND + fileName);
            if (m_retValue[0] != 250)
            {
                throw new IOException(m_reply[0].Substring(4));
            }
        }

        /// <summary>
        /// Change the current working directory
        /// </summary>
        /// <param name="dirName"></param>
        public void changeDir(string dirName)
        {
            // An empty name or "." returns before any login, so no connection is opened.
            if (dirName == string.Empty || dirName.Equals(".")) return;

            if (!m_isLogged) login();

            // CWD is relative to the current remote directory and must be answered with 250.
            sendCommand(CWD_COMMAND + dirName);
            if (m_retValue[0] != 250)
            {
                throw new IOException(m_reply[0].Substring(4));
            }
        }
        #endregion

	    #region Protected Methods

        /// <summary>
        /// Manual dispose of the current FTP Wather
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void dispose(bool disposing)
        {
            // The finalizer passes false, so that path releases nothing; after a true call, m_uri
            // and m_credentials are null.
            if (disposing)
            {
                m_uri = null;
                m_credentials = null;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Compare current listing file with a new one
        /// </summary>
        /// <param name="newListing">The new listing.</param>
        /// <returns>Return files that doesn't exist in old listing</returns>
        internal List<MetaDataObject> compareListings(List<MetaDataObject> newListing)
        {
            // On the first call the listing is cached and returned whole, so every file present at
            // the first poll is reported as new.
            if (m_currentList == null)
            {
                m_currentList = new List<MetaDataObject>();
                m_currentList = newListing;
                return newListing;
            }

            var newFiles = new List<MetaDataObject>();

            // The same list instance yields null, which addFilesInPool treats as nothing to add.
            if (m_currentList == newListing) return null;


            // First, see if there are new files, and insert them
            foreach (var metaObject in newListing)
            {
                // Matching is by FullFileName: old {a, b} and new {b, c} return {c}.
                if (m_currentList.Find(delegateMetaObject => delegateMetaObject.FullFileName == metaObject.FullFileName) == null)
                {
                    newFiles.Add(metaObject);
                }
            }

            // Replace the old storage
            m_currentList = newListing;
            // The cache is replaced by the new listing, so a file that disappears and later
            // reappears is reported again.
            return newFiles;
        }

        /// <summary>
        /// Add files path in pool
        /// </summary>
        /// <param name="pool">The pool.</param>
        /// <param name="list">The list.</param>
        /// <param name="events">The event.</param>
        internal void addFilesInPool(Hashtable pool, List<MetaDataObject> list, ref SyncEvents events)
        {
            // Locks the pool object itself, so other code locking the same object never sees a
            // batch half added.
            lock (pool)
            {
                // Null or empty lists return without signalling.
                if (list == null || list.Count == 0)
                {
                    return;
                }

                // Add each entry
                foreach (MetaDataObject metaObject in list)
                {
                    // The key is the full file name; a key already in the pool is left unchanged
                    // and not signalled.
                    if (!pool.Contains(metaObject.FullFileName))
                    {
                        pool.Add(metaObject.FullFileName, metaObject);
                        // NewItemEvent is set once for each entry added.
                        events.NewItemEvent.Set();
                    }
                }
            }
        }

        #endregion

        #region Async CallBacks

        /// <summary>
        /// Enables an asynchronous request for a file list
        /// </summary>
        /// <param name="asyncResult"></param>
        private void asyncReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                var asyncStateObject = (AsyncStateObject)asyncResult.AsyncState;
            
                Socket socket =  asyncStateObject.Socket;

                // 0 bytes means the server closed the data connection, which marks the end of a
                // passive-mode listing.
                int bytes = socket.EndReceive(asyncResult);

                if (bytes > 0)
                {
                    // Each chunk is decoded as ASCII and appended to the shared m_message, which
                    // getFileList parses after the success event.
                    m_message.Append(Encoding.ASCII.GetString(asyncStateObject.Data, 0, bytes));
                    socket.BeginReceive(asyncStateObject.Data, 0, asyncStateObject.Data.Length, SocketFlags.None, asyncReadCallBack, asyncStateObject);
                }
                else
                {
                    m_getFileListOKBlockingEvent.Set();
                }
            }
            catch
            {
                // Any exception, including one from EndReceive, sets the error event so the
                // waiting getFileList throws a SocketException.
                m_getFileListErrorBlockingEvent.Set();
            }
        }

        /// <summary>
        /// Async callback for downloading
        /// </summary>
        /// <param name="asyncResult"></param>
        private void asyncDownloadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                var asyncStateObject = (AsyncStateObject)asyncResult.AsyncState;

                Socket socket = asyncStateObject.Socket;

                int bytes = socket.EndReceive(asyncResult);

                if (bytes > 0)
                {
                    // Each chunk is written at the stream's current position, which is the restart
                    // point after a resumed seek.
                    asyncStateObject.Stream.Write(asyncStateObject.Data, 0, bytes);
                    socket.BeginReceive(asyncStateObject.Data, 0, asyncStateObject.Data.Length, SocketFlags.None, asyncDownloadCallBack, asyncStateObject);
                }
                else
                {
                    m_downloadOKBlockingEvent.Set();
                }
            }
            catch (Exception)
            {
                // A failed receive or write sets the error event, making download throw a
                // SocketException.
                m_downloadErrorBlockingEvent.Set();
            }
        }

        /// <summary>
        /// Async callback for uploading
        /// </summary>
        /// <param name="asyncResult"></param>
        private void asyncUploadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                var asyncStateObject = (AsyncStateObject)asyncResult.AsyncState;
                var socket = asyncStateObject.Socket;

                // EndSend completes the previous block before the next block is read from the
                // local file.
                socket.EndSend(asyncResult);

                int bytes = asyncStateObject.Stream.Read(asyncStateObject.Data, 0, asyncStateObject.Data.Length);

                if (bytes > 0)
                {
                    socket.BeginSend(asyncStateObject.Data, 0, bytes, SocketFlags.None, asyncUploadCallBack, asyncStateObject);
                }
                else
                {
                    // A read of 0 bytes means the local file is exhausted, so success is
                    // signalled.
                    m_uploadOKBlockingEvent.Set();
                }
            }
            catch (Exception)
            {
                m_uploadErrorBlockingEvent.Set();
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize the component
        /// </summary>
        private void initializeComponent()
        {
            // m_buffer of BLOCK_SIZE bytes is shared by control reads, listing receives and
            // download receives.
            m_buffer = new byte[BLOCK_SIZE];
            m_ASCII = Encoding.ASCII;
            m_errorLogged = false;
            
            // default
            m_port = DEFAULT_PORT;

            // The reply queue and reply line list start empty; readReply fills them on its first
            // read.
            m_message = new StringBuilder();
            m_retValue = new List<int>();
            m_reply = new List<string>();

            // Init event holders
            m_getFileListOKBlockingEvent = new AutoResetEvent(false);
            // All events start unset so WaitAny blocks until a callback sets one; being
            // auto-reset, each clears itself when it releases the wait, so the next transfer waits
            // again.
            m_getFileListErrorBlockingEvent = new AutoResetEvent(false);
            m_downloadOKBlockingEvent = new AutoResetEvent(false);
            m_downloadErrorBlockingEvent = new AutoResetEvent(false);
            m_uploadOKBlockingEvent = new AutoResetEvent(false);
            m_uploadErrorBlockingEvent = new AutoResetEvent(false);

            // Each array holds the success event at index 0 and the error event at index 1; the
            // callers test eventIndex == 1.
            m_getFileListEventArray = new WaitHandle[2];
            m_getFileListEventArray[0] = m_getFileListOKBlockingEvent;
            m_getFileListEventArray[1] = m_getFileListErrorBlockingEvent;

            m_downloadEventArray = new WaitHandle[2];
            m_downloadEventArray[0] = m_downloadOKBlockingEvent;
            m_downloadEventArray[1] = m_downloadErrorBlockingEvent;

            m_uploadEventArray = new WaitHandle[2];
            m_uploadEventArray[0] = m_uploadOKBlockingEvent;
            m_uploadEventArray[1] = m_uploadErrorBlockingEvent;
        }

        /// <summary>
        /// Set transfer mode.
        /// </summary>
        /// <param name="mode"></param>
        private void setBinaryMode(bool mode)
        {
            // true sends TYPE I (binary), false sends TYPE A (ASCII); the server must reply 200.
            if (mode)
            {
                sendCommand(TYPE_I_COMMAND);
            }
            else
            {
                sendCommand(TYPE_A_COMMAND);
            }
            if (m_retValue[0] != 200)
            {
                throw new IOException(m_reply[0].Substring(4));
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        private void cleanup()
        {
            // Closing the socket and clearing m_isLogged makes the next operation connect and log
            // in again.
            if (m_clientSocket != null)
            {
                m_clientSocket.Close();
                m_clientSocket = null;
            }
            m_isLogged = false;
        }

        /// <summary>
        /// Read Reply from server
        /// </summary>
        private void readReply()
        {
            // m_retValue works as a queue of codes from the last socket read: the head is dropped
            // as consumed, and the socket is read again only once the queue is empty. If one read
            // returned lines coded 150 and 226, the first call leaves 150 at the head and the next
            // leaves 226 without reading.
            if (m_retValue.Count > 0)
            {
                m_retValue.RemoveAt(0);
            }

            // Clears m_message, which is why getFileList parses the listing before calling this.
            m_message.Remove( 0,  m_message.Length);
            
            if (m_retValue.Count < 1)
            {
                m_reply = readLine();
                foreach (string val  in m_reply)
                {
                    // readLine keeps only lines starting with three digits, so parsing the first
                    // three characters gives the code.
                    m_retValue.Add(int.Parse(val.Substring(0, 3)));
                }
            }
        }

        /// <summary>
        /// read a line
        /// </summary>
        /// <returns></returns>
        private List<string> readLine()
        {
            var replyParts = new List<string>();
            try
            {
                m_message.Remove( 0, m_message.Length);
                
                do
                {
                    // Receiving continues while a receive fills all of m_buffer (512 bytes), since
                    // more may be pending; a shorter receive ends the reply.
                    m_bytes = m_clientSocket.Receive(m_buffer, m_buffer.Length, SocketFlags.None);
                    m_message.Append(m_ASCII.GetString(m_buffer, 0, m_bytes));
                }
                while (m_bytes >= m_buffer.Length);

                char[] separator = { NEW_LINE_CODE };
                // Lines are split on "\n"; any "\r" stays at the end of each line.
                replyParts.AddRange(m_message.ToString().Split(separator));
                        
                // The loop runs backwards so RemoveAt does not shift unvisited lines. Only lines
                // with three digits followed by a space are kept, so "230-Welcome" is removed
                // while "230 Logged in" is kept.
                for (int i = replyParts.Count - 1; i >= 0; i--)
                {
                    if (replyParts[i].Length < 4)
                    {
                        replyParts.RemoveAt(i);
                    }
                    else
                    {
                        int response;
                        if (!int.TryParse(replyParts[i].Substring(0, 3), out response) || !replyParts[i].Substring(3, 1).Equals(" "))
                        {
                            replyParts.RemoveAt(i);
                        }
                    }
                }
                
                // With no usable line, 0 bytes received means the server closed the control
                // connection; otherwise another read is made through recursion.
                if (replyParts.Count < 1)
                {
                    if (m_bytes == 0)
                    {
                        // This exception is caught by the handler below and turned into the
                        // synthetic reply.
                        throw new IOException("Control connection closed by server");
                    }
                    // there's a problem with the response, try again
                    return readLine();
                }

            }
            catch (Exception exception)
            {
                EventLogger.writeEntry(exception.StackTrace);
                // Every failure becomes a single "666" line; no reply check in this class accepts
                // 666, so the caller throws an IOException with "FTP Server failed to respond
                // properly".
                replyParts.Add("666 FTP Server failed to respond properly");
            }

            return replyParts;
        }

        /// <summary>
        /// send a command to the ftp server
        /// </summary>
        /// <param name="command"></param>
        private void sendCommand(string command)
        {
            // The one-argument form always waits for and parses the reply.
            sendCommand(command, true);
        }

        /// <summary>
        /// send a command to the ftp server, with reply or not
        /// </summary>
        /// <param name="command"></param>
        /// <param name="readReply"></param>
        private void sendCommand(string command, Boolean readReply)
        {
            // Commands are ASCII text ended by "\r\n", the line end FTP requires.
            Byte[] cmdBytes = Encoding.ASCII.GetBytes((command + CARRIGE_RETURN_CODE + NEW_LINE_CODE).ToCharArray());
            m_clientSocket.Send(cmdBytes, cmdBytes.Length, SocketFlags.None);
            // QUIT passes false so closing does not block waiting for the server's answer.
            if (readReply)
            {
                this.readReply();
            }
        }

        /// <summary>
        /// Creates a dynamic socket for data exchange
        /// </summary>
        private Socket createDataSocket()
        {
            // PASV must be answered with 227, whose text holds the data address in parentheses.
            sendCommand(PASV_COMMAND);
            if (m_retValue[0] != 227)
            {
                throw new IOException(m_reply[0].Substring(4));
            }

            // The text between the parentheses has the form "h1,h2,h3,h4,p1,p2".
            int index1 = m_reply[0].IndexOf('(');
            int index2 = m_reply[0].IndexOf(')');
            string ipData = m_reply[0].Substring(index1 + 1, index2 - index1 - 1);
            int[] parts = new int[6];

            int len = ipData.Length;
            int partCount = 0;
            string buf = "";

            // Digits collect in buf; each comma or the final character ends one number, and any
            // other character throws.
            for (int i = 0; i < len && partCount <= 6; i++)
            {
                char ch = char.Parse(ipData.Substring(i, 1));
                if (char.IsDigit(ch))
                    buf += ch;
                else if (ch != ',')
                    throw new IOException("Malformed reply: " + m_reply);

                if (ch == ',' || i + 1 == len)
                {
                    try
                    {
                        parts[partCount++] = int.Parse(buf);
                        buf = "";
                    }
                    catch (Exception)
                    {
                        throw new IOException("Malformed reply: " + m_reply);
                    }
                }
            }

            // The port is p1 * 256 + p2: "...,19,137" gives 19 * 256 + 137 = 5001; the four
            // address numbers are not used.
            int port = (parts[4] << 8) + (parts[5]);

            // The data connection goes to the host of the control connection;
            // only the port is taken from the passive mode reply.
            IPAddress serverAddress = ((IPEndPoint)m_clientSocket.RemoteEndPoint).Address;

            // The data socket is connected before returning, so it is ready when the transfer
            // command is sent.
            Socket socket =  new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint ep = new IPEndPoint(serverAddress, port);
            socket.Connect(ep);
            return socket;
        }
        #endregion
        #region Variables
        private Uri m_uri;
        private NetworkCredential m_credentials;
        private FTPResponseCode m_responseCode;
        private StringBuilder m_message;
        /// <summary>
        /// BLOCK_SIZE sets the size of both transfer buffers and the full-buffer test in readLine.
        /// </summary>
        private static int BLOCK_SIZE = 512;
        /// <summary>
        /// Applied in initializeComponent; the constructors replace it only for a nonzero port.
        /// </summary>
        private static int DEFAULT_PORT = 21;
        private int m_port;


        private Socket m_clientSocket;
        private bool m_isLogged;
        /// <summary>
        /// Codes from the last socket read, head first; m_retValue[0] is the reply each command
        /// checks.
        /// </summary>
        List<int> m_retValue;
        /// <summary>
        /// Reply lines from the last socket read; the text after the first four characters of
        /// m_reply[0] becomes the exception message.
        /// </summary>
        List<String> m_reply;
        /// <summary>
        /// Byte count of the last control Receive; readLine uses it to decide whether to read again
        /// and to detect a closed connection.
        /// </summary>
        int m_bytes;
        private bool m_errorLogged;
        private bool m_isAnonymous;

        // Ftp watcher
        private byte[] m_buffer;
        /// <summary>
        /// Decoder for control replies in readLine.
        /// </summary>
        private Encoding m_ASCII;

        // Cache for comparison
        private List<MetaDataObject> m_currentList = null;

        // to do a blocking call when using async BeginSendEnd and BeginReceive 
        private AutoResetEvent m_getFileListOKBlockingEvent;
        private AutoResetEvent m_getFileListErrorBlockingEvent;
        private AutoResetEvent m_downloadOKBlockingEvent;
        private AutoResetEvent m_downloadErrorBlockingEvent;
        private AutoResetEvent m_uploadOKBlockingEvent;
        private AutoResetEvent m_uploadErrorBlockingEvent;

        private WaitHandle[] m_getFileListEventArray;
        private WaitHandle[] m_downloadEventArray;
        private WaitHandle[] m_uploadEventArray;
        #endregion
        #region FTP Commands
        //FTP Commands
        private static String SIZE_COMMAND = "SIZE ";
        /// <summary>
        /// Commands that take an argument end in a space so the argument can be appended directly.
        /// </summary>
        private static String USER_COMMAND = "USER ";
        private static String PASS_COMMAND = "PASS ";
        private static String TYPE_A_COMMAND = "TYPE A";
        private static String TYPE_I_COMMAND = "TYPE I";
        private static String CWD_COMMAND = "CWD ";
        private static String DELE_COMMAND = "DELE ";
        private static String STOR_COMMAND = "STOR ";
        private static String REST_COMMAND = "REST ";
        private static String RETR_COMMAND = "RETR ";
        private static String NLST_COMMAND = "NLST ";
        private static String QUIT_COMMAND = "QUIT";
        private static String PASV_COMMAND = "PASV";

        /// <summary>
        /// sendCommand appends CARRIGE_RETURN_CODE and NEW_LINE_CODE to form "\r\n"; the listing
        /// parser also strips them and TAB_CODE from names.
        /// </summary>
        private static char NEW_LINE_CODE = '\n';
        private static string CARRIGE_RETURN_CODE = "\r";
        private static string TAB_CODE = "\t";
        #endregion
    }
}
