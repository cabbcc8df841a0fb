/*
 * Plugin entry that builds the scan-job document source and its path validator for a configured
 * directory, and exposes a display name and a type key.
 */
using System;
using System.IO;

namespace RalviVik.UploadService
{
	public class HPOXPdDocumentSourcePlugin : IDocumentSourcePlugin
	{
		#region IDocumentSourcePlugin Members

		public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
		{
			return new HPOXPdDocumentSource(sourceDirectory, minimumDocumentAge);
		}

		public IDocumentSourceValidator CreateDocumentSourceValidator(string path)
		{
			return new HPOXPdDocumentSourceValidator(path);
		}

		#endregion

		#region IPlugin Members

		public string Name
		{
			get { return "HP OXPd Directory"; }
		}

		public string TypeName
		{
			get { return "HPOXPdSource"; }
		}

		#endregion
    }
}
