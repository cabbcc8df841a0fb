/*
 * Holds a task view as a list of untyped values that can travel as a data contract. The XML-string
 * constructor starts with an empty list. It then replaces that list with the one from
 * Serialization.XMLDeserialize whenever the input is not null or empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.TaskList;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class DWTaskView
    {
        /// <summary>
        /// There is no lazy creation here. Values can be set to null, and it then stays null.
        /// </summary>
        private List<object> dwList;

        [DataMember]
        public List<object> Values
        {
            get 
            { 
                return dwList; 
            }
            set 
            { 
                dwList = value; 
            }
        }

        public DWTaskView()
        {
            this.Values = new List<object>();
        }

        public DWTaskView(string xmlValue)
            : this()
        {
            // With null or empty input, the constructor keeps the empty list made by this(), so
            // Values starts out non-null.
            if (!string.IsNullOrEmpty(xmlValue))
            {
                DWTaskView result =   Serialization.XMLDeserialize<DWTaskView>(xmlValue);
                this.Values = result.Values;
            }

        }      
    }
}
