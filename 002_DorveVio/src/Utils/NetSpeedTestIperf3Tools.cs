using System;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using TCApi;

namespace DorveVio.Utils
{
    /// <summary>
    /// UDP speed test with the iperf3 client against a terminal's iperf3 server.
    /// </summary>
    public class NetSpeedTestIperf3Tools
    {
        public class Iperf3Data
        {
            public string SendDataCount { get; set; }
            public string LostDataCount { get; set; }
            public string AveJitter { get; set; }
        }

        /// <summary>
        /// Runs "iperf3 -c ip -p port -u -b bandwidth -t seconds -J" and fills data from the
        /// summary: packets sent, packets lost and jitter in ms. False when iperf3 cannot run or
        /// reports an error.
        /// </summary>
        public static bool GetUdpSpeedTestInfomation(ref Iperf3Data data, string ip, int port, string bandwidth, int seconds)
        {
            try
            {
                ProcessStartInfo start = new ProcessStartInfo("iperf3", string.Format("-c {0} -p {1} -u -b {2} -t {3} -J", ip, port, bandwidth, seconds));
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.CreateNoWindow = true;
                string output;
                using (Process process = Process.Start(start))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
                JObject result = JObject.Parse(output);
                JToken sum = result["end"]?["sum"];
                if (result["error"] != null || sum == null)
                {
                    Util.log("iperf3 " + ip + ": " + result["error"]);
                    return false;
                }
                data.SendDataCount = (string)sum["packets"];
                data.LostDataCount = (string)sum["lost_packets"];
                data.AveJitter = ((double)sum["jitter_ms"]).ToString("0.000");
                return true;
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
                return false;
            }
        }
    }
}
