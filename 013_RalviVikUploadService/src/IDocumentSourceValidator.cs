/*
 * Returns error messages and warning messages as two separate string sequences.
 */
using System.Collections.Generic;

namespace RalviVik.UploadService
{
    public interface IDocumentSourceValidator
    {
        IEnumerable< string >
            CheckForErrors( );

        IEnumerable< string >
            CheckForPossibleProblems( );
    }
}
