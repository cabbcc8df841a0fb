/*
 * Process-wide registry of document source plugins, kept in one static list. Plugins are
 * registered from type names in the application settings or from a type; each is created through
 * its parameterless constructor and rejected if it is not a document source plugin or if its
 * concrete type is already present. Lookups go by display name or by type key and return null when
 * nothing matches, and GetAll returns the list sorted by type key.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using RalviVik.Common.Logging;
using RalviVik.UploadService.Properties;

namespace RalviVik.UploadService
{
    public class DocumentSourcePluginRepository
    {
        private static readonly InstanceLogger Log = new InstanceLogger(typeof(DocumentSourcePluginRepository).Name, true);
        /// <summary>
        /// Static and unsynchronized, so it lasts for the whole process and is shared by every
        /// caller.
        /// </summary>
        private static readonly List<IDocumentSourcePlugin> SourcePlugins = new List<IDocumentSourcePlugin>();

        public static void RegisterFromConfigFile()
        {
            // Registration stops at the first name that fails, and any plugins registered before
            // it stay registered.
            StringCollection plugins = Settings.Default.Plugins;
            foreach (string plugin in plugins)
            {
                Register(plugin);
            }
        }

        /// <summary>
        /// Register a new plugin using a full qualified assembly name
        /// </summary>
        /// <param name="assemblyQualifiedTypeName">The FullQualifiedAssemblyName</param>
        /// <remarks>In this kind of example: WatchPluginLocalFile.WatchPluginLocalFile,WatchPluginLocalFile</remarks>
        public static void Register(string assemblyQualifiedTypeName)
        {
            if (assemblyQualifiedTypeName == null)
                throw new DocumentSourcePluginRepositoryException("No plugin type specified.");

            try
            {
                // Passing true makes Type.GetType throw when the type cannot be loaded instead of
                // returning null, so a bad name reaches the wrapping catch below.
                Register(Type.GetType(assemblyQualifiedTypeName, true));
            }
            catch (DocumentSourcePluginRepositoryException)
            {
                // Errors already raised by the type overload, such as a duplicate, pass through
                // without a second wrapper.
                throw;
            }
            catch (Exception ex)
            {
                throw new DocumentSourcePluginRepositoryException(string.Format("'{0}' is not a valid plugin qualifier or type.", assemblyQualifiedTypeName), ex);
            }
        }

        public static void Register(Type pluginType)
        {
            IDocumentSourcePlugin dsp = null;

            try
            {
                // CreateInstance needs a public parameterless constructor, and the as-cast gives
                // null for a type that does not implement the plugin interface; that null is
                // checked below.
                dsp = Activator.CreateInstance(pluginType) as IDocumentSourcePlugin;
            }
            catch (ArgumentNullException ex)
            {
                // Raised when pluginType is null.
                throw new DocumentSourcePluginRepositoryException("No plugin type specified.", ex);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new DocumentSourcePluginRepositoryException(string.Format("'{0}' is not a valid plugin type.", pluginType), ex);
            }

            if (dsp == null)
                throw new DocumentSourcePluginRepositoryException(string.Format("'{0}' is not a valid plugin type.", pluginType));

            // Duplicates are judged by the full name of the concrete class, not by TypeName or
            // Name, although the message shows TypeName.
            if (SourcePlugins.FindAll(p => p.GetType().ToString() == dsp.GetType().ToString()).Count() > 0)
                throw new DocumentSourcePluginRepositoryException(string.Format("Plugin of type '{0}' already registered.", dsp.TypeName));

            SourcePlugins.Add(dsp);

            Log.Debug("Registered plugin '{0}' ({1}).", dsp.GetType(), dsp.Name);
        }

        public static void Clear()
        {
            SourcePlugins.Clear();
        }

        public static int Count
        {
            get { return SourcePlugins.Count; }
        }

        public static IDocumentSourcePlugin FindByName(string name)
        {
            IDocumentSourcePlugin foundPlugin = null;

            try
            {
                // First throws InvalidOperationException when nothing matches; the catch below
                // turns that into a null result.
                if (SourcePlugins.Count() > 0)
                    foundPlugin = SourcePlugins.First(p => p.Name == name);
            }
            catch (ArgumentNullException)
            {
                // Source is null.
            }
            catch (InvalidOperationException)
            {
                // Plugin not found.
            }

            return foundPlugin;
        }

        public static IDocumentSourcePlugin Find(string typeName)
        {
            IDocumentSourcePlugin foundPlugin = null;

            try
            {
                // Same lookup as FindByName, keyed on TypeName instead.
                if (SourcePlugins.Count() > 0)
                    foundPlugin = SourcePlugins.First(p => p.TypeName == typeName);
            }
            catch (ArgumentNullException)
            {
                // Source is null.
            }
            catch (InvalidOperationException)
            {
                // Plugin not found.
            }

            return foundPlugin;
        }

        public static IEnumerable<IDocumentSourcePlugin> GetAll()
        {
            // OrderBy is deferred, so the result reflects the list at the time it is enumerated,
            // not at the time of this call.
            return SourcePlugins.OrderBy(p => p.TypeName);
        }

        [Serializable]
        public class DocumentSourcePluginRepositoryException : Exception
        {
            public DocumentSourcePluginRepositoryException(string message, Exception innerException) : base(message, innerException) { }
            public DocumentSourcePluginRepositoryException(string message) : base(message) { }
            /// <summary>
            /// The message comes from the inner exception, so innerException must not be null.
            /// </summary>
            public DocumentSourcePluginRepositoryException(Exception innerException)
                : base(innerException.Message, innerException)
            {
            }
        }
    }
}
