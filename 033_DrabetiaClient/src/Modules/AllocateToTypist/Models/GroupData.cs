/*
 * Pairs a group id with a typist id, built either from two given ids or from a database row.
 */
using System.Data;



namespace DrabeTia.Client.Modules.AllocateToTypist.Models

{
    public class GroupData

    {

        public GroupData(int groupId, int typistId)

        {

            this.GroupId = groupId;

            this.TypistId = typistId;

        }



        /// <summary>
        /// The unboxing casts throw InvalidCastException if TGM_TRANID or TGM_GROUP holds DBNull or
        /// anything but an int.
        /// </summary>
        public GroupData(DataRow row)

        {

            this.TypistId = (int)row["TGM_TRANID"];

            this.GroupId = (int)row["TGM_GROUP"];

        }



        public int GroupId { get; set; }

        public int TypistId { get; set; }

    }

}
