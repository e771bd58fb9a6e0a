using System;
using System.Configuration;
using System.Net.Sockets;

namespace Sarah
{
    public static class Internet
    {
        /// <summary>
        /// Being online means that the club's web service (the WSSarah setting) accepts a
        /// connection within about a second. Any failure, a missing setting included, is false.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            try
            {
                Uri uUrl = new Uri(ConfigurationManager.AppSettings["WSSarah"]);
                using (TcpClient tcClient = new TcpClient())
                {
                    IAsyncResult arConnect = tcClient.BeginConnect(uUrl.Host, uUrl.Port, null, null);
                    bool bConnected = arConnect.AsyncWaitHandle.WaitOne(1000) && tcClient.Connected;
                    if (bConnected)
                    {
                        tcClient.EndConnect(arConnect);
                    }
                    return bConnected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
