using System;
using System.ServiceModel;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.WebServiceHost;

namespace RalviVik.MFP.RALRIVEX.ChannelFactory
{
    /// <summary>
    /// This class is responsible for creating a channel to the server and which is an interface to the web services running on the server
    /// </summary>
    public static class ChannelFactory
    {
        /// <summary>
        /// Shared by every caller and created lazily on the first proxy request with a usable
        /// address; it stays until destroyChannel() closes it.
        /// </summary>
        private static System.ServiceModel.ChannelFactory<IWcfContracts> s_factory = null;

        /// <summary>
        /// This method creates a channel to the server.
        /// </summary>
        /// <returns>
        /// created channel or null  if the channel creation failed.
        /// </returns>
        public static IWcfContracts creteProxy()
        {
            string uri = Configuration.buildUri();

            // An empty or missing address yields null without creating a factory.
            if(uri == null || uri == String.Empty)
            {
                return null;
            }

            EndpointAddress epAddress = new EndpointAddress(uri);
            BasicHttpBinding basicBinding = new BasicHttpBinding();
            // All three limits are raised to Int32.MaxValue so large scanned documents are not
            // rejected by the default size limits.
            basicBinding.MaxBufferSize = Int32.MaxValue;
            basicBinding.MaxBufferPoolSize = Int32.MaxValue;
            basicBinding.MaxReceivedMessageSize = Int32.MaxValue;

            // The binding and address are only used when the factory is first built, so a later
            // change to the configured address has no effect until destroyChannel() resets the
            // factory.
            if(s_factory == null)
            {
                s_factory = new System.ServiceModel.ChannelFactory<IWcfContracts>(basicBinding, epAddress);
            }
            try
            {
                IWcfContracts channel = s_factory.CreateChannel();
                return channel;
            }
            catch (Exception e)
            {
                EventLogger.writeEntry(e);
                return null;
            }
        }

        /// <summary>
        /// This method destroys a channel created by creteProxy()
        /// </summary>
        public static void destroyChannel()
        {
            if(s_factory == null)
            { 
                return; 
            }
            try
            {
                s_factory.Close();
                // Cleared after Close succeeds; if Close throws, the factory is aborted and
                // cleared so creteProxy() builds a new one.
                s_factory = null;
            }
            catch(Exception)
            {
                // no need for handling destruction errors beyond aborting the factory
                s_factory.Abort();
                s_factory = null;
            }
        }

        public static System.ServiceModel.ChannelFactory<IWcfContracts> Factory()
        {
            return s_factory;
        }
    }
}
