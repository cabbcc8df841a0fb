/*
 * Contract for checking for updates and for classifying a local version against a server version
 * as an AutoUpdateType.
 */
using System;

using DrabeTia.Client.Modules.AutoUpdate.Models;

namespace DrabeTia.Client.Modules.AutoUpdate.Controllers
{
    public interface IAutoUpdateController
    {
        bool CheckForUpdates();
        AutoUpdateType CompareVersions(Version local, Version server);
    }
}
