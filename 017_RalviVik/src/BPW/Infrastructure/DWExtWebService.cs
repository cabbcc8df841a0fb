/*
 * Describes a call to an external web service: its address, a target namespace, and one method
 * whose parameters each carry a type name and a workflow variable, plus a result variable and a
 * result type name.
 */
using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWExtWebService
    {
        public string ServiceAddress { get; set; }

        public ServiceMethod Method { get; set; }

        private string targetNamespace = "http://tempuri.org/";

        public DWExtWebService()
        {
            this.ServiceAddress = string.Empty;
            // Method starts non-null, with an empty parameter list and a result variable created
            // by ServiceMethod's constructor.
            this.Method = new ServiceMethod();
        }

        /// <summary>
        /// Copies ServiceAddress, Method and TargetNamespace from the given instance.
        /// </summary>
        public DWExtWebService(DWExtWebService webService)
        {
            this.ServiceAddress = webService.ServiceAddress;
            // Method is a class, so the copy shares the source's ServiceMethod instance rather
            // than getting a new one.
            this.Method = webService.Method;
            this.targetNamespace = webService.targetNamespace;
        }

        /// <summary>
        /// The setter appends a slash when one is missing, e.g. "urn:a" becomes "urn:a/"; a null
        /// value throws on EndsWith.
        /// </summary>
        public string TargetNamespace { get { return targetNamespace; } set { targetNamespace = (value.EndsWith("/")) ? value : value + "/"; } }

    }

    [Serializable]
    public class ServiceMethod
    {
        public string Name { get; set; }
        public List<MethodParameter> Parameters { get; set; }
        public DWVariable Result { get; set; }
        public string ResultType { get; set; }

        public ServiceMethod()
        {
            this.Parameters = new List<MethodParameter>();
            this.Result = new DWVariable();
        }
    }

    [Serializable]
    public class MethodParameter
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public DWVariable Variable { get; set; }
    }
}
