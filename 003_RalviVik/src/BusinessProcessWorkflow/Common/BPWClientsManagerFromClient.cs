/*
 * Declares a class with only an empty parameterless constructor and no state.
 */
using RalviVik.BusinessProcessWorkflow.Common;

namespace RalviVik.BusinessProcessWorkflow.Common
{
    public class BPWClientsManagerFromClient
    {
        public BPWClientsManagerFromClient()
        {
        }        
    }
}
