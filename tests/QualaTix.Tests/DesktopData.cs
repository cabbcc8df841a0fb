using System;
using System.Collections.Generic;
using System.IO;
using QualaTix.NSNoteFiles;
using QualaTix.SyncComServices;

namespace QualaTix.Tests
{
    /// <summary>
    /// A notes data folder in the desktop program's format, written and read back with the
    /// program's own file classes.
    /// </summary>
    public sealed class DesktopData : IDisposable
    {
        public const double Version = 11.5;
        public const string DesktopGUID = "{D35C7A10-4B2E-4F11-8C0D-6A9B2E7F3C51}";
        /// <summary>
        /// A new folder for each instance under the temp path. Dispose deletes it with everything
        /// in it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "QualaTix.Tests." + Guid.NewGuid().ToString("N"));

        public DesktopData()
        {
            // The main notebook's folder _NSMAIN_ exists from the start, with an empty
            // Databases.dat. AddDatabase appends further notebooks to that list.
            Directory.CreateDirectory(Path.Combine(Dir, "Databases", "_NSMAIN_", "Notes"));
            new NSDatabasesList().WriteToNoteFile(DatabasesFile, Version);
        }

        public string DatabasesFile
        {
            get { return Path.Combine(Dir, "Databases", "Databases.dat"); }
        }

        public string File(string folder, string name)
        {
            return Path.Combine(Dir, "Databases", folder, name);
        }

        public void AddDatabase(string folder, string name, string guid)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "Databases", folder, "Notes"));
            NSDatabasesList list = new NSDatabasesList();
            list.LoadFromNoteFile(DatabasesFile);
            list.TheList.Add(new NSDatabase { DatabaseID = 10, GUID = guid, Name = name, Folder = folder, CreatedDate = DateTime.Now });
            list.WriteToNoteFile(DatabasesFile, Version);
        }

        internal static NSNote Note(long id, string guid, string rtf, string text, DateTime lastMod, params string[] categories)
        {
            NSNote note = new NSNote(guid);
            note.NoteID = id;
            note.RtfInfo = rtf;
            note.NoteText = text;
            // Both times are the same instant converted to local time. Tests compare times coming
            // back from the program after ToUniversalTime.
            note.FirstMod = lastMod.ToLocalTime();
            note.LastMod = lastMod.ToLocalTime();
            note.CategorySet1 = new NSCategoryTreePro(Categories(categories));
            return note;
        }

        internal static SyncComCategoryInfo[] Categories(params string[] names)
        {
            // Every category gets DatabaseID -1, and the names keep the order given. The sync
            // tests expect that same order online.
            return Array.ConvertAll(names, n => new SyncComCategoryInfo { DatabaseID = -1, Name = n });
        }

        internal void WriteNotes(string folder, string fileName, params NSNote[] notes)
        {
            NSNoteList list = new NSNoteList();
            list.TheList.AddRange(notes);
            // Notes live in the notebook folder's Notes subfolder, unlike the .dat lists, which
            // sit directly in the notebook folder.
            list.WriteToNoteFile(File(folder, Path.Combine("Notes", fileName)), Version);
        }

        internal NSNote ReadNote(string folder, SyncInfo info)
        {
            NSNoteList list = new NSNoteList();
            list.LoadFromNoteFile(File(folder, Path.Combine("Notes", info.FileName)));
            return list.GetNoteByGUID(info.NoteGUID);
        }

        internal void WriteSources(string folder, NSAuthor author, NSSource source, NSCustomSourceType type)
        {
            NSAuthorList authors = new NSAuthorList();
            authors.TheList.Add(author);
            authors.WriteToNoteFile(File(folder, "Authors.dat"), Version);
            NSSourceList sources = new NSSourceList();
            sources.TheList.Add(source);
            sources.WriteToNoteFile(File(folder, "Sources.dat"), Version);
            NSCustomSourceTypeList types = new NSCustomSourceTypeList();
            types.TheList.Add(type);
            types.WriteToNoteFile(File(folder, "SourceTypes.dat"), Version);
        }

        internal NSSourceList ReadSources(string folder)
        {
            NSSourceList sources = new NSSourceList();
            sources.LoadFromNoteFile(File(folder, "Sources.dat"));
            return sources;
        }

        internal NSAuthorList ReadAuthors(string folder)
        {
            NSAuthorList authors = new NSAuthorList();
            authors.LoadFromNoteFile(File(folder, "Authors.dat"));
            return authors;
        }

        internal NSCustomSourceTypeList ReadSourceTypes(string folder)
        {
            NSCustomSourceTypeList types = new NSCustomSourceTypeList();
            types.LoadFromNoteFile(File(folder, "SourceTypes.dat"));
            return types;
        }

        /// <summary>Sync.dat linking the folder's notebook with an online one, an info per note given.</summary>
        internal void WriteSyncList(string folder, int onlineID, string name, string guid, params SyncInfo[] infos)
        {
            string path = File(folder, "Sync.dat");
            // SaveInfo writes the list to the path given here, the folder's Sync.dat.
            SyncInfoList list = SyncInfoList.InitializeNew(onlineID, name, guid, name, path);
            list.TheList.AddRange(infos);
            list.SaveInfo();
        }

        internal SyncInfoList ReadSyncList(string folder)
        {
            SyncInfoList list = new SyncInfoList();
            list.LoadInfo(File(folder, "Sync.dat"), false);
            return list;
        }

        /// <summary>A synced note's info, every part last edited at the given time.</summary>
        internal static SyncInfo Info(string guid, long id, string fileName, DateTime edited)
        {
            SyncInfo info = SyncInfo.CreateNewEmpty(guid);
            info.LocalID = id;
            info.FileName = fileName;
            // 2112 is the status the sync tests also expect on a note after download. A note taken
            // out of sync online comes back as -1.
            info.SyncStatus = 2112;
            // All five edit times start equal. A test makes one part newer by setting that part's
            // time afterwards.
            info.LastSyncEditUT = info.LastTextEditUT = info.LastSourcesEditUT = info.LastTagsEditUT = info.LastCatEditUT = edited;
            return info;
        }

        public string[] Args(string command, string syncGUID, long maxNoteID)
        {
            // The program takes its arguments in this order: command, sync GUID, desktop GUID, the
            // data folder twice, the highest desktop note ID, "0", and the format version.
            // Downloaded notes are numbered past the ID, so 100 gives 101.
            return new[] { command, syncGUID, DesktopGUID, Dir, Dir, maxNoteID.ToString(), "0", Version.ToString() };
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }
}
