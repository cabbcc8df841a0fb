/*
 * Plain data holder describing a method: its class, name, return type and parameters as
 * string-to-string pairs.
 */
using System.Collections.Generic;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class OperationInputOutputParams
    {
        public string ClassName { get; set; }

        public string MethodName { get; set; }

        public string ReturnType { get; set; }

        public Dictionary<string, string> Parameters { get; set; }
    }
}
