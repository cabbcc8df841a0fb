/*
 * Defines a WCF service contract with one operation that carries a chat message, the sender's user
 * name and the sending host.
 */
using System.ServiceModel;

namespace DrabeTia.Client.Chat
{
    [ServiceContract]
    public interface IChatContract
    {
        /// <summary>
        /// IsOneWay means the caller gets no reply and no fault back from the receiver.
        /// </summary>
        [OperationContract(IsOneWay = true)]        
        void Message(string message, string username, string sendingHost);
    }
}
