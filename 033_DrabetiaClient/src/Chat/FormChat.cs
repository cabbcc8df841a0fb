using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DrabeTia.Client.Chat
{
    /// <summary>
    /// The chat window: the users that can be written to (name and the host their chat listens
    /// on), the conversation and the message being written. Send hands the message to the
    /// chat for the host of the selected user; messages the chat receives are added to the
    /// conversation. Closing the window only hides it, until Shutdown is set.
    /// </summary>
    public partial class FormChat : XtraForm
    {
        private SortedList<string, string> users = new SortedList<string, string>();
        private string userName;
        private Chat chat;

        public FormChat()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set when the chat is disposed, so that closing the window really closes it.
        /// </summary>
        public bool Shutdown { get; set; }

        public string SkinName
        {
            get { return this.LookAndFeel.SkinName; }
            set { this.LookAndFeel.SkinName = value; }
        }

        /// <summary>
        /// The users by name, each with the host its chat listens on.
        /// </summary>
        public SortedList<string, string> Users
        {
            get
            {
                return this.users;
            }
            set
            {
                this.users = value ?? new SortedList<string, string>();
                this.listBoxControlUsers.Items.Clear();
                foreach (string name in this.users.Keys)
                {
                    this.listBoxControlUsers.Items.Add(name);
                }
            }
        }

        public void Initialize(SortedList<string, string> usersList, string skinName, string userName, Chat chat)
        {
            this.Users = usersList;
            this.SkinName = skinName;
            this.userName = userName;
            this.chat = chat;
            this.chat.MessageReceived += this.chat_MessageReceived;
        }

        private void chat_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // The chat service receives on its own thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MessageReceivedEventHandler(this.chat_MessageReceived), sender, e);
                return;
            }

            // The sender's chat listens on the machine the message came from.
            this.users[e.UserName] = e.SendingHost;
            this.AddToConversation(e.UserName, e.Message);
        }

        private void simpleButtonSend_Click(object sender, EventArgs e)
        {
            string to = this.listBoxControlUsers.SelectedItem as string;
            string message = this.memoEditMessage.Text;
            if (to == null || message.Trim().Length == 0 || this.chat == null)
            {
                return;
            }

            // A message that could not be sent stays in the box.
            if (this.chat.SendMessage(message, this.userName, this.users[to]))
            {
                this.AddToConversation(this.userName, message);
                this.memoEditMessage.Text = string.Empty;
            }
        }

        private void AddToConversation(string from, string message)
        {
            this.memoEditConversation.AppendText(from + ": " + message + Environment.NewLine);
        }

        private void FormChat_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.Shutdown)
            {
                e.Cancel = true;
                this.Hide();
                return;
            }

            if (this.chat != null)
            {
                this.chat.MessageReceived -= this.chat_MessageReceived;
            }
        }
    }
}
