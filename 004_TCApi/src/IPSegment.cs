/*
 * Models an IPv4 subnet as two 32-bit unsigned integers parsed by IpHelpers.ParseIp. The network
 * address, broadcast address and host range are computed from them on each read, and ToIpString
 * turns a value back into dotted text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TCApi
{
    public class IPSegment
    {
        private uint _ip;
        private uint _mask;

        public IPSegment(string ip, string mask)
        {
            _ip = IpHelpers.ParseIp(ip);
            _mask = IpHelpers.ParseIp(mask);
        }

        public uint NumberOfHosts
        {
            get
            {
                return ~_mask + 1;
            }
        }

        public uint NetworkAddress
        {
            get
            {
                return _ip & _mask;
            }
        }

        public uint BroadcastAddress
        {
            get
            {
                return NetworkAddress + ~_mask;
            }
        }

        public IEnumerable<uint> Hosts()
        {
            // Lazily yields the addresses strictly between network and broadcast, for example .1
            // to .254 for a /24. A /31 or /32 mask yields nothing.
            for (var host = NetworkAddress + 1; host < BroadcastAddress; host++)
            {
                yield return host;
            }
        }
    }

    /// <summary>
    /// From http://stackoverflow.com/questions/1199800/c-sharp-calculator-to-determine-if-192-168-222-1-is-in-subnet-of-192-168-222
    /// </summary>
    public static class IpHelpers
    {
        public static string ToIpString(this uint value)
        {
            var mask = 0xFF000000U;
            var octets = new string[4];
            for (int i = 0; i < 4; i++)
            {
                uint octetValue = (value & mask) >> ((3 - i) * 8);
                mask >>= 8;
                octets[i] = octetValue.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(".", octets);
        }

        public static uint ParseIp(this string ipAddress)
        {
            var ipComponent = ipAddress.Split('.');
            var value = 0U;
            for (int i = 0; i < 4; i++)
            {
                value = (value << 8) + uint.Parse(ipComponent[i]);
            }
            return value;
        }
    }
}
