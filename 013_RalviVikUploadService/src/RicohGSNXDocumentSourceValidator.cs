/*
 * Validates the Ricoh GSNX source path. A null or empty path is reported by CheckForErrors, while
 * a path that is set but has no directory behind it is only a possible problem. One path therefore
 * never produces messages from both checks.
 */
using System;
using System.IO;
using System.Collections.Generic;

using RalviVik.Common.Logging;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
	public class RicohGSNXDocumentSourceValidator : IDocumentSourceValidator
	{
		public RicohGSNXDocumentSourceValidator(string path)
		{
			Path = path;
		}


		public IEnumerable<string> CheckForErrors()
		{			
			var errors =  new List<string>();
			
			if ( String.IsNullOrEmpty(Path) ) {
				errors.Add(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotSpecified);
			}
			
			return errors;
		}

		
		public IEnumerable<string> CheckForPossibleProblems()
		{
			var problems =  new List<string>();
			
			if ( !String.IsNullOrEmpty(Path) ) {
				if ( !Directory.Exists( Path ) ) {
					problems.Add(string.Format(Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotFound, Path));
				}
			}

			return problems;
		}
		
		
		private string Path { get; set; }
	}
}
