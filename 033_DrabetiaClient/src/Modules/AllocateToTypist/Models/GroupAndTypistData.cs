/*
 * Flattens a group's id and name, together with one typist's id and names, into a single record.
 */
namespace DrabeTia.Client.Modules.AllocateToTypist.Models

{
    class GroupAndTypistData

    {

        /// <summary>
        /// The typist values are copied once here, so later edits to typistData do not reach this
        /// object; a null typistData throws.
        /// </summary>
        public GroupAndTypistData(int groupId, string groupName, TypistData typistData)

        {

            this.GroupId = groupId;

            this.GroupName = groupName;

            this.TypistFirstName = typistData.TypistFirstName;

            this.TypistLastName = typistData.TypistLastName;

            this.Typist = typistData.Typist;

        }

        public string GroupName { get; set; }

        public int GroupId { get; set; }

        public string TypistLastName { get; set; }

        public string TypistFirstName { get; set; }

        public int Typist { get; set; }

    }

}
