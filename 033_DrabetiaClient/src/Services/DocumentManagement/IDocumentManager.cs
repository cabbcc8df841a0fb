using System;

namespace DrabeTia.Client.Services.DocumentManagement
{
    /// <summary>
    /// A document add-in: opens the job's document (or a new one from a template) in a word
    /// processor, tells when the document is opened, saved and closed, and saves and closes it at
    /// the end of the job. Add-ins export this contract with a Name (IAddInMetaData); the typist
    /// chooses one by that name.
    /// </summary>
    public interface IDocumentManager : IDisposable
    {
        string Name { get; }

        /// <summary>The add-in can work on this machine.</summary>
        bool IsConfigured { get; }

        /// <summary>Which of the notices the add-in raises.</summary>
        FeatureSupport FeatureSupport { get; }

        /// <summary>The add-in opens a document of this file's kind.</summary>
        bool SupportsURI(string fileURI);

        State State { get; }
        string DocumentURI { get; }
        bool Saved { get; }
        int DocumentCharacterCount { get; }
        int TemplateCharacterCount { get; }

        /// <summary>Opens the job's existing document.</summary>
        void Open(string fileURI, IJobInfo jobInfo);

        /// <summary>Opens a new document for the job from the template (none: an empty one).</summary>
        void Open(IJobInfo jobInfo, string template);

        /// <summary>Saves and/or closes the open document (fileURI: where to save, empty for its own file).</summary>
        void Close(CloseAction action, string fileURI);

        event EventHandler<DocumentEventArgs> DocumentOpened;
        event EventHandler<DocumentEventArgs> DocumentSaved;
        event EventHandler<DocumentEventArgs> DocumentClosed;
    }

    public enum State
    {
        Closed,
        Open
    }

    public enum CloseAction
    {
        /// <summary>Saves the document and leaves it open.</summary>
        Save,
        /// <summary>Saves the document and closes it.</summary>
        SaveAndClose,
        /// <summary>Closes the document without saving it.</summary>
        Close
    }

    /// <summary>The notices an add-in raises.</summary>
    public class FeatureSupport
    {
        public bool onDocumentOpened;
        public bool onDocumentSaved;
        public bool onDocumentClosed;
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(string documentURI)
        {
            DocumentURI = documentURI;
        }

        public string DocumentURI { get; private set; }
    }
}
