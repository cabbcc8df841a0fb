/*
 * Holds one job's bookmarks as a bindable list, together with the job number, audio rate, file
 * paths, XML encoding and two current-item values. AddBookmark adds an item and keeps
 * NextBookmarkId one above the highest Id added through it. Hashing and equality cover both the
 * settings and the contents, so they change whenever bookmarks are added or removed.
 */
using System.ComponentModel;
using System.Linq;


namespace Drabetia.Client.Bookmarks.Models
{
    /// <summary>
    /// Bookmark list for one job. Equality compares job settings and bookmarks, so two collections with
    /// the same job settings and bookmarks compare equal.
    /// </summary>
    public class BookmarksCollection : BindingList<IJobBookmark>, IBookmarksCollection
    {
        private int _JobNumber;
        private int _BytesOfAudioPerSecond;
        private string _UserWorkingDirectory;
        private string _VoxFileName;
        private string _XmlFileName;
        /// <summary>
        /// This matches BookmarksIO.DefaultXmlFormat; Read replaces it with the loaded file's
        /// declared encoding.
        /// </summary>
        private string _XmlFileFormat = "UTF-8";
        private bool _FileChangesMade;
        /// <summary>
        /// When false, the three paths are left out of both the hash and Equals.
        /// </summary>
        private bool _IncludeFilesNamesInHashSig = true;
        /// <summary>
        /// Starts at 0 and is raised only by AddBookmark.
        /// </summary>
        private int _NextId;
        private int _CurrentSelected  = -1;
        private int _CurrentPlaying = -1;

        public BookmarksCollection(int jobNumber, 
            int bytesOfAudioPerSecond,
            string userWorkingDirectory,
            string voxFileName,
            string xmlFileName)
        {
            this._JobNumber = jobNumber;
            this._BytesOfAudioPerSecond = bytesOfAudioPerSecond;
            this._UserWorkingDirectory = userWorkingDirectory;
            this._VoxFileName = voxFileName;
            this._XmlFileName = xmlFileName;
        }

        public void AddBookmark(IJobBookmark bookmark)
        {
            this.Add(bookmark);
            // Keeps the larger of the current value and Id + 1, so adding Ids 5 then 2 leaves 6.
            // Items added with the inherited Add do not update it.
            _NextId = bookmark.Id + 1 < _NextId ? _NextId : bookmark.Id + 1;
        }

        public IJobBookmark GetBookmarkById(int bookmarkId)
        {
            // Single throws InvalidOperationException when no bookmark, or more than one, has this
            // Id.
            return this.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(bookmarkId)).Single().value;
        }

        #region Properties

        public int NextBookmarkId
        {
            get { return _NextId; }
        }

        public int JobNumber
        {
            get { return _JobNumber; }
        }

        public bool FileChangesMade
        {
            get { return _FileChangesMade; }
            set { _FileChangesMade = value; }
        }

        public string XmlFileFormat 
        {
            get { return _XmlFileFormat; }
            set { _XmlFileFormat = value; }
        }

        public string UserWorkingDirectory
        {
            get { return _UserWorkingDirectory; }
        }

        public string VoxFileName
        {
            get { return _VoxFileName; }
        }

        public string XmlFileName
        {
            get { return _XmlFileName; }
        }

        public int BytesOfAudioPerSecond
        {
            get { return this._BytesOfAudioPerSecond; }
        }

        public bool IncludeFilesNamesInHashSig
        {
            get { return _IncludeFilesNamesInHashSig; }
            set { _IncludeFilesNamesInHashSig = value; }
        }

        public int CurrentSelected
        {
            get { return _CurrentSelected; }
            set { _CurrentSelected = value; } 
        }

        public int CurrentPlaying
        {
            get { return _CurrentPlaying; }
            set { _CurrentPlaying = value; }
        }
        
        #endregion

        #region Overrides

        public override int GetHashCode()
        {
            // Each path contributes 1 instead of its hash when it is null or when paths are
            // excluded. XOR makes the result independent of bookmark order, and two equal
            // bookmarks cancel each other out. For example, job 7 with 16000 bytes per second
            // starts from 7 ^ 16000 = 16007.
            int hash = _JobNumber ^ _BytesOfAudioPerSecond
            ^ (_UserWorkingDirectory == null || !_IncludeFilesNamesInHashSig ? 1 : _UserWorkingDirectory.GetHashCode())
            ^ (_VoxFileName == null || !_IncludeFilesNamesInHashSig ? 1 : _VoxFileName.GetHashCode())
            ^ (_XmlFileName == null || !_IncludeFilesNamesInHashSig ? 1 : _XmlFileName.GetHashCode());

            foreach (IJobBookmark bookmark in this)
            {
                hash ^= bookmark.GetHashCode(); 
            }

            return hash;
        }

        #endregion

        #region Equality

        public override bool Equals(object o)
        {
            // Equal hashes are required, then job settings and bookmarks (in any order) are compared.
            BookmarksCollection other = o as BookmarksCollection;
            // Equal hashes are needed but, because XOR can collide, they are not enough, so the
            // checks below still run.
            if (other == null || other.GetHashCode() != this.GetHashCode())
                return false;
            if (other._JobNumber != _JobNumber || other._BytesOfAudioPerSecond != _BytesOfAudioPerSecond
                || other._IncludeFilesNamesInHashSig != _IncludeFilesNamesInHashSig)
                return false;
            if (_IncludeFilesNamesInHashSig && (!string.Equals(other._UserWorkingDirectory, _UserWorkingDirectory)
                || !string.Equals(other._VoxFileName, _VoxFileName) || !string.Equals(other._XmlFileName, _XmlFileName)))
                return false;
            // Each bookmark's occurrence count must match in both lists, so duplicates count and
            // order does not; this comparison is quadratic in the number of bookmarks.
            return other.Count == this.Count
                && this.All(b => this.Count(x => Equals(x, b)) == other.Count(x => Equals(x, b)));
        }

        #endregion
    }
}
