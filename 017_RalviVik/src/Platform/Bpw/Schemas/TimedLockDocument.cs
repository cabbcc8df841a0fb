using System;
using System.Xml.Serialization;
using System.Net.Http;

namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class TimedLockDocument
    {

        private string lockedUserNameField;

        private string lockTimeField;

        public string LockedUserName
        {
            get
            {
                return this.lockedUserNameField;
            }
            set
            {
                this.lockedUserNameField = value;
            }
        }

        public string LockTime
        {
            get
            {
                return this.lockTimeField;
            }
            set
            {
                this.lockTimeField = value;
            }
        }
    }
}
