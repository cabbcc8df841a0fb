/*
 * Holds a typist's id, surname and first name, read from a database row.
 */
using System.Data;



namespace DrabeTia.Client.Modules.AllocateToTypist.Models

{
    public class TypistData

    {

        /// <summary>
        /// The direct casts throw on a DBNull in T_SURNAME or T_FNAME, or a non-int T_ID, rather
        /// than yielding null or zero.
        /// </summary>
        public TypistData(DataRow dataRow)

        {

            this.Typist = (int)dataRow["T_ID"];

            this.TypistLastName = (string)dataRow["T_SURNAME"];

            this.TypistFirstName = (string)dataRow["T_FNAME"];

        }



        public string TypistLastName { get; set; }



        public string TypistFirstName { get; set; }



        public int Typist { get; set; }

    }

}
