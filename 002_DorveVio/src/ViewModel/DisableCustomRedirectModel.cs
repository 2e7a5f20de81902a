using System.Collections.Generic;
using System.Text;

namespace DorveVio.ViewModel
{
    /// <summary>
    /// One device by USB product and vendor id.
    /// </summary>
    public class PidVidInfo
    {
        public bool Enabled { get; set; }
        public string Pid { get; set; }
        public string Vid { get; set; }
    }

    /// <summary>
    /// Devices kept from redirection by PID/VID; the enabled ones become "pid_vid=pid_vid" lines.
    /// </summary>
    public class DisableCustomRedirectModel
    {
        public List<PidVidInfo> PidVides { get; set; } = new List<PidVidInfo>();

        public string GetPidVidInformation()
        {
            StringBuilder rules = new StringBuilder();
            foreach (PidVidInfo info in PidVides)
            {
                if (info.Enabled)
                {
                    rules.Append("pid_vid=" + info.Pid + "_" + info.Vid + "\n");
                }
            }
            return rules.ToString();
        }
    }
}
