using System.ServiceModel;

namespace RalviVik.BusinessProcessWorkflow.Common
{
    /// <summary>
    /// Methods of this interface can be implemented by one client, as well as subscribtions to the wish of invoking.
    /// </summary>
    [ServiceContract()]
    public interface INotificationClient
    {
        /// <summary>
        /// Called when BPW server subscribed to a wish of receiving data is changed.
        /// </summary>
        /// <param name="data">The document which was changed.</param>
        /// <returns>True if the change of a wish for subscribe was received, false otherwise.</returns>
        [OperationContract()]
        bool OnNewDocument(NotificationData data);
    }

    /// <summary>
    /// Methods of this interface can be implemented by BPW server.
    /// </summary>
    [ServiceContract()]
    public interface INotificationServer
    {
        /// <summary>
        /// Subscribe for wish of the changes.
        /// </summary>
        /// <param name="uri">Unique client's URI.</param>
        [OperationContract()]
        void Subscribe(string uri);
    }
}
