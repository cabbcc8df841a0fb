/*
 * Declares the WCF contract for PDF recognition. Opening a PDF yields a Guid handle or metadata,
 * and later requests carry that handle to recognize zones, search texts or tables, or apply a
 * recognition config. ClosePdf takes the handle to release it. WrappedRequest on the two-parameter
 * operations lets the web binding accept several body parameters inside one wrapper element.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RalviVik.Jobs.Config;
using RalviVik.Recognition.Deprecated;

namespace RalviVik.Recognition
{
	[ServiceContract(Namespace = "http://dev.ralvivik.com/recognition")]
	public interface IRecognitionService
	{
		[OperationContract]
		Guid OpenPdf(byte[] pdfFile);

		[OperationContract]
		Guid OpenPdfWithoutBarcodes(byte[] pdfFile);

		[OperationContract]
		[WebInvoke(BodyStyle = WebMessageBodyStyle.WrappedRequest)]
		XmlMetadata OpenPdfWithMetadataWithoutBarcodes(byte[] pdfFile, bool getXmlOriginal);

		[OperationContract]
		[WebInvoke(BodyStyle = WebMessageBodyStyle.WrappedRequest)]
		XmlMetadata OpenPdfWithMetadata(byte[] pdfFile, bool getXmlOriginal);

		[OperationContract]
		XmlMetadata GetMetadataSchema(string xmlTypeId);

		[OperationContract]
		void ClosePdf(Guid fileHandle);
				
		[OperationContract]
		ZoneResults RecognizeZones(Zones zones);

		[OperationContract]
		Zones FindTexts(TextSearches searches);

        [OperationContract]
        MultipageTableResult FindTable(TableSearch search);

		[OperationContract]
		ZoneSearchResults RecognizeAndFindTexts(ZoneSearches searches);

		[OperationContract]
		[WebInvoke(BodyStyle = WebMessageBodyStyle.WrappedRequest)]
		TargetFields ProcessRecognitionConfig(Guid fileHandle, RalviVik.Jobs.Config.RecognizeActConfig recognitionConfig);
	}
}
