/*
 * Reads a generic MFP metadata XML file into a GenericMFPMetadata object and checks that its
 * system and custom sections are present. Read repeats until the file's write time stays the same
 * across a read. Each failure is mapped to a MetadataFile exception type.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
    public class GenericMFPMetadataFile
    {
        private static readonly InstanceLogger Log = new InstanceLogger("Generic Metadata File", true);


        #region Private

        private string Filename { get; set; } // file tends to be volatile/gets deleted by scanner... so do not open it

        private DateTime? LastFileModificationTime { get; set; }

        #endregion

        #region Public

        public GenericMFPMetadataFile(string filename)
        {
            Filename = filename;
            LastFileModificationTime = null;
        }

        public GenericMFPMetadata Read()
        {
            GenericMFPMetadata metadataFacility = null;

            try
            {
                do {
                    // The write time is taken before reading and compared again after parsing. If
                    // the file changed in between, the loop reads it again, so the result reflects
                    // a single write.
                    LastFileModificationTime = Directory.GetLastWriteTime(Filename);

                    Log.Debug("Reading \"{0}\" ...", Filename);

                    string xml = File.ReadAllText(Filename);

                    XmlSerializer serializer = new XmlSerializer(typeof(GenericMFPMetadata));

                    using (StringReader reader = new StringReader(xml))
                    {
                        metadataFacility = (GenericMFPMetadata)serializer.Deserialize(reader);
                    }

                } while (LastFileModificationTime != Directory.GetLastWriteTime(Filename)); // eventually, but rare reread.
            }
            catch (InvalidOperationException ioex)
            {
                // XmlSerializer reports malformed XML as an InvalidOperationException that carries
                // the parser error as its inner exception, so that error is passed on when
                // present.
                throw new MetadataFile.SyntaxErrorException(ioex.InnerException ?? ioex);
            }
            catch (DirectoryNotFoundException dnfex)
            {
                throw new MetadataFile.FileDoesNotExistException(dnfex);
            }
            catch (FileNotFoundException fnfex)
            {
                throw new MetadataFile.FileDoesNotExistException(fnfex);
            }
            catch (Exception ex)
            {
                // The more specific catches come first, and any other failure becomes
                // ReadException.
                throw new MetadataFile.ReadException(ex);
            }

            // Both exceptions below derive from SyntaxErrorException, so a caller catching that
            // type gets them too.
            if (metadataFacility.SystemData == null)
            {
                throw new MetadataFile.SystemMetadataMissingException();
            }
            if (metadataFacility.CustomData == null)
            {
                throw new MetadataFile.CustomMetadataMissingException();
            }

            return metadataFacility;
        }

        #endregion
    }

}
