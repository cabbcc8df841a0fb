/*
 * Validates a source directory path: no path at all is an error, while a path that names no
 * existing directory is only a possible problem.
 */
using System.Collections.Generic;
using System.IO;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
    public class DirectoryDocumentSourceValidator : IDocumentSourceValidator
    {
        private string Path { get; set; }
        public DirectoryDocumentSourceValidator(string path)
        {
            Path = path;
        }

        public IEnumerable<string> CheckForErrors()
        {
            var errorList = new List<string>();

            if (string.IsNullOrEmpty(Path))
                errorList.Add(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotSpecified);

            return errorList;
        }

        public IEnumerable<string> CheckForPossibleProblems()
        {
            var problemList = new List<string>();

            // Directory.Exists also returns false for an invalid or inaccessible path, so those
            // cases get the same not-found warning; an empty path is skipped because
            // CheckForErrors already reports it.
            if (!string.IsNullOrEmpty(Path) && !Directory.Exists(Path))
                problemList.Add(string.Format(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotFound, Path));

            return problemList;
        }
    }
}
