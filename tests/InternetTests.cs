/*
 * Checks Internet.IsConnectedToInternet against the WSSarah setting. It should report online
 * exactly while something listens on loopback at the setting's port, and offline when the
 * configuration has no such setting. The second case runs in its own AppDomain, because
 * ConfigurationManager reads the configuration file of the domain it runs in.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Sarah;
using Xunit;

namespace Tests
{
    public class InternetTests
    {
        [Fact]
        public void OnlineOnlyWhenTheWebServiceHostAcceptsAConnection()
        {
            int iPort = new Uri(ConfigurationManager.AppSettings["WSSarah"]).Port;
            // The listener never accepts explicitly. The operating system completes queued
            // connections, and the first assertion expects that to be enough.
            var tlServer = new TcpListener(IPAddress.Loopback, iPort);
            tlServer.Start();
            try
            {
                Assert.True(Internet.IsConnectedToInternet());
            }
            finally
            {
                tlServer.Stop();
            }

            // This runs after Stop, so the same port now refuses connections.
            Assert.False(Internet.IsConnectedToInternet());
        }

        [Fact]
        public void OfflineWithoutTheSetting()
        {
            // A domain of its own reads a configuration file that lacks the setting.
            string sConfig = Path.GetTempFileName();
            File.WriteAllText(sConfig, "<?xml version=\"1.0\"?><configuration><appSettings /></configuration>");
            var adSetup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = sConfig };
            AppDomain adDomain = AppDomain.CreateDomain("no setting", null, adSetup);
            try
            {
                // DoCallBack runs the static method inside the new domain. That method reports
                // back through SetData, whose string and bool values cross the domain boundary,
                // and GetData reads them here.
                adDomain.DoCallBack(CheckInOtherDomain);
                Assert.Equal(false, adDomain.GetData("online"));
                Assert.Null(adDomain.GetData("setting"));
            }
            finally
            {
                AppDomain.Unload(adDomain);
            }
        }

        private static void CheckInOtherDomain()
        {
            AppDomain.CurrentDomain.SetData("setting", ConfigurationManager.AppSettings["WSSarah"]);
            AppDomain.CurrentDomain.SetData("online", Internet.IsConnectedToInternet());
        }
    }
}
