/*
 * Checks a basket directory setting at two levels: a missing path is an error, while a path that
 * cannot be found or is not a valid basket is only a warning.
 */
using System.Collections.Generic;
using RalviVik.Basket;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
    public class DW5BasketDocumentSourceValidator : IDocumentSourceValidator
    {
        private string BasketDirectory { get; set; }

        public DW5BasketDocumentSourceValidator(string basketDirectory)
        {
            BasketDirectory = basketDirectory;
        }

        public IEnumerable<string> CheckForErrors()
        {
            var errorList = new List<string>();

            // Null and empty are treated alike.
            if (string.IsNullOrEmpty(BasketDirectory))
                errorList.Add(Strings.DW5BasketDocumentSourceValidator_NoDW5BasketSpecified);

            return errorList;
        }

        public IEnumerable<string> CheckForPossibleProblems()
        {
            var problemList = new List<string>();

            try
            {
                // The basket check is skipped for an empty path, which CheckForErrors already
                // reports, so the same setting does not also get a warning.
                if (!string.IsNullOrEmpty(BasketDirectory) && !DW5Basket.ValidRalviVik5BasketDirectory(BasketDirectory))
                    problemList.Add(string.Format(Strings.DW5BasketDocumentSourceValidator_WarningSourceDirectoryNotADW5Basket, BasketDirectory));
            }
            catch (DW5Basket.BasketDirectoryNotFoundException)
            {
                // A missing directory shows up as the exception thrown by the basket check, not
                // through a separate existence test.
                problemList.Add(string.Format(Strings.DW5BasketDocumentSourceValidator_WarningSourceDirectoryNotFound, BasketDirectory));
            }

            return problemList;
        }
    }
}
