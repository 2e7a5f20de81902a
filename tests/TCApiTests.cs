using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TCApi;
using TerminalStub;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// TCManagerApi driving terminals (the in-process stand-in) on 127.0.0.20-29, as the program
    /// drives them, where a rule or error path is reached by no window test.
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

        /// <summary>
        /// The TCM certificate status rule (None, Match, NoMatch) behind the certificate column
        /// and its find choices: the window tests' terminals only show None. Sets the static
        /// Certificate.CertificateFilePath: tests elsewhere that use it must not run at the same time.
        /// </summary>
        [Fact]
        public void TcmCertificateStatusFollowsTheManagersKey()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);
            string folder = Folder();
            File.WriteAllText(Path.Combine(folder, "publicKey"), "TCM-PUBLIC-KEY-0123456789ABCDEF");
            string other = Folder();
            File.WriteAllText(Path.Combine(other, "publicKey"), "TCM-PUBLIC-KEY-FEDCBA9876543210");

            Certificate.CertificateFilePath = folder;
            Assert.True(_api.ManagerEncryptKey(tc));
            Assert.True(_api.ManagerIsHadCertificate(tc));
            Assert.True(_api.ManagerCertificateIsMatching(tc));
            Assert.Equal(TCEnums.TCCertificateStatus.Match, tc.CertificateStatus);

            Certificate.CertificateFilePath = other;
            Assert.False(_api.ManagerCertificateIsMatching(tc));
            Assert.Equal(TCEnums.TCCertificateStatus.NoMatch, tc.CertificateStatus);

            Assert.True(_api.ManagerDelTCMCertificate(tc));
            Assert.False(_api.ManagerIsHadCertificate(tc));
            Assert.Equal(TCEnums.TCCertificateStatus.None, tc.CertificateStatus);
        }

        /// <summary>
        /// The desktop binding of the class-room fields replaces the terminal's connection of its
        /// type: no window test ticks the binding.
        /// </summary>
        [Fact]
        public void DesktopBindingReplacesTheConnectionOfItsType()
        {
            Terminal terminal;
            ThinClient tc = Connect("127.0.0.23", out terminal);
            ConnectionEntity rdp = new ConnectionEntity { ID = "1", Type = "RDP", Name = "Lab", ServerAddress = "rdp.school.local" };
            ConnectionEntity spice = new ConnectionEntity { ID = "2", Type = "Spice", Name = "VDI", ServerAddress = "vdi.school.local" };
            Assert.True(_api.ManagerSetConnections(tc, JArray.FromObject(new[] { rdp, spice })));

            ConnectionEntity binding = new ConnectionEntity { ID = "3", Type = "RDP", ServerAddress = "rdp.school.local", UserName = "student01" };
            Assert.True(_api.ManagerDesktopBinding(tc, binding.GetConnection()));
            JArray read = _api.ManagerGetConnections(tc);
            Assert.Equal(new[] { "2", "3" }, read.Select(c => (string)c["ID"]));
            Assert.Equal("student01", (string)read[1]["UserName"]);
        }

        /// <summary>
        /// Screenshot to a folder (a hidden task option): no window test takes it.
        /// </summary>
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

        /// <summary>
        /// The refusal of a command to a busy terminal (Operating), which no window test reaches.
        /// </summary>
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
        /// A scan goes on over the range it started with while the range is set again.
        /// </summary>
        [Fact]
        public void ScanGoesOnWhileTheRangeIsSetAgain()
        {
            Terminal terminal;
            Connect("127.0.0.27", out terminal);
            string[] range = Enumerable.Range(1, 40).Select(i => "127.0.1." + i).Concat(new[] { "127.0.0.27" }).ToArray();
            List<string> found = new List<string>();
            _api.OnNewThinClient += delegate (object sender, EventArgs<object> e) { lock (found) { found.Add(((ThinClient)e.Value).IP); } };
            _api.ManagerInit(range.Length, range);
            Assert.True(_api.ManagerScanThinClients());
            _api.ManagerInit(range.Length, range);
            Assert.True(WaitUntil(() => { lock (found) { return found.Contains("127.0.0.27"); } }, 15000));
        }

        /// <summary>
        /// The archive helpers: an older, longer archive is replaced whole, a failure is reported,
        /// the working directory is put back, a refused zip target is left alone, and a zip is
        /// unpacked over an earlier extraction that holds a folder.
        /// </summary>
        [Fact]
        public void ArchivesReplaceOlderOnesAndReportFailures()
        {
            string folder = Folder();
            Directory.CreateDirectory(Path.Combine(folder, "pkg"));
            File.WriteAllText(Path.Combine(folder, "pkg", "jyupdate.sh"), "echo update");
            string targz = Path.Combine(folder, "pkg.tar.gz");
            string tar = Path.Combine(folder, "pkg.tar");
            File.WriteAllBytes(targz, new byte[200000]);
            File.WriteAllBytes(tar, new byte[200000]);
            string directory = Environment.CurrentDirectory;

            Assert.True(ICSharpZipCodeImpl.PackTarGzArchive(folder, "pkg", targz));
            Assert.True(new FileInfo(targz).Length < 200000);
            string unpacked = Path.Combine(folder, "unpacked");
            Assert.True(ICSharpZipCodeImpl.UnPackTarGzArchive(targz, unpacked));
            Assert.Equal("echo update", File.ReadAllText(Path.Combine(unpacked, "pkg", "jyupdate.sh")));
            Assert.False(ICSharpZipCodeImpl.PackTarGzArchive(folder, "pkg", Path.Combine(folder, "missing", "pkg.tar.gz")));
            Assert.True(ICSharpZipCodeImpl.PackTarArchive(folder, "pkg"));
            Assert.True(new FileInfo(tar).Length < 200000);
            Assert.Equal(directory, Environment.CurrentDirectory);

            string zip = Path.Combine(folder, "old.zip");
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream output = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zip)))
            {
                byte[] data = System.Text.Encoding.ASCII.GetBytes("settings");
                output.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("a.txt"));
                output.Write(data, 0, data.Length);
            }
            Assert.NotEqual("", ICSharpZipCodeImpl.PackZipArchive(folder, "pkg", zip, 6, null, null));
            Assert.True(File.Exists(zip));
            string unzipped = Path.Combine(folder, "unzipped");
            Directory.CreateDirectory(Path.Combine(unzipped, "earlier"));
            Assert.Equal("", ICSharpZipCodeImpl.UnPackZipArchive(zip, unzipped, null));
            Assert.Equal("settings", File.ReadAllText(Path.Combine(unzipped, "a.txt")));
        }

        /// <summary>
        /// The adapter's segment, the scan range without app.data, which every window test has.
        /// </summary>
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
    }
}
