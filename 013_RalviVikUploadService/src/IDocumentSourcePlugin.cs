/*
 * Named plugin contract that builds a document source from a directory and minimum document age,
 * and a validator for a path.
 */
using RalviVik.UploadService;
using System;

namespace RalviVik.UploadService
{
    public interface IDocumentSourcePlugin
    {
        string Name { get; }

        string TypeName { get; }

        IDocumentSource CreateDocumentSource(
            string      sourceDirectory,
            TimeSpan    minimumDocumentAge
        );

        IDocumentSourceValidator CreateDocumentSourceValidator(
            string  path
        );
    }
}
