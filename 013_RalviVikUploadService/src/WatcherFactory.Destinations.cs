using RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService
{
    public partial class WatcherFactory
    {
        /// <summary>
        /// Maps a configured destination to the runtime destination that stores through the server.
        /// </summary>
        private static IDocumentDestination CreateDestination(IServerStorage serverStorage, Configuration.Destination destination)
        {
            if (destination is Configuration.WebBasketDestination)
            {
                return new WebBasketDestination(serverStorage, destination.Guid);
            }
            if (destination is Configuration.FileCabinetDestination)
            {
                return new FileCabinetDestination(serverStorage, destination.Guid);
            }
            // Every Destination subtype added to the configuration needs a branch above. Anything
            // else ends here, and null is reported with a null type.
            throw new InvalidDestinationTypeException(destination == null ? null : destination.GetType());
        }
    }
}
