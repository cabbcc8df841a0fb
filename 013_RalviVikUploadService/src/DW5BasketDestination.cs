/*
 * Destination that inserts each added document straight into a local basket given at construction;
 * there is no connection, so closing does nothing.
 */
using RalviVik.Basket;
using RalviVik.Gapi.Document;

namespace RalviVik.UploadService
{
    public class DW5BasketDestination : IDocumentDestination
    {
        private DW5Basket Basket { get; set; }

        public DW5BasketDestination(DW5Basket basket)
        {
            Basket = basket;
        }

        public void CloseConnection()
        {
        }

        public void Add(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, IStorageFlags storageFlags)
        {
            // Only the document goes into the basket; the metadata and storage flags are ignored.
            Basket.Insert(unfiledDocument);
        }
    }
}
