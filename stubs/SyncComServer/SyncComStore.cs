// Stand-in for the data of the online SyncCom service (031_QualaTix's sync server): users,
// notebooks with their desktop links, notes, sources and custom source types, held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using QualaTix.SyncComServices;

namespace SyncComServer
{
    public class SyncComUser
    {
        public int UserID;
        public string SyncGUID;
        public bool SubscriptionValid;
    }

    public class SyncComNoteBook
    {
        public int UserID;
        public SyncComNoteBookInfo Info;
    }

    public class SyncComNote
    {
        public SyncComNoteInfo Info;
        public bool IsDirty;
    }

    public class SyncComStore
    {
        private int nextID = 1;

        public readonly List<SyncComUser> Users = new List<SyncComUser>();
        public readonly List<SyncComNoteBook> NoteBooks = new List<SyncComNoteBook>();
        public readonly List<SyncComNote> Notes = new List<SyncComNote>();
        public readonly List<SyncComSourceInfo> Sources = new List<SyncComSourceInfo>();
        public readonly List<SyncComCustomSourceTypeInfo> CustomSourceTypes = new List<SyncComCustomSourceTypeInfo>();

        /// <summary>Desktop versions below this get InvalidVersion.</summary>
        public double MinimumVersion { get; set; }

        /// <summary>A new user has no valid subscription.</summary>
        public int AddUser(string syncGUID)
        {
            lock (this)
            {
                SyncComUser user = new SyncComUser { UserID = nextID++, SyncGUID = syncGUID };
                Users.Add(user);
                return user.UserID;
            }
        }

        /// <summary>The purchase check: only a test's own call makes a subscription valid.</summary>
        public void SetSubscriptionValid(string syncGUID, bool valid)
        {
            lock (this)
            {
                FindUser(syncGUID).SubscriptionValid = valid;
            }
        }

        public SyncComUser FindUser(string syncGUID)
        {
            return Users.FirstOrDefault(u => string.Equals(u.SyncGUID, syncGUID, StringComparison.OrdinalIgnoreCase));
        }

        public SyncComNoteBook FindNoteBook(int noteBookID)
        {
            return NoteBooks.FirstOrDefault(n => n.Info.NoteBookID == noteBookID);
        }

        public SyncComNote FindNote(int noteBookID, string noteGUID)
        {
            return Notes.FirstOrDefault(n => n.Info.NoteBookID == noteBookID
                && string.Equals(n.Info.NoteGUID, noteGUID, StringComparison.OrdinalIgnoreCase));
        }

        public SyncComValidationInfo Validate(string syncGUID, double? version)
        {
            lock (this)
            {
                SyncComValidationInfo info = new SyncComValidationInfo { UserDatabaseID = -1, IsValid = SyncComValidationValues.UserNotFound };
                SyncComUser user = FindUser(syncGUID);
                if (user != null)
                {
                    info.UserDatabaseID = user.UserID;
                    if (version.HasValue && version.Value < MinimumVersion)
                        info.IsValid = SyncComValidationValues.InvalidVersion;
                    else
                        info.IsValid = user.SubscriptionValid ? SyncComValidationValues.SubcriptionValid : SyncComValidationValues.SubcriptionNotValid;
                }
                return info;
            }
        }

        public SyncComNoteBookInfo CreateNoteBook(int userID, string name)
        {
            lock (this)
            {
                if (!Users.Any(u => u.UserID == userID))
                    return null;
                SyncComNoteBookInfo info = new SyncComNoteBookInfo
                {
                    NoteBookID = nextID++,
                    Name = name,
                    IsDefault = !NoteBooks.Any(n => n.UserID == userID),
                    NoteBookLinksList = new SyncComNoteBookLinkInfo[0]
                };
                NoteBooks.Add(new SyncComNoteBook { UserID = userID, Info = info });
                return info;
            }
        }

        public bool Link(SyncComNoteBookLinkInfo link)
        {
            lock (this)
            {
                SyncComNoteBook noteBook = FindNoteBook(link.OnlineNoteBookID);
                if (noteBook == null)
                    return false;
                noteBook.Info.NoteBookLinksList = noteBook.Info.NoteBookLinksList
                    .Where(l => !string.Equals(l.DesktopNoteBookGUID, link.DesktopNoteBookGUID, StringComparison.OrdinalIgnoreCase))
                    .Concat(new[] { link }).ToArray();
                return true;
            }
        }

        public bool IsLinked(int userID, int noteBookID, string desktopNoteBookGUID)
        {
            lock (this)
            {
                SyncComNoteBook noteBook = FindNoteBook(noteBookID);
                return noteBook != null && noteBook.UserID == userID
                    && noteBook.Info.NoteBookLinksList.Any(l => string.Equals(l.DesktopNoteBookGUID, desktopNoteBookGUID, StringComparison.OrdinalIgnoreCase));
            }
        }

        public SyncComNoteBookInfo[] GetNoteBooks(int userID)
        {
            lock (this)
            {
                return NoteBooks.Where(n => n.UserID == userID).Select(n => n.Info).ToArray();
            }
        }

        public SyncComSourceInfo[] GetSources(int noteBookID)
        {
            lock (this)
            {
                return Sources.Where(s => s.NoteBookID == noteBookID).ToArray();
            }
        }

        public void PutSources(IEnumerable<SyncComSourceInfo> sources)
        {
            lock (this)
            {
                foreach (SyncComSourceInfo source in sources.Where(s => s != null))
                {
                    if (source.CustomTypeInfo != null)
                        Normalize(source.CustomTypeInfo);
                    Sources.RemoveAll(s => s.NoteBookID == source.NoteBookID
                        && string.Equals(s.SourceGUID, source.SourceGUID, StringComparison.OrdinalIgnoreCase));
                    Sources.Add(source);
                }
            }
        }

        public SyncComCustomSourceTypeInfo[] GetCustomSourceTypes(int noteBookID)
        {
            lock (this)
            {
                return CustomSourceTypes.Where(t => t.NoteBookID == noteBookID).ToArray();
            }
        }

        public void PutCustomSourceTypes(IEnumerable<SyncComCustomSourceTypeInfo> types)
        {
            lock (this)
            {
                foreach (SyncComCustomSourceTypeInfo type in types.Where(t => t != null))
                {
                    Normalize(type);
                    CustomSourceTypes.RemoveAll(t => t.NoteBookID == type.NoteBookID
                        && string.Equals(t.TheGUID, type.TheGUID, StringComparison.OrdinalIgnoreCase));
                    CustomSourceTypes.Add(type);
                }
            }
        }

        // As stored records come back: a type without fields has an empty field list.
        private static void Normalize(SyncComCustomSourceTypeInfo type)
        {
            if (type.Fields == null)
                type.Fields = new SyncComCustomSourceFieldInfo[0];
        }

        /// <summary>Null when the notebook does not exist.</summary>
        public SyncComNoteSyncInfo[] GetNoteSyncInfos(int noteBookID)
        {
            lock (this)
            {
                if (FindNoteBook(noteBookID) == null)
                    return null;
                return Notes.Where(n => n.Info.NoteBookID == noteBookID).Select(n => new SyncComNoteSyncInfo
                {
                    NoteID = n.Info.DatabaseID,
                    NoteGUID = n.Info.NoteGUID,
                    IsSynced = n.Info.IsSynced,
                    LastSyncEditUT = n.Info.LastSyncEditUT,
                    LastTextEditUT = n.Info.LastTextEditUT,
                    LastSourcesEditUT = n.Info.LastSourcesEditUT,
                    LastTagsEditUT = n.Info.LastTagsEditUT,
                    LastCatsEditUT = n.Info.LastCatEditUT
                }).ToArray();
            }
        }

        public SyncComNoteInfo GetNote(int noteID)
        {
            lock (this)
            {
                return Notes.Where(n => n.Info.DatabaseID == noteID).Select(n => n.Info).FirstOrDefault();
            }
        }

        /// <summary>
        /// Creates the note when the notebook has none with its GUID, then takes each part whose
        /// Update flag is set, with its edit time. Returns the note's online ID, or -1 without a
        /// notebook.
        /// </summary>
        public int PutNote(SyncComNoteInfo upload)
        {
            lock (this)
            {
                if (FindNoteBook(upload.NoteBookID) == null)
                    return -1;
                SyncComNote note = FindNote(upload.NoteBookID, upload.NoteGUID);
                if (note == null)
                {
                    note = new SyncComNote
                    {
                        Info = new SyncComNoteInfo
                        {
                            DatabaseID = nextID++,
                            NoteBookID = upload.NoteBookID,
                            NoteGUID = upload.NoteGUID,
                            CreatedDate = upload.CreatedDate,
                            NoteHTML = string.Empty,
                            NoteTEXT = string.Empty
                        }
                    };
                    Notes.Add(note);
                }
                SyncComNoteInfo info = note.Info;
                if (upload.UpdateSync)
                {
                    info.IsSynced = upload.IsSynced;
                    info.LastSyncEditUT = upload.LastSyncEditUT;
                }
                if (upload.UpdateText)
                {
                    info.NoteHTML = upload.NoteHTML ?? string.Empty;
                    info.NoteTEXT = upload.NoteTEXT ?? string.Empty;
                    info.LastTextEditUT = upload.LastTextEditUT;
                }
                if (upload.UpdateSources)
                {
                    info.NoteSourceInfoList = upload.NoteSourceInfoList;
                    info.LastSourcesEditUT = upload.LastSourcesEditUT;
                }
                if (upload.UpdateTags)
                {
                    info.TagsList = upload.TagsList;
                    info.LastTagsEditUT = upload.LastTagsEditUT;
                }
                if (upload.UpdateCats)
                {
                    info.CategorySet1 = upload.CategorySet1;
                    info.CategorySet2 = upload.CategorySet2;
                    info.CategorySet3 = upload.CategorySet3;
                    info.LastCatEditUT = upload.LastCatEditUT;
                }
                return info.DatabaseID;
            }
        }

        /// <summary>Sets the note's synced and dirty state, as of now. Returns 1, or 0 without the note.</summary>
        public int SetDirtyStatus(int noteBookID, string noteGUID, bool isSynced, bool isDirty)
        {
            lock (this)
            {
                SyncComNote note = FindNote(noteBookID, noteGUID);
                if (note == null)
                    return 0;
                note.Info.IsSynced = isSynced;
                note.Info.LastSyncEditUT = DateTime.UtcNow;
                note.IsDirty = isDirty;
                return 1;
            }
        }
    }
}
