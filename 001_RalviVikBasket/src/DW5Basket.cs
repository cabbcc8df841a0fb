/*
 * Manages a basket directory of paired files. Each document is a numbered run of section header
 * files DOCUnnnn.001, .002 and so on, and each header has exactly one content file Dnnnnsss.ext in
 * the same directory. A directory counts as a basket only when its BASKET.INI holds a DW5=1 line:
 * Create writes that marker, and listing checks for it first. GetDocuments builds Document objects
 * from the first-section headers through Document.Load and skips documents that are incomplete or
 * too recent. Copy and Move reserve a free document number in the target basket and copy every
 * file under renamed paths; a move then deletes the source or rolls back.
 */
using RalviVik.Common.Logging;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Document;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace RalviVik.Basket
{
    /// <summary>
    /// Static members work on basket paths directly. An instance holds only a directory and an
    /// optional minimum file age, and its directory is validated each time GetDocuments runs.
    /// </summary>
    public class DW5Basket
    {
        /// <summary>
        /// Creates the directory and its marker when the directory is missing, and otherwise
        /// requires the marker to be present already. A NotADW5BasketException passes through
        /// unchanged. Any other failure is wrapped in BasketIOException, including a read error or
        /// missing-directory error raised by the marker check.
        /// </summary>
        public static DW5Basket Create(string basketDirectory, TimeSpan? minimumFileAge)
        {
            try
            {
                if (!Directory.Exists(basketDirectory))
                {
                    Directory.CreateDirectory(basketDirectory);
                    // A new directory is marked as a basket so ValidRalviVik5BasketDirectory
                    // accepts it later.
                    File.WriteAllLines(Path.Combine(basketDirectory, "BASKET.INI"), new[] { "[SETTINGS]", "DW5=1" });
                }
                else if (!ValidRalviVik5BasketDirectory(basketDirectory))
                    throw new NotADW5BasketException(basketDirectory);
            }
            catch (NotADW5BasketException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new BasketIOException(e);
            }
            // The instance keeps minimumFileAge for later listings; null turns the age filter off.
            return new DW5Basket(basketDirectory, minimumFileAge);
        }

        public static DW5Basket Create(string basketDirectory)
        {
            return Create(basketDirectory, null);
        }

        /// <summary>
        /// Unlike Create, Open neither creates nor validates the directory, so an invalid path
        /// fails only when documents are listed.
        /// </summary>
        public static DW5Basket Open(string basketDirectory)
        {
            return new DW5Basket(basketDirectory);
        }

        public static DW5Basket Open(string basketDirectory, TimeSpan? minimumAge)
        {
            return new DW5Basket(basketDirectory, minimumAge);
        }

        public static IEnumerable<Document> GetDocuments(string basketDirectory, TimeSpan? minimumFileAge)
        {
            return Open(basketDirectory, minimumFileAge).GetDocuments();
        }

        public static IEnumerable<Document> GetDocuments(string basketDirectory)
        {
            return Open(basketDirectory, null).GetDocuments();
        }

        public static IEnumerable<IUnfiledDocument> GetUnfiledDocuments(string basketDirectory, TimeSpan? minimumFileAge)
        {
            return Open(basketDirectory, minimumFileAge).GetUnfiledDocuments();
        }

        public static void Copy(Document document, string basketDirectory)
        {
            Copy(document, basketDirectory, false);
        }

        public static void Copy(IEnumerable<Document> documents, string basketDirectory)
        {
            // Every document is attempted even after a failure. Only the DW5BasketException from
            // the last failing document is rethrown; earlier ones are dropped.
            DW5BasketException lastException = null;
            foreach (Document doc in documents)
                try
                {
                    Copy(doc, basketDirectory);
                }
                catch (DW5BasketException e)
                {
                    lastException = e;
                }
            if (lastException != null)
                throw lastException;
        }

        public static void Move(Document document, string basketDirectory)
        {
            Copy(document, basketDirectory, true);
        }

        public static void Move(IEnumerable<Document> documents, string basketDirectory)
        {
            DW5BasketException lastException = null;
            foreach (Document doc in documents)
                try
                {
                    Move(doc, basketDirectory);
                }
                catch (DW5BasketException e)
                {
                    // Unlike the Copy overload, this keeps the first failure and discards later
                    // ones, once every move has been tried.
                    lastException = lastException ?? e;
                }
            if (lastException != null)
                throw lastException;
        }

        public static void Remove(Document document)
        {
            // Each section adds its header path, then its content path. Deletion continues past
            // failures, and the first error is rethrown wrapped in DocumentIOException after every
            // file has been tried.
            Exception lastException = null;

            List<string> filesToRemove = new List<string>();
            document.Sections.ForEach(section =>
            {
                filesToRemove.Add(section.Item1);
                filesToRemove.Add(section.Item2);
            });

            foreach (string file in filesToRemove)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Log.Debug("Unable to remove file '{0}' - {1}", file, e.Message);
                    lastException = lastException ?? e;
                }
            }

            if (lastException != null)
                throw new DocumentIOException(lastException);
        }

        public static void SafeRemove(Document document)
        {
            List<string> filesToRemove = new List<string>();
            document.Sections.ForEach(section =>
            {
                filesToRemove.Add(section.Item1);
                filesToRemove.Add(section.Item2);
            });

            // First phase: every file must pass both rights checks and must not carry the ReadOnly
            // attribute. Otherwise DocumentFileAccessDeniedException is thrown before any file is
            // touched.
            foreach (string file in filesToRemove)
            {
                if (!RalviVik.IO.File.HasAccessRights(file, System.Security.AccessControl.FileSystemRights.Delete) ||
                    !RalviVik.IO.File.HasAccessRights(file, System.Security.AccessControl.FileSystemRights.Write) ||
                    (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0)
                {
                    throw new DocumentFileAccessDeniedException(file);
                }
            }

            // All files are emptied before any is deleted, so a failing delete leaves files
            // present but empty. An error in either loop stops the remaining files and becomes
            // DocumentIOException.
            try
            {
                foreach (string file in filesToRemove)
                {
                    File.WriteAllText(file, "");
                }
                foreach (string file in filesToRemove)
                {
                    File.Delete(file);
                }
            }
            catch (Exception e)
            {
                throw new DocumentIOException(e);
            }
        }

        public static void Remove(IEnumerable<Document> documents)
        {
            // Keeps the first DocumentIOException. Other exception types are not caught and end
            // the loop at once.
            DocumentIOException lastException = null;
            foreach (Document doc in documents)
                try
                {
                    Remove(doc);
                }
                catch (DocumentIOException e)
                {
                    lastException = lastException ?? e;
                }
            if (lastException != null)
                throw lastException;
        }

        /// <summary>
        /// Throws BasketDirectoryNotFoundException when the directory is missing, and returns false
        /// when BASKET.INI is absent or lacks the marker. Each line is trimmed, lowercased and
        /// stripped of spaces and tabs before the comparison, so "DW5 = 1" matches. Errors while
        /// reading the file are wrapped in DW5BasketException.
        /// </summary>
        public static bool ValidRalviVik5BasketDirectory(string basketDirectory)
        {
            bool result = false;
            if (Directory.Exists(basketDirectory))
            {
                try
                {
                    var basketIni = Path.Combine(basketDirectory, "BASKET.INI");
                    if (File.Exists(basketIni))
                    {
                        var lines = File.ReadAllLines(basketIni);
                        foreach (var line in lines)
                        {
                            if (line.Trim().ToLower().Replace(" ", "").Replace("\t", "") == "dw5=1")
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new DW5BasketException(e);
                }
            }
            else
                throw new BasketDirectoryNotFoundException(basketDirectory);
            return result;
        }

        public DW5Basket(string basketDirectory, TimeSpan? minimumFileAge)
        {
            MinimumFileAge = minimumFileAge;
            BasketDirectory = basketDirectory;
        }

        public DW5Basket(string basketDirectory) : this(basketDirectory, null)
        {
        }

        /// <summary>
        /// Loads and parses every document, so it costs a full listing and applies the same
        /// validity and age rules.
        /// </summary>
        public int Count()
        {
            return GetDocuments().Count();
        }

        public IEnumerable<Document> GetDocuments()
        {
            // Fails with NotADW5BasketException, or BasketDirectoryNotFoundException from the
            // validator, before any document file is read.
            AssertBasketDirectoryIsValid();

            List<Document> documents = new List<Document>();
            int ignoredFiles = 0;

            try
            {
                // Only first-section headers are listed. The second OrderBy makes write time the
                // primary key; LINQ ordering is stable, so file name stays as the tiebreaker and
                // headers written at the same instant come out in name order.
                var headerFilenames = (new DirectoryInfo(BasketDirectory))
                    .GetFiles(FirstSectionHeaderFileWildcard)
                    .OrderBy(f => Path.GetFileName(f.FullName))
                    .OrderBy(f => f.LastWriteTime)
                    .Select(fi => fi.FullName)
                    .ToList();

                // Turns the age into a cutoff timestamp. For example, a five-minute age at 12:00
                // gives 11:55, and a document whose content file was written after 11:55 is
                // rejected as not mature. Both sides use local time.
                DateTime? allowedLastModificationTime = MinimumFileAge.HasValue ? (DateTime.Now - MinimumFileAge.Value) : (DateTime?)null;
                headerFilenames.ForEach(hf => 
                {
                    Log.Debug("  Adding to docs: {0} ({1})", hf, File.GetLastWriteTime(hf));
                    // Only DocumentException subclasses are skipped and counted: malformed,
                    // incomplete or immature documents. DW5BasketException types thrown by Load
                    // are not caught here; they reach the outer handler, which wraps them in
                    // BasketIOException and abandons the whole listing.
                    try
                    {
                        documents.Add(Document.Load(hf, allowedLastModificationTime));
                    }
                    catch (Document.DocumentException de)
                    {
                        Log.Trace("  Ignoring header file {0} - {1}", hf, de.Message);
                        ignoredFiles++;
                    }
                });
            }
            catch (System.Exception e)
            {
                throw new BasketIOException(e);
            }

            Log.Debug("{0} documents found, {1} files ignored ({2})", documents.Count, ignoredFiles, BasketDirectory);
            return documents;
        }

        public IEnumerable<IUnfiledDocument> GetUnfiledDocuments()
        {
            // Converts every listed document; one conversion failure throws
            // DocumentConvertException out of the whole call.
            return GetDocuments().ToList().ConvertAll<IUnfiledDocument>(d => d.ToUnfiledDocument());
        }

        public void Insert(IUnfiledDocument unfiledDocument)
        {
            // The unfiled document is first mapped back to header and content paths. It is then
            // copied like any other document, so it receives a new document number in this basket.
            Insert(Document.Load(unfiledDocument));
        }

        public void Insert(Document document)
        {
            Basket.DW5Basket.Copy(document, BasketDirectory);
        }

        public string BasketDirectory { get; private set; }
        private TimeSpan? MinimumFileAge { get; set; }

        private void AssertBasketDirectoryIsValid()
        {
            if (!ValidRalviVik5BasketDirectory(BasketDirectory))
                throw new NotADW5BasketException(BasketDirectory);
        }

        /// <summary>
        /// Reserves a document number by touching the first DOCUnnnn.001 that does not exist,
        /// scanning 1 to 9999 in order. For example, with DOCU0001.001 and DOCU0003.001 present it
        /// creates DOCU0002.001 and returns 2. It returns 0 when every number in that range is
        /// taken.
        /// </summary>
        private static int CreateEmptyFirstHeaderfile(string targetBasketDirectory)
        {
            int docId = 0;
            for (int i = 1; i < 10000; i++)
            {
                var headerFilePath = Path.Combine(targetBasketDirectory, string.Format("DOCU{0:D4}.001", i));
                if (!File.Exists(headerFilePath))
                {
                    RalviVik.IO.File.Touch(headerFilePath);
                    Log.Trace("Created '{0}'", headerFilePath);
                    docId = i;
                    break;
                }
            }
            return docId;
        }

        /// <summary>
        /// Copies each section pair under the reserved number and records every finished copy as a
        /// source/destination pair. On any failure the recorded destinations are deleted and the
        /// root cause is rethrown as DocumentIOException. For a move, the source is removed only
        /// after all copies have succeeded.
        /// </summary>
        private static void Copy(Document document, string destinationBasketDirectory, bool move)
        {
            if (!DW5Basket.ValidRalviVik5BasketDirectory(destinationBasketDirectory))
                throw new DW5Basket.NotADW5BasketException(destinationBasketDirectory);

            var sourceBasketDirectory = document.Directory();
            List<Tuple<string, string>> copiedFiles = new List<Tuple<string, string>>();
            try
            {
                // The touched DOCUnnnn.001 is the same path the first section's header is later
                // copied to.
                int docid = CreateEmptyFirstHeaderfile(destinationBasketDirectory);

                // Called through DynamicInvoke, so an exception from the copy arrives wrapped in
                // TargetInvocationException; the catch below unwraps it with GetBaseException. A
                // pair is recorded only after its copy returns.
                Func<string, string, List<Tuple<string, string>>, bool> copyFileFunc = (src, dest, files) =>
                {
                    Log.Trace("  cp \"{0}\" \"{1}\"", src, dest);
                    RalviVik.IO.File.Copy(src, dest, true);
                    files.Add(new Tuple<string, string>(src, dest));
                    return true;
                };

                document.Sections.ForEach(section =>
                {
                    // Destination names keep the source extensions but take the new number. For
                    // example, docid 12 with DOCU0042.002 and D0042002.pdf gives DOCU0012.002 and
                    // D0012002.pdf. ext1 is a string, so the D3 format is ignored and ext1 is
                    // inserted as-is. A header without an extension makes Remove throw, which
                    // takes the failure path.
                    var fn1 = Path.GetFileName(section.Item1);
                    var ext1 = Path.GetExtension(fn1).Remove(0, 1);
                    var dstFn1 = String.Format("DOCU{0:D4}.{1}", docid, ext1);

                    var fn2 = Path.GetFileName(section.Item2);
                    var ext2 = Path.GetExtension(fn2);
                    var dstFn2 = String.Format("D{0:D4}{1:D3}{2}", docid, ext1, ext2);

                    Log.Trace("{0} document '{1}' / '{2}' -> '{3}' / '{4}'",
                              move ? "Move" : "Copy",
                              section.Item1,
                              section.Item2,
                              dstFn1,
                              dstFn2);

                    var srcPath = section.Item1;
                    var dstPath = Path.Combine(destinationBasketDirectory, dstFn1);
                    // The header is copied before the content, so copiedFiles lists each section's
                    // header first.
                    copyFileFunc.DynamicInvoke(srcPath, dstPath, copiedFiles);

                    srcPath = section.Item2;
                    dstPath = Path.Combine(destinationBasketDirectory, dstFn2);
                    copyFileFunc.DynamicInvoke(srcPath, dstPath, copiedFiles);
                });

                Log.Debug("Document w/ {0} sections copied to \"{1}\"",
                    document.Sections.Count,
                    destinationBasketDirectory);
            }
            catch (Exception e)
            {
                Log.Debug(e);
                Log.Debug(" `-> Move/Copy failed, cleaning up ...");
                Log.Error(move ? Basket.Resources.Strings.DW5Basket_MoveFailed : Basket.Resources.Strings.DW5Basket_CopyFailed);

                // Only fully copied destinations are deleted; the source basket is untouched on
                // this path.
                CleanupPartiallyCopiedDocument(copiedFiles.ConvertAll<string>(el => el.Item2));
                throw new DocumentIOException(e.GetBaseException());
            }

            // Reached only after every copy has succeeded.
            if (move)
                RemoveDocumentFromSourceBasketOrRollback(document, copiedFiles);
        }

        /// <summary>
        /// Best effort: each failed delete is logged and the others continue; nothing is thrown.
        /// </summary>
        private static void CleanupPartiallyCopiedDocument(IEnumerable<string> copiedFilesToDelete)
        {
            foreach (var file in copiedFilesToDelete)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Log.Error(Basket.Resources.Strings.DW5Basket_UnableToRemoveFile, file, e.Message);
                    Log.Debug(" `-> Cleanup failed, unable to remove file '{0}' - {1}", file, e.Message);
                }
            }
        }

        /// <summary>
        /// When SafeRemove fails its access check, nothing in the source has changed yet, so only
        /// the new copies are deleted. Any other failure may have emptied or removed source files,
        /// so every recorded pair is restored, and a pair that fails to restore is logged and
        /// skipped. Both branches rethrow the cause as DocumentIOException, so a failed move is
        /// always reported.
        /// </summary>
        private static void RemoveDocumentFromSourceBasketOrRollback(Document document, List<Tuple<string, string>> copiedFiles)
        {
            try
            {
                SafeRemove(document);
            }
            catch (DW5BasketException ye)
            {
                Log.Debug(ye.Message);
                Log.Debug(" `-> Remove failed, trying to rollback.");
                if (ye is DocumentFileAccessDeniedException)
                {
                    CleanupPartiallyCopiedDocument(copiedFiles.ConvertAll<string>(el => el.Item2));
                    throw new DocumentIOException(ye);
                }
                foreach (var copyMapping in copiedFiles)
                {
                    try
                    {
                        Log.Debug("copy \"{0}\" -> \"{1}\" ...", copyMapping.Item2, copyMapping.Item1);
                        // Rollback copies destination files back over the source paths; each
                        // destination copy is removed once it has been restored.
                        File.Copy(copyMapping.Item2, copyMapping.Item1, true);
                        File.Delete(copyMapping.Item2);
                    }
                    catch (Exception e)
                    {
                        Log.Debug(e.Message);
                        Log.Debug(" `-> Rollback failed!");
                    }
                }
                throw new DocumentIOException(ye);
            }
        }

        private static readonly InstanceLogger Log = new Common.Logging.InstanceLogger("DW5Basket", true);
        /// <summary>
        /// Matches only first-section headers, which is where listing starts each document.
        /// </summary>
        private const string FirstSectionHeaderFileWildcard = "DOCU????.001";
        /// <summary>
        /// Captures the four-digit document number from a header name; for example, DOCU0042.003
        /// yields 42. The pattern is not anchored, so it also finds the number inside a longer name
        /// or a full path.
        /// </summary>
        private const string SectionHeaderDocIdRegexp = @"DOCU(\d\d\d\d).\d\d\d";

        /// <summary>
        /// An ordered list of one document's sections. Instances come only from the two Load
        /// methods, and both finish by checking that all files share one directory.
        /// </summary>
        public class Document
        {
            public static Document Load(string headerFileName, DateTime? allowedLastModificationTime)
            {
                Log.Trace("Creating document from DW5 basket for {0}", headerFileName);
                var newDocument = new Document();

                try
                {
                    if (!System.IO.Directory.Exists(Path.GetDirectoryName(headerFileName)))
                        throw new DW5Basket.BasketDirectoryNotFoundException(Path.GetDirectoryName(headerFileName));

                    var filename = Path.GetFileName(headerFileName);
                    // The number taken from the file name decides which DOCUnnnn.??? headers and
                    // Dnnnnsss.* content files belong to this document.
                    var match = Regex.Match(filename, SectionHeaderDocIdRegexp);
                    if (!match.Success)
                        throw new DW5Basket.InvalidSectionHeaderFilenameFormatException(headerFileName);
                    int docid = Convert.ToInt32(match.Groups[1].ToString());

                    if (!File.Exists(headerFileName))
                        throw new SectionHeaderFileDoesNotExistException(headerFileName);

                    var directory = Path.GetDirectoryName(headerFileName);
                    // Every header with this number is collected up front, and the section loop
                    // removes each header it reaches. Any header left over shows a gap in the run.
                    // For example, with .001, .002 and .004 present, the loop stops at .003, .004
                    // remains, and SectionHeaderFileDoesNotExistException is thrown.
                    var leftoverFilenamesToCheck = new List<string>(System.IO.Directory.GetFiles(directory, String.Format("DOCU{0:D4}.???", docid)));

                    // Sections are walked from .001 upward until a header number is missing.
                    uint sectionNumber = 1;
                    var sectionHeaderFilename = Path.Combine(directory, String.Format("DOCU{0:D4}.{1:D3}", docid, sectionNumber));
                    var sectionContentFilenameSearchString = String.Format("D{0:D4}{1:D3}.*", docid, sectionNumber);

                    while (File.Exists(sectionHeaderFilename))
                    {
                        leftoverFilenamesToCheck.Remove(sectionHeaderFilename);

                        // Each header needs exactly one content file Dnnnnsss with any extension;
                        // finding none or several aborts the load.
                        var foundContentFilenames = System.IO.Directory.GetFiles(directory, sectionContentFilenameSearchString);
                        if (foundContentFilenames.Length == 0)
                            throw new NoContentFileFoundException(sectionHeaderFilename);
                        else if (foundContentFilenames.Length > 1)
                            throw new MoreThanOneContentFileFoundException(sectionHeaderFilename);

                        // Only content files are checked against the cutoff, not headers. One file
                        // that is too recent rejects the whole document.
                        if (!FilesAreOlderThan(new List<string>(foundContentFilenames), allowedLastModificationTime))
                            throw new FileNotMatureException();

                        newDocument.Sections.Add(new Section(sectionHeaderFilename, foundContentFilenames[0]));

                        Log.Trace("  Added section [{0} / {1}]",
                            Path.GetFileName(newDocument.Sections[newDocument.Sections.Count - 1].Item1),
                            Path.GetFileName(newDocument.Sections[newDocument.Sections.Count - 1].Item2));

                        ++sectionNumber;
                        sectionHeaderFilename = Path.Combine(directory, String.Format("DOCU{0:D4}.{1:D3}", docid, sectionNumber));
                        sectionContentFilenameSearchString = String.Format("D{0:D4}{1:D3}.*", docid, sectionNumber);
                    }

                    if (leftoverFilenamesToCheck.Count > 0)
                        throw new SectionHeaderFileDoesNotExistException(leftoverFilenamesToCheck[0]);

                    Log.Trace("  {0} sections found.", newDocument.Sections.Count);
                }
                catch (DirectoryNotFoundException ex)
                {
                    Log.DebugException(ex);
                    throw new DW5Basket.BasketDirectoryNotFoundException(Path.GetDirectoryName(headerFileName));
                }

                CheckDocument(newDocument);
                return newDocument;
            }

            /// <summary>
            /// Rebuilds each header path from the content file name; for example, D0042003.pdf
            /// gives DOCU0042.003 in the same directory. Headers are not checked for existence
            /// here, and sections keep the order of the unfiled document.
            /// </summary>
            public static Document Load(IUnfiledDocument unfiledDocument)
            {
                Log.Trace("Creating document from Gapi IUnfiledDocument");
                var newDocument = new Document();
                
                foreach (IUnfiledDocumentSection s in unfiledDocument.Sections)
                {
                    var fileName = Path.GetFileName(s.Filename);
                    var match = Regex.Match(fileName, @"^D(\d\d\d\d)(\d\d\d)\.");
                    if (!match.Success)
                        throw new DW5Basket.InvalidSectionContentFilenameFormatException(fileName);

                    string docid = match.Groups[1].ToString();
                    string page = match.Groups[2].ToString();

                    string sectionHeaderFilename = Path.Combine(Path.GetDirectoryName(s.Filename), String.Format("DOCU{0}.{1}", docid, page));

                    Log.Trace("HeaderFilename: {0}", sectionHeaderFilename);
                    Log.Trace("Filename: {0}", s.Filename);

                    newDocument.Sections.Add(new Section(sectionHeaderFilename, s.Filename));
                }

                CheckDocument(newDocument);
                return newDocument;
            }

            public int NumberOfSections { get { return Sections.Count; } }
            public List<Section> Sections { get; private set; }

            /// <summary>
            /// Reads the number from the first section's header path. It throws when the document
            /// has no sections or the path does not match the pattern.
            /// </summary>
            public int GetDocId()
            {
                if (Sections.Count == 0)
                    throw new DocumentHasNoSectionsException();

                var filename = Sections[0].Item1;
                var match = Regex.Match(filename, SectionHeaderDocIdRegexp);
                if (!match.Success)
                    throw new DW5Basket.InvalidSectionHeaderFilenameFormatException(filename);
                var docid = Convert.ToInt32(match.Groups[1].ToString());
                return docid;
            }

            /// <summary>
            /// The document's basket is taken from its first header; CheckDocument has already
            /// ensured the other files are in the same directory.
            /// </summary>
            public string Directory()
            {
                if (Sections.Count == 0)
                    throw new DocumentHasNoSectionsException();

                return Path.GetDirectoryName(Sections[0].Item1);
            }

            /// <summary>
            /// Passes the header paths, in section order, to the Gapi client. Any failure, whatever
            /// its type, becomes DocumentConvertException.
            /// </summary>
            public IUnfiledDocument ToUnfiledDocument()
            {
                try
                {
                    var sections = Sections.ConvertAll<string>(s => s.Item1);
                    return Gapi.Client.Gapi.LoadUnfiledDocument(sections.ConvertAll<string>(hf => hf).ToArray());
                }
                catch(Exception e)
                {
                    throw new DocumentConvertException(e);
                }
            }

            /// <summary>
            /// Base type of the per-document load errors. It is kept apart from DW5BasketException,
            /// which lets GetDocuments tell a skippable document from a basket failure.
            /// </summary>
            [Serializable]
            public class DocumentException : Exception
            {
                protected DocumentException(string localizedMessage) : base(localizedMessage) { }
                /// <summary>
                /// Reuses the inner message, so the wrapper reads the same as its cause.
                /// </summary>
                protected DocumentException(Exception innerException) : base(innerException.Message, innerException) { }
            }

            [Serializable]
            public class DocumentConvertException : DocumentException
            {
                public DocumentConvertException(Exception innerException) : base(innerException) {}
            }

            [Serializable]
            public class DocumentHeaderAndContentInDifferentBaskets : DocumentException
            {
                public DocumentHeaderAndContentInDifferentBaskets(string headerFile, string contentFile) : base(String.Format(Resources.Strings.DW5Basket_Document_DocumentSectionAndContentInDifferentBaskets, headerFile, contentFile)) {}
            }

            [Serializable]
            public class FileNotMatureException : DocumentException
            {
                public FileNotMatureException() : base(Resources.Strings.DW5Basket_Document_FileNotMatureException) { }
            }

            [Serializable]
            public class SectionHeaderFileDoesNotExistException : DocumentException
            {
                public SectionHeaderFileDoesNotExistException(string filename) : base(String.Format(Resources.Strings.DW5Basket_Document_SectionHeaderFileDoesNotExistException, filename)) { }
            }

            [Serializable]
            public class NoContentFileFoundException : DocumentException
            {
                public NoContentFileFoundException(string filename) : base(String.Format(Resources.Strings.DW5Basket_Document_NoContentFileFoundException, filename)) { }
            }

            [Serializable]
            public class MoreThanOneContentFileFoundException : DocumentException
            {
                public MoreThanOneContentFileFoundException(string headerFilename) : base(String.Format(Resources.Strings.DW5Basket_Document_MoreThanOneContentFileFoundException, headerFilename)) { }
            }

            [Serializable]
            public class DocumentHasNoSectionsException : DocumentException
            {
                public DocumentHasNoSectionsException() : base(Resources.Strings.DW5Basket_Document_DocumentHasNoSectionsException) { }
            }

            /// <summary>
            /// Item1 is the header path and Item2 is the content path.
            /// </summary>
            public class Section : Tuple<string, string>
            {
                public Section(string item1, string item2) : base(item1, item2) { }
            }

            private static readonly InstanceLogger Log = new InstanceLogger("DW5Basket.Document");

            private Document() { Sections = new List<Section>(); }

            /// <summary>
            /// Compares directory names as exact strings; a document with no sections passes. It
            /// throws DocumentHeaderAndContentInDifferentBaskets for the first section whose header
            /// or content lies in another directory.
            /// </summary>
            private static void CheckDocument(Document document)
            {
                if (document.Sections.Count > 0)
                {
                    var basketDirectory = Path.GetDirectoryName(document.Sections[0].Item1);
                    foreach (Section section in document.Sections)
                    {
                        if (Path.GetDirectoryName(section.Item1) != basketDirectory || Path.GetDirectoryName(section.Item2) != basketDirectory)
                            throw new DocumentHeaderAndContentInDifferentBaskets(Path.GetDirectoryName(section.Item1), Path.GetDirectoryName(section.Item2));
                    }
                }
            }

            /// <summary>
            /// A null cutoff means no limit and yields true. Otherwise the first file written after
            /// the cutoff makes the result false and stops the scan.
            /// </summary>
            private static bool FilesAreOlderThan(IEnumerable<string> filenames, DateTime? lastModifiedTimeAllowed)
            {
                bool allFileSectionsAreOfAge = true;

                if (lastModifiedTimeAllowed.HasValue)
                {
                    foreach (string filename in filenames)
                    {
                        var lastWriteTime = System.IO.Directory.GetLastWriteTime(filename);
                        if (lastWriteTime > lastModifiedTimeAllowed)
                        {
                            Log.Debug("Not yet valid - {0}", filename);
                            allFileSectionsAreOfAge = false;
                            break;
                        }
                    }
                }

                return allFileSectionsAreOfAge;
            }
        }

        /// <summary>
        /// Root of the basket-level errors; its public constructor takes the message of the inner
        /// exception.
        /// </summary>
        [Serializable]
        public class DW5BasketException : Exception
        {
            public DW5BasketException(Exception innerException)
                : base(innerException.Message, innerException)
            {}
            protected DW5BasketException(string localizedMessage) : base(localizedMessage) { }
        }

        [Serializable]
        public class NotADW5BasketException : DW5BasketException
        {
            public NotADW5BasketException(string basketDirectory)
                : base(String.Format(Resources.Strings.DW5Basket_NotADW5BasketException, basketDirectory))
            {}
        }

        [Serializable]
        public class BasketIOException : DW5BasketException
        {
            public BasketIOException(Exception innerException)
                : base(innerException)
			{}
		}

        [Serializable]
        public class DocumentIOException : DW5BasketException
        {
            public DocumentIOException(Exception innerException)
                : base(innerException)
			{}
		}

        /// <summary>
        /// Thrown by SafeRemove before any file changes. The move rollback relies on this type to
        /// know the source basket is intact.
        /// </summary>
        [Serializable]
        public class DocumentFileAccessDeniedException : DW5BasketException
        {
            public DocumentFileAccessDeniedException(string filename)
                : base(String.Format(Resources.Strings.DW5Basket_AccessToFileDenied, filename))
            {}
        }

        [Serializable]
        public class BasketDirectoryNotFoundException : DW5BasketException
        {
            public BasketDirectoryNotFoundException(string directory)
                : base(String.Format(Resources.Strings.DW5Basket_BasketDirectoryNotFoundException, directory))
			{}
		}

        [Serializable]
        public class InvalidSectionContentFilenameFormatException : DW5BasketException
        {
            public InvalidSectionContentFilenameFormatException(string filename)
                : base(String.Format(Resources.Strings.DW5Basket_InvalidSectionContentFilenameFormatException, filename))
			{}
		}

        [Serializable]
        public class InvalidSectionHeaderFilenameFormatException : DW5BasketException
        {
            public InvalidSectionHeaderFilenameFormatException(string filename)
                : base(String.Format(Resources.Strings.DW5Basket_InvalidSectionHeaderFilenameFormatException, filename))
			{}
		}
	}
}
