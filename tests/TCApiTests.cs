using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Newtonsoft.Json.Linq;
using TCApi;
using TerminalStub;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// TCManagerApi driving terminals (the in-process stand-in) on 127.0.0.20-29, as the program
    /// drives them.
    /// </summary>
    public class TCApiTests : IDisposable
    {
        private readonly List<Terminal> _terminals = new List<Terminal>();
        private readonly List<string> _folders = new List<string>();
        private readonly TCManagerApi _api = new TCManagerApi();

        public TCApiTests()
        {
            _api.OnUserLogger += delegate { };
        }

        public void Dispose()
        {
            foreach (Terminal terminal in _terminals)
            {
                terminal.Stop();
            }
            foreach (string folder in _folders)
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Starts a terminal on address and gives the manager's ThinClient for it.
        /// </summary>
        private ThinClient Connect(string address, out Terminal terminal)
        {
            terminal = new Terminal(address);
            terminal.Start();
            _terminals.Add(terminal);
            _api.ManagerInit(1, new[] { address });
            return _api.Manager()[address];
        }

        private string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tcapitests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            _folders.Add(folder);
            return folder;
        }

        private static bool WaitUntil(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        [Fact]
        public void ScanReportsOnlyTheLiveTerminals()
        {
            foreach (string address in new[] { "127.0.0.20", "127.0.0.21" })
            {
                Terminal terminal = new Terminal(address);
                terminal.Start();
                _terminals.Add(terminal);
            }
            ConcurrentBag<ThinClient> found = new ConcurrentBag<ThinClient>();
            _api.OnNewThinClient += (sender, e) => found.Add((ThinClient)e.Value);
            _api.ManagerInit(3, new[] { "127.0.0.20", "127.0.0.21", "127.0.0.22" });

            Assert.True(_api.ManagerScanThinClients());

            Assert.True(WaitUntil(() => _api.ManagerIsThreadEnd, 15000));
            Assert.Equal(new[] { "127.0.0.20", "127.0.0.21" }, found.Select(tc => tc.IP).OrderBy(ip => ip));
            ThinClient second = found.Single(tc => tc.IP == "127.0.0.21");
            Assert.Equal("TC-21", second.Addr);
            Assert.Equal("00:1A:2B:00:00:15", second.Mac);
        }

        [Fact]
        public void DisplayAndLanguageAreReadBack()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);

            Assert.True(_api.ManagerDisplay(tc, "1280x720"));
            Assert.True(_api.ManagerGetResolution(tc));
            Assert.Equal(2, tc.Resolution);

            Assert.True(_api.ManagerLanguage(tc, "zh_CN"));
            Assert.True(_api.ManagerGetLanguage(tc));
            Assert.Equal("zh_CN", tc.Language);
        }

        [Fact]
        public void FeatureSwitchesAreReadBack()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);

            Assert.True(_api.ManagerVAudio(tc, true));
            Assert.True(_api.ManagerVAudioStatus(tc));
            Assert.True(tc.IsAudioOpen);

            tc.IsWOL = true;
            Assert.True(_api.ManagerSetZX296716WOL(tc, false));
            Assert.True(_api.ManagerWOLStatus(tc));
            Assert.False(tc.IsWOL);
        }

        [Fact]
        public void NetworkSettingsAreReadBack()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);

            tc.WifiOn = 1;
            tc.WifiSSID = "classroom";
            tc.WifiPassword = "s3cret";
            Assert.True(_api.ManagerWiFiSetting(tc));
            tc.WifiOn = 0;
            tc.WifiSSID = tc.WifiPassword = null;
            Assert.True(_api.ManagerGetWiFiStatus(tc));
            Assert.Equal(1, tc.WifiOn);
            Assert.Equal("classroom", tc.WifiSSID);
            Assert.Equal("s3cret", tc.WifiPassword);

            Assert.True(_api.ManagerSetKYDServer(tc, "kyd.school.local", "on"));
            Assert.True(_api.ManagerGetKYDServer(tc));
            Assert.Equal("kyd.school.local", tc.KYDServer);
            Assert.Equal("on", tc.KYDSound);

            Assert.True(_api.ManagerSetVNCServer(tc, true, "vncpass"));
            tc.VNCOnOff = false;
            Assert.True(_api.ManagerGetVNCStatus(tc));
            Assert.True(tc.VNCOnOff);
            Assert.True(_api.ManagerSetVNCServer(tc, false, string.Empty));
            Assert.True(_api.ManagerGetVNCStatus(tc));
            Assert.False(tc.VNCOnOff);
        }

        [Fact]
        public void UsbSettingsAreReadBack()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);
            string rules = "class=08\npid_vid=5678_1234";

            Assert.True(_api.ManagerSetUsbDevice(tc, rules));
            Assert.Equal(rules, tc.GetUsbInfo());

            tc.IsUsbEnable = true;
            Assert.True(_api.ManagerUSBOperate(tc, false));
            Assert.False(_api.ManagerIsEnableUsb(tc));
            Assert.False(tc.IsUsbEnable);

            Assert.True(_api.ManagerSetUsbFlashRW(tc, true));
            Assert.True(_api.ManagerIsUsbFlashReadonly(tc));
        }

        /// <summary>
        /// Sets the static Certificate.CertificateFilePath: tests elsewhere that use it must not
        /// run at the same time.
        /// </summary>
        [Fact]
        public void CertificatesAreInstalledListedAndDeleted()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);
            string folder = Folder();
            string citrix = Path.Combine(folder, "campus.crt");
            File.WriteAllText(citrix, "-----BEGIN CERTIFICATE-----\nMIIB\n-----END CERTIFICATE-----\n");
            string italc = Path.Combine(folder, "teacher_public_key.pem");
            File.WriteAllText(italc, "-----BEGIN PUBLIC KEY-----\nMIIC\n-----END PUBLIC KEY-----\n");

            JArray names = null;
            Assert.True(_api.ManagerIssuedCitrixCer(tc, citrix));
            Assert.True(_api.ManagerGetCitrixCer(tc, ref names));
            Assert.Equal(new[] { "campus.crt" }, names.Select(n => (string)n));
            Assert.True(_api.ManagerDeleteCitrixCer(tc, "campus.crt"));
            Assert.True(_api.ManagerGetCitrixCer(tc, ref names));
            Assert.Empty(names);

            Assert.True(_api.ManagerIssuediTALCCertificate(tc, italc));
            Assert.True(_api.ManagerIsExitiTALCCertificate(tc));
            Assert.True(tc.VIsExitiTALCCertificate);
            Assert.True(_api.ManagerDeleteTeachingSoftwareCer(tc));
            Assert.True(_api.ManagerIsExitiTALCCertificate(tc));
            Assert.False(tc.VIsExitiTALCCertificate);

            File.WriteAllText(Path.Combine(folder, "publicKey"), "TCM-PUBLIC-KEY-0123456789ABCDEF");
            Certificate.CertificateFilePath = folder;
            Assert.True(_api.ManagerEncryptKey(tc));
            Assert.True(_api.ManagerIsHadCertificate(tc));
            Assert.True(_api.ManagerCertificateIsMatching(tc));
            Assert.Equal(TCEnums.TCCertificateStatus.Match, tc.CertificateStatus);
            Assert.True(_api.ManagerDelTCMCertificate(tc));
            Assert.False(_api.ManagerIsHadCertificate(tc));
            Assert.Equal(TCEnums.TCCertificateStatus.None, tc.CertificateStatus);
        }

        [Fact]
        public void ConnectionsAreStoredAndBindingReplacesTheSameType()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);
            ConnectionEntity rdp = new ConnectionEntity { ID = "1", Type = "RDP", Name = "Lab", ServerAddress = "rdp.school.local" };
            ConnectionEntity spice = new ConnectionEntity { ID = "2", Type = "Spice", Name = "VDI", ServerAddress = "vdi.school.local" };

            Assert.True(_api.ManagerSetConnections(tc, JArray.FromObject(new[] { rdp, spice })));
            tc.Connections = null;
            JArray read = _api.ManagerGetConnections(tc);
            Assert.Equal(new[] { "1", "2" }, read.Select(c => (string)c["ID"]));
            Assert.Equal("rdp.school.local", (string)read[0]["ServerAddress"]);

            ConnectionEntity binding = new ConnectionEntity { ID = "3", Type = "RDP", ServerAddress = "rdp.school.local", UserName = "student01" };
            Assert.True(_api.ManagerDesktopBinding(tc, binding.GetConnection()));
            read = _api.ManagerGetConnections(tc);
            Assert.Equal(new[] { "2", "3" }, read.Select(c => (string)c["ID"]));
            Assert.Equal("student01", (string)read[1]["UserName"]);
        }

        [Fact]
        public void TemperatureThresholdIsWrittenAndRead()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);

            Assert.True(_api.ManagerFrequencyTemp(tc, false, "80000"));
            tc.frequencyTempValue = null;
            Assert.True(_api.ManagerFrequencyTemp(tc, true, null));
            Assert.Equal("80000", tc.frequencyTempValue);
        }

        [Fact]
        public void HaltedTerminalWakesOnLanAndRebootComesBack()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.24", out terminal);
            Assert.Equal(0, _api.ManagerScanThinClient(tc));

            Assert.True(_api.ManagerHalt(tc));
            Assert.True(WaitUntil(() => _api.ManagerScanThinClient(tc) != 0, 5000), "still on line after halt");
            Thread.Sleep(Terminal.RebootMilliseconds + 1000);
            Assert.NotEqual(0, _api.ManagerScanThinClient(tc));
            SendMagicPacket(tc.Mac);
            Assert.True(WaitUntil(() => _api.ManagerScanThinClient(tc) == 0, 10000), "not woken by its magic packet");

            Stopwatch sinceReboot = Stopwatch.StartNew();
            Assert.True(_api.ManagerReboot(tc));
            Assert.True(WaitUntil(() => _api.ManagerScanThinClient(tc) != 0, 5000), "did not go off line");
            Assert.True(WaitUntil(() => _api.ManagerScanThinClient(tc) == 0, 10000), "did not come back");
            Assert.True(_api.ManagerRunningTime(tc));
            Assert.True(ParseRunTime(tc.RunTime) < sinceReboot.Elapsed, "run time not reset: " + tc.RunTime);
        }

        [Fact]
        public void ScreenshotIsSavedAsPng()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.25", out terminal);
            string folder = Folder();

            Assert.True(_api.ManagerScreenshot(tc, folder));

            using (Image image = Image.FromFile(Path.Combine(folder, "127.0.0.25.png")))
            {
                Assert.Equal(new Size(1920, 1080), image.Size);
            }
        }

        [Fact]
        public async Task CommandToABusyTerminalIsRefusedWithoutReachingIt()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.26", out terminal);
            terminal.Delay = 2000;

            Task<bool> slow = Task.Run(() => _api.ManagerGetLanguage(tc));
            Assert.True(WaitUntil(tc.Operating, 2000));
            Assert.False(_api.ManagerLanguage(tc, "fr_FR"));

            Assert.True(await slow);
            Assert.Single(terminal.Log);
            Assert.Equal("en_US", (string)terminal.Settings["language"]);
        }

        /// <summary>
        /// Uses the fixed folder %TEMP%\jyupdate, TCP 2049, HKCU\SOFTWARE\FreeNFS and the process
        /// name jycommon, as the program does: other tests of updates must not run at the same time.
        /// </summary>
        [Fact]
        public async Task UpdatePackageIsPreparedAndInstalled()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.27", out terminal);
            string package = Path.Combine(Folder(), "update.bin");
            string script = "#!/bin/sh\ntar zxvf jyupdate.tar.gz -C ./\ncp -r app /home/root/\necho 20261214120000 >~/lastupdate\nsync\n";
            File.WriteAllBytes(package, UpdatePackage(script, "app/readme.txt", "new app", false));

            try
            {
                Assert.True(await Within(() => _api.ManagerPrepareUpdate(package), 30000));
                Assert.Equal("20261214120000", _api.ManagerFirmwareVersion());
                Assert.Equal("new app", File.ReadAllText(Path.Combine(Path.GetTempPath(), "jyupdate", "app", "readme.txt")));

                Assert.True(_api.ManagerSystemUpdate(tc));
                Assert.True(WaitUntil(() => tc.IsAvailable(1000) && tc.Version == "20261214120000", 10000), "version now " + tc.Version);
            }
            finally
            {
                await Within(() =>
                {
                    GlobalUtils.KillProcess("jycommon");
                    return true;
                }, 10000);
            }
        }

        [Fact]
        public async Task UpdatePackageWithWrongMd5IsRefused()
        {
            string package = Path.Combine(Folder(), "update.bin");
            File.WriteAllBytes(package, UpdatePackage("echo 20261214120000 >~/lastupdate\n", "app/readme.txt", "new app", true));

            Assert.False(await Within(() => _api.ManagerPrepareUpdate(package), 30000));
        }

        [Fact]
        public void SegmentHostsAndAddressRoundTrip()
        {
            List<uint> hosts = new IPSegment("192.168.10.77", "255.255.255.0").Hosts().ToList();
            Assert.Equal(254, hosts.Count);
            Assert.Equal("192.168.10.1", hosts.First().ToIpString());
            Assert.Equal("192.168.10.254", hosts.Last().ToIpString());

            Assert.Equal(0x0A0102FEu, "10.1.2.254".ParseIp());
            Assert.Equal("10.1.2.254", 0x0A0102FEu.ToIpString());
        }

        /// <summary>
        /// An update package as UnpackUpdatePackage reads it: 1024 characters of base64 md5 text,
        /// 204800 of base64 script (both NUL-padded), then the tar.gz holding one file.
        /// </summary>
        internal static byte[] UpdatePackage(string script, string name, string content, bool wrongMd5)
        {
            byte[] scriptBytes = Encoding.ASCII.GetBytes(script);
            byte[] archive;
            using (MemoryStream buffer = new MemoryStream())
            {
                using (TarOutputStream tar = new TarOutputStream(new GZipOutputStream(buffer), Encoding.ASCII))
                {
                    byte[] data = Encoding.ASCII.GetBytes(content);
                    TarEntry entry = TarEntry.CreateTarEntry(name);
                    entry.Size = data.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(data, 0, data.Length);
                    tar.CloseEntry();
                }
                archive = buffer.ToArray();
            }
            string archiveMd5 = Md5(archive);
            if (wrongMd5)
            {
                archiveMd5 = archiveMd5.Substring(1) + (archiveMd5[0] == '0' ? "1" : "0");
            }
            string md5 = Md5(scriptBytes) + "  jyupdate.sh\n" + archiveMd5 + "  jyupdate.tar.gz\n";

            using (MemoryStream package = new MemoryStream())
            {
                byte[] header = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.ASCII.GetBytes(md5)).PadRight(1024, '\0')
                    + Convert.ToBase64String(scriptBytes).PadRight(204800, '\0'));
                package.Write(header, 0, header.Length);
                package.Write(archive, 0, archive.Length);
                return package.ToArray();
            }
        }

        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Runs call, failing the test when it has not returned within milliseconds (the program
        /// waits for processes without a timeout).
        /// </summary>
        private static async Task<bool> Within(Func<bool> call, int milliseconds)
        {
            Task<bool> task = Task.Run(call);
            Assert.True(await Task.WhenAny(task, Task.Delay(milliseconds)) == task, "no answer within " + milliseconds + " ms");
            return await task;
        }

        private static void SendMagicPacket(string mac)
        {
            byte[] address = mac.Split(':').Select(octet => Convert.ToByte(octet, 16)).ToArray();
            byte[] packet = new byte[102];
            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }
            for (int copy = 0; copy < 16; copy++)
            {
                Array.Copy(address, 0, packet, 6 + copy * 6, 6);
            }
            using (UdpClient udp = new UdpClient())
            {
                udp.Send(packet, packet.Length, "127.0.0.1", WakeOnLanListener.Port);
            }
        }

        /// <summary>
        /// "1d 02:03:04" as a TimeSpan.
        /// </summary>
        private static TimeSpan ParseRunTime(string runTime)
        {
            string[] parts = runTime.Split(new[] { "d " }, StringSplitOptions.None);
            return TimeSpan.FromDays(int.Parse(parts[0])) + TimeSpan.Parse(parts[1]);
        }
    }
}
