// Stand-in for the object model of the document server's client library RalviVik.Gapi (not to be had):
// the user, file cabinets, dialogs, web baskets, unfiled documents and their commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Command.Document;
using RalviVik.Gapi.Command.FileCabinet;
using RalviVik.Gapi.Command.WebBasket;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.Dialog;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.User;
using RalviVik.Gapi.WebBasket;

namespace RalviVik.Gapi
{
    internal class GapiUser : IUser
    {
        private readonly GapiClient client;
        private readonly ServerData server;
        private readonly UserData user;

        public GapiUser(GapiClient client, ServerData server, UserData user)
        {
            this.client = client;
            this.server = server;
            this.user = user;
        }

        public bool IsOrganizationAdmin { get { return user.IsAdmin; } }

        public IGapiList<IFileCabinet> FileCabinets
        {
            get { return new GapiList<IFileCabinet>(server.Cabinets.Select(c => new GapiFileCabinet(this, c))); }
        }

        public IGapiList<IWebBasket> WebBaskets
        {
            get { return new GapiList<IWebBasket>(server.Baskets.Select(b => new GapiWebBasket(this, b))); }
        }

        public IGapiList<IDialogDefinition> GetFileCabinetDialogs(IFileCabinet fileCabinet, DialogType dialogType)
        {
            var cabinet = server.Cabinets.FirstOrDefault(c => fileCabinet != null && c.Guid == fileCabinet.Guid);
            if (cabinet == null)
                throw new GapiException("Unknown file cabinet.");
            return new GapiList<IDialogDefinition>(cabinet.StoreDialogs.Select(d => new GapiDialog(d)));
        }

        internal GapiFileCabinet FindCabinet(Guid guid)
        {
            var cabinet = server.Cabinets.FirstOrDefault(c => c.Guid == guid);
            return cabinet == null ? null : new GapiFileCabinet(this, cabinet);
        }

        /// <summary>Stores through the server while the client that made this user is logged in.</summary>
        internal void Store(Guid target, string targetName, IUnfiledDocument document, bool imageProcessing)
        {
            if (client.ClientStatus != GapiClientStatus.LoggedIn || client.User != this)
                throw new GapiException("The session has ended: log in again.");
            server.Store(target, targetName, document as UnfiledDocument, imageProcessing, user);
        }
    }

    internal class GapiField : IFileCabinetField
    {
        private readonly FieldData data;

        public GapiField(FieldData data)
        {
            this.data = data;
        }

        public string Name { get { return data.Name; } }
        public string DatabaseName { get { return data.DatabaseName; } }
        public RalviVikType RalviVikType { get { return data.Type; } }
        public IGapiList<FileCabinetFieldFlags> GetFlags() { return new GapiList<FileCabinetFieldFlags>(data.Flags); }
    }

    internal class GapiFileCabinet : IFileCabinet, IFileCabinetCommands
    {
        private readonly GapiUser user;
        private readonly CabinetData data;

        public GapiFileCabinet(GapiUser user, CabinetData data)
        {
            this.user = user;
            this.data = data;
        }

        public Guid Guid { get { return data.Guid; } }
        public string Name { get { return data.Name; } }
        public IGapiList<IFileCabinetField> Fields { get { return new GapiList<IFileCabinetField>(data.Fields.Select(f => new GapiField(f))); } }
        public IFileCabinetCommands Commands { get { return this; } }

        public IFileCabinetStorageCommand newStorage()
        {
            return new StorageCommand(document =>
            {
                // A file cabinet takes only values of its own fields.
                var unknown = (document as UnfiledDocument)?.Fields.Keys.FirstOrDefault(k => data.Fields.All(f => f.DatabaseName != k));
                if (unknown != null)
                    throw new GapiException(string.Format("File cabinet '{0}' has no field '{1}'.", data.Name, unknown));
            }, (document, imageProcessing) => user.Store(data.Guid, data.Name, document, imageProcessing));
        }
    }

    internal class GapiDialog : IDialogDefinition
    {
        private readonly DialogData data;

        public GapiDialog(DialogData data)
        {
            this.data = data;
        }

        public Guid Guid { get { return data.Guid; } }
        public string Name { get { return data.Name; } }
        public IGapiList<IDialogField> DialogFields
        {
            get { return new GapiList<IDialogField>(data.Fields.Select(f => new GapiStoreDialogField(f))); }
        }
    }

    internal class GapiStoreDialogField : IStoreDialogField
    {
        private readonly DialogFieldData data;

        public GapiStoreDialogField(DialogFieldData data)
        {
            this.data = data;
        }

        public bool Visible { get { return data.Visible; } }
        public bool Readonly { get { return data.Readonly; } }
        public string Label { get { return data.Label; } }
        public string InternalName { get { return data.InternalName; } }
        public IFileCabinetField FileCabinetField { get { return new GapiField(data.CabinetField); } }
    }

    internal class GapiWebBasket : IWebBasket, IWebBasketCommands
    {
        private readonly GapiUser user;
        private readonly BasketData data;

        public GapiWebBasket(GapiUser user, BasketData data)
        {
            this.user = user;
            this.data = data;
        }

        public Guid Guid { get { return data.Guid; } }
        public string Name { get { return data.Name; } }
        public bool IsUser() { return data.IsUser; }
        public IFileCabinet AssignedFileCabinet { get { return data.FileCabinet.HasValue ? user.FindCabinet(data.FileCabinet.Value) : null; } }
        public IWebBasketCommands Commands { get { return this; } }

        public IWebBasketStorageCommand newStorage()
        {
            return new StorageCommand(document => { }, (document, imageProcessing) => user.Store(data.Guid, data.Name, document, imageProcessing));
        }
    }

    internal class StorageCommand : IFileCabinetStorageCommand, IWebBasketStorageCommand
    {
        private readonly Action<IUnfiledDocument> check;
        private readonly Action<IUnfiledDocument, bool> store;
        private bool disposed;

        public StorageCommand(Action<IUnfiledDocument> check, Action<IUnfiledDocument, bool> store)
        {
            this.check = check;
            this.store = store;
        }

        public IUnfiledDocument UnfiledDocument { get; set; }
        public bool ImageProcessing { get; set; }

        public void Execute()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);
            check(UnfiledDocument);
            store(UnfiledDocument, ImageProcessing);
        }

        public void Dispose()
        {
            disposed = true;
        }
    }

    internal class Section : IUnfiledDocumentSection
    {
        public Section(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; }
    }

    internal class UnfiledDocument : IUnfiledDocument, IUnfiledDocumentCommands
    {
        private static readonly Regex BasketHeader = new Regex(@"^DOCU(\d{4})\.(\d{3})$", RegexOptions.IgnoreCase);

        public List<Section> SectionList = new List<Section>();
        public Dictionary<string, FieldValue> Fields = new Dictionary<string, FieldValue>();

        public IGapiList<IUnfiledDocumentSection> Sections { get { return new GapiList<IUnfiledDocumentSection>(SectionList); } }
        public IUnfiledDocumentCommands Commands { get { return this; } }

        public IModifyMetaDataCommand newModifyMetaData()
        {
            return new ModifyMetaDataCommand(this);
        }

        public static UnfiledDocument FromFiles(string[] fileNames)
        {
            if (fileNames == null || fileNames.Length == 0)
                throw new GapiException("A document needs at least one file.");
            var document = new UnfiledDocument();
            foreach (var fileName in fileNames)
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    throw new GapiException(string.Format("File \"{0}\" not found.", fileName));
                document.SectionList.Add(new Section(Path.GetFullPath(fileName)));
            }
            return document;
        }

        public static UnfiledDocument FromBasketHeaders(string[] headerFiles)
        {
            if (headerFiles == null || headerFiles.Length == 0)
                throw new GapiException("A document needs at least one section.");
            var document = new UnfiledDocument();
            foreach (var header in headerFiles)
            {
                var match = BasketHeader.Match(Path.GetFileName(header ?? ""));
                if (!match.Success || !File.Exists(header))
                    throw new GapiException(string.Format("\"{0}\" is no section header file of a basket.", header));
                var content = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(header)),
                    string.Format("D{0}{1}.*", match.Groups[1].Value, match.Groups[2].Value));
                if (content.Length != 1)
                    throw new GapiException(string.Format("Section \"{0}\" needs exactly one content file ({1} found).", header, content.Length));
                document.SectionList.Add(new Section(content[0]));
            }
            return document;
        }
    }

    internal class ModifyMetaDataCommand : IModifyMetaDataCommand
    {
        private readonly UnfiledDocument document;
        private readonly List<Tuple<string, RalviVikType, object>> changes = new List<Tuple<string, RalviVikType, object>>();

        public ModifyMetaDataCommand(UnfiledDocument document)
        {
            this.document = document;
        }

        public void SetFieldData(IFileCabinetField field, object value)
        {
            changes.Add(Tuple.Create(field.DatabaseName, field.RalviVikType, value));
        }

        public void SetFieldData(string fieldName, RalviVikType type, object value)
        {
            changes.Add(Tuple.Create(fieldName, type, value));
        }

        public void SetFieldData(WebBasketFields field, string value)
        {
            changes.Add(Tuple.Create(field.ToString(), RalviVikType.Varchar, (object)value));
        }

        /// <summary>Converts each value to its field's type; a value that doesn't fit fails the whole command.</summary>
        public void Execute()
        {
            var converted = changes.Select(c => Tuple.Create(c.Item1, new FieldValue { Type = c.Item2, Value = Convert(c.Item1, c.Item2, c.Item3) })).ToList();
            foreach (var c in converted)
                document.Fields[c.Item1] = c.Item2;
            changes.Clear();
        }

        private static object Convert(string name, RalviVikType type, object value)
        {
            // no value: the field stays empty, whatever its type
            if (value == null)
                return null;
            try
            {
                switch (type)
                {
                    case RalviVikType.Text:
                    case RalviVikType.Varchar:
                    case RalviVikType.Memo:
                    case RalviVikType.LongText:
                    case RalviVikType.Keywords:
                        return value == null ? null : System.Convert.ToString(value, CultureInfo.InvariantCulture);
                    case RalviVikType.Date:
                        return value is string ? DateTime.Parse((string)value, CultureInfo.CurrentCulture) : System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    case RalviVikType.Number:
                    case RalviVikType.Double:
                        return value is string ? double.Parse((string)value, CultureInfo.CurrentCulture) : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                throw new GapiException(string.Format("Value '{0}' does not fit field '{1}' of type {2}.", value, name, type), ex);
            }
            throw new GapiException(string.Format("Field '{0}' has type {1}, which takes no values.", name, type));
        }
    }
}
