/*
 * Reads a Kyocera PanelPlus metadata XML file into the GenericMFPMetadata shape. Read parses the
 * file, rewrites it with an XSLT embedded in the assembly and deserializes the result with
 * XmlSerializer. Each failure is translated into a MetadataFile exception type.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Reflection;

using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
	public class KyoceraPanelPlusMetadataFile
	{
		public KyoceraPanelPlusMetadataFile(string filename)
		{
			Filename = filename;
			LastFileModificationTime = null;
		}


		public bool Exists()
		{
			// File.Exists returns false rather than throwing for a null or invalid path.
			return File.Exists(Filename);
		}
		
		
		public GenericMFPMetadata Read()
		{
		    GenericMFPMetadata  metadata = null;
			
			try {
				LastFileModificationTime = Directory.GetLastWriteTime(Filename);
				
				Log.Debug("Reading \"{0}\" ...", Filename);

				XmlReaderSettings sourceSettings = new XmlReaderSettings();
				// DTDs are skipped, and with no resolver no external entity or DTD is fetched
				// while parsing.
				sourceSettings.DtdProcessing = DtdProcessing.Ignore;
				sourceSettings.XmlResolver = null;
				XPathDocument lmsXPath;
				using (XmlReader sourceReader = XmlReader.Create(Filename, sourceSettings)) {
					lmsXPath = new XPathDocument(sourceReader);
				}
                
				XslCompiledTransform xsltTransformer = new XslCompiledTransform();
				// The stylesheet is the manifest resource
				// RalviVik.UploadService.Plugins.KyoceraPanelPlus.KyoceraPanelPlusMetadataStyle.xslt.
				// If it is absent, the stream is null and the StreamReader constructor throws.
				xsltTransformer.Load(getEmbeddedXslt("KyoceraPanelPlusMetadataStyle.xslt"));
			
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true; //just for debugging
				using (StringWriter xmlStringWriter = new StringWriter()) {
			
					xsltTransformer.Transform(lmsXPath, null, xmlStringWriter); 
			
					string trimmedOutput = xmlStringWriter.ToString();
				
					XmlSerializer serializer = new XmlSerializer (typeof (GenericMFPMetadata));
					using (var reader = new StringReader(trimmedOutput)) {
						// Call the Deserialize method to restore the object's state.
						metadata = (GenericMFPMetadata) serializer.Deserialize(reader);
					}
				}
			}
			catch (InvalidOperationException ex) {
				// XmlSerializer reports malformed input as an InvalidOperationException wrapping
				// the real cause, so the inner exception is passed on when there is one.
				throw new MetadataFile.SyntaxErrorException(ex.InnerException ?? ex);
			}
			catch (DirectoryNotFoundException ex) {
				throw new MetadataFile.FileDoesNotExistException(ex);
			}
			catch (FileNotFoundException ex) {
				throw new MetadataFile.FileDoesNotExistException(ex);
			}
			catch (XmlException ex) {
				throw new MetadataFile.XMLException( ex);
			}
			catch (XsltException ex) {
                throw new MetadataFile.TransformationException(ex);
			}
			catch (Exception ex) {
					// Anything not matched above, such as a missing embedded stylesheet or another
					// I/O error, becomes a ReadException.
					throw new MetadataFile.ReadException(ex);
			}
			
			// These checks sit outside the try, so a file lacking SystemData or CustomData raises
			// its own exception rather than a ReadException.
			if ( metadata.SystemData == null) {
				throw new MetadataFile.SystemMetadataMissingException();
			}
			if ( metadata.CustomData == null) {
				throw new MetadataFile.CustomMetadataMissingException();
			}
			
			return metadata;
		}


		public override string ToString()
		{
			return Filename;
		}


		//
		// Private properties
		//
		
		private string Filename { get; set; }
		private DateTime? LastFileModificationTime { get; set; }
		
		private XmlReader getEmbeddedXslt(string filename)
		{
			string embeddedResourceReference = "RalviVik.UploadService.Plugins.KyoceraPanelPlus";
						
			Assembly assembly = Assembly.GetExecutingAssembly();
			StreamReader textStreamReader = new StreamReader(assembly.GetManifestResourceStream( embeddedResourceReference + "." + filename));
			XmlReader xmlReader = XmlReader.Create(textStreamReader);
			return xmlReader;
		}

		//
		// Private members
		//

		private static readonly InstanceLogger Log = new InstanceLogger("PanelPlusMetadataFile", true);
	}
}
