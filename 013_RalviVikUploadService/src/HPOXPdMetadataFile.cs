/*
 * Reads a scan job's metadata XML and turns it into a GenericMFPMetadata object. Read parses the
 * file with DTD processing prohibited and no resolver, applies an XSLT stylesheet embedded in the
 * assembly, and deserializes the transformed text, mapping each kind of failure to its own
 * MetadataFile exception. Read also records the file's last write time, which HasChanged compares
 * against later.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using RalviVik.UploadService;
using RalviVik.Common.Logging;
using System.Xml;
using System.Reflection;

namespace RalviVik.UploadService
{
    public class HPOXPdMetadataFile
    {
        private static readonly InstanceLogger Log = new InstanceLogger("HPDSSMetadataFile");

        public HPOXPdMetadataFile(string filename)
        {
            Filename = filename;
            LastFileModificationTime = null;
        }

        /// <summary>
        /// Returns true if the metadata file exists.
        /// </summary>
        public bool Exists()
        {
            return File.Exists(Filename);
        }

        /// <summary>
        /// Reads and returns the metadata.
        /// </summary>
        public GenericMFPMetadata Read()
        {
            GenericMFPMetadata metadata = null;
            try
            {
                // Recorded before parsing, so HasChanged treats the file as unchanged afterwards
                // even when this read then fails.
                LastFileModificationTime = Directory.GetLastWriteTime(Filename);
                Log.Debug("Reading \"{0}\" ...", Filename);

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                // With DTDs prohibited, a file that contains a DOCTYPE fails with XmlException and
                // is reported as MetadataFile.XMLException.
                readerSettings.XmlResolver = null;

                XPathDocument xmldoc;
                using(XmlReader xmlReader = XmlReader.Create(Filename, readerSettings))
                {
                    xmldoc = new XPathDocument(xmlReader);
                }

                XslCompiledTransform xslt = new XslCompiledTransform();

                xslt.Load(getEmbeddedXslt("HPMetadataStyle.xslt"));

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;

                using(StringWriter writer = new StringWriter())
                {
                    xslt.Transform(xmldoc, null, writer);
                    string xml = writer.ToString();

                    var serializer = new XmlSerializer(typeof(GenericMFPMetadata));
                    using(TextReader reader = new StringReader(xml))
                    {
                        metadata = (GenericMFPMetadata)serializer.Deserialize(reader);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializer reports bad input as InvalidOperationException with the real cause
                // inside it, so the inner exception is passed on when there is one.
                throw new MetadataFile.SyntaxErrorException(ex.InnerException ?? ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new MetadataFile.FileDoesNotExistException(ex);
            }
            catch (FileNotFoundException ex) 
            {
                throw new MetadataFile.FileDoesNotExistException(ex);
            }
            catch (XmlException ex) 
            {
                throw new MetadataFile.XMLException(ex);
            }
            catch (XsltException ex) 
            {
                throw new MetadataFile.TransformationException(ex);
            }
            catch (Exception ex) 
            {
                throw new MetadataFile.ReadException(ex);
            }

            // A document that deserializes but lacks either section is rejected, so callers can
            // use SystemData and CustomData without null checks.
            if(metadata.SystemData == null)
            {
                throw new MetadataFile.SystemMetadataMissingException();
            }
            if(metadata.CustomData == null)
            {
                throw new MetadataFile.CustomMetadataMissingException();
            }

            return metadata;
        }

        /// <summary>
        /// Returns true if the file has changed since it was last read.
        /// </summary>
        public bool HasChanged()
        {
            var hasChanged = false;
            try
            {
                if (File.Exists(Filename))
                {
                    // A file that has never been read counts as changed, and a missing file counts
                    // as unchanged.
                    if (LastFileModificationTime == null)
                    {
                        hasChanged = true;
                    }
                    else
                    {
                        var time = Directory.GetLastWriteTime(Filename);
                        // Any difference in last write time counts, so a timestamp that has moved
                        // backwards also reports a change.
                        hasChanged = time != LastFileModificationTime;
                        if (hasChanged)
                            Log.Debug("Last modification time: {0}", LastFileModificationTime);
                    }
                }
                else
                {
                    Log.Debug("Configuration file does not exist - \"{0}\"", Filename);
                }
            }
            catch (Exception ex)
            {
                Log.DebugExceptionStack(ex);
                throw new MetadataFile.ReadException(ex);
            }
            return hasChanged;
        }

        public override string ToString()
        {
            return Filename;
        }

        private string Filename { get; set; }
        private DateTime? LastFileModificationTime { get; set; }

        private XmlReader getEmbeddedXslt(string filename)
        {
            string namespaceName = "RalviVik.UploadService.Plugins.HPOXPd";

            Assembly assembly = Assembly.GetExecutingAssembly();

            // The resource name is the fixed namespace, a dot and the file name, e.g.
            // "RalviVik.UploadService.Plugins.HPOXPd.HPMetadataStyle.xslt". If no such resource
            // exists, the stream is null, StreamReader throws ArgumentNullException, and Read
            // turns that into a ReadException.
            StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(namespaceName + "." + filename));
            XmlReader reader = XmlReader.Create(stream);

            return reader;
        } 
    }
}
