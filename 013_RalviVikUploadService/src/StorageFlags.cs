/*
 * Carries the single image processing flag passed with each storage request.
 */
namespace RalviVik.UploadService
{
    public class StorageFlags : IStorageFlags
    {
        public bool ImageProcessing { get; set; }

        public StorageFlags(bool enhanceDocumentFlag)
        {
            ImageProcessing = enhanceDocumentFlag;
        }
    }
}
