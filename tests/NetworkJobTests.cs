/*
 * Runs the window's network jobs against stub terminals and checks both what the window shows and
 * what the stubs report: power and wake-on-LAN, remote view over VNC, the speed test and the
 * firmware update. Row-menu offers are checked by right-clicking a row and reading which RowMenu
 * items are enabled. WakeUntilOnline retries the magic packet, and WaitForResult polls a task
 * row's result while keeping a history for the failure message. ServesRfb probes the VNC port from
 * outside the window, and UpdatePackage builds the file that the firmware job unpacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using TerminalStub;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// The network jobs of the main window (power and wake on LAN, remote view, speed test,
    /// firmware update) worked as a user does, against terminals on 127.0.0.80-89.
    /// </summary>
    public class NetworkJobTests
    {
        /// <summary>
        /// Every item the row menu can offer; OpenRowMenu reports the enabled ones in this order,
        /// so the assertions compare ordered sequences.
        /// </summary>
        private static readonly string[] RowMenu = { "tsmWakeOnLan", "tsmPowerOff", "tsmRestart", "tsmRemoteView", "tsmEnableVNC", "tsmDisableVNC",
            "tsmExportConnectTemplate", "tsmDeviceMapping", "tsmDeviceAttribute" };

        [Fact]
        public void PowerOffThenWakeOnLanFromTheRowMenuAndTheBatchTask()
        {
            using (FormDriver ui = new FormDriver("127.0.0.80", "127.0.0.81", "127.0.0.80", "127.0.0.81"))
            {
                ui.Scan(2);
                // an on-line row's menu offers all but wake-on-LAN and the VNC-on items, also after
                // an off-line row's menu
                foreach (Terminal terminal in ui.Terminals)
                {
                    Assert.Equal(RowMenu.Except(new[] { "tsmWakeOnLan", "tsmRemoteView", "tsmDisableVNC" }), OpenRowMenu(ui, terminal.Address));
                    ui.Click("tsmPowerOff");
                    // Going off line is awaited on both sides: the stub must report off line and
                    // the window must clear the row's Tag before the menu is opened again.
                    FormDriver.WaitUntil(() => !terminal.Online && ui.Read(() => MainRow(ui, terminal.Address).Tag == null), 10000, terminal.Address + " off line");
                    Assert.Equal(new[] { "tsmWakeOnLan" }, OpenRowMenu(ui, terminal.Address));
                }
                // Sending from the row menu happens inside the retry, so each attempt opens the
                // menu, clicks and answers the confirmation afresh.
                WakeUntilOnline(ui.Terminals[0], delegate
                {
                    Assert.Equal(new[] { "tsmWakeOnLan" }, OpenRowMenu(ui, "127.0.0.80"));
                    ui.Click("tsmWakeOnLan");
                    Assert.Contains("Wake-on-LAN packet was sent", ui.AnswerMessageBox());
                });
                // Waking .80 must not wake .81.
                Assert.False(ui.Terminals[1].Online);

                ui.Select("127.0.0.81");
                // On the batch path, remote turn-on of the selected .81 reports Finished in column
                // 9, not Success.
                ui.Check("frmMainTaskMgrCbRemoteTurnOn");
                WakeUntilOnline(ui.Terminals[1], delegate
                {
                    ui.RunTask();
                    FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.81", 9) == "Finished", 10000, "Finished");
                });
                // The unselected .80 gets no result.
                Assert.Equal("", ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.80", 9));
            }
        }

        [Fact]
        public void RemoteViewShowsTheScreenWhileVncIsOn()
        {
            const string address = "127.0.0.82";
            using (FormDriver ui = new FormDriver(address, address, address))
            {
                ui.Scan(1);
                // Column 8 of the main grid shows the VNC state.
                Assert.Equal("Disabled", ui.Cell(ui.Form.dgvMainDisplay, address, 8, 3));
                Assert.DoesNotContain("tsmRemoteView", OpenRowMenu(ui, address));
                ui.Click("tsmEnableVNC");
                Assert.Contains("Enable VNC", ui.AnswerMessageBox());
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvMainDisplay, address, 8, 3) == "Enabled", 10000, "VNC enabled");
                // The grid saying Enabled is not enough: an RFB server must also answer on the
                // port.
                Assert.True(ServesRfb(address), "no RFB on " + address + ":5900");

                Assert.Contains("tsmRemoteView", OpenRowMenu(ui, address));
                ui.Click("tsmRemoteView");
                // WaitForForm finds the remote view window, and Get reads its screen and pbScreen
                // members.
                Form view = ui.WaitForForm("frmRemoteView");
                // Polls until a frame has arrived: the screen bitmap exists, is the image on show
                // and carries the desktop colour at (5, 5).
                FormDriver.WaitUntil(() => ui.Read(delegate
                {
                    Bitmap screen = ui.Get<Bitmap>("screen", view);
                    PictureBox box = ui.Get<PictureBox>("pbScreen", view);
                    // a fresh bitmap is black; the terminal's desktop is (0, 64, 128)
                    return screen != null && box.Visible && box.Image == screen && screen.GetPixel(5, 5).ToArgb() == Color.FromArgb(0, 64, 128).ToArgb();
                }), 15000, "the terminal's screen");
                // The image has the terminal's full 1920x1080 size.
                Assert.Equal(new Size(1920, 1080), ui.Read(() => ui.Get<PictureBox>("pbScreen", view).Image.Size));
                // Close runs on the form's own thread through BeginInvoke, and WaitClosed waits
                // for the form to go.
                view.BeginInvoke((Action)view.Close);
                ui.WaitClosed(view);

                // VNC with a password set by a batch task: the remote view asks for it, refuses a
                // wrong one and shows the screen with the right one
                ui.Select(address);
                // The batch VNC option sets the password that the next remote views must ask for.
                ui.Check("cbVNC");
                ui.Do(() => ui.Get<TextBox>("tbVNCPassword").Text = "secret");
                ui.RunTask();
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, address, 9) == "Success", 10000, "the VNC task");
                // Each attempt reopens the row menu first, because a menu item can only be clicked
                // while the menu is open.
                Action<string> viewWithPassword = delegate (string password)
                {
                    OpenRowMenu(ui, address);
                    ui.Click("tsmRemoteView");
                    Form prompt = ui.WaitForForm("frmVncPassword");
                    ui.Do(() => ui.Get<TextBox>("tbPassword", prompt).Text = password);
                    ui.Click("frmVncPasswordBtnOK", prompt);
                };
                viewWithPassword("wrong");
                // A wrong password ends with a message and the remote view closing, with no screen
                // shown.
                Assert.Contains("Wrong password", ui.AnswerMessageBox());
                FormDriver.WaitUntil(() => ui.Read(() => !Application.OpenForms.Cast<Form>().Any(f => f is VNC.frmRemoteView)), 5000, "the remote view to close");
                viewWithPassword("secret");
                view = ui.WaitForForm("frmRemoteView");
                FormDriver.WaitUntil(() => ui.Read(() => ui.Get<PictureBox>("pbScreen", view).Visible), 15000, "the screen after the password");
                view.BeginInvoke((Action)view.Close);
                ui.WaitClosed(view);

                // VNC turned off by a batch task: the grid still offers remote view
                ui.Do(() => ui.Get<ComboBox>("cbVNCOnOff").SelectedItem = "Off");
                // cbVNC is still checked from the password run, so this run sends Off.
                ui.RunTask();
                FormDriver.WaitUntil(() => !ServesRfb(address), 10000, "the VNC server to stop");
                Assert.Contains("tsmRemoteView", OpenRowMenu(ui, address));
                // Times the click, because the not-running message must arrive within 8 seconds of
                // it.
                DateTime start = DateTime.Now;
                ui.Click("tsmRemoteView");
                string message = ui.AnswerMessageBox();
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(8), "the message took " + (DateTime.Now - start));
                Assert.Contains("VNC is not running on " + address, message);
                FormDriver.WaitUntil(() => ui.Read(() => !Application.OpenForms.Cast<Form>().Any(f => f is VNC.frmRemoteView)), 5000, "the remote view to close");

                // Disabling from the row menu marks the grid Disabled and withdraws remote view
                // again.
                ui.Click("tsmDisableVNC");
                Assert.Contains("Disable VNC", ui.AnswerMessageBox());
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvMainDisplay, address, 8, 3) == "Disabled", 10000, "VNC disabled");
                Assert.DoesNotContain("tsmRemoteView", OpenRowMenu(ui, address));
            }
        }

        [Fact]
        public void SpeedTestFillsEverySelectedRow()
        {
            using (FormDriver ui = new FormDriver("127.0.0.83", "127.0.0.84", "127.0.0.83", "127.0.0.84"))
            {
                ui.Scan(2);
                DataGridView grid = ui.Get<DataGridView>("dgvNetTestDisplay");
                ui.Click("btnNetTestSelectall");
                // Select all ticks column 0 of each row; true.Equals compares without a cast, so a
                // null cell reads as unticked.
                FormDriver.WaitUntil(() => ui.Read(() => grid.Rows.Cast<DataGridViewRow>().All(r => true.Equals(r.Cells[0].Value))), 5000, "all rows ticked");
                ui.Do(delegate
                {
                    ui.Get<ComboBox>("cmbNetTestBandwidthList").SelectedItem = "1M";
                    ComboBox duration = ui.Get<ComboBox>("cmbNetTestdurtimeList");
                    // Picks the shortest duration by comparing the item texts as integers, so that
                    // 10 does not sort before 5.
                    duration.SelectedItem = duration.Items.Cast<string>().OrderBy(int.Parse).First();
                });

                ui.Click("frmManBtnStartNetTest");
                // The start button is disabled while the test runs, so waiting for it to go off
                // and then on again marks the start and the end.
                FormDriver.WaitUntil(() => !ui.Read(() => ui.Get<Button>("frmManBtnStartNetTest").Enabled), 5000, "the button disabled");
                FormDriver.WaitUntil(() => ui.Read(() => ui.Get<Button>("frmManBtnStartNetTest").Enabled), 30000, "the test to end");
                foreach (Terminal terminal in ui.Terminals)
                {
                    // Columns 6 to 9 hold: sent, lost, a figure that only has to parse as an
                    // invariant-culture number, and the result, which is Success exactly when
                    // nothing was lost.
                    long sent = long.Parse(ui.Cell(grid, terminal.Address, 6));
                    long lost = long.Parse(ui.Cell(grid, terminal.Address, 7));
                    double.Parse(ui.Cell(grid, terminal.Address, 8), System.Globalization.CultureInfo.InvariantCulture);
                    Assert.True(sent > 0, terminal.Address + " sent " + sent);
                    Assert.Equal(lost == 0 ? "Success" : "Failed", ui.Cell(grid, terminal.Address, 9));
                }
            }
        }

        /// <summary>
        /// Uses %TEMP%/jyupdate, TCP 2049, HKCU\SOFTWARE\FreeNFS and the process name jycommon,
        /// as the program does.
        /// </summary>
        [Fact]
        public void FirmwareUpdateReachesTheTerminalsAndABadPackageIsNotSent()
        {
            string[] addresses = { "127.0.0.85", "127.0.0.86" };
            string folder = Path.Combine(Path.GetTempPath(), "networkjob-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string good = Path.Combine(folder, "good.bin");
            // Each package's script writes a fixed number to ~/lastupdate, and the terminals
            // report that number as their version afterward.
            File.WriteAllBytes(good, UpdatePackage("echo 20270101120000 >~/lastupdate\n", "app/readme.txt", "firmware", false));
            string bad = Path.Combine(folder, "bad.bin");
            // The bad package carries a wrong archive md5 and its own number, so a terminal that
            // took it would show a different version.
            File.WriteAllBytes(bad, UpdatePackage("echo 20270202120000 >~/lastupdate\n", "app/readme.txt", "firmware", true));
            try
            {
                // The two addresses are both the first pair and the terminal list.
                using (FormDriver ui = new FormDriver(addresses[0], addresses[1], addresses))
                {
                    ui.Scan(2);
                    ui.Do(() => ui.Get<TextBox>("tbUpdateFirmware").Text = good);
                    ui.Check("frmMainTaskMgrCbUpdateFirmware");
                    foreach (string address in addresses)
                    {
                        ui.Select(address);
                    }
                    ui.RunTask();
                    foreach (string address in addresses)
                    {
                        // Each terminal gets up to sixty seconds to reach Success.
                        WaitForResult(ui, address, "Success", 60000);
                        // Column 6 of the task row shows the version the terminal reports.
                        Assert.Equal("20270101120000", ui.Cell(ui.Form.dgvTaskDisplay, address, 6));
                    }
                    Assert.All(ui.Terminals, terminal => Assert.Equal("20270101120000", terminal.Version));

                    // The refused package is logged (with the NFS notice) and, although jycommon
                    // still serves the folder it was unpacked into, no terminal is told to update.
                    Assert.True(TCApi.GlobalUtils.ValidProcess("jycommon"), "jycommon no longer serves");
                    ui.Do(() => ui.Get<TextBox>("tbUpdateFirmware").Text = bad);
                    ui.RunTask();
                    // The refusal appears in tbOutput, and its text names the NFS server.
                    FormDriver.WaitUntil(() => ui.Read(() => ui.Get<TextBox>("tbOutput").Text).Contains("NFS server (jycommon.exe)"), 20000, "the refusal logged");
                    // Gives any update command that might still be sent time to reach the
                    // terminals before they are checked.
                    Thread.Sleep(5000);
                    foreach (Terminal terminal in ui.Terminals)
                    {
                        Assert.Equal("20270101120000", terminal.Version);
                        // Each terminal has exactly one update command, the one from the good run.
                        Assert.Single(terminal.Log, line => line.EndsWith(" update"));
                    }
                }
            }
            finally
            {
                // Stops the NFS server process and removes the packages whether or not the
                // assertions passed.
                TCApi.GlobalUtils.KillProcess("jycommon");
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Opens the terminal's row menu and gives the names of its enabled items.
        /// </summary>
        private static string[] OpenRowMenu(FormDriver ui, string address)
        {
            // Right-clicking the row opens its menu, and the enabled state of each item is then
            // read on the UI thread.
            ui.RightClickRow(address);
            return ui.Read(() => RowMenu.Where(name => ui.Get<ToolStripItem>(name).Enabled).ToArray());
        }

        /// <summary>
        /// Sends the magic packet until the terminal is on line. Every test process with
        /// terminals listens on UDP port 9 (address reused), and the system hands each packet to
        /// one of them only, so a packet may go to another test run: a user would send again.
        /// </summary>
        private static void WakeUntilOnline(Terminal terminal, Action send)
        {
            // Up to 12 attempts; the exception filter lets the twelfth failure escape as the
            // test's failure, after about 24 seconds of waiting at 2 seconds per attempt.
            for (int attempt = 1; ; attempt++)
            {
                send();
                try
                {
                    FormDriver.WaitUntil(() => terminal.Online, 2000, terminal.Address + " on line");
                    return;
                }
                catch (Xunit.Sdk.XunitException) when (attempt < 12)
                {
                }
            }
        }

        /// <summary>
        /// Waits for the result column of the terminal's task row to read result; on time out
        /// tells what it read meanwhile.
        /// </summary>
        private static void WaitForResult(FormDriver ui, string address, string result, int milliseconds)
        {
            // A reading is recorded only when it differs from the last one, so readings A, A, B, A
            // list as A, B, A.
            List<string> seen = new List<string>();
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                string now = ui.Cell(ui.Form.dgvTaskDisplay, address, 9);
                if (now == result)
                {
                    return;
                }
                // Each reading also carries the version column, so a time-out shows what the
                // terminal reported along the way.
                now = "\"" + now + "\" (version " + ui.Cell(ui.Form.dgvTaskDisplay, address, 6) + ")";
                if (seen.LastOrDefault() != now)
                {
                    seen.Add(now);
                }
                // The time limit is checked only after a miss, so a result that arrives on the
                // last reading still passes; on time-out Assert.True throws with the readings.
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting for \"" + result + "\"; read " + string.Join(", ", seen));
                Thread.Sleep(100);
            }
        }

        private static DataGridViewRow MainRow(FormDriver ui, string address)
        {
            // Single throws unless exactly one row has the address in column 3; address.Equals
            // takes the cell value as an object, so an empty cell compares false instead of
            // failing a cast.
            return ui.Form.dgvMainDisplay.Rows.Cast<DataGridViewRow>().Single(r => address.Equals(r.Cells[3].Value));
        }

        /// <summary>
        /// True when an RFB server greets on address:5900.
        /// </summary>
        private static bool ServesRfb(string address)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(address, Terminal.VncPort);
                    client.ReceiveTimeout = 5000;
                    // An RFB server opens with a 12-byte protocol version such as "RFB 003.008\n",
                    // so 12 bytes are gathered, however many reads that takes.
                    byte[] greeting = new byte[12];
                    int read = 0;
                    while (read < greeting.Length)
                    {
                        int n = client.GetStream().Read(greeting, read, greeting.Length - read);
                        if (n <= 0)
                        {
                            // The server closed the connection before sending a full greeting.
                            return false;
                        }
                        read += n;
                    }
                    return Encoding.ASCII.GetString(greeting).StartsWith("RFB ");
                }
            }
            catch (SocketException)
            {
                // A refused or reset connection means nothing serves on the port.
                return false;
            }
        }

        /// <summary>
        /// An update package as UnpackUpdatePackage reads it: 1024 characters of base64 md5 text,
        /// 204800 of base64 script (both NUL-padded), then the tar.gz holding one file.
        /// </summary>
        private static byte[] UpdatePackage(string script, string name, string content, bool wrongMd5)
        {
            byte[] scriptBytes = Encoding.ASCII.GetBytes(script);
            byte[] archive;
            using (MemoryStream buffer = new MemoryStream())
            {
                // The archive is complete only once the tar writer is disposed, which is why the
                // buffer is copied after the inner using; MemoryStream.ToArray also works on a
                // closed stream.
                using (TarOutputStream tar = new TarOutputStream(new GZipOutputStream(buffer), Encoding.ASCII))
                {
                    byte[] data = Encoding.ASCII.GetBytes(content);
                    TarEntry entry = TarEntry.CreateTarEntry(name);
                    // The tar header carries the size, so it must be set before PutNextEntry.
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
                // Rotates the hex left by one place and appends a digit, keeping 32 characters;
                // for example, "a1…" becomes "1…0".
                archiveMd5 = archiveMd5.Substring(1) + (archiveMd5[0] == '0' ? "1" : "0");
            }
            // These are md5sum-style lines of hash, two spaces and name: 32 + 2 + 11 + 1 plus 32 +
            // 2 + 15 + 1 makes 96 characters, which is 128 in base64, well inside the 1024.
            string md5 = Md5(scriptBytes) + "  jyupdate.sh\n" + archiveMd5 + "  jyupdate.tar.gz\n";

            using (MemoryStream package = new MemoryStream())
            {
                // PadRight only pads, so a base64 text longer than its width would move the
                // archive; the 33-character script here gives 44 of the 204800, and the ASCII
                // header is 205824 bytes.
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
                // Gives 32 lower-case hex digits, as md5sum prints them.
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
            }
        }
    }
}
