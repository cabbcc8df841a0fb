/*
 * Holds an author, department, job type and five user fields and exposes them to COM clients as
 * read-only properties plus a lookup method. SetData replaces every value at once; until it runs,
 * all of them are null.
 */
using System;
using System.Runtime.InteropServices.Expando;
using System.Runtime.InteropServices;

namespace DrabeTia.Client
{
	[ComVisible(true)]
	[Serializable()]
	public class clsAttachments
	{

        object[] userfields;
        object authorId;
        object deptId;
        object jobtypeId;
        public object AuthorId
        {
            get
            {
                return authorId;
            }
        }
        public object DeptId
        {
            get
            {
                return deptId;
            }
        }
        public object JobtypeId
        {
            get
            {
                return jobtypeId;
            }
        }
        public clsAttachments()
        {
            userfields=new object[5];
        }
        /// <summary>
        /// Takes a 1-based number: Userfield(1) returns userfields[0]. The argument must be a boxed
        /// int or the cast throws, and numbers outside 1 to 5 throw IndexOutOfRangeException.
        /// </summary>
        public object Userfield(object lngUserfield)
        {
            int u = (int)lngUserfield;
            return userfields[u - 1];
        }
        public void SetData(object authorId,object deptId,object jobtypeId,object userfield1,object userfield2,object userfield3,object userfield4,object userfield5)
        {
            this.authorId = authorId;
            this.deptId = deptId;
            this.jobtypeId = jobtypeId;
            userfields[0] = userfield1;
            userfields[1] = userfield2;
            userfields[2] = userfield3;
            userfields[3] = userfield4;
            userfields[4] = userfield5;
        }

    }

}
