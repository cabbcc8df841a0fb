/*
 * Exposes a basket directory as a document source. The constructor opens the basket with a minimum
 * document age, and GetDocuments wraps each basket document in a DW5BasketDocument and logs the
 * count and the time taken. Basket errors are turned into the DocumentSource exception types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Basket;
using RalviVik.Common.Logging;
using RalviVik.Diagnostics;

namespace RalviVik.UploadService
{
    public class DW5BasketDocumentSource : IDocumentSource
    {
        #region Static Fields
        #region Private

        private static readonly InstanceLogger Log = new InstanceLogger("DW5BasketDocumentSource", true);

        #endregion
        #endregion


        #region Public

        #region Constructors/Destructors

        public DW5BasketDocumentSource(string basketDirectory, TimeSpan minimumDocumentAge)
        {
            // Errors from opening the basket leave the constructor untranslated.
            Basket = DW5Basket.Open(basketDirectory, minimumDocumentAge);
        }

        #endregion

        #region Methods

        public IEnumerable<IDocument> GetDocuments()
        {
            try
            {
                var c = Clock.Start();

                // Select is deferred, so each enumeration of the result builds new
                // DW5BasketDocument objects with their own QueueBasket state.
                var documents = Basket.GetDocuments().Select(bd => new DW5BasketDocument(bd) as IDocument);

                // Count() enumerates inside the try, so basket errors raised here are translated
                // below.
                Log.Debug("{0} documents found in {1} seconds.", documents.Count(), c.Stop().TotalSeconds);

                return documents;
            }
            catch (DW5Basket.NotADW5BasketException nadwbex)
            {
                throw new DocumentSource.DocumentSourceDirectoryHasInvalidTypeException(nadwbex);
            }
            catch (DW5Basket.BasketDirectoryNotFoundException bdnfex)
            {
                throw new DocumentSource.DirectoryNotFoundException(bdnfex);
            }
            catch (Exception ex)
            {
                // The specific basket exceptions are caught first, and anything else becomes
                // GetDocumentsException.
                throw new DocumentSource.GetDocumentsException(ex);
            }
        }

        #endregion

        #region Properties

        private DW5Basket Basket { get; set; }

        #endregion
        #endregion


        #region Private
        #endregion


    }
}
