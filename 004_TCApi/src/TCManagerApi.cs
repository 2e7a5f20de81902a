/*
 * Keeps a table of thin clients keyed by IP and wraps each remote operation in a guarded call to
 * the matching ThinClient method. Most wrappers look up the caller's ThinClient by its IP in tcMgr
 * and refuse while that entry reports Operating(). They then call one method and turn any
 * exception into a logged false. Scans run on background threads that probe entries and raise
 * OnNewThinClient for those that answer, and Logger timestamps messages for OnUserLogger. Updates
 * go through UnpackUpdatePackage, which verifies and stages a package in the temp folder, then
 * StartNFSServer, which points a registry-configured helper process at that folder and restarts it
 * when needed.
 */
using System;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.IO;
using System.Threading;
using System.Net.NetworkInformation;
using System.Management;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace TCApi
{
    /// <summary>
    /// The caller's thread and the scan threads share plain fields with no lock around them: tcMgr,
    /// StopScanFlag and _isThreadOver are read and written from both sides.
    /// </summary>
    public class TCManagerApi
    {
        public Thread threadScanTc = null;
        /// <summary>
        /// Static, so the version parsed from the last unpacked package is shared by every
        /// instance. It stays empty until UnpackUpdatePackage finds the firmware path in a script.
        /// </summary>
        private static string FirmwareVersion = "";
        /// <summary>
        /// Set only by UnpackUpdatePackage when the script mentions ~/logoupdate. A later package
        /// that mentions ~/lastupdate instead leaves the previous value in place, and the reverse
        /// holds for FirmwareVersion.
        /// </summary>
        private static string UIVertion = "";
        /// <summary>
        /// Both delegates have one signature. Logger sends a timestamped string as the payload, and
        /// the scans send the ThinClient entry that answered.
        /// </summary>
        public delegate void UserLogger(object sender, EventArgs<object> e);
        public delegate void UserEventer(object sender, EventArgs<object> e);
        /// <summary>
        /// Raised through Logger, which catches the exception thrown when nobody has subscribed.
        /// </summary>
        public event UserLogger OnUserLogger;
        /// <summary>
        /// Raised from scan threads, so handlers run on those threads rather than the caller's. It
        /// is invoked without a null check; with no handler attached, the exception is caught and
        /// logged inside the scan thread and no client is reported.
        /// </summary>
        public event UserEventer OnNewThinClient;
        /// <summary>
        /// Timeout in milliseconds that ManagerScanThinClients passes to both the availability
        /// probe and the VNC status query. The other scans pass a fixed 5000 instead.
        /// </summary>
        public int CommunicationTimeOut
        {
            get
            {
                return _communicationTimeout;
            }
            set
            {
                // Values below 3000 are raised to 3000, so setting 1000 stores 3000 while 8000 is
                // kept as is. No upper limit is applied.
                if (value < 3000)
                {
                    value = 3000;
                }
                _communicationTimeout = value;
            }
        }

        /// <summary>
        /// Keyed by client IP string, and every ThinClient created in this class uses port 5680.
        /// The field is public and replaceable: ImportTCMacListData swaps in a new instance, and
        /// scan threads read the field on each lookup, so after a swap they see the new table.
        /// </summary>
        public Dictionary<string, ThinClient> tcMgr = new Dictionary<string, ThinClient>();

        /// <summary>
        /// Set to true by the ManagerScanThinClients launcher after it finishes. It goes back to
        /// false only through the ManagerIsThreadEnd setter, so a caller polling it must rearm it
        /// before the next scan.
        /// </summary>
        private bool _isThreadOver = false;

        /// <summary>
        /// Pause in milliseconds between launching per-client probe threads in
        /// ManagerScanThinClients; the constructor picks the value.
        /// </summary>
        int TimeDelay = 0;

        /// <summary>
        /// ManagerScanThinClients clears this at start and ManagerStopScanThinClient sets it. Its
        /// launcher reads it after each probe it starts.
        /// </summary>
        public bool StopScanFlag = false;

        public HTTPServer httpserver = null;


        //Manager API
        private int _communicationTimeout = 5000;
        Task[] tasks = null;
        Task waitTask = null;

        /// <summary>
        /// Picks 200 ms between probe launches when the OS name contains Windows XP, and 40 ms
        /// otherwise. With 100 clients that takes about 20 s versus 4 s to start every probe.
        /// </summary>
        public TCManagerApi()     {
            if (GlobalUtils.GetOSFriendlyName().Contains("Microsoft Windows XP"))
                TimeDelay = 200;
            else
                TimeDelay = 40;
        }


        /// <summary>
        /// Returns the firmware version parsed by the most recent UnpackUpdatePackage that found
        /// one, or an empty string before that.
        /// </summary>
        public string ManagerFirmwareVersion() { return FirmwareVersion; }
        public string ManagerUIVertion() { return UIVertion; }
        /// <summary>
        /// Reports whether the last ManagerScanThinClients launcher has finished; the setter lets
        /// the caller clear it again.
        /// </summary>
        public bool ManagerIsThreadEnd { get { return _isThreadOver; } set { _isThreadOver = value; } }


        /// <summary>
        /// Points the served root at the parent of workDir and makes sure the helper process is
        /// running with it. Returns false for an empty or absent folder, a missing helper
        /// executable or any exception, and true otherwise. ManagerPrepareUpdate passes it the
        /// result of UnpackUpdatePackage, and the empty path that method returns on failure is
        /// rejected by the first check.
        /// </summary>
        public bool StartNFSServer(string workDir)
        {
            try
            {
                // A null workDir is not equal to string.Empty, so it passes on to Replace, which
                // throws; the catch then returns false as well.
                if (workDir == string.Empty)
                    return false;
                // The paths are written with backslashes; Path.GetDirectoryName below needs this
                // system's separator to keep the served folder itself.
                workDir = workDir.Replace('\\', Path.DirectorySeparatorChar);

                if (!Directory.Exists(workDir))
                    return false;
                // oldworkDir stays empty when the key had to be created. The comparison below then
                // always differs, so a fresh key always leads to a restart of the helper.
                string v = string.Empty;
                string oldworkDir = "";
                // Opened for writing because Root and CodePage are overwritten on every call, even
                // when the directory is unchanged.
                using (RegistryKey hKeyCU = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\FreeNFS", true))
                {
                    if (hKeyCU == null)
                    {
                        // The same key is opened a second time before being created. CreateSubKey
                        // below makes it when both opens return null.
                        using (RegistryKey hCreateKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\FreeNFS", true))
                        {
                            if (hCreateKey == null)
                            {
                                using (RegistryKey hCreateKey2 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FreeNFS"))
                                {
                                    // Root receives the parent of workDir. For the staging folder
                                    // C:\Temp\jyupdate\ this is C:\Temp\jyupdate, because
                                    // GetDirectoryName drops only the trailing separator.
                                    hCreateKey2.SetValue("Root", Path.GetDirectoryName(workDir), RegistryValueKind.String);
                                    hCreateKey2.SetValue("CodePage", 65001, RegistryValueKind.DWord);
                                }

                            }
                            else
                            {
                                hCreateKey.SetValue("Root", Path.GetDirectoryName(workDir), RegistryValueKind.String);
                                hCreateKey.SetValue("CodePage", 65001, RegistryValueKind.DWord);
                            }
                        }
                    }
                    else
                    {
                        // When the key exists but has no Root value, GetValue returns null and
                        // ToString throws. The outer catch turns that into false before anything
                        // is written.
                        v = hKeyCU.GetValue("Root").ToString();
                        oldworkDir = v;
                        hKeyCU.SetValue("Root", Path.GetDirectoryName(workDir), RegistryValueKind.String);
                        hKeyCU.SetValue("CodePage", 65001, RegistryValueKind.DWord);
                    }

                    // Restarts the helper when the served root changed or when
                    // GlobalUtils.ValidProcess returns false for it. An old Root of
                    // C:\Temp\jyupdate and a new workDir of C:\Temp\jyupdate\ compare equal after
                    // GetDirectoryName, so a running helper is left alone in that case.
                    if (!(oldworkDir.Equals(Path.GetDirectoryName(workDir))) || !GlobalUtils.ValidProcess("jycommon"))
                    {
                        // The executable is looked up in the application's base directory. If it
                        // is missing, the registry has already been rewritten, but false is
                        // returned.
                        if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\jycommon.exe"))
                        {
                            Logger("Not found jycommon.exe");
                            Util.log("jycommon.exe FilePath:" + AppDomain.CurrentDomain.BaseDirectory + "\\jycommon.exe");
                            return false;
                        }

                        // Killing first replaces any instance still serving the old root. After
                        // Process.Start, the call returns only once GlobalUtils.WaitProcess has
                        // come back and a further 500 ms have passed.
                        GlobalUtils.KillProcess("jycommon");
                        Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\jycommon.exe");
                        GlobalUtils.WaitProcess("jycommon");
                        Thread.Sleep(500);
                    }

                }

            }
            catch (Exception e)
            {
                // Every exception, registry access errors included, is logged and reported as
                // false.
                Util.log(e.ToString());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the file's MD5 as 32 lowercase hex characters, two per byte through the x2
        /// format, so a first byte of 0xAB gives "ab". The file is opened with FileMode.Open, so a
        /// missing file throws to the caller, which UnpackUpdatePackage relies on to end in its
        /// catch.
        /// </summary>
        string GetMD5HashFromFile(string fileName)
        {
            FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits an update package into checksum text, a shell script and a tar.gz archive under
        /// the temp jyupdate folder. It checks both parts against the checksum text, edits the
        /// script and extracts the archive there. Returns that folder path, or an empty string on a
        /// checksum mismatch or any exception. Layout: 1024 chars of Base64 checksum text, then
        /// 204800 chars of Base64 script, then the archive from byte 205824 (1024 + 204800) to the
        /// end.
        /// </summary>
        string UnpackUpdatePackage(string package)
        {
            try
            {
                // Deletes any earlier staging folder with its contents, so each call starts empty
                // and files from a previous package cannot mix in.
                string updatePath = Path.GetTempPath() + "jyupdate\\";
                if (Directory.Exists(updatePath))
                    Directory.Delete(updatePath, true);
                Directory.CreateDirectory(updatePath);

                StreamReader sr = new StreamReader(package);
                string md5 = "";
                string sh = "";

                // These buffer sizes define the two leading blocks and must stay in step with the
                // 205824 offset used for the archive below.
                char[] cmd = new char[1024];
                char[] scr = new char[204800];

                // The checksum block is decoded only when all 1024 chars were read. On a shorter
                // file md5 stays empty and the call ends with an empty result.
                if (sr.Read(cmd, 0, 1024) == 1024)
                {
                    StreamWriter sw = new StreamWriter(updatePath + "jyupdate.md5");
                    // NUL padding is trimmed from both ends before Base64 decoding, so the block
                    // may hold shorter text padded with zero chars. The decoded bytes are read as
                    // ASCII.
                    md5 = Encoding.ASCII.GetString(Convert.FromBase64String(new string(cmd).Trim(new char[] { '\0' })));
                    sw.Write(md5);
                    sw.Close();
                    sw.Dispose();
                }

                // When the script block is short, no jyupdate.sh is written. Hashing it later then
                // throws, and the catch gives an empty result.
                if (sr.Read(scr, 0, 204800) == 204800)
                {
                    StreamWriter sw = new StreamWriter(updatePath + "jyupdate.sh");
                    sw.Write(Encoding.ASCII.GetString(Convert.FromBase64String(new string(scr).Trim(new char[] { '\0' }))));
                    sw.Close();
                    sw.Dispose();
                }

                sr.Close();
                sr.Dispose();
                // Rereads the whole package as bytes because the archive is binary and the reader
                // above decodes text. The archive offset therefore counts bytes, which matches the
                // two blocks only when each of their chars is one byte.
                byte[] updatePkg = File.ReadAllBytes(package);

                // A package shorter than 205824 bytes gives a negative array size and throws,
                // which ends in an empty result. A 1,000,000-byte package yields a 794,176-byte
                // archive.
                byte[] tarFile = new byte[updatePkg.Length -205824];

                Array.Copy(updatePkg, 205824, tarFile, 0, updatePkg.Length - 205824);
                File.WriteAllBytes(updatePath + "jyupdate.tar.gz", tarFile);

                // Both hashes must appear somewhere in the checksum text. The script is hashed as
                // decoded, before the edits below, so those edits do not affect this check.
                if (!(md5.Contains(GetMD5HashFromFile(updatePath + "jyupdate.sh")) && md5.Contains(GetMD5HashFromFile(updatePath + "jyupdate.tar.gz"))))
                    return string.Empty;

                sr = new StreamReader(updatePath + "jyupdate.sh");
                sh = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                // After the check, the script's own extraction and unmount commands are removed
                // because the archive is extracted here instead. Both the /tm/nfs and /tmp/nfs
                // spellings are stripped.
                sh = sh.Replace("tar zxvf jyupdate.tar.gz -C ./", string.Empty).Replace("umount /tm/nfs", string.Empty).Replace("umount /tmp/nfs", string.Empty);

                // Home-relative paths become absolute. The logo path is tested first and the
                // firmware path only when it is absent, so a package sets at most one of the two
                // versions.
                if (sh.Contains("~/logoupdate"))
                {
                    sh = sh.Replace("~/logoupdate", "/home/root/logoupdate");
                    String FindString_UI = "/home/root/logoupdate";
                    // The version is the 14 chars that start 16 chars before the first match,
                    // ending two chars short of the path. A match at index 100 yields chars 84
                    // through 97. A match within the first 16 chars makes Substring throw, which
                    // gives an empty result before the edited script is saved.
                    UIVertion = sh.Substring(sh.IndexOf(FindString_UI) - 16, 14);
                }
                else if (sh.Contains("~/lastupdate"))
                {
                    sh = sh.Replace("~/lastupdate", "/home/root/lastupdate");
                    String FindString_FW = "/home/root/lastupdate";
                    // Uses the same 14-char window but takes it before the last match, so when
                    // several firmware paths appear the final one decides.
                    FirmwareVersion = sh.Substring(sh.LastIndexOf(FindString_FW) - 16, 14);
                }
                
                // Writes the edited script over the decoded one, so the served folder carries the
                // adjusted commands.
                File.WriteAllText(updatePath + "jyupdate.sh", sh);
                // Extracts the archive into the staging folder next to the script; that folder's
                // path is what StartNFSServer receives.
                ICSharpZipCodeImpl.UnPackTarGzArchive(updatePath + "jyupdate.tar.gz", updatePath);

                return updatePath;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return string.Empty;
        }

        //Manager Initialization
        public Dictionary<string, ThinClient> Manager()
        {
            return tcMgr;
        }

        /// <summary>
        /// Rebuilds the table from collection, one new ThinClient per IP. It clears first, so a
        /// null IP throws after the earlier entries were added and leaves a partial table. The
        /// catch logs that and the result is true either way.
        /// </summary>
        public bool ManagerInit(int cnt, string[] collection)
        {
            try
            {
                tcMgr.Clear();
                foreach (string ip in collection)
                {
                    // Assigning through the indexer overwrites, so a repeated IP keeps only the
                    // last ThinClient created for it.
                    tcMgr[ip] = new ThinClient(ip, 5680);
                }


            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Does the same rebuild as ManagerInit from a List. Duplicates collapse the same way, and
        /// a failure partway leaves only the IPs before it.
        /// </summary>
        public bool ManagerDataInit(List<string> collection)
        {
            try
            {
                tcMgr.Clear();
                foreach (string ip in collection)
                {
                    tcMgr[ip] = new ThinClient(ip, 5680);
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Adds tcIp if no entry has that IP, then probes it on a new thread and returns at once.
        /// Returns false when the entry is busy or when adding or lookup throws, and true once the
        /// probe thread starts. The thread raises OnNewThinClient with the string "oneTc" as
        /// sender, which lets handlers tell this single-client probe from the full scans, which
        /// pass this.
        /// </summary>
        public  bool ManagerScanThinClient(string tcIp)
        {
            var ret = false;
            bool findTcip = false;
            try
            {
                string ip = tcIp;

                // The search compares each entry's IP property rather than its key, while a new
                // entry is stored with tcIp as its key.
                foreach (KeyValuePair<string, ThinClient> y in tcMgr)
                {
                    if (tcMgr[y.Key].IP == ip)
                        findTcip = true;
                }

                // Dictionary.Add throws if tcIp already exists as a key; the catch then logs the
                // add failure and returns false.
                if (findTcip == false)
                    tcMgr.Add(tcIp, new ThinClient(tcIp, 5680));

                // A busy entry returns false before any thread starts. A null entry skips this
                // test and still gets a thread, which then does nothing.
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                // The probe waits with a fixed 5000 ms for availability and another 5000 ms for
                // VNC status, regardless of CommunicationTimeOut.
                new Thread(delegate ()
                {
                    try
                    {
                        if (tcMgr[ip] != null)
                        {
                            Logger("Scanning - " + ip);
                            if (tcMgr[ip].IsAvailable(5000))
                            {
                                // The VNC query finishes before the event is raised; ManagerScan
                                // does not make this query.
                                tcMgr[ip].GetVNCStatus(5000);
                                Logger(ip + " is available.");
                                OnNewThinClient("oneTc", new EventArgs<object>(tcMgr[ip]));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.log(ex.ToString());
                    }
                }).Start();
                // true means the probe thread was started, not that the client answered.
                ret = true;
            }
            catch (Exception e)
            {
                Logger("add " + tcIp + " fail");
                Util.log(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Starts a launcher thread that starts one probe thread per client, and returns true at
        /// once. Returns false without scanning if any entry is busy. Unlike
        /// ManagerScanThinClients, it launches with no delay, cannot be stopped, uses a fixed 5000
        /// ms timeout, skips the VNC query and does not set the finished flag.
        /// </summary>
        public bool ManagerScan()
        {
            try
            {
                // One busy client blocks the whole scan. With three clients where the second
                // reports Operating(), the method returns false before any thread starts.
                foreach (KeyValuePair<string, ThinClient> x in tcMgr)
                {
                    if (tcMgr[x.Key] != null)
                    {
                        if (tcMgr[x.Key].Operating())
                            return false;
                    }
                }

                // The scan thread walks a copy taken here, so the caller may change tcMgr meanwhile.
                KeyValuePair<string, ThinClient>[] clients = tcMgr.ToArray();
                // The launcher thread starts every probe back to back, without pausing between
                // them.
                new Thread(delegate ()
                {
                    foreach (KeyValuePair<string, ThinClient> x in clients)
                    {
                        // Copies the key into a loop-local variable so each probe thread captures
                        // its own IP rather than a shared loop value.
                        string ip = x.Key;
                        new Thread(delegate ()
                        {
                            try
                            {
                                // Looks up the current tcMgr field, not the snapshot. If the table
                                // was replaced meanwhile and the key is gone, the lookup throws
                                // and the error is only logged.
                                if (tcMgr[ip] != null)
                                {
                                    Logger("Scanning - " + ip);
                                    if (tcMgr[ip].IsAvailable(5000))
                                    {
                                        Logger(ip + " is available.");
                                        OnNewThinClient(this, new EventArgs<object>(tcMgr[ip]));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Util.log(ex.ToString());
                            }
                        }).Start();
                    }
                }).Start();
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return true;
        }

        /// <summary>
        /// Stoppable, paced scan with an end signal. Returns false if any entry is busy; otherwise
        /// returns true as soon as the launcher thread starts. Probes use CommunicationTimeOut for
        /// both the availability check and the VNC status query, and raise OnNewThinClient with
        /// this as sender.
        /// </summary>
        public bool ManagerScanThinClients()
        {
            try
            {
                foreach (KeyValuePair<string, ThinClient> x in tcMgr)
                {
                    if (tcMgr[x.Key] != null)
                    {
                        if (tcMgr[x.Key].Operating())
                            return false;
                    }
                }

                // Cleared before the launcher starts, so a stop requested before this call has no
                // effect on this scan.
                StopScanFlag = false;
                // The scan thread walks a copy taken here, so the caller may change tcMgr meanwhile.
                KeyValuePair<string, ThinClient>[] clients = tcMgr.ToArray();
                Thread userThread = new Thread(delegate ()
                {
                    foreach (KeyValuePair<string, ThinClient> x in clients)
                    {
                        string ip = x.Key;
                        // Each probe gets its own thread, so one slow client does not delay the
                        // probes of the others.
                        Thread newThread = new Thread(delegate ()
                        {
                            try
                            {
                                if (tcMgr[ip] != null)
                                {
                                    Logger("Scanning - " + ip);
                                    if (tcMgr[ip].IsAvailable(CommunicationTimeOut))
                                    {
                                        tcMgr[ip].GetVNCStatus(CommunicationTimeOut);
                                        Logger(ip + " is available.");
                                        OnNewThinClient(this, new EventArgs<object>(tcMgr[ip]));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors in this scan are written to the console rather than to
                                // Util.log as in the other scans.
                                Console.WriteLine(ex.Message);
                            }

                        }
                        );
                        newThread.Start();
                        // Spaces out probe launches by TimeDelay; 50 clients at 40 ms take about 2
                        // s to launch.
                        Thread.Sleep(TimeDelay);

                        // Read after each start and pause, so a stop takes effect before the next
                        // launch. Probes already started keep running and may still raise
                        // OnNewThinClient.
                        if (StopScanFlag)
                            break;

                    }
                    // The end flag is set 5000 ms after the loop ends, not when the probes finish.
                    // With CommunicationTimeOut above that, probes can still be running after the
                    // flag is set.
                    Thread.Sleep(5000);
                    _isThreadOver = true;
                });


                userThread.Start();
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Only sets the flag and logs; it does not wait for the launcher or for probes already
        /// running.
        /// </summary>
        public void ManagerStopScanThinClient()
        {
            StopScanFlag = true;
            Logger("Stop scan！");
        }

        /// <summary>
        /// Called before a terminal list is imported from CSV: with clear, the scan stops and the
        /// terminals known so far are dropped, as the imported list replaces them. A new table
        /// is set rather than the old one cleared, so a scan thread still reading it is not
        /// disturbed.
        /// </summary>
        public void ImportTCMacListData(bool clear)
        {
            if (clear)
            {
                // Probes still running afterwards look up their IP in the new table; a missing key
                // throws there and is logged by that probe.
                ManagerStopScanThinClient();
                tcMgr = new Dictionary<string, ThinClient>();
            }
        }

        /// <summary>
        /// Probes synchronously despite the thread, because Join blocks until IsAvailable(5000)
        /// returns. Returns 1 when the entry is busy and 0 when the client answers. Returns -1 when
        /// it does not answer, when the entry is null, or when the lookup before the thread throws.
        /// ret is written by the thread and read after Join, which orders the two.
        /// </summary>
        public int ManagerScanThinClient(ThinClient tc)
        {
            int ret = -1;
            try
            {
                string ip = tc.IP;
                // This lookup runs on the caller's thread, so an unknown IP throws here and is
                // caught, giving -1.
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return 1;
                }

                Thread userThread = new Thread(delegate ()
                {
                    if (tcMgr[ip] != null)
                    {
                        if (tcMgr[ip].IsAvailable(5000))
                        {
                            ret = 0;
                        }
                    }
                }
                );
                userThread.Start();
                userThread.Join();
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// The one wrapper that checks ContainsKey first, so an unknown IP gives false instead of
        /// an exception. It reports Operating() of the stored entry, not of tc itself.
        /// </summary>
        public bool ManagerIsBusy(ThinClient tc)
        {
            string ip = tc.IP;
            if (tcMgr.ContainsKey(ip) && tcMgr[ip] != null)
            {
                if (tcMgr[ip].Operating())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the entry is busy or on any error; otherwise returns whatever
        /// getConnections(true) returns.
        /// </summary>
        public JArray ManagerGetConnections(ThinClient tc)
        {
            JArray jarr = null;
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return jarr;
                }

                if (tcMgr[ip] != null)
                {
                    jarr = tcMgr[ip].getConnections(true);
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return jarr;
        }

        public bool ManagerAddConnection(ThinClient tc)
        {

            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Chains the two update steps: a failed unpack gives an empty path, which StartNFSServer
        /// rejects with false, so true means both steps succeeded.
        /// </summary>
        public bool ManagerPrepareUpdate(string package)
        {
            return StartNFSServer(UnpackUpdatePackage(package));

        }

        /// <summary>
        /// Shows the shape most wrappers below follow. tc.IP must be a key of tcMgr, or the indexer
        /// throws and the catch returns false, as it does for a null tc. A busy entry returns false
        /// at once, and a null entry skips the call. The result is true only when the ThinClient
        /// call succeeds, and that success is logged with the IP.
        /// </summary>
        public bool ManagerSystemUpdate(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SystemUpdate())
                    {
                        Logger("Update " + ip + " done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Passes the JArray through as given; the result of setConnections alone decides the
        /// return value.
        /// </summary>
        public bool ManagerSetConnections(ThinClient tc, JArray jObj)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].setConnections(jObj))
                    {
                        Logger("Set " + ip + " connections done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// enable goes straight to SetAP6335Enable; success logs a line naming the IP.
        /// </summary>
        public bool ManagerSetAP6335Enable(ThinClient tc, bool enable)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetAP6335Enable(enable))
                    {
                        Logger("Set " + ip + " ap6335 done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// 强制重启TC
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        public bool ManagerSetReActive(ThinClient tc)
        {
            try
            {
                // The result of SetReActive decides the return value, and the log line is written
                // only on success.
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetReActive())
                    {
                        Logger("Active " + ip + " done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// 强制重启TCX86
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        public bool ManagerSetReActive_X86(ThinClient tc)
        {
            try
            {
                // Differs from ManagerSetReActive only in calling SetReActive_X86. Both write the
                // same Active log text, so the log does not tell them apart.
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetReActive_X86())
                    {
                        Logger("Active " + ip + " done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// 设置终端进入休眠
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        public bool ManagerSetIntosleep(ThinClient tc)
        {
            try
            {
                // Success of SetTCSleep logs a line for the IP; ManagerSetWakeup follows the same
                // steps with SetTCWake.
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetTCSleep())
                    {
                        Logger("Set " + ip + " into sleep done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// 设置终端唤醒
        /// </summary>
        /// <param name="tc"></param>
        /// <returns></returns>
        public bool ManagerSetWakeup(ThinClient tc)
        {
            try
            {
                // A busy entry makes the wake request return false without calling SetTCWake.
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetTCWake())
                    {
                        Logger("Set " + ip + " wakeup done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// The toggles from here through ManagerUpdateConnections test for a null entry first and
        /// return false, then refuse a busy entry. Unlike most other wrappers, they write no log
        /// line on success.
        /// </summary>
        public bool ManagerAutomatically(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].autoMatically(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// onOff is passed through to SpiceToolbar. A false result covers busy, null, a failed call
        /// and exceptions alike.
        /// </summary>
        public bool ManagerSpiceToolbar(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].SpiceToolbar(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// onOff goes through to VmwareToolbar unchanged, with the same null-then-busy order as the
        /// other toggles.
        /// </summary>
        public bool ManagerVmwareToolbar(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].VmwareToolbar(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// onOff is forwarded to CitrixHDXCamera; the method itself keeps no record of the setting.
        /// </summary>
        public bool ManagerCitrixHDXCamera(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].CitrixHDXCamera(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// onOff is forwarded to CitrixToolbar; an unknown IP throws at the first lookup and ends
        /// as false.
        /// </summary>
        public bool ManagerCitrixToolbar(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].CitrixToolbar(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// onOff is forwarded to CitrixPrinter, and its result is the return value.
        /// </summary>
        public bool ManagerCitrixPrinter(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].CitrixPrinter(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// onOff is forwarded to VAudio; ManagerVAudioStatus reads the state back.
        /// </summary>
        public bool ManagerVAudio(ThinClient tc, bool onOff)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].VAudio(onOff))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// refresh defaults to false and is passed through, so callers that omit it get
        /// UpdateConnections(false).
        /// </summary>
        public bool ManagerUpdateConnections(ThinClient tc, bool refresh = false)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] == null)
                {
                    return false;
                }

                if (tcMgr[ip].Operating())
                    return false;

                if (tcMgr[ip].UpdateConnections(refresh))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// id goes to DelectConnection as given. Unlike the other wrappers, the success log line
        /// names no client.
        /// </summary>
        public bool ManagerDelectConnection(ThinClient tc, string id)
        {

            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].DelectConnection(id))
                    {
                        Logger("DelectConnection connections done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Sends the given time through SyncTime(time). The overload without a time calls the
        /// parameterless SyncTime instead.
        /// </summary>
        public bool ManagerTime(ThinClient tc, DateTime time)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SyncTime(time))
                    {
                        Logger("Adjust " + ip + " time done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Same steps as the overload above, with SyncTime called without arguments.
        /// </summary>
        public bool ManagerTime(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SyncTime())
                    {
                        Logger("Adjust " + ip + " time done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// SetZone is called without arguments; its result decides the return value.
        /// </summary>
        public bool ManagerSetZone(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetZone())
                    {
                        Logger("Adjust " + ip + " time done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// res is passed unchanged to setResolution; its format is not checked here.
        /// </summary>
        public bool ManagerDisplay(ThinClient tc, string res)
        {
            try
            {

                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].setResolution(res))
                    {
                        Logger("Setup " + ip + " display parameter done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// lang is passed unchanged to SetLanguage and is not checked here.
        /// </summary>
        public bool ManagerLanguage(ThinClient tc, string lang)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetLanguage(lang))
                    {
                        Logger("Setup " + ip + " language parameter done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// 设置双显信息
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool ManagerSetDualMonitor(ThinClient tc, String mode)
        {
            // mode is forwarded to SetDualMonitor without any check.
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetDualMonitor(mode))
                    {
                        Logger("Setup " + ip + " dual monitor parameter done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// on and minutes are forwarded together. minutes is not range-checked here, so any int, 0
        /// or a negative value included, reaches SetMonitorPowerSave.
        /// </summary>
        public bool ManagerSetMonitorPowerSave(ThinClient tc, bool on, int minutes)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetMonitorPowerSave(on, minutes))
                    {
                        Logger("Setup " + ip + " dual monitor parameter done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// on is forwarded to SetUserConnectionWindow; ManagerGetUserConnectionsWindow reads the
        /// state back.
        /// </summary>
        public bool ManagerSetUserConnectionWindow(ThinClient tc, bool on)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetUserConnectionWindow(on))
                    {
                        Logger("Setup " + ip + " user connection window parameter done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// on is forwarded to ZX296716HDMIAudio; ManagerHDMIAudioStatus reads the state back.
        /// </summary>
        public bool ManagerSetZX296716HDMIAudio(ThinClient tc, bool on)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ZX296716HDMIAudio(on))
                    {
                        Logger("Setup " + ip + " 6716 hdmi audio done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// on is forwarded to ZX296716WOL; ManagerWOLStatus reads the state back.
        /// </summary>
        public bool ManagerSetZX296716WOL(ThinClient tc, bool on)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ZX296716WOL(on))
                    {
                        Logger("Setup " + ip + " 6716 wol done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// on is forwarded to ZX296716AutoPWROn; ManagerAutoPowerStatus reads the state back.
        /// </summary>
        public bool ManagerSetZX296716AutoPWROn(ThinClient tc, bool on)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ZX296716AutoPWROn(on))
                    {
                        Logger("Setup " + ip + " 6716 auto power done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// The password string is forwarded as given, and the log line carries only the IP, not the
        /// password.
        /// </summary>
        public bool ManagerPassword(ThinClient tc, string password)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Password(password))
                    {
                        Logger("Setup " + ip + " password done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// A busy entry is refused before Reboot is called, so a running operation is not
        /// interrupted through this wrapper.
        /// </summary>
        public bool ManagerReboot(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Reboot())
                    {
                        Logger("reboot " + ip + " done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Halt is called only for an idle entry; its result is the return value.
        /// </summary>
        public bool ManagerHalt(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Halt())
                    {
                        Logger("shutdown " + ip + " done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Factory is called only for an idle entry; success logs a line for the IP.
        /// </summary>
        public bool ManagerFactory(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Factory())
                    {
                        Logger("restore " + ip + " to factory setting done.");
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// EncryptKey takes no argument here; success logs a line naming the IP.
        /// </summary>
        public bool ManagerEncryptKey(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].EncryptKey())
                    {
                        Logger("upload encrypt key to " + ip + " done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns only the bool from GetNetBandwidth; this class passes no other data back.
        /// </summary>
        public bool ManagerGetNetBandwidth(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetNetBandwidth())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// The one wrapper here that writes a file: the text is appended to tcapiUSBinfo.txt in the
        /// application's base directory. Output accumulates across calls and clients with no
        /// separator added.
        /// </summary>
        public bool ManagerGetUSBInfo(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    string usbInfo = tcMgr[ip].GetUsbInfo();
                    // A null result writes nothing and gives false; an empty string is still
                    // appended and gives true.
                    if (usbInfo != null)
                    {
                        File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"\" + "tcapiUSBinfo.txt", usbInfo);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls GetNetworkInfo, as ManagerGetNetworkConfig does, so the two have the same effect.
        /// </summary>
        public bool ManagerGetWarelessMac(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetNetworkInfo())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Same call as ManagerGetWarelessMac: GetNetworkInfo without arguments.
        /// </summary>
        public bool ManagerGetNetworkConfig(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetNetworkInfo())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// NetworkSetting takes no arguments here, so the caller supplies no values through this
        /// wrapper.
        /// </summary>
        public bool ManagerNetworkSetting(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].NetworkSetting())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// IEEE8021xSetting is called without arguments; ManagerGet8021xStatus reads the state
        /// back.
        /// </summary>
        public bool Manager8021xSetting(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IEEE8021xSetting())
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// WiFiSetting is called without arguments; ManagerGetWiFiStatus reads the state back.
        /// </summary>
        public bool ManagerWiFiSetting(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].WiFiSetting())
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Unlike the other wrappers, this one tolerates a brief busy state.
        /// </summary>
        public bool ManagerGetResolution(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                    {
                        // Checks again after 100 ms and refuses only if the entry is still busy.
                        // An operation that ends 50 ms into the wait lets the call through.
                        System.Threading.Thread.Sleep(100);
                        if (tcMgr[ip].Operating())
                            return false;
                    }
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetResolution())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetLanguage; a busy entry is refused without retrying.
        /// </summary>
        public bool ManagerGetLanguage(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetLanguage())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetMonitorPowerSave, the read side of ManagerSetMonitorPowerSave.
        /// </summary>
        public bool ManagerGetMonitorPowerSave(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetMonitorPowerSave())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetUserConnectionWindow, the read side of
        /// ManagerSetUserConnectionWindow.
        /// </summary>
        public bool ManagerGetUserConnectionsWindow(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetUserConnectionWindow())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetDualMonitor, the read side of ManagerSetDualMonitor.
        /// </summary>
        public bool ManagerGetDualMonitor(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetDualMonitor())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// info is forwarded to SetUsbInfo; success logs a line for the IP.
        /// </summary>
        public bool ManagerSetUsbDevice(ThinClient tc, string info)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetUsbInfo(info))
                    {
                        Logger(ip + " Set  Usb info done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// usbOperate is forwarded to USBRedirect.
        /// </summary>
        public bool ManagerUSBOperate(ThinClient tc, bool usbOperate)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].USBRedirect(usbOperate))
                    {
                        // The log joins the IP and True or False with no space between them, for
                        // example the IP followed directly by True.
                        Logger(ip + usbOperate.ToString() + " Usb done.");
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// false can mean busy, an unknown IP, an error or a result of false from
        /// IsUsbEnableRedirect; the return value alone cannot tell these apart.
        /// </summary>
        public bool ManagerIsEnableUsb(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IsUsbEnableRedirect())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// The overload without a path calls ScreenShotByNFS, which takes no arguments here.
        /// </summary>
        public bool ManagerScreenshot(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ScreenShotByNFS())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// The overload with a path passes filePath to ScreenShotByTCP unchanged.
        /// </summary>
        public bool ManagerScreenshot(ThinClient tc, string filePath)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ScreenShotByTCP(filePath))
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls StarWeatherometerTC for an idle entry; ManagerIsWeatherometerRunning reports its
        /// state.
        /// </summary>
        public bool ManagerWeatherometer(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].StarWeatherometerTC())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// false covers busy and failure as well as the case where IsWeatherometerRunning returns
        /// false.
        /// </summary>
        public bool ManagerIsWeatherometerRunning(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IsWeatherometerRunning())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from TCRunningTime, called without arguments.
        /// </summary>
        public bool ManagerRunningTime(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].TCRunningTime())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from UsbPortStatus, called without arguments.
        /// </summary>
        public bool ManagerUsbCount(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].UsbPortStatus())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from TemperatureStatus; ManagerCurrenCpuTemp calls CurrenCpuTemp
        /// instead.
        /// </summary>
        public bool ManagerTemperature(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].TemperatureStatus())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// Returns the bool from ChipID for an idle entry.
        /// </summary>
        public bool ManagerChipId(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].ChipID())
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls SystemVersion_OEM; ManagerversionQuasavia follows the same steps with
        /// SystemVersion_QuasaVia.
        /// </summary>
        public bool ManagerVersionOEM(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SystemVersion_OEM())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Same steps as ManagerVersionOEM, but calls SystemVersion_QuasaVia.
        /// </summary>
        public bool ManagerversionQuasavia(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SystemVersion_QuasaVia())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// jarray is passed by ref to GetCitrixCertificates, so the caller sees any array it
        /// assigns. When the entry is busy the call is skipped and the caller's array is left as it
        /// was.
        /// </summary>
        public bool ManagerGetCitrixCer(ThinClient tc, ref JArray jarray)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetCitrixCertificates(ref jarray))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// filePath is passed unchanged to IssuedCitrixCertificate.
        /// </summary>
        public bool ManagerIssuedCitrixCer(ThinClient tc, string filePath)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IssuedCitrixCertificate(filePath))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// CerFileName is passed unchanged to DeleteCitrixCer; ManagerGetCitrixCer lists what is
        /// present.
        /// </summary>
        public bool ManagerDeleteCitrixCer(ThinClient tc, string CerFileName)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].DeleteCitrixCer(CerFileName))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// fileName is passed unchanged to IsuuediTALCCertificate.
        /// </summary>
        public bool ManagerIssuediTALCCertificate(ThinClient tc, string fileName)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IsuuediTALCCertificate(fileName))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls DeleteiTALCCertificate without arguments; ManagerIsExitiTALCCertificate reports
        /// whether one is present.
        /// </summary>
        public bool ManagerDeleteTeachingSoftwareCer(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].DeleteiTALCCertificate())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// enable is forwarded to iTALCSwitch; ManagerIsiTALCOpen reads the state back.
        /// </summary>
        public bool ManagerTeachingSoftwareSwitch(ThinClient tc, bool enable)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].iTALCSwitch(enable))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls DeleteTCMCertificate without arguments and returns its result.
        /// </summary>
        public bool ManagerDelTCMCertificate(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].DeleteTCMCertificate())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetConnectionType for an idle entry.
        /// </summary>
        public bool ManagerGetConnectType(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetConnectionType())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from IsEncrypted; ManagerCertificateIsMatching makes the related
        /// CertificateIsMatching call.
        /// </summary>
        public bool ManagerIsHadCertificate(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].IsEncrypted())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from CertificateIsMatching; false also covers busy and error cases.
        /// </summary>
        public bool ManagerCertificateIsMatching(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].CertificateIsMatching())
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// From here most wrappers return false for a null entry in an else branch, then call the
        /// ThinClient method without a second null test.
        /// </summary>
        public bool ManagerIsExitiTALCCertificate(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }

                if (tcMgr[ip].IsExitiTALCCertificate())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from IsiTALCOpen for an idle, non-null entry.
        /// </summary>
        public bool ManagerIsiTALCOpen(ThinClient tc) {
            try {
                String ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }
                if (tcMgr[ip].IsiTALCOpen()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetAgentVersion; a null entry returns false before the call.
        /// </summary>
        public bool ManagerGetAgentVersion(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetAgentVersion())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from IEEE8021xStatus, the read side of Manager8021xSetting.
        /// </summary>
        public bool ManagerGet8021xStatus(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }

                if (tcMgr[ip].IEEE8021xStatus())
                    return true;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetFeatures for an idle, non-null entry.
        /// </summary>
        public bool ManagerGetTCFeatures(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetFeatures())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }
        /// <summary>
        /// Returns the bool from GetWiFiStatus, the read side of ManagerWiFiSetting.
        /// </summary>
        public bool ManagerGetWiFiStatus(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }

                if (tcMgr[ip].GetWiFiStatus())
                    return true;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// server and sound are forwarded together to SetKYDServer, and this wrapper still uses the
        /// two separate null checks.
        /// </summary>
        public bool ManagerSetKYDServer(ThinClient tc, String server, String sound)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetKYDServer(server, sound))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetKYDServer, the read side of ManagerSetKYDServer.
        /// </summary>
        public bool ManagerGetKYDServer(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }
                if (tcMgr[ip].GetKYDServer())
                    return true;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
            return false;
        }
        /// <summary>
        /// on and password are forwarded together to SetVNCServer; nothing is logged, so the
        /// password does not reach the log.
        /// </summary>
        public bool ManagerSetVNCServer(ThinClient tc, bool on, String password)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].SetVNCServer(on, password))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }


        /// <summary>
        /// hostname is forwarded unchanged to SetHostname; a null entry returns false before the
        /// call.
        /// </summary>
        public bool ManagerSetHostname(ThinClient tc, String hostname)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }

                if (tcMgr[ip].SetHostname(hostname))
                    return true;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Uses a fixed 5000 ms for GetVNCStatus, the same value as the single-client scan,
        /// regardless of CommunicationTimeOut.
        /// </summary>
        public bool ManagerGetVNCStatus(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else
                {
                    return false;
                }

                if (tcMgr[ip].GetVNCStatus(5000))
                    return true;
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// bindingParam is passed unchanged to DeskopBinding.
        /// </summary>
        public bool ManagerDesktopBinding(ThinClient tc, String bindingParam)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].DeskopBinding(bindingParam))
                        return true;
                }

            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetVAudioStatus, the read side of ManagerVAudio.
        /// </summary>
        public bool ManagerVAudioStatus(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetVAudioStatus()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetAutoPowerStatus, the read side of ManagerSetZX296716AutoPWROn.
        /// </summary>
        public bool ManagerAutoPowerStatus(ThinClient tc) {
            try {
                String ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetAutoPowerStatus()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetHDMIAudioStatus, the read side of ManagerSetZX296716HDMIAudio.
        /// </summary>
        public bool ManagerHDMIAudioStatus(ThinClient tc) {
            try {
                String ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetHDMIAudioStatus()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetJYClientStatus, the read side of ManagerJYClient.
        /// </summary>
        public bool ManagerJYClientStatus(ThinClient tc) {
            try {
                String ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetJYClientStatus()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from GetWOLStatus, the read side of ManagerSetZX296716WOL.
        /// </summary>
        public bool ManagerWOLStatus(ThinClient tc) {
            try {
                String ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating())
                        return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].GetWOLStatus()) {
                    return true;
                }
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from IsUsbFlashReadonly; ManagerSetUsbFlashRW sets it.
        /// </summary>
        public bool ManagerIsUsbFlashReadonly(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].IsUsbFlashReadonly())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// isReadonly is forwarded unchanged to SetUsbFlash.
        /// </summary>
        public bool ManagerSetUsbFlashRW(ThinClient tc, Boolean isReadonly) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].SetUsbFlash(isReadonly))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// on is forwarded to SetJYClient; ManagerJYClientStatus reads the state back.
        /// </summary>
        public bool ManagerJYClient(ThinClient tc, bool on) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].SetJYClient(on))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// read and value are both forwarded to FrequencyTemp. ManagerCloseKernelTemp and
        /// ManagerPoweroffTemp pass the same pair of arguments.
        /// </summary>
        public bool ManagerFrequencyTemp(ThinClient tc, bool read, string value) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].FrequencyTemp(read, value))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// read and value are forwarded unchanged to ClosekernelTemp.
        /// </summary>
        public bool ManagerCloseKernelTemp(ThinClient tc, bool read, string value) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].ClosekernelTemp(read, value))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// read and value are forwarded unchanged to PoweroffTemp.
        /// </summary>
        public bool ManagerPoweroffTemp(ThinClient tc, bool read, string value) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].PoweroffTemp(read, value))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Calls reconnect only for an idle, non-null entry and returns its result.
        /// </summary>
        public bool ManagerReConnect(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].reconnect())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from CurrenCpuTemp for an idle entry.
        /// </summary>
        public bool ManagerCurrenCpuTemp(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].CurrenCpuTemp())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns the bool from CurrenCpuFrequcy for an idle entry.
        /// </summary>
        public bool ManagerCurrenCpuFrequcy(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].CurrenCpuFrequcy())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }
       /// <summary>
       /// Returns the bool from CurrenGovernor; ManagerSetCurrentGovernor sets it.
       /// </summary>
       public bool ManagerCurrentGovernory(ThinClient tc) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].CurrenGovernor())
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;
        }
        /// <summary>
        /// governor is forwarded unchanged to SetCurrentGovernor.
        /// </summary>
        public bool ManagerSetCurrentGovernor(ThinClient tc,string governor) {
            try {
                string ip = tc.IP;
                if (tcMgr[ip] != null) {
                    if (tcMgr[ip].Operating()) return false;
                }
                else {
                    return false;
                }

                if (tcMgr[ip].SetCurrentGovernor(governor))
                    return true;
            }
            catch (Exception e) {
                Util.log(e.ToString());
            }

            return false;

        }
        /// <summary>
        /// Returns the bool from GetThinclientLog; nothing is logged on success.
        /// </summary>
        public bool ManagerExportLog(ThinClient tc)
        {
            try
            {
                string ip = tc.IP;
                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].Operating())
                        return false;
                }

                if (tcMgr[ip] != null)
                {
                    if (tcMgr[ip].GetThinclientLog())
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Prefixes the local time in the form yyyy-MM-dd HH:mm:ss plus a space, then raises
        /// OnUserLogger with this as sender.
        /// </summary>
        public void Logger(string msg)
        {
            try
            {
                // Catches any exception here, including the one thrown when no handler is attached
                // or one thrown by a handler, and passes it to Util.log instead of the caller.
                OnUserLogger(this, new EventArgs<object>(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg));
            }
            catch (Exception e)
            {
                Util.log(e.ToString());
            }
        }

    }
}
