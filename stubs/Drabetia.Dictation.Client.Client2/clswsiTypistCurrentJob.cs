// Stand-in for clswsiTypistCurrentJob of the typist's server client (Drabetia.Dictation.Client.Client2), which is
// not in the repository: the properties of the job being typed by name (the job's columns, its author's,
// department's and job type's, the macro, the typing time), which the typist's scripts and the integration
// read and set, with the typist's settings beside them.
using System;
using System.Collections.Generic;

namespace Drabetia.Dictation.Client.Client2
{
    public class clswsiTypistCurrentJob
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public TypistSettings TypistSettings { get; set; }

        public void JobPropertyClear()
        {
            properties.Clear();
        }

        public void SetJobproperty(string name, object value)
        {
            properties[name] = value;
        }

        /// <summary>The property's value, or null when the job has no property of that name.</summary>
        public object GetJobproperty(string name)
        {
            object value;
            return properties.TryGetValue(name, out value) ? value : null;
        }
    }
}
