// Stand-in for a thin-client terminal (a device): its agent on TCP 5680, its settings, readings, power and files.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TerminalStub
{
    /// <summary>
    /// One terminal on port 5680 of its own address: one JSON line request per connection, one
    /// JSON line reply ({"ok":true,...} or {"ok":false,"error":...}); a screenshot's PNG follows its
    /// reply. Every answer comes from the terminal's state; while it is off or rebooting nothing
    /// listens.
    /// </summary>
    public class Terminal
    {
        public const int Port = 5680;
        public const int VncPort = 5900;
        public const int RebootMilliseconds = 3000;
        public const int WeatherometerSeconds = 60;

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private const int MaxFrequency = 1800000;
        private const int BaseFrequency = 1200000;
        private const int MinFrequency = 600000;

        /// <summary>
        /// Readings the terminal computes; a set of one of them is refused.
        /// </summary>
        private static readonly string[] Readings =
        {
            "runTime", "temperature", "cpuTemp", "cpuFrequency", "chipId", "usbCount", "bandwidth", "wirelessMac",
            "weatherometer", "iperf", "citrixCertificates", "iTALCCertificate", "features", "connectionType", "agentVersion",
        };

        /// <summary>
        /// Connection clients this product type ships; features reports them.
        /// </summary>
        private static readonly string[] Clients = { "Deskpool", "RDP", "Spice", "Browser", "CitrixReceiver", "VmwareViewer" };

        /// <summary>
        /// Default settings; a key whose default is null takes any value, the others values of
        /// their default's type.
        /// </summary>
        private static readonly JObject Defaults = DefaultSettings();

        private static readonly Regex VersionLine = new Regex(@"(\S{14}) >\s*(?:/home/root|~)/(lastupdate|logoupdate)");

        private readonly object _sync = new object();
        private readonly IPAddress _ip;
        private readonly byte _octet;
        private readonly List<string> _log = new List<string>();
        private readonly Dictionary<string, byte[]> _citrixCertificates = new Dictionary<string, byte[]>();

        private JObject _settings;
        private string _name;
        private string _version = "20261201000000";
        private string _uiVersion = "20261201000001";
        private string _italcName;
        private TimeSpan _clockOffset;
        private DateTime _bootTime;
        private DateTime _weatherometerUntil;
        private bool _started;
        private bool _halted;
        private int _powerGeneration;
        private TcpListener _listener;
        private RfbServer _vnc;
        private Bitmap _frame;
        private Process _iperf;
        private Timer _rebootTimer;

        public Terminal(string address)
        {
            _ip = IPAddress.Parse(address);
            _octet = _ip.GetAddressBytes()[3];
            Address = address;
            Mac = "00:1A:2B:00:00:" + _octet.ToString("X2");
            SerialNo = "SN" + string.Join(string.Empty, Array.ConvertAll(_ip.GetAddressBytes(), b => b.ToString("D3")));
            ProductKey = "JY-ARM";
            HardwareVersion = "HW1.0";
            AgentVersion = "1.0.0";
            _name = DefaultName();
            _settings = DefaultSettings();
        }

        public string Address { get; private set; }
        public string Mac { get; private set; }
        public string SerialNo { get; private set; }
        public string ProductKey { get; private set; }
        public string HardwareVersion { get; private set; }
        public string AgentVersion { get; private set; }

        public string Name
        {
            get { lock (_sync) { return _name; } }
        }

        public string Version
        {
            get { lock (_sync) { return _version; } }
        }

        public string UiVersion
        {
            get { lock (_sync) { return _uiVersion; } }
        }

        /// <summary>
        /// True while the terminal is powered and accepts connections.
        /// </summary>
        public bool Online
        {
            get { lock (_sync) { return _listener != null; } }
        }

        /// <summary>
        /// A copy of the set/get state.
        /// </summary>
        public JObject Settings
        {
            get { lock (_sync) { return (JObject)_settings.DeepClone(); } }
        }

        /// <summary>
        /// A copy of the commands received, one "time cmd [key]" line each.
        /// </summary>
        public List<string> Log
        {
            get { lock (_sync) { return new List<string>(_log); } }
        }

        public int Reconnects { get; private set; }
        public int Reactivations { get; private set; }
        public bool Sleeping { get; private set; }

        /// <summary>
        /// Test hook: milliseconds the terminal waits before each reply.
        /// </summary>
        public int Delay { get; set; }

        public void Start()
        {
            lock (_sync)
            {
                if (_started)
                {
                    return;
                }
                _started = true;
                _halted = false;
                PowerOn();
            }
            WakeOnLanListener.Register(this);
        }

        public void Stop()
        {
            WakeOnLanListener.Unregister(this);
            lock (_sync)
            {
                _started = false;
                _powerGeneration++;
                PowerOff();
            }
        }

        /// <summary>
        /// A magic packet with this terminal's MAC arrived: a halted terminal with wake on LAN on
        /// boots.
        /// </summary>
        public void WakeOnLan()
        {
            lock (_sync)
            {
                if (_started && _halted && _settings.Value<bool>("wol"))
                {
                    _halted = false;
                    TryPowerOn();
                }
            }
        }

        #region power

        private void PowerOn()
        {
            TcpListener listener = new TcpListener(_ip, Port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            _listener = listener;
            _bootTime = DateTime.Now;
            Sleeping = false;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Name = "Terminal " + Address;
            accept.Start(listener);
            if (_settings["vnc"].Value<bool>("on"))
            {
                StartVnc(_settings["vnc"].Value<string>("password"));
            }
        }

        private void TryPowerOn()
        {
            try
            {
                PowerOn();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine(Address + ": cannot power on: " + e.Message);
            }
        }

        private void PowerOff()
        {
            if (_listener != null)
            {
                _listener.Stop();
                _listener = null;
            }
            StopVnc();
            if (_iperf != null)
            {
                try
                {
                    if (!_iperf.HasExited)
                    {
                        _iperf.Kill();
                    }
                }
                catch (InvalidOperationException)
                {
                }
                _iperf = null;
            }
            _weatherometerUntil = DateTime.MinValue;
        }

        private void Reboot()
        {
            lock (_sync)
            {
                PowerOff();
                int generation = ++_powerGeneration;
                if (_rebootTimer != null)
                {
                    _rebootTimer.Dispose();
                }
                _rebootTimer = new Timer(delegate
                {
                    lock (_sync)
                    {
                        if (_started && !_halted && generation == _powerGeneration && _listener == null)
                        {
                            TryPowerOn();
                        }
                    }
                }, null, RebootMilliseconds, Timeout.Infinite);
            }
        }

        private void Halt()
        {
            lock (_sync)
            {
                PowerOff();
                _halted = true;
                _powerGeneration++;
            }
        }

        #endregion

        #region connections

        private void AcceptLoop(object state)
        {
            TcpListener listener = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                Thread serve = new Thread(Serve);
                serve.IsBackground = true;
                serve.Start(client);
            }
        }

        private void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    client.SendTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    MemoryStream line = new MemoryStream();
                    int b;
                    while ((b = stream.ReadByte()) != -1 && b != '\n')
                    {
                        line.WriteByte((byte)b);
                    }
                    if (b == -1 && line.Length == 0)
                    {
                        return;
                    }
                    Reply reply;
                    try
                    {
                        reply = Handle(JObject.Parse(Encoding.UTF8.GetString(line.ToArray())));
                    }
                    catch (Exception e)
                    {
                        reply = Reply.Fail("bad request: " + e.Message);
                    }
                    int delay = Delay;
                    if (delay > 0)
                    {
                        Thread.Sleep(delay);
                    }
                    byte[] data = Encoding.UTF8.GetBytes(reply.Body.ToString(Formatting.None) + "\n");
                    stream.Write(data, 0, data.Length);
                    if (reply.Payload != null)
                    {
                        stream.Write(reply.Payload, 0, reply.Payload.Length);
                    }
                    stream.Flush();
                    if (reply.After != null)
                    {
                        reply.After();
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(Address + ": " + e.Message);
                }
            }
        }

        #endregion

        #region commands

        private Reply Handle(JObject request)
        {
            string cmd = request.Value<string>("cmd");
            string key = request.Value<string>("key");
            lock (_sync)
            {
                _log.Add(DateTime.Now.ToString(TimeFormat) + " " + cmd + (key != null ? " " + key : string.Empty));
            }
            switch (cmd)
            {
                case "info":
                    return Info();
                case "set":
                    return Set(key, request["value"] ?? JValue.CreateNull());
                case "get":
                    return Get(key);
                case "reboot":
                    return Reply.Ok().Then(Reboot);
                case "halt":
                    return Reply.Ok().Then(Halt);
                case "factory":
                    return Factory();
                case "sleep":
                case "wake":
                    Sleeping = cmd == "sleep";
                    return Reply.Ok();
                case "reactive":
                    if (request.Value<string>("arch") != "arm" && request.Value<string>("arch") != "x86")
                    {
                        return Reply.Fail("unknown arch");
                    }
                    lock (_sync)
                    {
                        Reactivations++;
                    }
                    return Reply.Ok().Then(Reboot);
                case "weatherometer":
                    lock (_sync)
                    {
                        _weatherometerUntil = DateTime.Now.AddSeconds(WeatherometerSeconds);
                    }
                    return Reply.Ok();
                case "iperfStart":
                    return StartIperf(request.Value<int?>("port") ?? 0);
                case "citrixCertificateAdd":
                case "iTALCCertificateAdd":
                    return AddCertificate(cmd, request.Value<string>("name"), request.Value<string>("data"));
                case "citrixCertificateDelete":
                    lock (_sync)
                    {
                        string name = request.Value<string>("name");
                        return name != null && _citrixCertificates.Remove(name) ? Reply.Ok() : Reply.Fail("no certificate " + name);
                    }
                case "iTALCCertificateDelete":
                    lock (_sync)
                    {
                        if (_italcName == null)
                        {
                            return Reply.Fail("no iTALC certificate");
                        }
                        _italcName = null;
                        return Reply.Ok();
                    }
                case "reconnect":
                    lock (_sync)
                    {
                        Reconnects++;
                    }
                    return Reply.Ok();
                case "screenshot":
                    byte[] png = Screenshot();
                    Reply reply = Reply.Ok();
                    reply.Body["length"] = png.Length;
                    reply.Payload = png;
                    return reply;
                case "screenshotToNfs":
                    return ToNfs(request, Screenshot());
                case "logToNfs":
                    return ToNfs(request, Encoding.UTF8.GetBytes(string.Join("\n", Log) + "\n"));
                case "update":
                    return Update(request.Value<string>("script"), request.Value<string>("manager"));
                default:
                    return Reply.Fail("unknown command " + cmd);
            }
        }

        private Reply Info()
        {
            lock (_sync)
            {
                Reply reply = Reply.Ok();
                reply.Body["name"] = _name;
                reply.Body["mac"] = Mac;
                reply.Body["version"] = _version;
                reply.Body["uiVersion"] = _uiVersion;
                reply.Body["productKey"] = ProductKey;
                reply.Body["serialNo"] = SerialNo;
                reply.Body["hardwareVersion"] = HardwareVersion;
                return reply;
            }
        }

        private Reply Set(string key, JToken value)
        {
            if (key == null)
            {
                return Reply.Fail("no key");
            }
            if (Array.IndexOf(Readings, key) >= 0)
            {
                return Reply.Fail(key + " is read-only");
            }
            lock (_sync)
            {
                switch (key)
                {
                    case "hostname":
                        if (value.Type != JTokenType.String || ((string)value).Trim().Length == 0)
                        {
                            return Reply.Fail("bad hostname");
                        }
                        _name = (string)value;
                        return Reply.Ok();
                    case "time":
                        DateTime time;
                        if (value.Type != JTokenType.String
                            || !DateTime.TryParseExact((string)value, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        {
                            return Reply.Fail("bad time");
                        }
                        _clockOffset = time - DateTime.Now;
                        return Reply.Ok();
                    case "frequencyTemp":
                    case "closeKernelTemp":
                    case "poweroffTemp":
                        int limit;
                        if (value.Type != JTokenType.String || !int.TryParse((string)value, out limit))
                        {
                            return Reply.Fail("bad " + key);
                        }
                        break;
                }
                JToken current = _settings[key];
                if (current == null)
                {
                    return Reply.Fail("unknown key " + key);
                }
                JTokenType type = Defaults[key].Type;
                if (type != JTokenType.Null && type != value.Type)
                {
                    return Reply.Fail("bad value for " + key);
                }
                if (key == "vnc")
                {
                    StopVnc();
                    if (value.Value<bool>("on"))
                    {
                        try
                        {
                            StartVnc(value.Value<string>("password"));
                        }
                        catch (SocketException e)
                        {
                            return Reply.Fail("vnc: " + e.Message);
                        }
                    }
                }
                _settings[key] = value.DeepClone();
                return Reply.Ok();
            }
        }

        private Reply Get(string key)
        {
            if (key == null)
            {
                return Reply.Fail("no key");
            }
            JToken value = Reading(key);
            if (value == null)
            {
                return Reply.Fail("unknown key " + key);
            }
            Reply reply = Reply.Ok();
            reply.Body["value"] = value;
            return reply;
        }

        /// <summary>
        /// The value of a setting or reading, or null for an unknown key.
        /// </summary>
        private JToken Reading(string key)
        {
            lock (_sync)
            {
                DateTime now = DateTime.Now;
                bool loaded = now < _weatherometerUntil;
                switch (key)
                {
                    case "hostname":
                        return _name;
                    case "time":
                        return Clock().ToString(TimeFormat, CultureInfo.InvariantCulture);
                    case "agentVersion":
                        return AgentVersion;
                    case "runTime":
                        TimeSpan up = now - _bootTime;
                        return string.Format(CultureInfo.InvariantCulture, "{0}d {1:hh\\:mm\\:ss}", up.Days, up);
                    case "temperature":
                        return Temperature(now, loaded).ToString("0.0", CultureInfo.InvariantCulture);
                    case "cpuTemp":
                        return CpuTemp(now, loaded).ToString(CultureInfo.InvariantCulture);
                    case "cpuFrequency":
                        return CpuFrequency(now, loaded).ToString(CultureInfo.InvariantCulture);
                    case "chipId":
                        return "4A59" + BitConverter.ToString(_ip.GetAddressBytes()).Replace("-", string.Empty) + _octet.ToString("X2") + "00";
                    case "usbCount":
                        return _settings.Value<bool>("usbRedirect") ? 4 : 0;
                    case "bandwidth":
                        return _settings["wifi"].Value<int>("on") != 0 ? 150 : 1000;
                    case "wirelessMac":
                        return "00:1A:2B:01:00:" + _octet.ToString("X2");
                    case "weatherometer":
                        return loaded ? "running" : "stopped";
                    case "iperf":
                        return IperfRunning();
                    case "citrixCertificates":
                        return new JArray(new List<string>(_citrixCertificates.Keys).ToArray());
                    case "iTALCCertificate":
                        return _italcName;
                    case "features":
                        return Features();
                    case "connectionType":
                        return ConnectionType();
                }
                JToken value = _settings[key];
                return value == null ? null : value.DeepClone();
            }
        }

        private Reply Factory()
        {
            lock (_sync)
            {
                StopVnc();
                _settings = DefaultSettings();
                _name = DefaultName();
                _citrixCertificates.Clear();
                _italcName = null;
                _clockOffset = TimeSpan.Zero;
            }
            return Reply.Ok().Then(Reboot);
        }

        private Reply AddCertificate(string cmd, string name, string data)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || data == null)
            {
                return Reply.Fail("bad certificate");
            }
            byte[] content;
            try
            {
                content = Convert.FromBase64String(data);
            }
            catch (FormatException)
            {
                return Reply.Fail("certificate is not base64");
            }
            lock (_sync)
            {
                if (cmd == "citrixCertificateAdd")
                {
                    _citrixCertificates[name] = content;
                }
                else
                {
                    _italcName = name;
                }
            }
            return Reply.Ok();
        }

        private Reply StartIperf(int port)
        {
            if (port <= 0 || port > 65535)
            {
                return Reply.Fail("bad port");
            }
            lock (_sync)
            {
                if (IperfRunning())
                {
                    _iperf.Kill();
                }
                ProcessStartInfo start = new ProcessStartInfo("iperf3", "-s -1 -B " + Address + " -p " + port);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                try
                {
                    _iperf = Process.Start(start);
                }
                catch (Win32Exception e)
                {
                    return Reply.Fail("iperf3: " + e.Message);
                }
                _iperf.OutputDataReceived += delegate { };
                _iperf.ErrorDataReceived += delegate { };
                _iperf.BeginOutputReadLine();
                _iperf.BeginErrorReadLine();
            }
            return Reply.Ok();
        }

        private Reply ToNfs(JObject request, byte[] content)
        {
            try
            {
                NfsClient.Put(Address, request.Value<string>("manager"), request.Value<string>("name"), content);
                return Reply.Ok();
            }
            catch (Exception e)
            {
                return Reply.Fail(e.Message);
            }
        }

        /// <summary>
        /// Fetches the update script and archive from the manager's share; the script's
        /// "echo VERSION >/home/root/lastupdate" (firmware) and ".../logoupdate" (UI) lines give the
        /// new versions, taken when the terminal restarts.
        /// </summary>
        private Reply Update(string script, string manager)
        {
            if (string.IsNullOrEmpty(script))
            {
                return Reply.Fail("no script");
            }
            string version = null;
            string uiVersion = null;
            try
            {
                string text = Encoding.UTF8.GetString(NfsClient.Get(Address, manager, script));
                foreach (Match match in VersionLine.Matches(text))
                {
                    if (match.Groups[2].Value == "lastupdate")
                    {
                        version = match.Groups[1].Value;
                    }
                    else
                    {
                        uiVersion = match.Groups[1].Value;
                    }
                }
                int slash = script.LastIndexOf('/');
                byte[] archive = NfsClient.Get(Address, manager, script.Substring(0, slash + 1) + "jyupdate.tar.gz");
                // Only the two gzip magic bytes 1F 8B are checked. The archive is neither unpacked
                // nor installed, so an update here changes nothing but the version strings, where
                // a real terminal installs what it fetched.
                if (archive.Length < 2 || archive[0] != 0x1F || archive[1] != 0x8B)
                {
                    return Reply.Fail("jyupdate.tar.gz is not a gzip file");
                }
            }
            catch (Exception e)
            {
                return Reply.Fail("update: " + e.Message);
            }
            if (version == null && uiVersion == null)
            {
                return Reply.Fail("update: no version in " + script);
            }
            lock (_sync)
            {
                _version = version ?? _version;
                _uiVersion = uiVersion ?? _uiVersion;
            }
            return Reply.Ok().Then(Reboot);
        }

        #endregion

        #region state

        private string DefaultName()
        {
            return "TC-" + _octet;
        }

        private static JObject DefaultSettings()
        {
            return new JObject
            {
                { "language", "en_US" },
                { "resolution", "1920x1080" },
                { "dualMonitor", "clone" },
                { "monitorPowerSave", new JObject { { "on", false }, { "minutes", 0 } } },
                { "userConnectionWindow", true },
                { "zone", new JObject { { "zone", "Asia/Shanghai" }, { "city", "Shanghai" }, { "ntp", false }, { "ntpServer", "" } } },
                { "password", "" },
                { "wifi", new JObject { { "on", 0 }, { "ssid", "" }, { "password", "" } } },
                { "8021x", new JObject { { "on", false }, { "username", "" }, { "password", "" } } },
                { "ap6335", false },
                { "kyd", new JObject { { "server", "" }, { "sound", "off" } } },
                { "vnc", new JObject { { "on", false }, { "password", "" } } },
                { "governor", "schedutil" },
                { "frequencyTemp", "85000" },
                { "closeKernelTemp", "95000" },
                { "poweroffTemp", "105000" },
                { "usbRedirect", true },
                { "usbRules", "" },
                { "usbFlashReadonly", false },
                { "iTALC", false },
                { "vAudio", false },
                { "hdmiAudio", false },
                { "jyClient", false },
                { "autoPowerOn", false },
                { "autoStart", false },
                { "wol", true },
                { "spiceToolbar", false },
                { "vmwareToolbar", false },
                { "citrixHDXCamera", false },
                { "citrixToolbar", false },
                { "citrixPrinter", false },
                { "connections", new JArray() },
                { "tcmKey", null },
                { "edition", null },
            };
        }

        private DateTime Clock()
        {
            return DateTime.Now + _clockOffset;
        }

        /// <summary>
        /// Board temperature: a per-terminal base, warming over the first ten minutes up, plus
        /// the weatherometer's load; cooler while asleep.
        /// </summary>
        private double Temperature(DateTime now, bool loaded)
        {
            double minutes = Math.Min((now - _bootTime).TotalMinutes, 10);
            return 38.0 + (_octet % 8) * 1.5 + minutes * 0.5 + (loaded ? 18.0 : 0) - (Sleeping ? 5.0 : 0);
        }

        private int CpuTemp(DateTime now, bool loaded)
        {
            return (int)Math.Round((Temperature(now, loaded) + 1.75) * 1000);
        }

        /// <summary>
        /// kHz by governor and load, held at the base frequency once the CPU reaches the
        /// frequencyTemp threshold.
        /// </summary>
        private int CpuFrequency(DateTime now, bool loaded)
        {
            string governor = _settings.Value<string>("governor");
            int frequency = governor == "performance" ? MaxFrequency
                : governor == "powersave" ? MinFrequency
                : loaded ? MaxFrequency : BaseFrequency;
            int limit;
            if (int.TryParse(_settings.Value<string>("frequencyTemp"), out limit) && CpuTemp(now, loaded) >= limit)
            {
                frequency = Math.Min(frequency, BaseFrequency);
            }
            return frequency;
        }

        private bool IperfRunning()
        {
            try
            {
                return _iperf != null && !_iperf.HasExited;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Features-shaped: the clients this product ships, VNC, 802.1x and Edu (iTALC) as set.
        /// </summary>
        private JObject Features()
        {
            JObject features = new JObject();
            foreach (string name in new[] { "Synergy", "Deskpool", "RDP", "Spice", "Browser", "oVirt", "CitrixReceiver", "VmwareViewer", "RDS", "HDP", "_2X" })
            {
                features[name] = Array.IndexOf(Clients, name) >= 0;
            }
            features["VNC"] = _settings["vnc"].Value<bool>("on");
            features["Edu"] = _settings.Value<bool>("iTALC");
            features["_8021x"] = _settings["8021x"].Value<bool>("on");
            return features;
        }

        /// <summary>
        /// TCConnectType-shaped: "on" for each kind that has a connection in the list.
        /// </summary>
        private JObject ConnectionType()
        {
            JObject types = new JObject();
            foreach (string kind in new[] { "Synergy", "Deskpool", "Rdp", "Spice", "Firefox", "Ovirt", "CitrixReceiver", "VMwareView", "Rds", "Hdp" })
            {
                types[kind] = "off";
            }
            foreach (JToken connection in (JArray)_settings["connections"])
            {
                string type = connection.Type == JTokenType.Object ? connection.Value<string>("Type") : null;
                foreach (JProperty kind in types.Properties())
                {
                    if (type != null && (string.Equals(kind.Name, type, StringComparison.OrdinalIgnoreCase)
                        || (kind.Name == "Firefox" && string.Equals(type, "Browser", StringComparison.OrdinalIgnoreCase))
                        || (kind.Name == "CitrixReceiver" && string.Equals(type, "Citrix", StringComparison.OrdinalIgnoreCase))
                        || (kind.Name == "VMwareView" && string.Equals(type, "Vmware", StringComparison.OrdinalIgnoreCase))))
                    {
                        kind.Value = "on";
                    }
                }
            }
            return types;
        }

        #endregion

        #region screen

        private string[] ScreenLines()
        {
            lock (_sync)
            {
                return new[]
                {
                    _name,
                    Address + "   " + Mac,
                    "Version " + _version + "   UI " + _uiVersion,
                    "Resolution " + _settings.Value<string>("resolution") + "   Language " + _settings.Value<string>("language"),
                    Clock().ToString(TimeFormat, CultureInfo.InvariantCulture),
                };
            }
        }

        private Size ScreenSize()
        {
            lock (_sync)
            {
                Match size = Regex.Match(_settings.Value<string>("resolution") ?? string.Empty, @"^(\d+)x(\d+)$");
                return size.Success ? new Size(int.Parse(size.Groups[1].Value), int.Parse(size.Groups[2].Value)) : new Size(1920, 1080);
            }
        }

        private byte[] Screenshot()
        {
            Size size = ScreenSize();
            return Screen.Png(size.Width, size.Height, ScreenLines(), Sleeping);
        }

        /// <summary>
        /// The VNC frame: one bitmap redrawn in place (under lock(bitmap), as the RFB server reads
        /// it), replaced when the resolution changes.
        /// </summary>
        private Bitmap Frame()
        {
            Size size = ScreenSize();
            Bitmap bitmap;
            lock (_sync)
            {
                if (_frame == null || _frame.Size != size)
                {
                    _frame = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                }
                bitmap = _frame;
            }
            string[] lines = ScreenLines();
            lock (bitmap)
            {
                Screen.Draw(bitmap, lines, Sleeping);
            }
            return bitmap;
        }

        private void StartVnc(string password)
        {
            RfbServer vnc = new RfbServer(_ip, VncPort, password, Frame);
            vnc.Start();
            _vnc = vnc;
        }

        private void StopVnc()
        {
            if (_vnc != null)
            {
                _vnc.Stop();
                _vnc = null;
            }
        }

        #endregion

        /// <summary>
        /// A reply line, the bytes that follow it and what the terminal does once it is sent.
        /// </summary>
        private class Reply
        {
            public JObject Body;
            public byte[] Payload;
            public Action After;

            public static Reply Ok()
            {
                return new Reply { Body = new JObject { { "ok", true } } };
            }

            public static Reply Fail(string error)
            {
                return new Reply { Body = new JObject { { "ok", false }, { "error", error } } };
            }

            public Reply Then(Action after)
            {
                After = after;
                return this;
            }
        }
    }
}
