/*
 * Keeps a table of shortcut-to-expansion pairs keyed on the shortcut, loads it from an XML file in
 * a given working directory and saves it back there, and offers lookup, editing, CSV import and
 * export, and an editing form. The constructor loads the table through DictionaryLoad, which gives
 * it a schema when the file is missing or unreadable. Add, Remove and Update change only the
 * in-memory table; nothing reaches disk until Save or Dispose runs DictionarySave. After Dispose,
 * most members return empty, false, Abort or InternalError instead of touching the table, but List
 * does not check this flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace DrabeTia.Client.WordExpander
{
    public class WordExpander : System.IDisposable
    {
        /// <summary>
        /// Result of Export: NotCSVExtension when the path does not end in .csv in any letter case,
        /// NothingToExport for an empty table, and InternalError when disposed or when an exception
        /// is caught.
        /// </summary>
        public enum ExportResponse
        {
            NotCSVExtension,
            NothingToExport,
            InternalError,
            Succeeded
        }

        /// <summary>
        /// Result of Import. When several problems occur, the last one met while reading wins, and
        /// Succeeded is returned only when at least one row was added and no row was a duplicate or
        /// invalid.
        /// </summary>
        public enum ImportResponse
        {
            FileNotFound,
            InvalidFileFormat,
            NoRecordsFound,
            SomeRecordsExist,
            SomeRecordsInvalid,
            InternalError,
            Succeeded
        }
        /// <summary>
        /// Set by Dispose(bool); once true, the public members below return early without using the
        /// table.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// Given to the table in CreateTable; WriteXml stores this name in the saved file.
        /// </summary>
        private const string DictionaryTableName = "DictionaryTableName";
        public const string ExpansionFieldName = "Expansion";
        /// <summary>
        /// Combined with workingDirectory for both loading and saving.
        /// </summary>
        private const string serializeFileName = "wordExpander.xml";
        public const string ShortcutFieldName = "Shortcut";

        public WordExpander(string WorkingDirectory)
        {
            workingDirectory = WorkingDirectory;
            DictionaryLoad();
        }

        public int Count
        {
            get
            {
                if (isDisposed)
                {
                    return 0;
                }

                // Reloads if the table is still null, for example when loading in the constructor
                // failed before the table was created.
                if (wxDictionary == null)
                {
                    Load();
                }

                return wxDictionary.Rows.Count;
            }
        }

        public System.Data.DataTable List
        {
            get
            {
                return wxDictionary;
            }
        }
        private DataTable wxDictionary;
        private const string CsvExtension = ".csv";
        private const string SpaceCharacter = " ";
        private string workingDirectory = string.Empty;

        /// <summary>
        /// Returns the Expansion at a row position in the table's current order; GetShortcut with
        /// the same index gives that row's Shortcut.
        /// </summary>
        public string this[int Index]
        {
            get
            {
                if (isDisposed)
                {
                    return string.Empty;
                }

                return Convert.ToString(wxDictionary.Rows[Index][ExpansionFieldName]);
            }
        }

        public string this[string Key]
        {
            get
            {
                if (isDisposed)
                {
                    return string.Empty;
                }

                // Rows.Find searches the primary key column, Shortcut, so an unknown key returns
                // an empty string.
                DataRow row = wxDictionary.Rows.Find(Key);

                if (row != null)
                {
                    return Convert.ToString(row[ExpansionFieldName]);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Only an explicit Dispose (disposing true) saves to disk. DictionarySave logs its own
        /// errors, so the flag is still set when saving fails.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    DictionarySave();
                }

                isDisposed = true;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in WordExpander.Finalize", ex);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public DialogResult ShowDialog()
        {
            if (this.isDisposed)
            {
                return DialogResult.Abort;
            }

            // The form receives the live table and this instance, so edits made there change the
            // same data that Save writes. Show is non-modal, so OK comes back at once and does not
            // reflect what the user does in the form.
            FormEditDictionary dictionary = new FormEditDictionary(wxDictionary, this);
            dictionary.Show();

            return DialogResult.OK;
        }

        public string GetShortcut(int Index)
        {
            if (isDisposed)
            {
                return string.Empty;
            }

            if (Index >= wxDictionary.Rows.Count)
            {
                return string.Empty;
            }

            return Convert.ToString(wxDictionary.Rows[Index][ShortcutFieldName]);
        }

        public bool Add(string Shortcut, string Expansion)
        {
            try
            {
                if (isDisposed)
                {
                    return false;
                }

                // Contains checks the Shortcut primary key, so a duplicate shortcut is refused
                // with false instead of reaching Rows.Add.
                if (wxDictionary.Rows.Contains(Shortcut))
                {
                    return false;
                }

                DataRow row = wxDictionary.NewRow();
                row[ShortcutFieldName] = Shortcut;
                row[ExpansionFieldName] = Expansion;

                wxDictionary.Rows.Add(row);

                return true;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in WordExpander.Add", ex);
                return false;
            }
        }

        public bool Remove(string Shortcut)
        {
            try
            {
                if (isDisposed)
                {
                    return false;
                }

                if (wxDictionary.Rows.Contains(Shortcut) == false)
                {
                    return false;
                }

                // Contains and Find both use the Shortcut key; the null check is a second guard
                // before removal.
                DataRow row = wxDictionary.Rows.Find(Shortcut);

                if (row == null)
                {
                    return false;
                }

                wxDictionary.Rows.Remove(row);

                return true;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in WordExpander.Remove", ex);
                return false;
            }
        }
        
        public bool Update(string Shortcut, string Expansion)
        {
            try
            {
                if (isDisposed)
                {
                    return false;
                }

                if (wxDictionary.Rows.Contains(Shortcut) == false)
                {
                    return false;
                }

                DataRow row = wxDictionary.Rows.Find(Shortcut);

                if (row == null)
                {
                    return false;
                }

                // Only the Expansion changes. The Shortcut is the key, so renaming a shortcut
                // takes Remove followed by Add.
                row[ExpansionFieldName] = Expansion;

                return true;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in WordExpander.Update", ex);
                return false;
            }
        }

        public ImportResponse Import(string CSVFileName, bool IgnoreFirstRow)
        {
            try
            {
                if (isDisposed)
                {
                    return ImportResponse.InternalError;
                }

                if (File.Exists(CSVFileName) == false)
                {
                    return ImportResponse.FileNotFound;
                }

                CSVReader Reader = new CSVReader(CSVFileName);

                string[] Record = Reader.GetCSVLine();

                if (Record == null)
                {
                    return ImportResponse.NoRecordsFound;
                }

                // The field count is checked on the first line before the header is skipped, so a
                // header row must also have exactly two fields.
                if (Record.GetLength(0) != 2)
                {
                    return ImportResponse.InvalidFileFormat;
                }

                if (IgnoreFirstRow)
                {
                    Record = Reader.GetCSVLine();
                }

                ImportResponse Response = ImportResponse.NoRecordsFound;
                int Imported = 0;

                while (Record != null)
                {
                    // Spaces are stripped from the shortcut before any check, so " b r b" is
                    // stored and compared as "brb".
                    Record[0] = Record[0].Replace(SpaceCharacter, string.Empty);

                    // A row with a different field count, or with an empty field after stripping,
                    // is skipped and marks SomeRecordsInvalid, but reading continues.
                    if (Record.Length == 2 && Record[0].Length > 0 && Record[1].Length > 0)
                    {
                        // Add also refuses an existing shortcut, so such a row sets
                        // SomeRecordsExist again below and is not counted.
                        if (wxDictionary.Rows.Contains(Record[0]))
                        {
                            Response = ImportResponse.SomeRecordsExist;
                        }

                        if (Add(Record[0], Record[1]) == false)
                        {
                            Response = ImportResponse.SomeRecordsExist;
                        }
                        else
                        {
                            Imported++;
                        }
                    }
                    else
                    {
                        Response = ImportResponse.SomeRecordsInvalid;
                    }

                    Record = Reader.GetCSVLine();
                }

                // Example: three new rows give Succeeded; three new rows plus one duplicate give
                // SomeRecordsExist even though three were added; a header-only file gives
                // NoRecordsFound.
                if (Imported > 0 && Response == ImportResponse.NoRecordsFound)
                {
                    return ImportResponse.Succeeded;
                }

                return Response;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in DrabeTia.Client.WordExpander.Import", ex);
                return ImportResponse.InternalError;
            }
        }

        public ExportResponse Export(string CSVFileName)
        {
            try
            {
                if (isDisposed)
                {
                    return ExportResponse.InternalError;
                }

                // Path.GetExtension includes the dot and the comparison ignores case, so
                // "list.CSV" is accepted.
                if (Path.GetExtension(CSVFileName).Equals(CsvExtension, StringComparison.OrdinalIgnoreCase) == false)
                {
                    return ExportResponse.NotCSVExtension;
                }

                // An empty table returns before any file is opened, so an existing file at that
                // path is left as it was.
                if (wxDictionary.Rows.Count <= 0)
                {
                    return ExportResponse.NothingToExport;
                }

                // FileMode.Create replaces any existing file.
                FileStream Stream = new FileStream(CSVFileName, FileMode.Create);
                StreamWriter Writer = new StreamWriter(Stream);

                for (int i = 0; i < wxDictionary.Rows.Count; i++)
                {
                    string Shortcut = Convert.ToString(wxDictionary.Rows[i][ShortcutFieldName]);
                    string Expansion = Convert.ToString(wxDictionary.Rows[i][ExpansionFieldName]);
                    // Quotes are doubled and each field is wrapped in quotes so commas and quotes
                    // survive. For example, say "hi", then becomes "say ""hi"", then".
                    Shortcut = Shortcut.Replace("\"", "\"\"");
                    Expansion = Expansion.Replace("\"", "\"\"");

                    Writer.WriteLine("\"" + Shortcut + "\",\"" + Expansion + "\"");
                }

                // The writer is closed before the stream so its buffered text is flushed into the
                // file.
                Writer.Close();
                Stream.Close();

                return ExportResponse.Succeeded;
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in DrabeTia.Client.WordExpander.Export", ex);
                return ExportResponse.InternalError;
            }
        }

        public void Load()
        {
            if (isDisposed)
            {
                return;
            }

            DictionaryLoad();
        }

        public void Save()
        {
            if (isDisposed)
            {
                return;
            }

            DictionarySave();
        }

        private void DictionaryLoad()
        {
            try
            {
                // When the file is missing, CreateTable gives the table its columns and key.
                // ReadXml below then fails on the absent file, and the inner catch logs this and
                // keeps that empty table.
                if (File.Exists(Path.Combine(workingDirectory, serializeFileName)) == false)
                {
                    CreateTable();
                }

                // On a first load with an existing file, the table starts with no columns, and
                // ReadXml takes them from the schema that DictionarySave writes.
                if (wxDictionary == null)
                {
                    wxDictionary = new DataTable();
                }

                try
                {   
                    wxDictionary.ReadXml(Path.Combine(workingDirectory, serializeFileName));
                    // Marks the loaded rows as unchanged, so later edits are the only pending
                    // changes.
                    wxDictionary.AcceptChanges();
                }
                catch (System.Exception ex)
                {
                    // After a read error, CreateTable adds the two columns and the key only if the
                    // table still has no columns.
                    CreateTable();
                    Libraries.Diagnostics.Logger.Error("Error in DrabeTia.Client.WordExpander.DictionaryLoad trying to readXML table data", ex);
                }
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in DrabeTia.Client.WordExpander.DictionaryLoad", ex);
            }
        }

        private void CreateTable()
        {
            if (wxDictionary == null)
            {
                wxDictionary = new DataTable();
            }

            // The column check keeps CreateTable from redefining a table that ReadXml has already
            // shaped.
            if (wxDictionary.Columns.Count == 0)
            {
                wxDictionary.TableName = DictionaryTableName;
                wxDictionary.Columns.Add(ShortcutFieldName, typeof(string));
                wxDictionary.Columns.Add(ExpansionFieldName, typeof(string));
                // The primary key on Shortcut is what Rows.Find and Rows.Contains search, and it
                // allows one row per shortcut.
                wxDictionary.PrimaryKey = new System.Data.DataColumn[] { wxDictionary.Columns[ShortcutFieldName] };
            }
        }

        private void DictionarySave()
        {
            try
            {
                if (wxDictionary == null)
                {
                    return;
                }

                // WriteSchema stores the column definitions with the data, which DictionaryLoad
                // relies on when it reads into a fresh table. Errors are logged rather than
                // thrown, so neither Save nor Dispose fails from here.
                wxDictionary.WriteXml(Path.Combine(workingDirectory, serializeFileName),XmlWriteMode.WriteSchema);
            }
            catch (System.Exception ex)
            {
                Libraries.Diagnostics.Logger.Error("Error in DrabeTia.Client.WordExpander.DictionarySave", ex);
            }
        }
    }
}
