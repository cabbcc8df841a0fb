/*
 * Describes the Ricoh GSNX directory source: a display Name, a TypeName identifier, and factories
 * that forward their arguments to RicohGSNXDocumentSource and RicohGSNXDocumentSourceValidator.
 */
using System;
using RalviVik.UploadService.Configuration;


namespace RalviVik.UploadService
{
    public class RicohGSNXDocumentSourcePlugin: IDocumentSourcePlugin
    {
		public string Name
		{
			get { return "Ricoh GSNX Directory"; }
		}


		public string TypeName
		{
			get { return "RicohGSNXSource"; }
		}


		public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
		{
			return new RicohGSNXDocumentSource(sourceDirectory, minimumDocumentAge);
		}


		public IDocumentSourceValidator CreateDocumentSourceValidator(string path)
		{
			return new RicohGSNXDocumentSourceValidator(path);
		}
    }
}
