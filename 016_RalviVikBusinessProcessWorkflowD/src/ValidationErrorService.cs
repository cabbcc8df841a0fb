using System.Collections;
using System.Collections.Generic;
using System.Activities.Presentation.Validation;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The validation error service will write the validation error messages in the local error list box
    /// </summary>
    public class ValidationErrorService : IValidationErrorService
    {
        /// <summary>
        /// List which should be used to fill with error entries
        /// </summary>
        private IList _errorList;

        /// <summary>
        /// The caller's list is kept by reference, and it is that list which gets cleared and
        /// filled.
        /// </summary>
        public ValidationErrorService(IList errorList)
        {
            _errorList = errorList;
        }

        /// <summary>
        /// Show the validation errors in _errorList
        /// </summary>
        public void ShowValidationErrors(IList<ValidationErrorInfo> errors)
        {
            // Each call replaces the earlier errors, so an empty errors list leaves the list
            // empty.
            _errorList.Clear();
            foreach (ValidationErrorInfo error in errors)
            {
                // Only CRLF pairs are removed, so "a\r\nb" becomes "ab" while a lone "\n" stays.
                this._errorList.Add(error.Message.Replace("\r\n", ""));
            }
        }
    }
}
