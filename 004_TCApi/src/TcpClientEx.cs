using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Security.Principal;

namespace TCApi
{
    public class TcpClientEx
    {
        private TcpClient client;
        /// <summary>
        /// Each ConnectEx call connects a new TcpClient, so a call after a failed one can still
        /// connect.
        /// </summary>
        public TcpClient ConnectEx(string hostname, int port,int timeout)
        {
            client = new TcpClient();
            try
            {
                // BeginConnect plus a timed wait on its handle gives a connect timeout, which the
                // plain Connect call lacks; timeout is in milliseconds.
                var result = client.BeginConnect(hostname, port, null, null);

                if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(timeout)))
                {
                    // On timeout the client is closed, which ends the pending attempt, and null
                    // is returned.
                    client.Close();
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
            client.Close();
            return null;
        }
    }
}
