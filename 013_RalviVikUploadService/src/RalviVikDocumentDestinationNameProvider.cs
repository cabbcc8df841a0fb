using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.WebBasket;

namespace RalviVik.UploadService
{
    /// <summary>
    /// Looks up display names for web baskets and file cabinets on the server, logging in first
    /// when the connection is not logged in.
    /// </summary>
    public class RalviVikDocumentDestinationNameProvider : DWServerConnection, IDocumentDestinationNameProvider
    {
        private static readonly InstanceLogger Log = new InstanceLogger(typeof(RalviVikDocumentDestinationNameProvider).Name, true);

        public RalviVikDocumentDestinationNameProvider()
        {
        }

        public RalviVikDocumentDestinationNameProvider(string host, int port, string organization) : base(host, port, organization)
        {
        }

        /// <summary>
        /// Retrieve the name of a specific IWebBasket object associated with the aWebBasketGuid parameter for the currently logged in user.
        /// </summary>
        /// <param name="aWebBasketGuid">The unique identifier for the web basket.</param>
        /// <returns>The web basket name associated with this GUID or null if it could not be found.</returns>
        public string GetWebBasketName(Guid aWebBasketGuid)
        {
            string destWebBasketName = null;

            try
            {
                if (!IsLoggedIn())
                    Login();

                // Single throws InvalidOperationException when no basket or more than one basket
                // matches, which the catch below turns into a null result.
                var targetBasket = GetUserRightWebBaskets().Single(wb => wb.Guid == aWebBasketGuid);
                destWebBasketName = targetBasket.Name;
            }
            catch (GapiException ex)
            {
                Log.Debug(ex);
                // Server errors are fatal for callers, while a missing basket only yields null.
                throw new DocumentDestinationNameProvider.FatalErrorException(ex.Message, ex);
            }
            catch (InvalidOperationException ex)
            {
                Log.Debug("While searching for web basket {0}: {1}", aWebBasketGuid, ex.Message);
                Log.Debug(ex);
            }
            catch (Exception ex)
            {
                // Any other failure is swallowed and null is returned, so a caller that loops
                // until it gets a name cannot spin forever on this call.
                Log.Debug(ex);

                // Danger, Will Robinson!
                // Do NOT LOOP INDEFINITELY when trying to get the web basket names
                // e.g. for "Keep all files(s) in document source"
            }

            return destWebBasketName;
        }

        /// <summary>
        /// Retrieve the name of a specific IFileCabinet object associated with the aFileCabinetGuid parameter for the currently logged in user.
        /// </summary>
        /// <param name="aFileCabinetGuid">The unique identifier for the file cabinet.</param>
        /// <returns>The file cabinet name associated with this GUID.</returns>
        public string GetFileCabinetName(Guid aFileCabinetGuid)
        {
            string destFileCabinetName = null;

            try
            {
                if (!IsLoggedIn())
                    Login();

                IGapiList<IFileCabinet> targetBaskets = Client.User.FileCabinets;
                // Throws InvalidOperationException on zero or several matches; the catch below
                // returns null in that case.
                IFileCabinet targetBasket = targetBaskets.Single(wb => (wb.Guid == aFileCabinetGuid));
                destFileCabinetName = targetBasket.Name;
            }
            catch (GapiException ex)
            {
                Log.DebugExceptionStack(ex);
            }
            catch (InvalidOperationException ex)
            {
                Log.Debug("While searching for file cabinet {0}: {1}", aFileCabinetGuid, ex.Message);
            }
            catch (Exception ex)
            {
                Log.DebugExceptionStack(ex);
            }

            return destFileCabinetName;
        }

        /// <summary>
        /// Retrieve the file cabinet names for the currently logged in user.
        /// </summary>
        /// <returns>List of tuples with the first item representing the file cabinet guid and the second item the file cabinet name of the file cabinet associated with the guid.</returns>
        public IEnumerable<Tuple<Guid, string>> GetFileCabinetNames()
        {
            var fileCabinetTuples = new List<Tuple<Guid, string>>();

            try
            {
                if (!IsLoggedIn())
                    Login();

                foreach (IFileCabinet fc in Client.User.FileCabinets)
                    fileCabinetTuples.Add(new Tuple<Guid, string>(fc.Guid, fc.Name));
            }
            catch (GapiException ex)
            {
                Log.DebugExceptionStack(ex);
                throw new DocumentDestinationNameProvider.FatalErrorException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Log.DebugExceptionStack(ex);
                throw new DocumentDestinationNameProvider.FatalErrorException(ex.Message, ex);
            }

            return fileCabinetTuples;
        }

        /// <summary>
        /// Retrieve the web basket names for the currently logged in user.
        /// </summary>
        /// <returns>List of tuples with the first item representing the web basket guid and the second item the web basket name of the web basket associated with the guid.</returns>
        public IEnumerable<Tuple<Guid, string>> GetWebBasketNames()
        {
            var webBasketTuples = new List<Tuple<Guid, string>>();

            try
            {
                if (!IsLoggedIn())
                    Login();

                foreach (var wb in GetUserRightWebBaskets())
                    webBasketTuples.Add(new Tuple<Guid, string>(wb.Guid, wb.Name));
            }
            catch (GapiException ex)
            {
                Log.Debug(ex);
                throw new DocumentDestinationNameProvider.FatalErrorException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new DocumentDestinationNameProvider.FatalErrorException(ex.Message, ex);
            }

            return webBasketTuples;
        }

        /// <summary>
        /// Keeps only baskets for which IsUser() is true and that have an assigned file cabinet;
        /// GetWebBasketName and GetWebBasketNames both depend on this filter.
        /// </summary>
        private IEnumerable<IWebBasket> GetUserRightWebBaskets()
        {
            return Client.User.WebBaskets.Where(wb => wb.IsUser() && null != wb.AssignedFileCabinet);
        }
    }
}
