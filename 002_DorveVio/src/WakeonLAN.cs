using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using TCApi;

namespace DorveVio
{
    /// <summary>
    /// Wake-on-LAN: the magic packet (6 x 0xFF, then the MAC 16 times) over UDP port 9, sent to
    /// the address of the WakeOnLanAddress setting (broadcast when unset).
    /// </summary>
    public class WakeonLAN
    {
        /// <summary>
        /// "00:1A:2B:3C:4D:5E" or "00-1A-2B-3C-4D-5E" to its six bytes; null when malformed.
        /// </summary>
        public static byte[] ConvertMacToBytes(string mac)
        {
            string[] parts = mac.Trim().Split(':', '-');
            if (parts.Length != 6)
            {
                return null;
            }
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                if (parts[i].Length != 2 || !byte.TryParse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return bytes;
        }

        public static void WakeUp(byte[] mac)
        {
            if (mac == null)
            {
                return;
            }
            byte[] packet = new byte[6 + 16 * 6];
            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }
            for (int i = 0; i < 16; i++)
            {
                Array.Copy(mac, 0, packet, 6 + i * 6, 6);
            }
            string address = ConfigurationManager.AppSettings["WakeOnLanAddress"] ?? IPAddress.Broadcast.ToString();
            try
            {
                using (UdpClient client = new UdpClient())
                {
                    client.EnableBroadcast = true;
                    client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Parse(address), 9));
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }
    }
}
