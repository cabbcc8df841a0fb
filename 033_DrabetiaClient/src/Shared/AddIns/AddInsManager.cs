using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using Drabetia.Client.Services.Composition;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Shared.AddIns
{
    /// <summary>
    /// Finds the add-ins (document managers, template managers, importers) among the assemblies
    /// in the program's folder with MEF. The folder is read once; each search composes anew, so
    /// every add-in it hands out is a new instance the caller may dispose.
    /// </summary>
    public class AddInsManager
    {
        private readonly string folder;
        private ComposablePartCatalog catalog;

        /// <summary>The add-ins of the program's folder.</summary>
        public AddInsManager()
            : this(AppDomain.CurrentDomain.BaseDirectory)
        {
        }

        public AddInsManager(string folder)
        {
            this.folder = folder;
        }

        public IEnumerable<Lazy<T, IAddInMetaData>> FindAddIns<T>()
        {
            var container = new CompositionContainer(Catalog);
            return container.GetExports<T, IAddInMetaData>().ToList();
        }

        private ComposablePartCatalog Catalog
        {
            get
            {
                if (catalog == null)
                {
                    catalog = new TypeCatalog(FindExportingTypes());
                }
                return catalog;
            }
        }

        /// <summary>
        /// The types that export something, from every assembly of the folder that loads; types
        /// of an assembly that can't all be loaded (their own references missing) are taken as far
        /// as they load.
        /// </summary>
        private List<Type> FindExportingTypes()
        {
            var types = new List<Type>();
            var files = Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe"));
            foreach (var file in files)
            {
                Type[] assemblyTypes;
                try
                {
                    assemblyTypes = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    assemblyTypes = ex.Types.Where(type => type != null).ToArray();
                }
                catch (Exception ex)
                {
                    Logger.Debug("AddInsManager: " + Path.GetFileName(file) + " not searched: " + ex.Message);
                    continue;
                }

                foreach (var type in assemblyTypes)
                {
                    try
                    {
                        if (type.IsClass && !type.IsAbstract && type.GetCustomAttributes(typeof(ExportAttribute), false).Length > 0)
                        {
                            types.Add(type);
                        }
                    }
                    catch (Exception)
                    {
                        // A type whose attributes can't be read exports nothing here.
                    }
                }
            }
            return types;
        }
    }
}
