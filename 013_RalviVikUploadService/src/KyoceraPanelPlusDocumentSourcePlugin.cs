/*
 * Describes the Kyocera PanelPlus directory source: Name is the display text and TypeName the
 * identifier. The two factory methods pass their arguments straight to
 * KyoceraPanelPlusDocumentSource and KyoceraPanelPlusDocumentSourceValidator.
 */
using RalviVik.UploadService.Configuration;
using System;

namespace RalviVik.UploadService
{
    public class KyoceraPanelPlusDocumentSourcePlugin: IDocumentSourcePlugin
    {
		public string Name
		{
			get { return "Kyocera PanelPlus Directory"; }
		}


		public string TypeName
		{
			get { return "KyoceraPanelPlusSource"; }
		}


		public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
		{
			return new KyoceraPanelPlusDocumentSource(sourceDirectory, minimumDocumentAge);
		}


		public IDocumentSourceValidator CreateDocumentSourceValidator(string path)
		{
			return new KyoceraPanelPlusDocumentSourceValidator(path);
		}
    }
}
