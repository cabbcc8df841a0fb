/*
 * Plugin entry for the basket document source: a fixed display name and type key, plus factories
 * that build a source or a validator for a given directory.
 */
using System;

namespace RalviVik.UploadService
{
    public class DW5BasketDocumentSourcePlugin : IDocumentSourcePlugin
    {
        public string Name
        {
            get { return "RalviVik 5 Basket"; }
        }

        public string TypeName
        {
            // Find in the plugin repository matches this key, while FindByName matches Name.
            get { return "DW5BasketSource"; }
        }

        public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
        {
            return new DW5BasketDocumentSource(sourceDirectory, minimumDocumentAge);
        }

        public IDocumentSourceValidator CreateDocumentSourceValidator(string sourceDirectory)
        {
            return new DW5BasketDocumentSourceValidator(sourceDirectory);
        }
    }
}
