// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: settings written out as
// the contents of files in a folder the configuration names (one file per mapped property, named by the map).
using System;
using System.Collections.Generic;
using System.IO;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public abstract class FilesMap<T> : ClassMap<T>
    {
        public FilesMapModel GetMapModel()
        {
            return new FilesMapModel(Maps);
        }
    }

    public class FilesMapModel
    {
        public FilesMapModel(IEnumerable<PropertyMap> maps)
        {
            Maps = new List<PropertyMap>(maps);
        }

        public IList<PropertyMap> Maps { get; private set; }

        /// <summary>The folder of the files, worked out from the configuration when they are read or written.</summary>
        public Func<object, string> BasePath { get; set; }

        /// <summary>Whether a file that exists is replaced when the settings are written.</summary>
        public Func<object, bool> OverwriteExistingFiles { get; set; }
    }

    public class FileSerializer
    {
        /// <summary>Writes the text (creating the folder); an existing file is kept unless overwrite is set.</summary>
        public void Write(string path, string content, bool overwrite)
        {
            if (File.Exists(path) && !overwrite)
            {
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }
    }

    public class FilesConfigurationSerializer : IConfigurationSerializer
    {
        private readonly FileSerializer serializer;
        private readonly FilesMapModel model;

        public FilesConfigurationSerializer(FileSerializer serializer, FilesMapModel model)
        {
            this.serializer = serializer;
            this.model = model;
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Typist; }
        }

        public void Serialize<T>(T configuration)
        {
            var folder = model.BasePath(configuration);
            var overwrite = model.OverwriteExistingFiles(configuration);
            foreach (var map in model.Maps)
            {
                var content = map.Read(configuration);
                if (!String.IsNullOrEmpty(content))
                {
                    serializer.Write(Path.Combine(folder, map.Names[0]), content, overwrite);
                }
            }
        }

        /// <summary>The files are only written out.</summary>
        public void Deserialize<T>(T configuration)
        {
        }
    }
}
