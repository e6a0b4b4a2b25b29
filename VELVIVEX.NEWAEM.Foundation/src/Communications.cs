using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// Reaches objects that another process publishes by .NET Remoting over TCP on loopback. The
    /// URL of each published key is the setting GALRILOR\Remoting\key, which the publishing
    /// server writes; without it a client looks on loopback at DEFAULT_PORT.
    /// </summary>
    public static class Communications
    {
        public static readonly int DEFAULT_PORT = 50505;
        private static readonly string[] REMOTING_SETTINGS = { "GALRILOR", "Remoting" };
        private static readonly object _lock = new object();
        private static TcpClientChannel ClientChannel_;
        private static TcpServerChannel ServerChannel_;

        /// <summary>
        /// Returns a remoting proxy of the object published under key; it is not contacted until
        /// the first call.
        /// </summary>
        public static object ConnectToObject(string key)
        {
            string url = Settings.ReadSetting(REMOTING_SETTINGS, key);
            if (url == null)
                url = "tcp://" + IPAddress.Loopback + ":" + DEFAULT_PORT + "/" + key;

            lock (_lock)
            {
                if (ClientChannel_ == null)
                {
                    ClientChannel_ = new TcpClientChannel("GALRILOR client", null);
                    ChannelServices.RegisterChannel(ClientChannel_, false);
                }
            }
            return Activator.GetObject(typeof(MarshalByRefObject), url);
        }

        /// <summary>
        /// Publishes obj under key on loopback; port 0 takes a free port. The first call opens the
        /// channel on its port, later calls share it. Returns the URL, also stored for clients.
        /// </summary>
        public static string PublishObject(string key, MarshalByRefObject obj, int port)
        {
            lock (_lock)
            {
                if (ServerChannel_ == null)
                {
                    IDictionary properties = new Hashtable();
                    properties["name"] = "GALRILOR server";
                    properties["port"] = port;
                    properties["bindTo"] = IPAddress.Loopback.ToString();
                    properties["machineName"] = IPAddress.Loopback.ToString();
                    ServerChannel_ = new TcpServerChannel(properties, null);
                    ChannelServices.RegisterChannel(ServerChannel_, false);
                }
            }
            RemotingServices.Marshal(obj, key);

            string url = ServerChannel_.GetUrlsForUri(key)[0];
            Settings.WriteSetting(REMOTING_SETTINGS, key, url);
            return url;
        }
    }
}
