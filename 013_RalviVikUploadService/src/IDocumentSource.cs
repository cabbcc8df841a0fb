/*
 * Supplies the documents a watcher enqueues and uploads each pass.
 */
using RalviVik.UploadService;

namespace RalviVik.UploadService
{
    using System.Collections.Generic;

    public interface IDocumentSource
    {
        IEnumerable<IDocument> GetDocuments();
    }
}
