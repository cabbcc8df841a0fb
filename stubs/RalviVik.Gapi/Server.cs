// Stand-in for the document server behind RalviVik.Gapi (not to be had): its organisation data is read from
// <data folder>/server.xml, the data folder named by the environment variable RALVIVIK_GAPI_DATA; stored
// documents are written to <data folder>/Documents/<cabinet or basket guid>/<number>/ (content files and
// document.xml with the field values).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RalviVik.Common.Exceptions;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.FileCabinet;
using RalviVik.XChange.Exceptions;

namespace RalviVik.Gapi
{
    internal class UserData
    {
        public string Name;
        public string Password;
        public string Organization;
        public bool IsAdmin;
    }

    internal class FieldData
    {
        public string Name;
        public string DatabaseName;
        public RalviVikType Type;
        public List<FileCabinetFieldFlags> Flags;
    }

    internal class DialogFieldData
    {
        public string Label;
        public string InternalName;
        public bool Visible;
        public bool Readonly;
        public FieldData CabinetField;
    }

    internal class DialogData
    {
        public Guid Guid;
        public string Name;
        public List<DialogFieldData> Fields;
    }

    internal class CabinetData
    {
        public Guid Guid;
        public string Name;
        public List<FieldData> Fields;
        public List<DialogData> StoreDialogs;
    }

    internal class BasketData
    {
        public Guid Guid;
        public string Name;
        public bool IsUser;
        public Guid? FileCabinet;
    }

    /// <summary>One field value of a document: its server type and the value converted to it.</summary>
    internal class FieldValue
    {
        public RalviVikType Type;
        public object Value;
    }

    /// <summary>The server's data, read from the data folder at each login.</summary>
    internal class ServerData
    {
        public const string DataFolderVariable = "RALVIVIK_GAPI_DATA";
        public const string ServerFileName = "server.xml";
        public const string DocumentFileName = "document.xml";
        private static readonly object StoreLock = new object();

        public string Folder;
        public string Name;
        public string Host;
        public int Port;
        public string Organization;
        public long QuotaBytes;
        public List<UserData> Users = new List<UserData>();
        public List<CabinetData> Cabinets = new List<CabinetData>();
        public List<BasketData> Baskets = new List<BasketData>();

        private string ServerFile { get { return Path.Combine(Folder, ServerFileName); } }

        public static ServerData TryLoad()
        {
            try
            {
                return Load();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static ServerData Load()
        {
            string folder = Environment.GetEnvironmentVariable(DataFolderVariable);
            if (string.IsNullOrEmpty(folder))
                throw new DWRemotingException(string.Format("No document server: the environment variable {0} names no data folder.", DataFolderVariable));
            var data = new ServerData { Folder = folder };
            data.CheckReachable();
            XElement root;
            try
            {
                root = XDocument.Load(data.ServerFile).Root;
                data.Name = (string)root.Attribute("name");
                data.Host = (string)root.Attribute("host");
                data.Port = (int)root.Attribute("port");
                data.Organization = (string)root.Attribute("organization");
                data.QuotaBytes = (long?)root.Attribute("quotaBytes") ?? 0;
                foreach (var u in root.Elements("User"))
                    data.Users.Add(new UserData
                    {
                        Name = (string)u.Attribute("name"),
                        Password = (string)u.Attribute("password"),
                        Organization = (string)u.Attribute("organization") ?? data.Organization,
                        IsAdmin = (bool?)u.Attribute("admin") ?? false
                    });
                foreach (var c in root.Elements("FileCabinet"))
                    data.Cabinets.Add(ReadCabinet(c));
                foreach (var b in root.Elements("WebBasket"))
                    data.Baskets.Add(new BasketData
                    {
                        Guid = (Guid)b.Attribute("guid"),
                        Name = (string)b.Attribute("name"),
                        IsUser = (bool?)b.Attribute("user") ?? false,
                        FileCabinet = (Guid?)b.Attribute("fileCabinet")
                    });
            }
            catch (Exception ex) when (!(ex is GapiException))
            {
                throw new GapiException(string.Format("The server's data \"{0}\" can't be read: {1}", data.ServerFile, ex.Message), ex);
            }
            return data;
        }

        private static CabinetData ReadCabinet(XElement c)
        {
            var fields = c.Elements("Field").Select(f => new FieldData
            {
                Name = (string)f.Attribute("name"),
                DatabaseName = (string)f.Attribute("databaseName"),
                Type = (RalviVikType)Enum.Parse(typeof(RalviVikType), (string)f.Attribute("type") ?? "Varchar", true),
                Flags = ((string)f.Attribute("flags") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => (FileCabinetFieldFlags)Enum.Parse(typeof(FileCabinetFieldFlags), s, true)).ToList()
            }).ToList();
            return new CabinetData
            {
                Guid = (Guid)c.Attribute("guid"),
                Name = (string)c.Attribute("name"),
                Fields = fields,
                StoreDialogs = c.Elements("StoreDialog").Select(d => new DialogData
                {
                    Guid = (Guid)d.Attribute("guid"),
                    Name = (string)d.Attribute("name"),
                    Fields = d.Elements("Field").Select(f => new DialogFieldData
                    {
                        Label = (string)f.Attribute("label"),
                        InternalName = (string)f.Attribute("internalName"),
                        Visible = (bool?)f.Attribute("visible") ?? true,
                        Readonly = (bool?)f.Attribute("readonly") ?? false,
                        CabinetField = fields.SingleOrDefault(cf => cf.DatabaseName == (string)f.Attribute("cabinetField"))
                            ?? throw new GapiException(string.Format("Store dialog field '{0}' names no field of its file cabinet.", (string)f.Attribute("label")))
                    }).ToList()
                }).ToList()
            };
        }

        /// <summary>The server is there as long as its data file is.</summary>
        public void CheckReachable()
        {
            if (!File.Exists(ServerFile))
                throw new DWRemotingException(string.Format("The document server is not reachable (no \"{0}\").", ServerFile));
        }

        public UserData FindUser(string name, string organization)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)
                                             && string.Equals(u.Organization, organization, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Writes the document's content files and field values to Documents/&lt;target guid&gt;/&lt;number&gt;/.
        /// Fails with CtSNotEnoughDiskSpace in the chain when the stored content files would pass quotaBytes.
        /// </summary>
        public void Store(Guid target, string targetName, UnfiledDocument document, bool imageProcessing, UserData user)
        {
            if (document == null)
                throw new GapiException("No document to store.");
            CheckReachable();
            lock (StoreLock)
            {
                var files = document.SectionList.Select(s => s.Filename).ToList();
                foreach (var file in files)
                    if (!File.Exists(file))
                        throw new GapiException(string.Format("Content file \"{0}\" not found.", file));
                string documentsRoot = Path.Combine(Folder, "Documents");
                if (QuotaBytes > 0)
                {
                    long used = Directory.Exists(documentsRoot)
                        ? Directory.GetFiles(documentsRoot, "*", SearchOption.AllDirectories)
                            .Where(f => Path.GetFileName(f) != DocumentFileName).Sum(f => new FileInfo(f).Length) : 0;
                    long size = files.Sum(f => new FileInfo(f).Length);
                    if (used + size > QuotaBytes)
                        throw new GapiException("The document could not be stored.",
                            new CtSNotEnoughDiskSpace(string.Format("Storage quota of {0} bytes reached ({1} used, {2} more needed).", QuotaBytes, used, size)));
                }
                string targetFolder = Path.Combine(documentsRoot, target.ToString());
                Directory.CreateDirectory(targetFolder);
                int number = Directory.GetDirectories(targetFolder).Select(d => int.TryParse(Path.GetFileName(d), out int n) ? n : 0)
                    .DefaultIfEmpty(0).Max() + 1;
                string folder = Path.Combine(targetFolder, number.ToString("D5"));
                Directory.CreateDirectory(folder);
                var xml = new XElement("Document",
                    new XAttribute("target", target), new XAttribute("targetName", targetName ?? ""),
                    new XAttribute("user", user.Name), new XAttribute("imageProcessing", imageProcessing),
                    new XAttribute("stored", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)));
                foreach (var file in files)
                {
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                    xml.Add(new XElement("File", Path.GetFileName(file)));
                }
                foreach (var field in document.Fields)
                    xml.Add(new XElement("Field", new XAttribute("name", field.Key), new XAttribute("type", field.Value.Type), Format(field.Value.Value)));
                xml.Save(Path.Combine(folder, DocumentFileName));
            }
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }
    }
}
