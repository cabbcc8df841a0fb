using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Soap;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Chat {
    /// <summary>
    /// Single is required because the host is built from this existing instance
    /// (ServiceHost(this)); WCF rejects an instance-based host under any other instance mode.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Chat : IChatContract {

        #region Private Fields & Constants

        private const string DefaultHost = "localhost";

        /// <summary>
        /// The local end point.
        /// Format is: <protocol>://<host>/<address path><modifier>
        /// </summary>
        private const string ServiceEndPointFormat = "net.tcp://{0}/DrabeTiaChat";
      
        private FormChat formChat;
        private ServerStatus status = ServerStatus.Unavailable;
        private ServiceHost host;
        private bool isDisposed;
      #endregion

        #region Events

        /// <summary>
        /// Event raised when a message has been received from another chat client.
        /// Handler signature: void (object source, MessageReceivedEventArgs),
        /// where the event args indicates the user who sent the message and what the message
        /// is.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived;

        protected virtual void OnMessageReceived(MessageReceivedEventArgs e) {
            if (MessageReceived != null) MessageReceived(this, e);
        }
        #endregion

        #region Instance

        /// <summary>
        /// Setting Status opens or closes the listening host, not just the stored value; Initialize
        /// and Dispose rely on this.
        /// </summary>
        public ServerStatus Status {
            get => status;
            set => SetServerStatus(value);
        }

        /// <summary>
        /// After disposal the getter returns an empty string and the setter is ignored.
        /// </summary>
        public string SkinName {
            get {
                if (!isDisposed) {
                    return formChat.SkinName;
                }

                return string.Empty;
            }
            set {
                if (!isDisposed) {
                    formChat.SkinName = value;
                }
            }
        }

        /// <summary>
        /// After disposal the getter returns null and the setter is ignored.
        /// </summary>
        public SortedList<string, string> Users {
            get {
                if (!isDisposed) {
                    return formChat.Users;
                }

                return null;
            }
            set {
                if (!isDisposed) {
                    formChat.Users = value;
                }
            }
        }

        /// <summary>
        /// Initialize the chat
        /// </summary>
        public void Initialize(ServerStatus serverStatus, SortedList<string, string> usersList, string userName, string skinName) {
            try {
                if (isDisposed) {
                    return;
                }

                formChat = new FormChat();
                formChat.Initialize(usersList, skinName, userName, this);

                // Set through the property so that an Available status starts listening once the
                // form exists.
                Status = serverStatus;
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.Initialize", eT);
            }
        }

        /// <summary>
        /// Sets the chat server's availability status.
        /// If set to available, the service begins accepting messages from other 
        /// chat clients on the LAN. If set to unavailable, the server stops listening
        /// for messages.
        /// </summary>
        private void SetServerStatus(ServerStatus value) {
            try {
                if (isDisposed) {
                    return;
                }

                if (value == ServerStatus.Available) {
                    if (host == null) {
                        // Built once and reused while open; the endpoint always listens on
                        // "localhost" under the fixed path.
                        host = new ServiceHost(this);

                        // Security mode must match the one used by SendMessage, or peers cannot
                        // connect.
                        var binding = new NetTcpBinding(SecurityMode.None);

                        host.AddServiceEndpoint(typeof(IChatContract), binding, String.Format(ServiceEndPointFormat, DefaultHost));
                    }

                    // Guard so that setting Available twice does not call Open on a host that is
                    // already opening or open.
                    if (host.State != CommunicationState.Opened && host.State != CommunicationState.Opening) {
                        host.Open();
                    }

                    // Only reached after Open succeeds; if Open throws, the catch logs it and the
                    // previous status is kept.
                    status = ServerStatus.Available;
                } else {
                    if (host != null) {
                        // A closed host cannot be reopened, so it is dropped here and rebuilt on
                        // the next Available.
                        if (host.State == CommunicationState.Opened || host.State == CommunicationState.Opening) {
                            host.Close();
                            host = null;
                        }
                    }

                    status = ServerStatus.Unavailable;
                }
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.SetServerStatus", eT);
            }
        }

        public void Show() {
            try {
                if (isDisposed) {
                    return;
                }

                if (formChat != null) {
                    formChat.Show();
                }
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.Show", eT);
            }
        }

        /// <summary>
        /// Sends the specified message and user name to the specified host using 
        /// the ChatContract contract.
        /// </summary>        
        public bool SendMessage(String Message, String UserName, String sendToHost) {
            try {
                var binding = new NetTcpBinding(SecurityMode.None);
                var factory = new ChannelFactory<IChatContract>(binding, String.Format(ServiceEndPointFormat, sendToHost));
                var channel = factory.CreateChannel();

                // The local machine name is sent as the sending host, so the receiver can use it
                // as sendToHost to reply.
                channel.Message(Message, UserName, Environment.MachineName);

                // True only means the call returned without throwing; any failure is logged and
                // reported as false.
                return true;
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.SendMessage", eT);

                return false;
            }
        }

        protected void Dispose(bool disposing) {
            try {
                if (disposing) {
                    // Set status to unavailable
                    Status = ServerStatus.Unavailable;

                    // Set before Close so the form sees the flag while it is closing.
                    formChat.Shutdown = true;
                    formChat.Close();
                    formChat = null;
                    host = null;
                }

                // Set even when disposing is false; from here on every public member returns early
                // or yields a default.
                isDisposed = true;
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.Dispose", eT);
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Static

        /// <summary>
        /// Chat server status codes.
        /// </summary>
        public enum ServerStatus {
            /// <summary>
            /// Active. Chat will receive messages.
            /// </summary>
            Available = 0,

            /// <summary>
            /// Inactive. Chat won't receive messages.
            /// </summary>
            Unavailable = 1
        };

        #endregion

        #region IChatContract Implementation

        /// <summary>
        /// Chat server implementation of the ChatContract; receives a message sent to this
        /// user by another chat client.
        /// </summary>
        public void Message(string message, string username, string sendingHost) {
            try {
                if (isDisposed) {
                    return;
                }

                // Incoming messages are dropped silently once disposed, and handler exceptions are
                // logged rather than returned to the sender.
                OnMessageReceived(new MessageReceivedEventArgs(message, username, sendingHost));
            } catch (Exception eT) {
                Logger.Error("Exception in DrabeTia.Client.Chat.Message", eT);
            }
        }
        #endregion
    }

    #region Public classes
    /// <summary>
    /// Provides data for the message received event of a chat interfac.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs {
        #region Read-only Fields

        public MessageReceivedEventArgs(String Message, String UserName, String SendingHost) {
            message     = Message;
            userName    = UserName;
            sendingHost = SendingHost;
        }
        private readonly String message;

        private readonly String sendingHost;

        private readonly String userName;
        #endregion

        #region Properties
        public String Message => message;

        public String UserName => userName;

        public String SendingHost => sendingHost;
        #endregion
    }
    #endregion
}
