// Stand-in for the terminals' network cards waking on LAN: one UDP listener on port 9 for all terminals of the process.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TerminalStub
{
    /// <summary>
    /// Receives magic packets (6 x 0xFF, then the MAC 16 times) on UDP port 9 of every address and
    /// powers on the registered terminals whose MAC they carry. Started by the first terminal.
    /// </summary>
    public static class WakeOnLanListener
    {
        public const int Port = 9;

        private static readonly List<Terminal> Terminals = new List<Terminal>();
        private static UdpClient _udp;

        public static void Register(Terminal terminal)
        {
            lock (Terminals)
            {
                if (!Terminals.Contains(terminal))
                {
                    Terminals.Add(terminal);
                }
                if (_udp != null)
                {
                    return;
                }
                try
                {
                    UdpClient udp = new UdpClient();
                    udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    // Only datagrams sent to UDP port 9 reach this stub, whereas a real network
                    // card looks for the magic pattern anywhere in a frame it receives, whatever
                    // the protocol or port.
                    udp.Client.Bind(new IPEndPoint(IPAddress.Any, Port));
                    _udp = udp;
                }
                catch (SocketException e)
                {
                    Console.Error.WriteLine("Wake on LAN: cannot listen on UDP " + Port + ": " + e.Message);
                    return;
                }
                Thread thread = new Thread(Listen);
                thread.IsBackground = true;
                thread.Name = "Wake on LAN";
                thread.Start(_udp);
            }
        }

        public static void Unregister(Terminal terminal)
        {
            lock (Terminals)
            {
                Terminals.Remove(terminal);
            }
        }

        /// <summary>
        /// The MAC a magic packet carries ("00:1A:2B:00:00:14"), or null when data is none.
        /// </summary>
        public static string ParseMagicPacket(byte[] data)
        {
            // Only the first magic pattern in the data is used, so a datagram that carries
            // patterns for two MACs wakes only the first one's terminals here, whereas each real
            // card looks for its own MAC.
            for (int start = 0; start + 102 <= data.Length; start++)
            {
                if (IsMagicPacketAt(data, start))
                {
                    string[] octets = new string[6];
                    for (int i = 0; i < 6; i++)
                    {
                        octets[i] = data[start + 6 + i].ToString("X2");
                    }
                    return string.Join(":", octets);
                }
            }
            return null;
        }

        private static bool IsMagicPacketAt(byte[] data, int start)
        {
            for (int i = 0; i < 6; i++)
            {
                if (data[start + i] != 0xFF)
                {
                    return false;
                }
            }
            for (int copy = 1; copy < 16; copy++)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (data[start + 6 + copy * 6 + i] != data[start + 6 + i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static void Listen(object state)
        {
            UdpClient udp = (UdpClient)state;
            while (true)
            {
                byte[] data;
                try
                {
                    IPEndPoint from = null;
                    data = udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string mac = ParseMagicPacket(data);
                if (mac == null)
                {
                    continue;
                }
                List<Terminal> matching = new List<Terminal>();
                lock (Terminals)
                {
                    foreach (Terminal terminal in Terminals)
                    {
                        if (string.Equals(terminal.Mac, mac, StringComparison.OrdinalIgnoreCase))
                        {
                            matching.Add(terminal);
                        }
                    }
                }
                foreach (Terminal terminal in matching)
                {
                    terminal.WakeOnLan();
                }
            }
        }
    }
}
