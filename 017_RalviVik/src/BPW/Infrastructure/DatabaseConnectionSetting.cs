/*
 * Data contract copy of a database connection setting's guid, id, name and explanation, built from
 * the settings object through CreateFrom and serialized through its DataMember properties.
 */
using System;
using System.Runtime.Serialization;

using Settings = RalviVik.Settings;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class DatabaseConnectionSetting
    {
        private Guid _guid;
        private int _id;
        private string _name;
        private string _explanation;

        [DataMember]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [DataMember]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string Explanation
        {
            get { return _explanation; }
            set { _explanation = value; }
        }

        /// <summary>
        /// Copies the four values from the settings object straight into the backing fields, taking
        /// ID from its Value member. dwSettings must not be null.
        /// </summary>
        public static DatabaseConnectionSetting CreateFrom(Settings.DatabaseConnectionSettings dwSettings)
        {
            return new DatabaseConnectionSetting()
                {
                    _guid = dwSettings.Guid,
                    _id = dwSettings.ID.Value,
                    _name = dwSettings.Name,
                    _explanation = dwSettings.Explanation
                };
        }

    }
}
