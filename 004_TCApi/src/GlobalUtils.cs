/*
 * Static Windows helpers that pick a local address from WMI adapter settings, stop, detect or wait
 * for processes by name, and read the operating system caption from WMI. The methods share no
 * state. Each method that queries the system catches its own exceptions, logs them through
 * Util.log and falls back to an empty string, false, or simply returning, so callers do not see
 * those exceptions.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;
using System.Diagnostics;
using System.Net;

namespace TCApi
{
    public class GlobalUtils
    {
        /// <summary>
        /// Get list of ip address assigned
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            string ip = string.Empty;
            string gateway = string.Empty;
            string subset = string.Empty;
            bool boolIP = false;
            try
            {
                // Every adapter configuration is enumerated and the first one that passes all the
                // filters below is taken; each WMI object is disposed as the loop leaves it.
                using (ManagementClass oMCNetWork = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection colMOInstances = oMCNetWork.GetInstances())
                foreach (var item in colMOInstances)
                using (item)
                {
                    var serviceName = item["ServiceName"] as string;
                    if (!Convert.ToBoolean(item["ipEnabled"]))
                    {
                        continue;
                    }
                    // Adapters whose service name contains any of these substrings are skipped;
                    // ToLower makes the match case-insensitive, so a service named VMnetAdapter1
                    // is also excluded.
                    if (serviceName.ToLower().Contains("vmnetadapter")
                        || serviceName.ToLower().Contains("ppoe")
                        || serviceName.ToLower().Contains("bthpan")
                        || serviceName.ToLower().Contains("tapvpn")
                        || serviceName.ToLower().Contains("ndisip")
                        || serviceName.ToLower().Contains("sinforvnic"))
                    {
                        continue;
                    }

                    // WMI returns these properties as string arrays with one entry per assigned
                    // value; only the first entry of each is used.
                    var ips = item["IPAddress"] as string[];
                    var gateways = item["DefaultIPGateway"] as string[];
                    var subsets = item["IPSubnet"] as string[];
                    // An adapter with no address or no subnet is skipped. A missing gateway is
                    // allowed and leaves gateway holding whatever an earlier adapter set.
                    if (ips != null && ips.Length > 0) ip = ips[0];
                    else continue;
                    if (gateways != null && gateways.Length > 0) gateway = gateways[0];
                    if (subsets != null && subsets.Length > 0) subset = subsets[0];
                    else continue;

                    // IsTrueIP returns true for every input, so the first enabled, unfiltered
                    // adapter that has an address and a subnet wins.
                    if (!IsTrueIP(ip, gateway, subset))
                    {
                        continue;
                    }

                    boolIP = true;
                    break;
                }
                // If no adapter matched, the address of the last adapter looked at is cleared, so
                // the caller gets an empty string.
                if (!boolIP) ip = string.Empty;
            }
            catch (System.Exception ex)
            {
                Util.log(ex.ToString());
            }
            return ip;
        }

        /// <summary>
        /// Checks whether the address is usable
        /// </summary>
        /// <returns></returns>
        public static bool IsTrueIP(string ip, string gateway, string subset)
        {
            return true;
        }


        /// <summary>
        /// 结束进程
        /// </summary>
        /// <param name="processName">进程名称，不带扩展名</param>
        public static void KillProcess(string processName)
        {
            //得到所有打开的进程   
            try
            {
                // The process list is read again on every pass, so instances that start while
                // others are closing are handled too. The loop ends only when no process with that
                // name remains or an exception is thrown.
                while (Process.GetProcessesByName(processName).Count() > 0)
                {
                    foreach (Process thisproc in Process.GetProcessesByName(processName))
                    {
                        // A polite close is tried first; Kill runs if the window close request
                        // fails or the process has not ended a second after it.
                        if (!thisproc.CloseMainWindow() || !thisproc.WaitForExit(1000))
                        {
                            thisproc.Kill();
                        }
                        // Dispose frees the Process object's handle, not the process itself.
                        thisproc.Dispose();
                    }
                    // The short pause gives killed processes time to leave the process list before
                    // it is read again.
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception Exc)
            {
                Util.log(Exc.ToString());
            }
        }

        /// <summary>
        /// 判断某个进程是否进行
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static bool ValidProcess(string processName)
        {
            try
            {
                // Any running process with this name (without extension) counts; a failing query
                // is logged and reported as false.
                if (Process.GetProcessesByName(processName).Count() > 0)
                    return true;
            }
            catch (Exception Exc)
            {
                Util.log(Exc.ToString());
            }

            return false;
        }


        /// <summary>
        /// 等待启动进程
        /// </summary>
        /// <param name="processName">进程名称，不带扩展名</param>
        public static void WaitProcess(string processName)
        {
            //得到所有打开的进程   
            try
            {
                // Polls every 100 ms with no time limit, so the calling thread blocks until a
                // matching process appears or the query throws.
                while (!(Process.GetProcessesByName(processName).Count() > 0))
                {
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (Exception Exc)
            {
                Util.log(Exc.ToString());
            }
        }


        /// <summary>
        /// Gets OS Friendly Name from WMI
        /// </summary>
        /// <returns></returns>
        public static string GetOSFriendlyName()
        {
            string result = string.Empty;
            try
            {
                // Only the Caption of the first Win32_OperatingSystem instance is used; an empty
                // string comes back if there is none or if the query fails.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                using (ManagementObjectCollection instances = searcher.Get())
                foreach (ManagementObject os in instances)
                using (os)
                {
                    result = os["Caption"].ToString();
                    break;
                }
                return result;
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
                return string.Empty;
            }
        }
    }
}
