/*
 * Holds a local and a server Version with an update type, and works out from the type alone
 * whether the update can be skipped: only MajorUpgrade makes it mandatory.
 */
using System;

namespace DrabeTia.Client.Modules.AutoUpdate.Models
{
    public class UpdateAvailableModel
    {
        public UpdateAvailableModel()
        {
        }

        public UpdateAvailableModel(Version localVersion, Version serverVersion, AutoUpdateType updateType)
        {
            this.LocalVersion = localVersion;
            this.ServerVersion = serverVersion;
            this.UpdateType = updateType;
        }
      
        public Version LocalVersion { get; set; }
        public Version ServerVersion { get; set; }
        public AutoUpdateType UpdateType { get; set; }
        /// <summary>
        /// IsOptional and IsMandatory are always exact opposites, both read from UpdateType.
        /// </summary>
        public bool IsOptional { get { return this.UpdateType != AutoUpdateType.MajorUpgrade; } }
        public bool IsMandatory { get { return this.UpdateType == AutoUpdateType.MajorUpgrade; } }
    }
}
