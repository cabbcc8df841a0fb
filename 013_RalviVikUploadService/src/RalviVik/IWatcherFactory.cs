/*
 * Builds the watchers for a configuration; Core calls it after each configuration read.
 */
using RalviVik.UploadService;
using RalviVik.UploadService.Configuration;
using System.Collections.Generic;

namespace RalviVik
{
    namespace UploadService
    {
        public interface IWatcherFactory
        {
            IEnumerable<IWatcher> CreateWatchers(Configuration.Configuration configuration);
        }
    }
}
