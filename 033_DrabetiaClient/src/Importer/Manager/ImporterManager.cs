using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Client.Services.Composition;
using Drabetia.Client.Services.JobImport;
using DrabeTia.Client.Shared.AddIns;

namespace DrabeTia.Client.Importer.Manager
{
    /// <summary>
    /// The importer add-ins of the program and the one the typist chose.
    /// </summary>
    public class ImporterManager
    {
        private readonly List<Lazy<IJobImporter, IAddInMetaData>> addIns;

        public ImporterManager(AddInsManager addInsManager, string selectedAddIn)
        {
            addIns = addInsManager.FindAddIns<IJobImporter>().ToList();
            SelectAddIn(selectedAddIn);
        }

        public IEnumerable<Lazy<IJobImporter, IAddInMetaData>> AddIns
        {
            get { return addIns; }
        }

        /// <summary>The chosen importer; null when no importer has the chosen name.</summary>
        public IJobImporter SelectedAddIn { get; private set; }

        public void SelectAddIn(string name)
        {
            var addIn = addIns.FirstOrDefault(a => String.Equals(a.Metadata.Name, name, StringComparison.OrdinalIgnoreCase));
            SelectedAddIn = addIn == null ? null : addIn.Value;
        }
    }
}
