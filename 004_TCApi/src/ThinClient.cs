/*
 * Drives one terminal over a line-based JSON protocol. Each public operation goes through Command
 * or a direct Send, which opens a fresh TCP connection, writes one request line stamped with the
 * manager's local address, reads one reply line and closes the connection. Set and Get wrap the
 * generic "set" and "get" commands with a key. Get hands the reply's "value" to a callback that
 * writes the matching property, so callers run a getter and then read that property. A lock on the
 * shared status object makes commands to one terminal run one after another and marks the terminal
 * busy while one runs. Errors inside Send are logged and become null, which most wrappers report
 * as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TCApi
{
    /// <summary>
    /// Manager side of the terminal protocol on TCP 5680. Each command opens its own connection,
    /// sends one JSON line {"cmd":..., "manager":...} and reads one JSON line back, {"ok":true,...};
    /// a screenshot's PNG follows its reply as "length" raw bytes. What comes back fills the
    /// properties the callers then read.
    /// </summary>
    public class ThinClient
    {
        /// <summary>
        /// Resolution index as the callers show it; index 9 has no name.
        /// </summary>
        private static readonly string[] Resolutions = { "800x600", "1024x768", "1280x720", "1440x900", "1600x1200", "1920x1080", "1280x1024", "1366x768", "1600x900", "", "2540x1440", "Auto" };

        /// <summary>
        /// The port that every connection in Send and IsOnLine dials. It is fixed at construction,
        /// while IP stays settable.
        /// </summary>
        private readonly int _port;
        /// <summary>
        /// Serves as both the lock object and the busy flag. Send locks on it, so a command from a
        /// second thread waits until the first command's connection is closed, and Operating reads
        /// its flag.
        /// </summary>
        private readonly ThinclientStatus _status = new ThinclientStatus();

        public ThinClient(string ip, int port)
        {
            // Only records where to reach the terminal; no connection is made until a command
            // runs.
            IP = ip;
            _port = port;
            // Send applies this to connect, send and receive alike. TcpClient reads its send and
            // receive timeouts in milliseconds, so this is five seconds for those.
            CommunicationTimeOut = 5000;
        }

        /// <summary>
        /// Command passes this to Send, and IsOnLine uses it for its connect. IsAvailable and
        /// GetVNCStatus take their own timeout instead.
        /// </summary>
        public int CommunicationTimeOut { get; set; }

        /// <summary>
        /// Each command reads IP at connect time, so changing it sends this object's later commands
        /// to a different terminal.
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// Filled from the "name" field of the info reply in IsAvailable, not from IP.
        /// </summary>
        public string Addr { get; set; }
        public string Mac { get; set; }
        public string Version { get; set; }
        public string UiVersion { get; set; }
        public string ProductKey { get; set; }
        public string SerialNo { get; set; }
        public string HardwareVersion { get; set; }
        public int ThinClientNum { get; set; }
        /// <summary>
        /// Set only by IsEncrypted (None) and CertificateIsMatching (Match or NoMatch). It is left
        /// unchanged when their query fails.
        /// </summary>
        public TCEnums.TCCertificateStatus CertificateStatus { get; set; }

        public DateTime Time { get; set; }
        public string Zone { get; set; }
        public string City { get; set; }
        /// <summary>
        /// IsUseNTP and NTPAddress travel with the zone in SetZone, as ntp and ntpServer.
        /// </summary>
        public bool IsUseNTP { get; set; }
        public string NTPAddress { get; set; }

        /// <summary>
        /// An index into Resolutions as GetResolution finds it. It is -1 when the terminal reports
        /// a text that is not in the table, because Array.IndexOf returns -1 then.
        /// </summary>
        public int Resolution { get; set; }
        public string Language { get; set; }
        public string DualMonitor { get; set; }
        public bool MonitorPowerSave { get; set; }
        public int MonitorPowerSaveMinutes { get; set; }
        public bool UserConnectionWindow { get; set; }

        /// <summary>
        /// Held as the integer the terminal sends in "on". WiFiSetting sends it back in the same
        /// form.
        /// </summary>
        public int WifiOn { get; set; }
        public string WifiSSID { get; set; }
        public string WifiPassword { get; set; }
        public bool IEEE8021xOn { get; set; }
        public string IEEE8021xUsername { get; set; }
        public string IEEE8021xPassword { get; set; }
        public string WirelessMac { get; set; }
        public int NetBandWith { get; set; }
        public string KYDServer { get; set; }
        public string KYDSound { get; set; }
        public bool VNCOnOff { get; set; }
        public string VNCPassword { get; set; }
        public bool IperfServerOpen { get; set; }

        public bool IsUsbEnable { get; set; }
        public bool UsbFlashReadonly { get; set; }
        public int UsbCount { get; set; }
        public bool IsAudioOpen { get; set; }
        public bool IsAutoPWROn { get; set; }
        public bool IsHDMIAudio { get; set; }
        public bool IsJYClientOpen { get; set; }
        public bool IsWOL { get; set; }
        public bool TCIsiTALCOpen { get; set; }
        public bool VIsExitiTALCCertificate { get; set; }
        /// <summary>
        /// Features and ConnectType are deserialized by Newtonsoft.Json from the reply's value, in
        /// GetFeatures and GetConnectionType.
        /// </summary>
        public Features Features { get; set; }
        public TCConnectType ConnectType { get; set; }
        /// <summary>
        /// Cache of the terminal's connection list. Once it is set, getConnections(false) returns
        /// it without asking the terminal. setConnections replaces it only after the terminal
        /// accepts a new list.
        /// </summary>
        public JArray Connections { get; set; }

        /// <summary>
        /// The readings below are kept as the strings the terminal sends; no parsing is done here.
        /// </summary>
        public string WeatherometerStatus { get; set; }
        public string RunTime { get; set; }
        public string Temperature { get; set; }
        public string CpuID { get; set; }
        public string AgentVersion { get; set; }
        /// <summary>
        /// The three threshold properties are written only through Threshold, and always with the
        /// value read back from the terminal.
        /// </summary>
        public string frequencyTempValue { get; set; }
        public string CloseKernelTempValue { get; set; }
        public string PoweroffTempValue { get; set; }
        public string CurrenCpuTempValue { get; set; }
        public string CurrenCpuFrequcyValue { get; set; }
        public string CurrentGovernorValue { get; set; }

        /// <summary>
        /// True while a command to this terminal is in flight.
        /// </summary>
        public bool Operating()
        {
            // Reads the flag without taking the lock, so it answers even while Send holds it.
            return _status.isBusy;
        }

        /// <summary>
        /// Sends one command and returns the terminal's reply, or null when it cannot be reached,
        /// does not answer or refuses. Commands to one terminal run one at a time. With savePath
        /// set, the bytes that follow the reply are written there.
        /// </summary>
        private JObject Send(JObject request, int timeout, string savePath = null)
        {
            // The lock is held for the whole exchange, including the connect and any trailing
            // file. So at most one connection per ThinClient object is open at a time.
            lock (_status)
            {
                _status.isBusy = true;
                TcpClient client = null;
                try
                {
                    // A null client counts as unreachable. The finally block still clears the busy
                    // flag.
                    client = new TcpClientEx().ConnectEx(IP, _port, timeout);
                    if (client == null)
                    {
                        return null;
                    }
                    // The same timeout bounds each blocking read and write. A silent terminal
                    // therefore makes the read throw instead of hanging, and the catch turns that
                    // into null.
                    client.ReceiveTimeout = timeout;
                    client.SendTimeout = timeout;
                    NetworkStream stream = client.GetStream();
                    // The terminal reaches the manager's NFS share at the address it was called
                    // from.
                    request["manager"] = ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString();
                    // Compact formatting keeps the request on a single line, and the newline ends
                    // it. For example, Get("language") sends
                    // {"key":"language","cmd":"get","manager":<local address>} followed by a
                    // newline.
                    byte[] data = Encoding.UTF8.GetBytes(request.ToString(Formatting.None) + "\n");
                    stream.Write(data, 0, data.Length);

                    // Reads byte by byte up to the newline or the end of the stream. This consumes
                    // nothing past the reply line, so a screenshot's payload stays in the stream
                    // for the loop below.
                    List<byte> line = new List<byte>();
                    int b;
                    while ((b = stream.ReadByte()) != -1 && b != '\n')
                    {
                        line.Add((byte)b);
                    }
                    // An empty or truncated line makes Parse throw; the catch logs it and returns
                    // null.
                    JObject reply = JObject.Parse(Encoding.UTF8.GetString(line.ToArray()));
                    // A reply without "ok" reads as false, so it is logged as a refusal together
                    // with its "error" text, which may be empty.
                    if (!reply.Value<bool>("ok"))
                    {
                        Util.log(IP + " refused " + request.Value<string>("cmd") + ": " + reply.Value<string>("error"));
                        return null;
                    }
                    // Only ScreenShotByTCP passes savePath. The reply's "length" says how many raw
                    // bytes follow the line.
                    if (savePath != null)
                    {
                        // A missing length reads as 0, which skips the loop and writes an empty
                        // file.
                        byte[] content = new byte[reply.Value<int>("length")];
                        int read = 0;
                        while (read < content.Length)
                        {
                            // Read may return fewer bytes than asked, so the loop advances read
                            // until the buffer is full. For length 1000 and chunks of 600 and 400,
                            // read goes 0, 600, 1000.
                            int n = stream.Read(content, read, content.Length - read);
                            // The stream ended before length bytes arrived. Nothing is written and
                            // the command counts as failed.
                            if (n <= 0)
                            {
                                return null;
                            }
                            read += n;
                        }
                        File.WriteAllBytes(savePath, content);
                    }
                    return reply;
                }
                catch (Exception e)
                {
                    // Any exception, whether from connect, a timeout, parsing or the file write,
                    // is logged with the IP and reported as null.
                    Util.log(IP + ": " + e.ToString());
                    return null;
                }
                finally
                {
                    // Closing here also covers the early returns above. isBusy is cleared whether
                    // or not the command succeeded.
                    if (client != null)
                    {
                        client.Close();
                    }
                    _status.isBusy = false;
                }
            }
        }

        private JObject Command(string cmd, object args = null)
        {
            // The anonymous object's properties become the request fields. "cmd" is written
            // afterwards, so it would overwrite any cmd property in args. For example,
            // Command("get", new { key = "wol" }) builds {"key":"wol","cmd":"get"}.
            JObject request = args == null ? new JObject() : JObject.FromObject(args);
            request["cmd"] = cmd;
            return Send(request, CommunicationTimeOut);
        }

        private bool Do(string cmd, object args = null)
        {
            // Success means only that the terminal answered ok; the reply's other fields are
            // dropped.
            return Command(cmd, args) != null;
        }

        private bool Set(string key, object value)
        {
            // Every setter shares the "set" command. value may be a scalar, an object or null;
            // DeleteTCMCertificate uses null.
            return Do("set", new { key = key, value = value });
        }

        /// <summary>
        /// Reads one setting or reading of the terminal and hands its value to store.
        /// </summary>
        private bool Get(string key, Action<JToken> store)
        {
            JObject reply = Command("get", new { key = key });
            if (reply == null)
            {
                return false;
            }
            // store runs only after an ok reply, once Send has returned and released the lock.
            store(reply["value"]);
            return true;
        }

        private bool Upload(string cmd, string filePath)
        {
            // A missing file is logged and no connection is made.
            if (!File.Exists(filePath))
            {
                Util.log("Not found " + filePath);
                return false;
            }
            // The whole file goes inline as Base64 in "data", with only its file name, so the
            // local folder path is never sent.
            return Do(cmd, new { name = Path.GetFileName(filePath), data = Convert.ToBase64String(File.ReadAllBytes(filePath)) });
        }

        #region identity

        /// <summary>
        /// Asks the terminal who it is; this is the scan's probe and refreshes the identity
        /// properties.
        /// </summary>
        public bool IsAvailable(int timeout)
        {
            // Takes its own timeout instead of CommunicationTimeOut. Fields missing from the reply
            // leave their properties null.
            JObject reply = Send(new JObject(new JProperty("cmd", "info")), timeout);
            if (reply == null)
            {
                return false;
            }
            Addr = reply.Value<string>("name");
            Mac = reply.Value<string>("mac");
            Version = reply.Value<string>("version");
            UiVersion = reply.Value<string>("uiVersion");
            ProductKey = reply.Value<string>("productKey");
            SerialNo = reply.Value<string>("serialNo");
            HardwareVersion = reply.Value<string>("hardwareVersion");
            return true;
        }

        public bool IsOnLine()
        {
            // Only checks that the port accepts a connection. No request is sent, the lock is not
            // taken and the busy flag is not set.
            TcpClient client = new TcpClientEx().ConnectEx(IP, _port, CommunicationTimeOut);
            if (client == null)
            {
                return false;
            }
            client.Close();
            return true;
        }

        /// <summary>
        /// Renames the terminal; Addr keeps the scanned name, by which the grids find its rows,
        /// until the next scan.
        /// </summary>
        public bool SetHostname(string hostname)
        {
            return Set("hostname", hostname);
        }

        public bool GetAgentVersion()
        {
            return Get("agentVersion", v => AgentVersion = (string)v);
        }

        public bool GetFeatures()
        {
            return Get("features", v => Features = v.ToObject<Features>());
        }

        public bool GetConnectionType()
        {
            return Get("connectionType", v => ConnectType = v.ToObject<TCConnectType>());
        }

        #endregion

        #region power

        public bool Reboot()
        {
            return Do("reboot");
        }

        public bool Halt()
        {
            return Do("halt");
        }

        public bool Factory()
        {
            return Do("factory");
        }

        public bool SetTCSleep()
        {
            return Do("sleep");
        }

        public bool SetTCWake()
        {
            return Do("wake");
        }

        public bool SetReActive()
        {
            // Both reactivation methods send the same command and differ only in arch, "arm" or
            // "x86".
            return Do("reactive", new { arch = "arm" });
        }

        public bool SetReActive_X86()
        {
            return Do("reactive", new { arch = "x86" });
        }

        public bool autoMatically(bool onOff)
        {
            // Sets "autoStart", a key separate from "autoPowerOn"; it has no getter here.
            return Set("autoStart", onOff);
        }

        public bool ZX296716AutoPWROn(bool on)
        {
            return Set("autoPowerOn", on);
        }

        public bool GetAutoPowerStatus()
        {
            return Get("autoPowerOn", v => IsAutoPWROn = (bool)v);
        }

        public bool ZX296716WOL(bool on)
        {
            return Set("wol", on);
        }

        public bool GetWOLStatus()
        {
            return Get("wol", v => IsWOL = (bool)v);
        }

        #endregion

        #region display and language

        public bool setResolution(string res)
        {
            // Takes the resolution text, not an index. If the terminal later reports the same
            // text, setResolution("1920x1080") reads back through GetResolution as 5, and "Auto"
            // as 11.
            return Set("resolution", res);
        }

        public bool GetResolution()
        {
            return Get("resolution", v => Resolution = Array.IndexOf(Resolutions, (string)v));
        }

        public bool SetLanguage(string lang)
        {
            return Set("language", lang);
        }

        public bool GetLanguage()
        {
            return Get("language", v => Language = (string)v);
        }

        public bool SetDualMonitor(string mode)
        {
            return Set("dualMonitor", mode);
        }

        public bool GetDualMonitor()
        {
            return Get("dualMonitor", v => DualMonitor = (string)v);
        }

        public bool SetMonitorPowerSave(bool on, int minutes)
        {
            // Both fields go in one object. GetMonitorPowerSave reads them back from "on" and
            // "minutes".
            return Set("monitorPowerSave", new { on = on, minutes = minutes });
        }

        public bool GetMonitorPowerSave()
        {
            return Get("monitorPowerSave", v =>
            {
                MonitorPowerSave = (bool)v["on"];
                MonitorPowerSaveMinutes = (int)v["minutes"];
            });
        }

        public bool SetUserConnectionWindow(bool on)
        {
            return Set("userConnectionWindow", on);
        }

        public bool GetUserConnectionWindow()
        {
            return Get("userConnectionWindow", v => UserConnectionWindow = (bool)v);
        }

        #endregion

        #region time

        /// <summary>
        /// Sets the terminal's clock to the manager's.
        /// </summary>
        public bool SyncTime()
        {
            // DateTime.Now is the manager's local time, and no zone is sent with it.
            return SyncTime(DateTime.Now);
        }

        public bool SyncTime(DateTime time)
        {
            // Uses a 24-hour clock to the second, with no zone or fraction.
            return Set("time", time.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Sends Zone, City, IsUseNTP and NTPAddress as they are set on this object.
        /// </summary>
        public bool SetZone()
        {
            // Null properties are sent as JSON nulls, so set all four before calling.
            return Set("zone", new { zone = Zone, city = City, ntp = IsUseNTP, ntpServer = NTPAddress });
        }

        #endregion

        #region password, certificates

        public bool Password(string password)
        {
            return Set("password", password);
        }

        /// <summary>
        /// Installs the manager's TCM public key (Certificate.CertificateFilePath) on the terminal.
        /// </summary>
        public bool EncryptKey()
        {
            // Reads the same publicKey file that CertificateIsMatching compares against, so only
            // an existing file can be installed.
            if (!Certificate.IsExistPublicKey())
            {
                Util.log("No public key in " + Certificate.CertificateFilePath);
                return false;
            }
            return Set("tcmKey", File.ReadAllText(Certificate.CertificateFilePath + "\\publicKey"));
        }

        public bool DeleteTCMCertificate()
        {
            // Clears the key by setting tcmKey to JSON null.
            return Set("tcmKey", null);
        }

        /// <summary>
        /// True when the terminal holds a TCM key; one that answers without a key is None.
        /// </summary>
        public bool IsEncrypted()
        {
            string key = null;
            // A failed query returns false without touching CertificateStatus.
            if (!Get("tcmKey", v => key = (string)v))
            {
                return false;
            }
            if (string.IsNullOrEmpty(key))
            {
                CertificateStatus = TCEnums.TCCertificateStatus.None;
                return false;
            }
            // A present key leaves CertificateStatus as it was; only CertificateIsMatching sets
            // Match or NoMatch.
            return true;
        }

        /// <summary>
        /// True when the terminal's TCM key is the manager's public key; sets Match or NoMatch.
        /// </summary>
        public bool CertificateIsMatching()
        {
            string key = null;
            if (!Get("tcmKey", v => key = (string)v))
            {
                return false;
            }
            // Match needs a non-empty key, a local public key file and equal text. The comparison
            // is exact, so a trailing newline on only one side gives NoMatch.
            bool match = !string.IsNullOrEmpty(key) && Certificate.IsExistPublicKey()
                && key == File.ReadAllText(Certificate.CertificateFilePath + "\\publicKey");
            CertificateStatus = match ? TCEnums.TCCertificateStatus.Match : TCEnums.TCCertificateStatus.NoMatch;
            return match;
        }

        public bool GetCitrixCertificates(ref JArray jarray)
        {
            JArray names = null;
            if (!Get("citrixCertificates", v => names = (JArray)v))
            {
                return false;
            }
            // jarray is replaced only on success; on failure the caller's array is left as it was.
            jarray = names;
            return true;
        }

        public bool IssuedCitrixCertificate(string filePath)
        {
            return Upload("citrixCertificateAdd", filePath);
        }

        public bool DeleteCitrixCer(string CerFileName)
        {
            return Do("citrixCertificateDelete", new { name = CerFileName });
        }

        public bool IsuuediTALCCertificate(string fileName)
        {
            return Upload("iTALCCertificateAdd", fileName);
        }

        public bool DeleteiTALCCertificate()
        {
            return Do("iTALCCertificateDelete");
        }

        public bool IsExitiTALCCertificate()
        {
            // Any value that is not JSON null counts as present, including an empty string.
            return Get("iTALCCertificate", v => VIsExitiTALCCertificate = v.Type != JTokenType.Null);
        }

        public bool iTALCSwitch(bool enable)
        {
            return Set("iTALC", enable);
        }

        public bool IsiTALCOpen()
        {
            return Get("iTALC", v => TCIsiTALCOpen = (bool)v);
        }

        #endregion

        #region usb

        /// <summary>
        /// Sends the redirect rules, one per line: class=xx or pid_vid=pppp_vvvv.
        /// </summary>
        public bool SetUsbInfo(string info)
        {
            return Set("usbRules", info);
        }

        /// <summary>
        /// The terminal's redirect rules, or null when it cannot be asked.
        /// </summary>
        public string GetUsbInfo()
        {
            string info = null;
            // A null value becomes an empty string, so a null result here means only that the
            // query failed.
            return Get("usbRules", v => info = (string)v ?? string.Empty) ? info : null;
        }

        public bool USBRedirect(bool usbOperate)
        {
            return Set("usbRedirect", usbOperate);
        }

        /// <summary>
        /// True when the query succeeds; IsUsbEnable holds whether USB redirection is on.
        /// </summary>
        public bool IsUsbEnableRedirect()
        {
            return Get("usbRedirect", v => IsUsbEnable = (bool)v);
        }

        public bool UsbPortStatus()
        {
            return Get("usbCount", v => UsbCount = (int)v);
        }

        public bool SetUsbFlash(bool isReadonly)
        {
            return Set("usbFlashReadonly", isReadonly);
        }

        /// <summary>
        /// True when the query succeeds; UsbFlashReadonly holds the answer.
        /// </summary>
        public bool IsUsbFlashReadonly()
        {
            return Get("usbFlashReadonly", v => UsbFlashReadonly = (bool)v);
        }

        #endregion

        #region network

        public bool GetNetworkInfo()
        {
            // Fetches only the wireless MAC into WirelessMac.
            return Get("wirelessMac", v => WirelessMac = (string)v);
        }

        /// <summary>
        /// Sends the wireless and 802.1x settings held on this object together.
        /// </summary>
        public bool NetworkSetting()
        {
            // && stops at the first failure: if the wireless setting is refused, the 802.1x
            // setting is never sent.
            return WiFiSetting() && IEEE8021xSetting();
        }

        public bool WiFiSetting()
        {
            // Sends the object's current Wifi properties, so set them before calling.
            return Set("wifi", new { on = WifiOn, ssid = WifiSSID, password = WifiPassword });
        }

        public bool GetWiFiStatus()
        {
            return Get("wifi", v =>
            {
                // Reads back the same shape that WiFiSetting sends, with on as an integer.
                WifiOn = (int)v["on"];
                WifiSSID = (string)v["ssid"];
                WifiPassword = (string)v["password"];
            });
        }

        public bool IEEE8021xSetting()
        {
            return Set("8021x", new { on = IEEE8021xOn, username = IEEE8021xUsername, password = IEEE8021xPassword });
        }

        public bool IEEE8021xStatus()
        {
            return Get("8021x", v =>
            {
                IEEE8021xOn = (bool)v["on"];
                IEEE8021xUsername = (string)v["username"];
                IEEE8021xPassword = (string)v["password"];
            });
        }

        public bool SetAP6335Enable(bool enable)
        {
            return Set("ap6335", enable);
        }

        public bool SetKYDServer(string server, string sound)
        {
            return Set("kyd", new { server = server, sound = sound });
        }

        public bool GetKYDServer()
        {
            return Get("kyd", v =>
            {
                KYDServer = (string)v["server"];
                KYDSound = (string)v["sound"];
            });
        }

        public bool SetVNCServer(bool on, string password)
        {
            // The properties change only once the terminal accepts, so a refusal leaves the last
            // known state.
            if (!Set("vnc", new { on = on, password = password }))
            {
                return false;
            }
            VNCOnOff = on;
            VNCPassword = password;
            return true;
        }

        public bool GetVNCStatus(int timeout)
        {
            // Builds the get request itself so it can pass its own timeout.
            JObject reply = Send(new JObject(new JProperty("cmd", "get"), new JProperty("key", "vnc")), timeout);
            if (reply == null)
            {
                return false;
            }
            // Reads only "on"; VNCPassword keeps whatever it held before.
            VNCOnOff = (bool)reply["value"]["on"];
            return true;
        }

        public bool GetNetBandwidth()
        {
            return Get("bandwidth", v => NetBandWith = (int)v);
        }

        /// <summary>
        /// Asks the terminal to start its iperf3 server on port for one test.
        /// </summary>
        public bool StartIperfServer(int port)
        {
            return Do("iperfStart", new { port = port });
        }

        public bool GetIperfServerOpen()
        {
            return Get("iperf", v => IperfServerOpen = (bool)v);
        }

        #endregion

        #region features

        public bool VAudio(bool onOff)
        {
            return Set("vAudio", onOff);
        }

        public bool GetVAudioStatus()
        {
            return Get("vAudio", v => IsAudioOpen = (bool)v);
        }

        public bool ZX296716HDMIAudio(bool on)
        {
            return Set("hdmiAudio", on);
        }

        public bool GetHDMIAudioStatus()
        {
            return Get("hdmiAudio", v => IsHDMIAudio = (bool)v);
        }

        public bool SetJYClient(bool on)
        {
            return Set("jyClient", on);
        }

        public bool GetJYClientStatus()
        {
            return Get("jyClient", v => IsJYClientOpen = (bool)v);
        }

        public bool SpiceToolbar(bool onOff)
        {
            return Set("spiceToolbar", onOff);
        }

        public bool VmwareToolbar(bool onOff)
        {
            return Set("vmwareToolbar", onOff);
        }

        public bool CitrixHDXCamera(bool onOff)
        {
            return Set("citrixHDXCamera", onOff);
        }

        public bool CitrixToolbar(bool onOff)
        {
            return Set("citrixToolbar", onOff);
        }

        public bool CitrixPrinter(bool onOff)
        {
            return Set("citrixPrinter", onOff);
        }

        /// <summary>
        /// Switches the terminal to the OEM edition: every brand of TCOEMSwitch off.
        /// </summary>
        public bool SystemVersion_OEM()
        {
            return Set("edition", new TCOEMSwitch.TCOEMSwitch());
        }

        /// <summary>
        /// Switches the terminal to the own (Jieyun) edition.
        /// </summary>
        public bool SystemVersion_QuasaVia()
        {
            TCOEMSwitch.TCOEMSwitch edition = new TCOEMSwitch.TCOEMSwitch();
            // Starts from a fresh edition object and turns on a single flag, using that object's
            // own ON value.
            edition.Jieyun = edition.ON;
            return Set("edition", edition);
        }

        #endregion

        #region connections

        /// <summary>
        /// The terminal's connection list, also kept in Connections; null when it cannot be asked.
        /// </summary>
        public JArray getConnections(bool refresh)
        {
            // Asks the terminal when refresh is set or nothing is cached. Otherwise it returns the
            // cached array itself, so edits a caller makes to it show up in Connections.
            if (refresh || Connections == null)
            {
                JArray list = null;
                if (!Get("connections", v => list = (JArray)v))
                {
                    return null;
                }
                Connections = list;
            }
            return Connections;
        }

        public bool setConnections(JArray connections)
        {
            // Connections is replaced only after the terminal accepts, and it then holds the very
            // array passed in.
            if (!Set("connections", connections))
            {
                return false;
            }
            Connections = connections;
            return true;
        }

        /// <summary>
        /// Sends the connection list held in Connections again; with refresh the desktop
        /// reconnects.
        /// </summary>
        public bool UpdateConnections(bool refresh)
        {
            // Fails without sending anything if no list was ever fetched or set.
            if (Connections == null || !setConnections(Connections))
            {
                return false;
            }
            // Without refresh, the result is just that of the set. With refresh, the reconnect is
            // sent only after the list was accepted, and both must succeed.
            return !refresh || reconnect();
        }

        public bool UpdateConnections2(List<ConnectionEntity> connections)
        {
            // Serializes with ConnectionEntity's property names, so entries carry the ID and Type
            // keys that DelectConnection and DeskopBinding look up.
            return setConnections(JArray.FromObject(connections));
        }

        public bool DelectConnection(string id)
        {
            // Always refetches first, so the edit works on the terminal's current list rather than
            // the cache.
            JArray list = getConnections(true);
            if (list == null)
            {
                return false;
            }
            JArray rest = new JArray();
            foreach (JToken item in list)
            {
                // Drops every entry whose ID equals id. An unmatched id still sends the unchanged
                // list back.
                if ((string)item["ID"] != id)
                {
                    rest.Add(item);
                }
            }
            return setConnections(rest);
        }

        /// <summary>
        /// Binds the terminal to an account: bindingParam is one connection (ConnectionEntity
        /// JSON) that replaces the terminal's connection of the same type.
        /// </summary>
        public bool DeskopBinding(string bindingParam)
        {
            // Parses bindingParam before contacting the terminal, so invalid JSON throws here
            // instead of returning false.
            JObject binding = JObject.Parse(bindingParam);
            JArray list = getConnections(true);
            if (list == null)
            {
                return false;
            }
            JArray result = new JArray();
            foreach (JToken item in list)
            {
                // Every entry of the binding's Type is dropped, not just the first. So the list
                // ends with one connection of that type, placed last. For entries of types A, B, A
                // and a binding of type A, the result is B followed by the binding.
                if ((string)item["Type"] != (string)binding["Type"])
                {
                    result.Add(item);
                }
            }
            result.Add(binding);
            return setConnections(result);
        }

        /// <summary>
        /// Refreshes the desktop: the terminal reconnects its connections.
        /// </summary>
        public bool reconnect()
        {
            return Do("reconnect");
        }

        #endregion

        #region readings

        public bool StarWeatherometerTC()
        {
            return Do("weatherometer");
        }

        public bool IsWeatherometerRunning()
        {
            return Get("weatherometer", v => WeatherometerStatus = (string)v);
        }

        public bool TCRunningTime()
        {
            return Get("runTime", v => RunTime = (string)v);
        }

        public bool TemperatureStatus()
        {
            return Get("temperature", v => Temperature = (string)v);
        }

        public bool ChipID()
        {
            return Get("chipId", v => CpuID = (string)v);
        }

        public bool CurrenCpuTemp()
        {
            return Get("cpuTemp", v => CurrenCpuTempValue = (string)v);
        }

        public bool CurrenCpuFrequcy()
        {
            return Get("cpuFrequency", v => CurrenCpuFrequcyValue = (string)v);
        }

        public bool CurrenGovernor()
        {
            return Get("governor", v => CurrentGovernorValue = (string)v);
        }

        public bool SetCurrentGovernor(string governor)
        {
            return Set("governor", governor);
        }

        /// <summary>
        /// Reads (read) or writes value to one temperature threshold; either way the property
        /// ends up with the terminal's value, in thousandths of a degree.
        /// </summary>
        private bool Threshold(string key, bool read, string value, Action<string> store)
        {
            // A refused set returns false before any read and leaves the property unchanged. When
            // read is true, value is ignored.
            if (!read && !Set(key, value))
            {
                return false;
            }
            // On a write this is a second connection, so the property shows what the terminal kept
            // rather than what was sent.
            return Get(key, v => store((string)v));
        }

        public bool FrequencyTemp(bool read, string value)
        {
            // The three threshold methods differ only in their key and target property.
            return Threshold("frequencyTemp", read, value, v => frequencyTempValue = v);
        }

        public bool ClosekernelTemp(bool read, string value)
        {
            return Threshold("closeKernelTemp", read, value, v => CloseKernelTempValue = v);
        }

        public bool PoweroffTemp(bool read, string value)
        {
            return Threshold("poweroffTemp", read, value, v => PoweroffTempValue = v);
        }

        #endregion

        #region files

        /// <summary>
        /// Saves the terminal's screen as IP.png in the folder path.
        /// </summary>
        public bool ScreenShotByTCP(string path)
        {
            // The folder is checked before connecting, so a missing folder costs no request.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }
            // The file is named after the IP, so a later screenshot of the same terminal
            // overwrites the earlier one.
            return Send(new JObject(new JProperty("cmd", "screenshot")), CommunicationTimeOut, Path.Combine(path, IP + ".png")) != null;
        }

        /// <summary>
        /// The terminal writes its screen as IP.png into the manager's NFS share.
        /// </summary>
        public bool ScreenShotByNFS()
        {
            // Only a name is sent; no bytes come back over this connection, unlike
            // ScreenShotByTCP.
            return Do("screenshotToNfs", new { name = IP + ".png" });
        }

        /// <summary>
        /// The terminal writes its log into the manager's NFS share (the folder StartNFSServer
        /// serves).
        /// </summary>
        public bool GetThinclientLog()
        {
            return Do("logToNfs", new { name = IP + ".log" });
        }

        /// <summary>
        /// The terminal updates itself from the manager's NFS share (prepared by
        /// ManagerPrepareUpdate) and restarts.
        /// </summary>
        public bool SystemUpdate()
        {
            // Sends only the name of the script for the terminal to run. Success means the
            // terminal accepted the command.
            return Do("update", new { script = "jyupdate.sh" });
        }

        #endregion
    }
}
