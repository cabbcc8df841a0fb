using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Represents Work flow system scope.
    /// </summary>
    [DataContract]
    public class SystemScopeData
    {
        private System.Guid _currentLoggedInUserId;
        private RalviVikUser[] _allRalviVikUsers;
        private RalviVikRole[] _allRalviVikRoles;
        private RalviVikGroup[] _allRalviVikGroups;
        private RalviVikFileCabinet[] _allRalviVikFileCabinets;
        /// <summary>
        /// Color values travel through the data contract as System.Drawing.Color structs, so both
        /// ends need that assembly.
        /// </summary>
        private System.Drawing.Color[] _stampColors;
        /// <summary>
        /// Field lists keyed by a string per file cabinet. The key format is set by whoever fills
        /// this map.
        /// </summary>
        private Dictionary<string, List<DataField>> _allFileCabinetsFields;
        private DatabaseConnectionSetting[] _databaseConnectionSettings;
        private FieldEntryMask[] _fieldEntryMasks;
        private ExternalEntity[] _externalSelectLists;
        /// <summary>
        /// Role ids of the user given in CurrentLoggedInUserId, kept apart from AllRalviVikRoles,
        /// which holds every role.
        /// </summary>
        private System.Guid[] _currentUserAssignedRoles;
        private SubstitutionList[] _substitutionLists;

        /// <summary>
        /// Gets or sets CurrentLoggedInUserId.
        /// </summary>
        [DataMember]
        public System.Guid CurrentLoggedInUserId
        {
            get { return _currentLoggedInUserId; }
            set { _currentLoggedInUserId = value; }
        }

        /// <summary>
        /// Gets or sets AllRalviVikUsers.
        /// </summary>
        [DataMember]
        public RalviVikUser[] AllRalviVikUsers
        {
            get { return _allRalviVikUsers; }
            set { _allRalviVikUsers = value; }
        }

        /// <summary>
        /// Gets or sets AllRalviVikRoles.
        /// </summary>
        [DataMember]
        public RalviVikRole[] AllRalviVikRoles
        {
            get { return _allRalviVikRoles; }
            set { _allRalviVikRoles = value; }
        }

        /// <summary>
        /// Gets or sets AllRalviVikGroups.
        /// </summary>
        [DataMember]
        public RalviVikGroup[] AllRalviVikGroups
        {
            get { return _allRalviVikGroups; }
            set { _allRalviVikGroups = value; }
        }

        /// <summary>
        /// Gets or sets AllRalviVikFileCabinets.
        /// </summary>
        [DataMember]
        public RalviVikFileCabinet[] AllRalviVikFileCabinets
        {
            get { return _allRalviVikFileCabinets; }
            set { _allRalviVikFileCabinets = value; }
        }

        /// <summary>
        /// Gets or sets StampColors.
        /// </summary>
        [DataMember]
        public System.Drawing.Color[] StampColors
        {
            get { return _stampColors; }
            set { _stampColors = value; }
        }

        /// <summary>
        /// Gets or sets AllFileCabinetsFields.
        /// </summary>
        [DataMember]
        public Dictionary<string, List<DataField>> AllFileCabinetsFields
        {
            get { return _allFileCabinetsFields; }
            set { _allFileCabinetsFields = value; }
        }

        /// <summary>
        /// Gets or sets DatabaseConnectionSettings.
        /// </summary>
        [DataMember]
        public DatabaseConnectionSetting[] DatabaseConnectionSettings
        {
            get { return _databaseConnectionSettings; }
            set { _databaseConnectionSettings = value; }
        }

        /// <summary>
        /// Gets or sets FieldEntryMasks.
        /// </summary>
        [DataMember]
        public FieldEntryMask[] FieldEntryMasks
        {
            get { return _fieldEntryMasks; }
            set { _fieldEntryMasks = value; }
        }

        /// <summary>
        /// Gets or sets ExternalSelectLists.
        /// </summary>
        [DataMember]
        public ExternalEntity[] ExternalSelectLists
        {
            get { return _externalSelectLists; }
            set { _externalSelectLists = value; }
        }

        /// <summary>
        /// Gets or sets CurrentUserAssignedRoles.
        /// </summary>
        [DataMember]
        public System.Guid[] CurrentUserAssignedRoles
        {
            get { return _currentUserAssignedRoles; }
            set { _currentUserAssignedRoles = value; }
        }

        /// <summary>
        /// Gets or sets SubstitutionLists.
        /// </summary>
        [DataMember]
        public SubstitutionList[] SubstitutionLists
        {
            get { return _substitutionLists; }
            set { _substitutionLists = value; }
        }
    }
}
