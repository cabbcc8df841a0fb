/*
 * Data contract pairing a variable name with its value; both are strings, held in private backing
 * fields behind the contract properties.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class VariableValue
    {
        [DataMember]
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #region Fields

        private string _value;

        private string name;

        #endregion
    }
}
