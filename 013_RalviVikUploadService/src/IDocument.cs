/*
 * Document contract: metadata plus queue steps; Enqueue yields what gets stored.
 */
namespace RalviVik.UploadService
{
    using Gapi.Document;

    public interface IDocument
    {
        DocumentMetadata Metadata { get; }

        IUnfiledDocument Enqueue();
        void Dequeue();
        void DeleteQueue();
    }
}
