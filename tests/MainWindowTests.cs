/*
 * Drives the main window through FormDriver against stub terminals, then checks what its grids,
 * labels and combo boxes show and, where a task ran, the settings the terminals ended up with.
 * Each test builds its own driver inside a using block, so the window and the terminals are
 * disposed even when an assertion throws. The addresses after the first two are the terminals, and
 * ui.Terminals indexes them in that order. Most tests scan first, and every later change is
 * awaited with FormDriver.WaitUntil, because the window applies it in its own time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// The main window worked as a user does, against terminals on 127.0.0.60-62.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void StartOpensEveryTabAndTheTimeZones()
        {
            // No terminal addresses follow the first pair, so only the window's fixed contents are
            // checked: four tabs and a city list that is filled by choosing a zone.
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.60"))
            {
                Assert.Equal(4, ui.Read(() => ui.Get<TabControl>("tabCtrlTcMgr").TabPages.Count));
                // Setting SelectedItem inside Do runs the zone combo's change handling on the UI
                // thread, and that handling refills the city combo that is read next.
                ui.Do(() => ui.Get<ComboBox>("cbZoneSelect").SelectedItem = "Asia");
                Assert.Contains("Shanghai", ui.Read(() => ui.Get<ComboBox>("cbCitySelect2").Items.Cast<string>().ToList()));
            }
        }

        [Fact]
        public void ScanListsTheLiveTerminalsAndStops()
        {
            // Terminals answer on .60 and .62 only, so .61 stays silent, and the sorted address
            // column must hold exactly the two live ones.
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.62"))
            {
                // Scan returns while scanning still goes on, which is why the scan button asserted
                // below is expected to be disabled.
                ui.Scan(2);
                Assert.Equal(new[] { "127.0.0.60", "127.0.0.62" }, ui.Read(() => ui.Form.dgvMainDisplay.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).OrderBy(ip => ip).ToArray()));
                // Cell finds the row whose column 3 holds the address and reads its column 2, the
                // name.
                Assert.Equal("TC-62", ui.Cell(ui.Form.dgvMainDisplay, "127.0.0.62", 2, 3));
                Assert.Equal("2", ui.Read(() => ui.Form.frmMainTcMgrLbTCCount.Text));
                Assert.False(ui.Read(() => ui.Get<ToolStripItem>("frmMainTcMgrTSBtnScanThinclient").Enabled));
                // Stopping is not immediate: the scan button is enabled again only once the scan
                // winds down, so it is polled for up to five seconds instead of being read once.
                ui.Click("frmMainTcMgrTcTSBtnStopScanTc");
                FormDriver.WaitUntil(() => ui.Read(() => ui.Get<ToolStripItem>("frmMainTcMgrTSBtnScanThinclient").Enabled), 5000, "scan enabled");
            }
        }

        /// <summary>
        /// Two terminals under one name share the main list's row, which shows the one that
        /// answered last (127.0.0.62, slowed); the task and net-test lists follow that row.
        /// </summary>
        [Fact]
        public void TerminalsUnderOneNameShareARowInEveryList()
        {
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.61", "127.0.0.62"))
            {
                // Renames the .62 terminal through its API on port 5680 before the scan, so two
                // terminals answer as TC-60.
                Assert.True(new TCApi.ThinClient("127.0.0.62", 5680).SetHostname("TC-60"));
                // With Delay 500 on .62, it answers after .60, so .62 is the address that the
                // shared row ends up showing.
                ui.Terminals[2].Delay = 500;
                ui.Click("frmMainTcMgrTSBtnScanThinclient");
                // Waits up to 20 seconds because the slowed answer must arrive and overwrite the
                // row that .60 filled first.
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvMainDisplay, "127.0.0.62", 2, 3) == "TC-60", 20000, "the later TC-60");
                // rows gives each row as name/address, taking the name from the given column and
                // the address from the next one, and sorts them so that row order does not matter;
                // for example, the main grid's columns 2 and 3 give TC-61/127.0.0.61.
                Func<DataGridView, int, string[]> rows = (grid, name) => ui.Read(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value + "/" + r.Cells[name + 1].Value).OrderBy(r => r).ToArray());
                Assert.Equal(new[] { "TC-60/127.0.0.62", "TC-61/127.0.0.61" }, rows(ui.Form.dgvMainDisplay, 2));
                // The task and net-test grids keep name and address one column later, in 3 and 4,
                // and must hold the same pairs as the main grid.
                Assert.Equal(rows(ui.Form.dgvMainDisplay, 2), rows(ui.Form.dgvTaskDisplay, 3));
                Assert.Equal(rows(ui.Form.dgvMainDisplay, 2), rows(ui.Get<DataGridView>("dgvNetTestDisplay"), 3));
            }
        }

        [Fact]
        public void FindNarrowsTheTaskListByIp()
        {
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.62"))
            {
                ui.Scan(2);
                ui.Do(delegate
                {
                    // Index 3 is the search criterion that these tests pair with an address text.
                    ui.Get<ComboBox>("frmMainTaskMgrCbFineTc").SelectedIndex = 3;
                    ui.Get<TextBox>("frmMainTaskMgrTbFindTc").Text = "127.0.0.62";
                });
                ui.Click("frmMainTaskMgrBtnFindTc");
                // Find hides the rows that do not match rather than removing them, so only visible
                // rows are counted, and the wait gives the filter time to apply.
                FormDriver.WaitUntil(() => ui.Read(() => ui.Form.dgvTaskDisplay.Rows.Cast<DataGridViewRow>().Count(r => r.Visible)) == 1, 10000, "one row");
                // Column 4 is the task grid's address column.
                Assert.Equal("127.0.0.62", ui.Read(() => ui.Form.dgvTaskDisplay.Rows.Cast<DataGridViewRow>().Single(r => r.Visible).Cells[4].Value));
            }
        }

        [Fact]
        public void FindOnTheTerminalsTabShowsTheMatchesAndCountsThem()
        {
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.62"))
            {
                ui.Scan(2);
                // The private KeyUp handler is looked up because setting Text does not raise
                // KeyUp; invoking it with Enter runs the search as the key press would.
                MethodInfo keyUp = typeof(JYfrmMain).GetMethod("tbFindThinClient_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
                // find types a text, fires the handler on the UI thread and returns the addresses
                // of the rows left visible.
                Func<string, string[]> find = delegate (string text)
                {
                    ui.Do(delegate
                    {
                        ui.Get<TextBox>("tbFindThinClient").Text = text;
                        keyUp.Invoke(ui.Form, new object[] { ui.Get<TextBox>("tbFindThinClient"), new KeyEventArgs(Keys.Enter) });
                    });
                    return ui.Read(() => ui.Form.dgvMainDisplay.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[3].Value).ToArray());
                };
                // Index 2 is the criterion used here with terminal names.
                ui.Do(() => ui.Get<ComboBox>("cbFindThinClient").SelectedIndex = 2);
                Assert.Equal(new[] { "127.0.0.62" }, find("TC-62"));
                // The count label follows the visible rows: one match gives 1, and no match gives
                // 0.
                Assert.Equal("1", ui.Read(() => ui.Form.frmMainTcMgrLbTCCount.Text));
                Assert.Empty(find("TC-99"));
                Assert.Equal("0", ui.Read(() => ui.Form.frmMainTcMgrLbTCCount.Text));
            }
        }

        [Fact]
        public void BatchTaskOfEachOptionGroupReachesTheSelectedTerminals()
        {
            // A new folder name for each run keeps repeated or parallel runs from sharing the
            // template and certificate files.
            string folder = Path.Combine(Path.GetTempPath(), "batchtask-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string template = Path.Combine(folder, "template.data");
            // The connection template is a JSON array holding one RDP entry, whose ServerAddress
            // is checked on the terminals below.
            File.WriteAllText(template, "[{\"ID\":\"7\",\"Type\":\"RDP\",\"Name\":\"Lab\",\"ServerAddress\":\"rdp.school.local\"}]");
            string citrix = Path.Combine(folder, "citrix.cer");
            // Any text serves as the certificate content, since only the citrixCertificateAdd line
            // in the terminals' logs is checked.
            File.WriteAllText(citrix, "certificate");
            try
            {
                using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.61", "127.0.0.62"))
                {
                    // Three terminals are scanned but only .60 and .62 are selected, so .61 must
                    // come through untouched.
                    ui.Scan(3);
                    ui.Select("127.0.0.60");
                    ui.Select("127.0.0.62");
                    ui.Do(delegate
                    {
                        ui.Get<ComboBox>("cbResolutionList").SelectedItem = "1024x768";
                        ui.Get<ComboBox>("cbLanguageList").SelectedIndex = 2;
                        ui.Get<ComboBox>("cbUsbOperaterList").SelectedIndex = 1;
                        ui.Get<TextBox>("tbWifiSSID").Text = "classroom";
                        ui.Get<TextBox>("tbLoadConnectTemplate").Text = template;
                        ui.Get<TextBox>("tbCitrixKey").Text = citrix;
                        ui.Get<ComboBox>("cbZoneSelect").SelectedItem = "Europe";
                        ui.Get<ComboBox>("cbCitySelect2").SelectedItem = "Warsaw";
                    });
                    // One checkbox for each option group; with all twelve checked, a single
                    // RunTask sends every group at once.
                    string[] options = { "frmMainTaskMgrCbResolution", "frmMainTaskMgrCbLanguage", "cbSettingZone", "frmMainTaskMgrCbUsbOperater", "cbWifi", "cbVAudio",
                        "frmMainTaskMgrCbConnectTemplate", "frmMainTaskMgrCbCitrixKey", "cbUsbReadonly", "cbJYClient", "frmMainTaskMgrCbReboot", "frmMainTaskMgrCbAdjustTime" };
                    ui.Check(options);
                    // The sorted checkbox captions are what RunTask must report, so each checked
                    // option has to run exactly once.
                    string[] texts = ui.Read(() => options.Select(name => ui.Get<CheckBox>(name).Text).OrderBy(text => text).ToArray());
                    Assert.Equal(texts, ui.RunTask().OrderBy(text => text));
                    // Column 9 holds each row's result, and both selected rows must reach Success
                    // within 30 seconds.
                    FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 9) == "Success" && ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.62", 9) == "Success", 30000, "both results");
                    // The unselected .61 row gets no result at all.
                    Assert.Equal("", ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.61", 9));
                    // Terminals[0] and Terminals[2] are .60 and .62, in the order the driver was
                    // given them.
                    foreach (TerminalStub.Terminal terminal in new[] { ui.Terminals[0], ui.Terminals[2] })
                    {
                        JObject settings = terminal.Settings;
                        Assert.Equal("1024x768", (string)settings["resolution"]);
                        // Language index 2 reaches the terminal as zh_CN, and USB operation index
                        // 1 reaches it as usbRedirect false.
                        Assert.Equal("zh_CN", (string)settings["language"]);
                        Assert.Equal("Warsaw", (string)settings["zone"]["city"]);
                        Assert.False((bool)settings["usbRedirect"]);
                        Assert.Equal("classroom", (string)settings["wifi"]["ssid"]);
                        Assert.True((bool)settings["usbFlashReadonly"]);
                        Assert.True((bool)settings["jyClient"]);
                        Assert.True((bool)settings["vAudio"]);
                        Assert.Equal("rdp.school.local", (string)settings["connections"][0]["ServerAddress"]);
                        // The certificate and the reboot leave no setting behind, only a line in
                        // the terminal's log.
                        Assert.Contains(terminal.Log, line => line.Contains("citrixCertificateAdd"));
                        Assert.Contains(terminal.Log, line => line.Contains("reboot"));
                    }
                    // The unselected terminal keeps en_US.
                    Assert.Equal("en_US", (string)ui.Terminals[1].Settings["language"]);
                }
            }
            finally
            {
                // The recursive delete removes both written files even when an assertion failed.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The temperature thresholds run on their own, apart from the other options: a written
        /// value is read back into the grid, and reaches the selected terminal only; one the
        /// terminal refuses leaves its cell empty.
        /// </summary>
        [Fact]
        public void TemperatureThresholdIsWrittenAndAnEmptyOneRefused()
        {
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.61", "127.0.0.60", "127.0.0.61"))
            {
                ui.Scan(2);
                ui.Select("127.0.0.60");
                ui.Check("cbFrequencyTemp");
                ui.Do(delegate
                {
                    ui.Get<ComboBox>("cboxFrequecyTemp").SelectedIndex = 1;
                    // The grid shows the written 80000 as 80.00.
                    ui.Get<TextBox>("tbFrequencyTemp").Text = "80000";
                });
                ui.RunTask();
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 8) == "80.00", 10000, "the written threshold");
                // An empty threshold is refused by the terminal, and the grid's cell is then
                // cleared rather than left at 80.00.
                ui.Do(() => ui.Get<TextBox>("tbFrequencyTemp").Text = "");
                ui.RunTask();
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 8) == "", 10000, "the refused threshold");
                // After the refusal, .60 still holds 80000, and .61, which was never selected,
                // still holds 85000.
                Assert.Equal("80000", (string)ui.Terminals[0].Settings["frequencyTemp"]);
                Assert.Equal("85000", (string)ui.Terminals[1].Settings["frequencyTemp"]);
            }
        }

        [Fact]
        public void StatusButtonsFillTheTaskGridColumns()
        {
            using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.60", "127.0.0.60"))
            {
                ui.Scan(1);
                // Each status button writes to column 8 of the task row, and each wait expects a
                // different value, so every wait also proves that the previous value was replaced.
                ui.Click("frmMainBtnUsbStatus");
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 8) == "4", 10000, "the USB count");
                ui.Click("btnTcStatus");
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 8) == "stopped", 10000, "the weatherometer status");
                ui.Click("frmMainbtnTCRunningTime");
                // Only the day part is checked: the terminal has been up for less than a day.
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 8).StartsWith("0d "), 10000, "the running time");
                // Choosing Resolution in the operate list fetches the value with no button press
                // and fills column 7.
                ui.Do(() => ui.Get<ComboBox>("frmMainTCOperateList").SelectedItem = "Resolution");
                FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.60", 7) == "1920x1080", 10000, "the resolution");
            }
        }

        [Fact]
        public void TaskListIsExportedToCsvAndImportedBack()
        {
            // A unique file name keeps runs from overwriting each other's export.
            string csv = Path.Combine(Path.GetTempPath(), "tasks-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (FormDriver ui = new FormDriver("127.0.0.60", "127.0.0.62", "127.0.0.60", "127.0.0.62"))
                {
                    ui.Scan(2);
                    // A find text that matches no terminal is typed but never applied; the export
                    // must still come to three lines, and one of them must carry TC-62's name,
                    // address and MAC.
                    ui.Do(() => ui.Get<TextBox>("frmMainTaskMgrTbFindTc").Text = "powerwhelming");
                    ui.Click("frmMainTaskMgrBtnExportTask");
                    // The save dialog and then the completion message box are modal, so the driver
                    // answers them in turn before the file is read.
                    ui.AnswerFileDialog(csv);
                    ui.AnswerMessageBox();
                    string[] lines = File.ReadAllLines(csv);
                    Assert.Equal(3, lines.Length);
                    Assert.Contains(lines, line => line.Contains("TC-62,127.0.0.62,00:1A:2B:00:00:3E"));

                    ui.Click("frmMainTcMgrImportList");
                    ui.AnswerFileDialog(csv);
                    // Imported rows come in with names but empty address cells, so the wait checks
                    // the row count, a name in row 1 and an empty address in row 0.
                    FormDriver.WaitUntil(() => ui.Read(() => ui.Form.dgvMainDisplay.Rows.Count == 2 && (string)ui.Form.dgvMainDisplay.Rows[1].Cells[2].Value != null && ui.Form.dgvMainDisplay.Rows[0].Cells[3].Value as string == ""), 10000, "the imported list");
                    // The MACs from the file reach column 5 of the task grid.
                    Assert.Equal(new[] { "00:1A:2B:00:00:3C", "00:1A:2B:00:00:3E" }, ui.Read(() => ui.Form.dgvTaskDisplay.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[5].Value).OrderBy(m => m).ToArray()));
                }
            }
            finally
            {
                // Deleting the file in finally leaves no CSV behind even when an assertion failed.
                File.Delete(csv);
            }
        }
    }
}
