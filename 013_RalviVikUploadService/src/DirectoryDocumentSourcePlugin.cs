/*
 * Plugin entry for plain directory sources: a fixed display name and type key, and factories that
 * build a source from the directory and minimum document age, or a validator for a path.
 */
using System;

namespace RalviVik.UploadService
{
    public class DirectoryDocumentSourcePlugin : IDocumentSourcePlugin
    {
        public string Name
        {
            get { return "Directory"; }
        }

        public string TypeName
        {
            get { return "DirectorySource"; }
        }

        public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
        {
            return new DirectoryDocumentSource(sourceDirectory, minimumDocumentAge);
        }

        public IDocumentSourceValidator CreateDocumentSourceValidator(string path)
        {
            return new DirectoryDocumentSourceValidator(path);
        }
    }
}
