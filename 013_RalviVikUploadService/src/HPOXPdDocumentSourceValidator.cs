/*
 * Checks a configured source path. A null or empty path is an error, while a non-empty path that
 * does not exist is only a warning, so the two checks never report the same path.
 */
using System.Collections.Generic;
using System.IO;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
	public class HPOXPdDocumentSourceValidator : IDocumentSourceValidator
	{
		private string Path { get; set; }

		public HPOXPdDocumentSourceValidator(string path)
		{
			Path = path;
		}

		#region IDocumentSourceValidator Members

		public IEnumerable<string> CheckForErrors()
		{
			var errors = new List<string>();
			if (string.IsNullOrEmpty(Path))
			{
				errors.Add(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotSpecified);
			}
			return errors;
		}

		public IEnumerable<string> CheckForPossibleProblems()
		{
			var warnings = new List<string>();
			if(!string.IsNullOrEmpty(Path) && !Directory.Exists(Path))
			{
				warnings.Add(string.Format(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotFound, Path));
			}
			return warnings;
		}

		#endregion
	}
}
