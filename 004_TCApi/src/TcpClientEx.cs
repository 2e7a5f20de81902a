using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Security.Principal;

namespace TCApi
{
    public class TcpClientEx
    {
        private TcpClient client = new TcpClient();
        /// <summary>
        /// Each instance holds one TcpClient, so a second ConnectEx call on the same instance
        /// reuses it.
        /// </summary>
        public TcpClient ConnectEx(string hostname, int port,int timeout)
        {
            try
            {
                // BeginConnect plus a timed wait on its handle gives a connect timeout, which the
                // plain Connect call lacks; timeout is in milliseconds.
                var result = client.BeginConnect(hostname, port, null, null);

                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(timeout)))
                {
                    // On timeout null is returned while the attempt keeps running in the
                    // background on the same client.
                    return null;
                }

                client.EndConnect(result);

                if (client.Connected)
                    return client;

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return null;
        }
    }
}
