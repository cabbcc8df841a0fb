using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Forms;
using CalvoTia.TE;

namespace DrabeTia.Client.Services.DocumentManagement
{
    /// <summary>
    /// The document add-in of this build: the word processors the client drove through add-ins
    /// are host programs that are not rebuilt, so this one opens the job's RTF document in a window
    /// of the rich-text editor (CalvoTia.TE.Tern), saves it as RTF and closes it. A new document
    /// starts from the template file (if any) and is saved as &lt;job number&gt;.rtf in the folder
    /// given (by default Documents/Drabetia).
    /// </summary>
    [Export(typeof(IDocumentManager))]
    [ExportMetadata("Name", AddInName)]
    public class RtfEditorDocumentManager : IDocumentManager
    {
        public const string AddInName = "RTF Editor";

        private readonly string newDocumentsFolder;
        private Form window;
        private Tern editor;
        private string savedText;
        /// <summary>
        /// Keeps the length of the last closed document so that DocumentCharacterCount still
        /// answers after the editor is gone.
        /// </summary>
        private int closedCharacterCount;

        public RtfEditorDocumentManager()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Drabetia"))
        {
        }

        public RtfEditorDocumentManager(string newDocumentsFolder)
        {
            this.newDocumentsFolder = newDocumentsFolder;
            FeatureSupport = new FeatureSupport { onDocumentOpened = true, onDocumentSaved = true, onDocumentClosed = true };
            State = State.Closed;
            DocumentURI = String.Empty;
        }

        public string Name
        {
            get { return AddInName; }
        }

        public bool IsConfigured
        {
            get { return true; }
        }

        public FeatureSupport FeatureSupport { get; private set; }

        public bool SupportsURI(string fileURI)
        {
            return String.Equals(Path.GetExtension(fileURI), ".rtf", StringComparison.OrdinalIgnoreCase);
        }

        public State State { get; private set; }

        public string DocumentURI { get; private set; }

        public bool Saved
        {
            // With no editor this is always true. Otherwise it compares the current RTF with the
            // text taken when the document was opened or last saved.
            get { return editor == null || editor.Data == savedText; }
        }

        public int DocumentCharacterCount
        {
            get { return editor == null ? closedCharacterCount : editor.Text.Length; }
        }

        public int TemplateCharacterCount { get; private set; }

        public event EventHandler<DocumentEventArgs> DocumentOpened;
        public event EventHandler<DocumentEventArgs> DocumentSaved;
        public event EventHandler<DocumentEventArgs> DocumentClosed;

        public void Open(string fileURI, IJobInfo jobInfo)
        {
            // CreateWindow first closes any window still open, so the previous document raises
            // DocumentClosed before this one is loaded.
            CreateWindow(jobInfo);
            if (!editor.ReadTerFile(fileURI))
            {
                // State is not Open yet, so closing here raises no DocumentClosed for a document
                // that never opened.
                CloseWindow();
                throw new IOException("The document " + fileURI + " could not be read.");
            }
            DocumentURI = fileURI;
            TemplateCharacterCount = 0;
            ShowWindow();
        }

        public void Open(IJobInfo jobInfo, string template)
        {
            CreateWindow(jobInfo);
            TemplateCharacterCount = 0;
            // A missing or unreadable template gives an empty document and a
            // TemplateCharacterCount of 0.
            if (!String.IsNullOrEmpty(template) && File.Exists(template) && editor.ReadTerFile(template))
            {
                TemplateCharacterCount = editor.Text.Length;
            }
            // For example, job number 1234 gives <folder>\1234.rtf. Nothing is written until the
            // document is saved.
            DocumentURI = Path.Combine(newDocumentsFolder, jobInfo.JobNumber + ".rtf");
            ShowWindow();
        }

        public void Close(CloseAction action, string fileURI)
        {
            // Calls are ignored after the typist has closed the window, because
            // WindowOnFormClosing has already set State to Closed.
            if (State != State.Open)
            {
                return;
            }
            // A non-empty fileURI replaces DocumentURI before saving, so the file is written there
            // and every later event carries the new path.
            if (!String.IsNullOrEmpty(fileURI))
            {
                DocumentURI = fileURI;
            }
            // Save throws on failure, so SaveAndClose then leaves the window open with the
            // document unsaved.
            if (action == CloseAction.Save || action == CloseAction.SaveAndClose)
            {
                Save();
            }
            if (action == CloseAction.SaveAndClose || action == CloseAction.Close)
            {
                CloseWindow();
            }
        }

        public void Dispose()
        {
            CloseWindow();
        }

        private void CreateWindow(IJobInfo jobInfo)
        {
            CloseWindow();
            editor = new Tern { Dock = DockStyle.Fill };
            editor.TerSetOutputFormat(Tern.SAVE_RTF);
            window = new Form
            {
                Text = "Job " + jobInfo.JobNumber + " - " + jobInfo.AuthorFirstName + " " + jobInfo.AuthorLastName,
                Width = 800,
                Height = 600
            };
            window.Controls.Add(editor);
            window.FormClosing += WindowOnFormClosing;
        }

        private void ShowWindow()
        {
            // Taken after loading, so Saved is true right after opening, template text included.
            savedText = editor.Data;
            // State is set before Show and the event, so handlers already see an open document.
            State = State.Open;
            window.Show();
            Raise(DocumentOpened);
        }

        private void Save()
        {
            string folder = Path.GetDirectoryName(DocumentURI);
            if (!String.IsNullOrEmpty(folder))
            {
                // The first save into the default folder may have to create it. If the folder
                // already exists, this does nothing.
                Directory.CreateDirectory(folder);
            }
            if (!editor.SaveTerFile(DocumentURI))
            {
                throw new IOException("The document " + DocumentURI + " could not be saved.");
            }
            savedText = editor.Data;
            Raise(DocumentSaved);
        }

        /// <summary>The typist closed the editor's window: the document is closed as it stands.</summary>
        private void WindowOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window does not save; any edits since the last save are lost.
            if (State == State.Open)
            {
                Raise(DocumentClosed);
                State = State.Closed;
            }
            ForgetWindow();
        }

        private void CloseWindow()
        {
            if (window != null)
            {
                if (State == State.Open)
                {
                    // Raised while State is still Open and the editor still exists, so handlers
                    // can read the live character count.
                    Raise(DocumentClosed);
                    State = State.Closed;
                }
                // Unhooked first so that closing the form does not run WindowOnFormClosing and
                // raise a second DocumentClosed.
                window.FormClosing -= WindowOnFormClosing;
                Form closing = window;
                // Must run before the form is disposed, because ForgetWindow reads the editor's
                // text length.
                ForgetWindow();
                closing.Close();
                closing.Dispose();
            }
        }

        private void ForgetWindow()
        {
            if (editor != null)
            {
                closedCharacterCount = editor.Text.Length;
                savedText = null;
            }
            editor = null;
            window = null;
        }

        private void Raise(EventHandler<DocumentEventArgs> handler)
        {
            if (handler != null)
            {
                // Each event carries DocumentURI as it stands when the event is raised.
                handler(this, new DocumentEventArgs(DocumentURI));
            }
        }
    }
}
