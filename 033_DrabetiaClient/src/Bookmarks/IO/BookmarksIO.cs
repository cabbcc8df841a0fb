/*
 * Saves and loads a job's bookmarks in two places: markers in the audio header, reached through
 * the job's audio handler, and an XML file inside the job zip that holds each bookmark's text and
 * attached file paths. Write clears the header markers and sets one per bookmark in time order. It
 * then saves the XML with 1-based Id elements in that same order, and adds the XML to the zip or
 * removes it depending on whether any bookmarks remain. Read walks the header markers to build the
 * collection, then fills in text, files and voice-note length from the XML by matching Id. The
 * voice-note length comes from a per-bookmark .vnf file in the job's temporary zip folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DrabeTia.Client;
using Drabetia.Client.Bookmarks.Models;

namespace Drabetia.Client.Bookmarks.IO
{
    public class BookmarksIO
    {
        /// <summary>
        /// Fallback encoding name that Read uses when the loaded XML declaration gives none.
        /// </summary>
        public const string DefaultXmlFormat = "UTF-8";
        /// <summary>
        /// Version that Write puts into the XML declaration.
        /// </summary>
        public const string DefaultXmlVersion = "1.0";

        /// <summary>
        /// Every failure here, including the BookmarksException thrown by the zip steps below, is
        /// caught by the outer handler and rethrown wrapped in a new BookmarksException, so callers
        /// see one exception type.
        /// </summary>
        public static void Write(TypistCurrentJob currentJob, IBookmarksCollection bookmarksModel)
        {
            try
            {

                DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write");
                // Sorting by milliseconds fixes both the order in which header markers are set and
                // the Id numbers written to the XML.
                var sortedBookmarks = bookmarksModel.OrderBy(c => c.PositionMilliseconds);

                // This is checked before the XML is saved because it records whether the zip
                // already held the file, and that decides below between adding and deleting.
                bool isToBeAttached = false;
                if (!currentJob.zipContainsFile(bookmarksModel.XmlFileName))
                { 
                    isToBeAttached = true;
                }

                DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write isToBeAttached=" + isToBeAttached.ToString());

                
                var xmlDocument = new XDocument();
                // The encoding comes from the collection, which Read sets from the loaded file's
                // declaration; "no" marks the document as not standalone.
                xmlDocument.Declaration = new XDeclaration(DefaultXmlVersion, bookmarksModel.XmlFileFormat, "no");

                // The existing header markers are cleared so the loop can rebuild them from the
                // collection alone; without this, removed or moved bookmarks would stay in the
                // header.
                currentJob.audioMethodHandler.BookmarksClear();

                // Integer division keeps whole seconds only, so a playback position of 12345 ms is
                // restored below as 12000 ms.
                int currentPosition = currentJob.PlayVoxPosition / 1000;
                
                //rebuild the xml documents from the passed models
                XElement bookmarksNode = new XElement("Bookmarks");
                // Ids are 1-based and follow the sorted order. i advances even when a bookmark's
                // XML node fails, so later Ids stay aligned with their position.
                int i = 1;
                foreach (var bookmark in sortedBookmarks)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write bookmark.Text=" + bookmark.Text);

                    // A marker is set by moving playback to the bookmark's time and setting it
                    // there; a failure is logged and the XML part for this bookmark still runs.
                    try
                    {
                        currentJob.audioMethodHandler.Reposition(bookmark.PositionMilliseconds);
                        currentJob.audioMethodHandler.BookmarkSet();
                    }
                    catch(Exception ex)
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Error("Unable write bookmark to Vox file header " + ex.Message);
                    }

                    try
                    {       
                        // Line endings become CRLF in three steps. CRLF and lone CR are first
                        // turned into LF, so the final LF-to-CRLF step cannot double any break;
                        // "a\rb\nc" becomes "a\r\nb\r\nc".
                        string bookmarkText = bookmark.Text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                        DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write bookmarkText=" + bookmarkText);
                        var idNode = new XElement("Id", i.ToString());
                        // CDATA keeps the text as written, without escaping markup characters.
                        var textNode = new XElement("Text", new XCData(bookmarkText));
                        var filesNode = new XElement("Files");
                        // Files are stored as the paths the bookmark holds; Read later keeps only
                        // those that still exist.
                        foreach (var file in bookmark.AttachedFiles)
                        {
                            filesNode.Add(new XElement("File", file));
                        }

                        var BookmarkNode = new XElement("Bookmark", idNode, textNode, filesNode);
                        DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write BookmarkNode.Add");
                        bookmarksNode.Add(BookmarkNode);
                    }
                    catch(Exception ex)
                    {
                        // A bookmark whose node cannot be built is left out of the XML, while the
                        // others are still written.
                        DrabeTia.Libraries.Diagnostics.Logger.Error("Unable write bookmark to Xml file " + ex.Message);
                    }
                    i++;
                }
                 // The Bookmarks root is added even when it is empty, so a file is saved for an
                 // empty collection too.
                 xmlDocument.Add(bookmarksNode);
                 // The file's attributes are reset to Normal before Save overwrites it.
                 TypistCurrentJob.SetFileAttributes(bookmarksModel.XmlFileName, FileAttributes.Normal);

                 DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write xmlDocument.Save=" + bookmarksModel.XmlFileName);
                 xmlDocument.Save(bookmarksModel.XmlFileName);

                // Playback returns to the saved whole-second position after the loop moved it to
                // each bookmark.
                currentJob.audioMethodHandler.Reposition(currentPosition * 1000);

                 DrabeTia.Libraries.Diagnostics.Logger.Debug("BookmarksIO.Write bookmarksModel.Count=" + bookmarksModel.Count);

                // With no bookmarks, the XML is deleted from the zip if it was there; otherwise it
                // is added only when the zip lacked it.
                if(bookmarksModel.Count <= 0 )
                {
                    try
                    {
                        if (!isToBeAttached)
                        {
                            currentJob.zipDeleteFile(bookmarksModel.XmlFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Error("Error deleting file from job zip" + ex.Message);
                        throw new DrabeTia.Client.Bookmarks.BookmarksException("Error deleting file from job zip", ex);
                    }
                }
                else
                {
                    try
                    {
                        if (isToBeAttached)
                        {
                            currentJob.ZipAddFile(bookmarksModel.XmlFileName, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Error("Error Adding file to job zip" + ex.Message);
                        throw new DrabeTia.Client.Bookmarks.BookmarksException("Error adding file to job zip", ex);
                    }
                } 
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in BookmarksIO.Write(), BookmarksIO.Write was unable to write Bookmarks to files " + ex.Message);
                throw new DrabeTia.Client.Bookmarks.BookmarksException("BookmarksIO.Write was unable to write Bookmarks to files ", ex);
            }
        }

        /// <summary>
        /// Errors are logged and swallowed, so this returns whatever was built so far; it returns
        /// null only when the collection constructor itself throws. A missing VOX file raises
        /// FileNotFoundException, which reaches that same handler and yields an empty collection.
        /// </summary>
        public static IBookmarksCollection Read(TypistCurrentJob currentJob)
        {
            IBookmarksCollection bookmarksModel = null;
            try
            {
                bookmarksModel = new BookmarksCollection(currentJob.JobNumber, currentJob.BytesOfAudioPerSecond, currentJob.UserWorkingDirectory, currentJob.FilenameVOX, currentJob.BookmarksFileName);
                if (!File.Exists(bookmarksModel.VoxFileName))
                    throw new FileNotFoundException(bookmarksModel.VoxFileName + " not found ");

                List<JobBookmark> tmpBookmarkList = new List<JobBookmark>();
                List<JobBookmark> sortedBookmarkList = new List<JobBookmark>();

                // If the audio handler is not initialised, no header markers are read, the
                // collection stays empty and the XML step below is skipped as well.
                if (currentJob.audioMethodHandler.IsInitialised())
                {
                    //read the bookmarks from the Vox header         
                    int bookmarkOffset = 0;
                    int bookmarkId = currentJob.audioMethodHandler.BookmarkFirst;
                    // The walk follows header links from the first marker until the offset lookup
                    // returns a negative value; each header id becomes bookmark Id id + 1.
                    while ((bookmarkOffset = currentJob.audioMethodHandler.GetBookmarkOffsetById(bookmarkId)) >= 0)
                    {
                        tmpBookmarkList.Add(new JobBookmark(bookmarkId + 1) {
                            PositionSecs = currentJob.Get_SecondsFromOffset(bookmarkOffset), 
                            PositionMilliseconds = currentJob.Get_MillisecondsFromOffset(bookmarkOffset),
                            Text = "" ,
                            VoiceNote = ""
                        });
                        // A marker whose next link points to itself ends the walk, which would
                        // otherwise repeat that marker forever.
                        if (bookmarkId == currentJob.audioMethodHandler.GetNextBookmarkInHeader(bookmarkId))
                        {
                            break;
                        }
                        bookmarkId = currentJob.audioMethodHandler.GetNextBookmarkInHeader(bookmarkId);
                    }

                    //To guarantee the unique Id that is needed when assosating the text of the bookmarks
                    //AND the order is the same as that within the txt.xml
                    //the temporary bookmarks are sorted by atainede opsition and unique
                    //Id's created based on their actual poisition in the vox
                    sortedBookmarkList = (from item in tmpBookmarkList
                                          orderby item.Position
                                          select item).ToList(); 

                    // Sorting changes only the order of insertion: the Ids set above are kept, and
                    // AddBookmark raises NextBookmarkId past the highest one.
                    foreach (var bookmark in sortedBookmarkList)
                    {
                        bookmarksModel.AddBookmark(bookmark);
                    }

                }

                //Read the bookmarks from the Xml (will overwrite the any bookmarks already read from the Vox header)
                if (bookmarksModel.Count > 0)
                {
                    // XML text is loaded only onto bookmarks that came from the header, so with no
                    // header markers the file is never opened; a missing file only logs a warning.
                    if (!File.Exists(currentJob.BookmarksFileName))
                    {
                        DrabeTia.Libraries.Diagnostics.Logger.Warning("Bookmark Xml file " + currentJob.BookmarksFileName + " not found, no bookmark text can be loaded");
                    }
                    else
                    { 
                        XDocument xmlDocument = XDocument.Load(currentJob.BookmarksFileName);
                        // The declared encoding is kept on the collection so Write saves the file
                        // with the same one; UTF-8 is used when none is declared.
                        bookmarksModel.XmlFileFormat = (xmlDocument.Declaration != null && !string.IsNullOrEmpty(xmlDocument.Declaration.Encoding)) ? xmlDocument.Declaration.Encoding : DefaultXmlFormat;
                        foreach (XElement bookmarkNode in xmlDocument.Descendants("Bookmark"))
                        {
                            try
                            {
                                // Single throws when a bookmark has zero or several Id elements,
                                // and Convert throws on a non-numeric value; both are caught
                                // below, and only that node is skipped.
                                int bookmarkId = Convert.ToInt32(bookmarkNode.Descendants("Id").Single().Value);
                                // XML entries whose Id matches no header marker are ignored.
                                var bookmark = bookmarksModel.Where(x => x.Id == bookmarkId).FirstOrDefault();
                                if (bookmark == null)
                                    continue;

                                string bookmarkText = bookmarkNode.Descendants("Text").Single().Value;
                                // Empty text leaves the empty string set during the header walk.
                                if (!string.IsNullOrEmpty(bookmarkText))
                                {
                                    bookmark.Text = bookmarkText.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                                }

                                var filesNode = bookmarkNode.Descendants("Files").FirstOrDefault();
                                if (filesNode != null)
                                {
                                    foreach (var fileNode in filesNode.Descendants("File"))
                                    {
                                        // Listed files that no longer exist on disk are dropped.
                                        if (File.Exists(fileNode.Value))
                                        {
                                            bookmark.AttachedFiles.Add(fileNode.Value);
                                        }
                                    }
                                }

                                // The voice-note length is looked up by the same Id used in the
                                // XML.
                                bookmark.VoiceNote = GetVoiceNoteSeconds(ref currentJob , bookmarkId);
                            }
                            catch(Exception ex )
                            {
                                DrabeTia.Libraries.Diagnostics.Logger.Error("Unable to Load Bookmark files, continuing to read bookmarks " + ex.Message); 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in BookmarksIO.Read(), BookmarksIO.read was unable to read Bookmarks from files " + ex.Message);
            }

            return bookmarksModel;
        }

        /// <summary>
        /// Builds the path from the working directory, job number and bookmark Id; with job 42 and
        /// Id 3 the file is DrabetiaBookmarks3.vnf inside TempZipFiles42 under the working
        /// directory. Returns an empty string when the file is absent, otherwise the text from
        /// WaveFileSecs.
        /// </summary>
        private static string GetVoiceNoteSeconds(ref TypistCurrentJob currentJob, int bookmarkId) {

            string tempWorkingDirectory = Path.Combine(currentJob.UserWorkingDirectory, "TempZipFiles" + currentJob.JobNumber);
            string voiceNoteFileName = Path.Combine(tempWorkingDirectory, "DrabetiaBookmarks" + bookmarkId + ".vnf");
            DrabeTia.Libraries.Diagnostics.Logger.Debug("GetVoiceNoteSeconds filename=" + voiceNoteFileName);

            if (!File.Exists(voiceNoteFileName))
                return string.Empty;

            var voiceNote = new DrabeTia.Client.Bookmarks.VoiceNotes(voiceNoteFileName);
            var secs = voiceNote.WaveFileSecs();
            voiceNote = null;

            DrabeTia.Libraries.Diagnostics.Logger.Debug("GetVoiceNoteSeconds filename=" + voiceNoteFileName + " secs=" + secs);

            return secs;
        }
    }
}
