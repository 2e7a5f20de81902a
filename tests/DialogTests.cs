using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TCApi;
using TerminalStub;
using Xunit;

namespace DorveVio.Tests
{
    /// <summary>
    /// The main window's dialogs (the row menu's Properties and Device mapping, the TCM
    /// certificate, About) worked as a user does, against terminals on 127.0.0.70-79.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void PropertiesAddsAndEditsAVMwareConnectionOnTheTerminal()
        {
            // The scan range is the single address .70 and one terminal runs there, so Scan(1)
            // waits for exactly one row.
            using (FormDriver ui = new FormDriver("127.0.0.70", "127.0.0.70", "127.0.0.70"))
            {
                Terminal terminal = ui.Terminals[0];
                // The Lab RDP connection is set on the terminal before the scan. The first list
                // then shows one row, and the later checks can prove that adding and editing leave
                // it alone.
                Assert.True(new ThinClient("127.0.0.70", Terminal.Port).setConnections(JArray.Parse(
                    "[{\"ID\":\"7\",\"Type\":\"RDP\",\"Name\":\"Lab\",\"ServerAddress\":\"rdp.school.local\",\"AutoConnect\":\"off\",\"RememberMe\":\"off\"}]")));
                ui.Scan(1);
                OpenRowMenu(ui, "127.0.0.70", "tsmDeviceAttribute");
                Form properties = ui.WaitForForm("frmDeviceAttribute");
                ListView list = ui.Get<ListView>("lvConnections", properties);
                Assert.Equal("frmDAtPConnectSetting", ui.Read(() => ui.Get<TabControl>("tabCtrlDeviceAttribute", properties).SelectedTab.Name));
                // WaitForList also needs frmDABtnAdd enabled. The dialog fills its list after it
                // shows, and clicking Add earlier would race that fill.
                WaitForList(ui, properties, "Lab rdp.school.local");

                Form add = OpenDialog(ui, "frmDABtnAdd", properties, "frmAddVMwareConnection");
                ui.Do(delegate
                {
                    ui.Get<TextBox>("tbName", add).Text = "Office";
                    ui.Get<TextBox>("tbServerName", add).Text = "view.school.local";
                });
                ui.Click("frmAddVMwareConnectionBtnOK", add);
                ui.WaitClosed(add);
                // SequenceEqual checks order too, so the new Office row must come after Lab, not
                // replace it.
                WaitForList(ui, properties, "Lab rdp.school.local", "Office view.school.local");
                JToken office = Connection(terminal, "Office");
                Assert.Equal("vmwareView", (string)office["Type"]);
                Assert.Equal("view.school.local", (string)office["ServerAddress"]);
                Assert.Equal("rdp.school.local", (string)Connection(terminal, "Lab")["ServerAddress"]);

                // Edit works on the selected item, so Office is selected first, on the UI thread.
                ui.Do(() => list.Items.Cast<ListViewItem>().Single(i => i.Text == "Office").Selected = true);
                Form edit = OpenDialog(ui, "frmDABtnEdit", properties, "frmAddVMwareConnection");
                Assert.Equal("Office", ui.Read(() => ui.Get<TextBox>("tbName", edit).Text));
                ui.Do(() => ui.Get<TextBox>("tbServerName", edit).Text = "view2.school.local");
                ui.Click("frmAddVMwareConnectionBtnOK", edit);
                ui.WaitClosed(edit);
                // This polls the terminal instead of reading it once, since the edit may reach the
                // terminal after the dialog has closed.
                FormDriver.WaitUntil(() => (string)Connection(terminal, "Office")["ServerAddress"] == "view2.school.local", 10000, "the edited server");
                WaitForList(ui, properties, "Lab rdp.school.local", "Office view2.school.local");
                // Still two connections: the edit changed Office in place instead of adding a
                // third.
                Assert.Equal(2, ((JArray)terminal.Settings["connections"]).Count);

                // The number of "set connections" lines logged so far. It is compared after the
                // refused add to prove that nothing was sent.
                int sent = terminal.Log.Count(line => line.EndsWith(" set connections"));
                Form empty = OpenDialog(ui, "frmDABtnAdd", properties, "frmAddVMwareConnection");
                ui.Do(() => ui.Get<TextBox>("tbServerName", empty).Text = "nameless.school.local");
                ui.Click("frmAddVMwareConnectionBtnOK", empty);
                Assert.Contains("Please enter a connection name.", ui.AnswerMessageBox());
                // Answering the message box must leave the add dialog open for another try.
                Assert.True(ui.Read(() => empty.Visible), "the dialog closed on an empty name");
                ui.Click("frmAddVMwareConnectionBtnCancel", empty);
                ui.WaitClosed(empty);
                Assert.Equal(sent, terminal.Log.Count(line => line.EndsWith(" set connections")));
                Assert.Equal(2, ((JArray)terminal.Settings["connections"]).Count);

                ui.Click("frmDABtnClose", properties);
                ui.WaitClosed(properties);

                // Properties with no current row in the main list opens nothing.
                ui.Do(delegate
                {
                    // With no current cell the private handler is invoked directly by reflection,
                    // because the row menu cannot be opened on no row.
                    ui.Form.dgvMainDisplay.CurrentCell = null;
                    typeof(JYfrmMain).GetMethod("tsmDeviceAttribute_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ui.Form, new object[] { null, EventArgs.Empty });
                });
                Assert.False(ui.Read(() => Application.OpenForms.OfType<frmDeviceAttribute>().Any()));
            }
        }

        [Fact]
        public void DeviceMappingShowsTheTerminalsRulesAndSendsTheChosenOnes()
        {
            using (FormDriver ui = new FormDriver("127.0.0.71", "127.0.0.71", "127.0.0.71"))
            {
                Terminal terminal = ui.Terminals[0];
                // The rules "class=01" and "pid_vid=1234_abcd" come back in the dialog as "Audio
                // devices" and "PID 1234  VID abcd" (two spaces).
                Assert.True(new ThinClient("127.0.0.71", Terminal.Port).SetUsbInfo("class=01\npid_vid=1234_abcd\n"));
                ui.Scan(1);
                OpenRowMenu(ui, "127.0.0.71", "tsmDeviceMapping");
                Form mapping = ui.WaitForForm("frmDeviceMapping");
                WaitForItems(ui, mapping, "lbDisabledClasses", "Audio devices");
                WaitForItems(ui, mapping, "lbDisabledPidVid", "PID 1234  VID abcd");
                Assert.False(ui.Read(() => ui.Get<CheckBox>("frmDeviceMappingCbDisableAll", mapping).Checked));

                Form classes = OpenDialog(ui, "frmDeviceMappingBtnClass", mapping, "frmDisableClassDeviceRedirect");
                // The Audio box starts ticked because class 01 is already a rule on the terminal.
                Assert.True(ui.Read(() => ui.Get<CheckBox>("frmDisableClassCbAudio", classes).Checked));
                ui.Do(() => ui.Get<CheckBox>("frmDisableClassCbStorage", classes).Checked = true);
                ui.Click("frmDisableClassBtnOK", classes);
                ui.WaitClosed(classes);
                WaitForItems(ui, mapping, "lbDisabledClasses", "Audio devices", "Storage devices");

                Form devices = OpenDialog(ui, "frmDeviceMappingBtnCustom", mapping, "frmDisableCustomDeviceRedirect");
                DataGridView rows = ui.Get<DataGridView>("dgvPidVid", devices);
                // One row, from the existing pid_vid rule.
                Assert.Equal(1, ui.Read(() => rows.Rows.Count));
                ui.Do(delegate
                {
                    ui.Get<TextBox>("tbPid", devices).Text = "5678";
                    ui.Get<TextBox>("tbVid", devices).Text = "9abc";
                });
                ui.Click("frmDisableCustomBtnAdd", devices);
                FormDriver.WaitUntil(() => ui.Read(() => rows.Rows.Count) == 2, 5000, "the new PID/VID row");
                ui.Click("frmDisableCustomBtnOK", devices);
                ui.WaitClosed(devices);
                WaitForItems(ui, mapping, "lbDisabledPidVid", "PID 1234  VID abcd", "PID 5678  VID 9abc");

                ui.Do(() => ui.Get<CheckBox>("frmDeviceMappingCbDisableAll", mapping).Checked = true);
                ui.Click("frmDeviceMappingBtnOK", mapping);
                ui.WaitClosed(mapping);
                JObject settings = terminal.Settings;
                // The rules are sorted ordinally because their order is not checked. Storage adds
                // class=08, which sorts between class=01 and the pid_vid lines.
                Assert.Equal(new[] { "class=01", "class=08", "pid_vid=1234_abcd", "pid_vid=5678_9abc" },
                    ((string)settings["usbRules"]).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l, StringComparer.Ordinal).ToArray());
                // Ticking DisableAll is expected to turn usbRedirect off on the terminal.
                Assert.False((bool)settings["usbRedirect"]);
            }
        }

        [Fact]
        public void NewTcmCertificateIsListedAndItsKeyReachesTheSelectedTerminal()
        {
            // Twelve hex characters of a new GUID give a name of letters and digits only. It
            // passes the dialog's rule and cannot clash with folders left by other runs.
            string name = "dialog" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string keys = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "key");
            // Recorded so that the finally block removes the key folder only if this test created
            // it and it is empty.
            bool hadKeys = Directory.Exists(keys);
            string folder = Path.Combine(keys, name);
            try
            {
                using (FormDriver ui = new FormDriver("127.0.0.72", "127.0.0.72", "127.0.0.72"))
                {
                    Terminal terminal = ui.Terminals[0];
                    ui.Scan(1);
                    ui.Click("btnAddCertificate");
                    Form add = ui.WaitForForm("frmAddTCMCertificate");
                    ui.Click("frmAddTCMCertificateOK", add);
                    Assert.Contains("Please enter a certificate name.", ui.AnswerMessageBox());
                    ui.Do(() => ui.Get<TextBox>("tbCerName", add).Text = "ab-c");
                    ui.Click("frmAddTCMCertificateOK", add);
                    // "ab-c" is refused for the hyphen. The check below proves the refusal created
                    // no key folder.
                    Assert.Contains("only hold letters and digits", ui.AnswerMessageBox());
                    Assert.True(ui.Read(() => add.Visible), "a refused name closed the dialog");
                    Assert.False(Directory.Exists(Path.Combine(keys, "ab-c")));

                    ui.Do(() => ui.Get<TextBox>("tbCerName", add).Text = name);
                    ui.Click("frmAddTCMCertificateOK", add);
                    ui.WaitClosed(add);
                    // Cells[1] of the certificate list holds the certificate name; exactly one row
                    // must carry it.
                    Assert.Equal(1, ui.Read(() => ui.Form.dgvCertificateList.Rows.Cast<DataGridViewRow>().Count(r => name.Equals(r.Cells[1].Value))));
                    string publicKey = Path.Combine(folder, "publicKey");
                    Assert.True(File.Exists(publicKey), publicKey + " is missing");

                    ui.Select("127.0.0.72");
                    ui.Check("frmMainTaskMgrCbEncryptKey");
                    ui.RunTask();
                    // Column 9 of the task grid holds the task result. The terminal is ticked, the
                    // encrypt-key option checked and the batch run before waiting for "Success".
                    FormDriver.WaitUntil(() => ui.Cell(ui.Form.dgvTaskDisplay, "127.0.0.72", 9) == "Success", 15000, "the task result");
                    // The terminal's tcmKey must equal the publicKey file written for the new
                    // certificate.
                    Assert.Equal(File.ReadAllText(publicKey), (string)terminal.Settings["tcmKey"]);

                    // Editing the listed certificate renames its row and keeps the others.
                    DataGridViewRow listed = ui.Read(() => ui.Form.dgvCertificateList.Rows.Cast<DataGridViewRow>().Single(r => name.Equals(r.Cells[1].Value)));
                    int count = ui.Read(() => ui.Form.dgvCertificateList.Rows.Count);
                    // BeginInvoke is used because ShowDialog blocks until the dialog closes.
                    // Invoke would hang the test thread.
                    ui.Form.BeginInvoke((Action)(() => new frmAddTCMCertificate(listed).ShowDialog(ui.Form)));
                    Form edit = ui.WaitForForm("frmAddTCMCertificate");
                    ui.Do(() => ui.Get<TextBox>("tbCerName", edit).Text = "R" + name);
                    ui.Click("frmAddTCMCertificateOK", edit);
                    ui.WaitClosed(edit);
                    // The row count is unchanged, so editing renamed the row in place instead of
                    // adding one.
                    Assert.Equal(count, ui.Read(() => ui.Form.dgvCertificateList.Rows.Count));
                    Assert.Equal("R" + name, ui.Read(() => listed.Cells[1].Value));
                }
            }
            finally
            {
                // This runs even when the window fails to open or an assert throws, so a run
                // leaves no certificate folder behind.
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                if (!hadKeys && Directory.Exists(keys) && !Directory.EnumerateFileSystemEntries(keys).Any())
                {
                    Directory.Delete(keys);
                }
            }
        }

        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            // No terminals are started and nothing is scanned; About does not need them.
            using (FormDriver ui = new FormDriver("127.0.0.73", "127.0.0.73"))
            {
                ui.Click("frmMainTcMgrTSBtnAbout");
                Form about = ui.WaitForForm("frmAbout");
                Assert.Equal("DorveVio", ui.Read(() => ui.Get<Label>("frmAboutLbProduct", about).Text));
                string version = Util.ProductVersion;
                // Checked first because Assert.Contains with an empty version would pass on any
                // label text.
                Assert.False(string.IsNullOrEmpty(version));
                Assert.Contains(version, ui.Read(() => ui.Get<Label>("frmAboutLbVersion", about).Text));
                ui.Click("frmAboutBtnOK", about);
                ui.WaitClosed(about);
            }
        }

        /// <summary>
        /// Opens the terminal's row menu and clicks its item of that field name.
        /// </summary>
        private static void OpenRowMenu(FormDriver ui, string address, string itemName)
        {
            ContextMenuStrip menu = ui.Get<ContextMenuStrip>("cmdDGVList");
            ToolStripItem item = ui.Get<ToolStripItem>(itemName);
            ui.RightClickRow(address);
            // RightClickRow invokes the grid's mouse-down handler, and the menu is expected to
            // show in response. If it does not, the failure is reported here instead of at the
            // click.
            Assert.True(ui.Read(() => menu.Visible), "the row menu did not open");
            Assert.True(ui.Read(() => item.Enabled), itemName + " is disabled");
            // BeginInvoke, because the item may open a modal dialog that would block Invoke.
            ui.Form.BeginInvoke((Action)(() => item.PerformClick()));
            // Waits for the menu to close, so the next WaitForForm does not race the menu.
            FormDriver.WaitUntil(() => !ui.Read(() => menu.Visible), 5000, "the row menu to close");
        }

        /// <summary>
        /// Clicks the button of owner and gives the dialog it opens.
        /// </summary>
        private static Form OpenDialog(FormDriver ui, string button, Form owner, string dialog)
        {
            // The button is enabled only after the owner dialog has loaded. A click before that
            // could do nothing.
            FormDriver.WaitUntil(() => ui.Read(() => ui.Get<Button>(button, owner).Enabled), 10000, button + " enabled");
            ui.Click(button, owner);
            return ui.WaitForForm(dialog);
        }

        /// <summary>
        /// Waits until the properties' connection list shows the "name server" lines and may be
        /// worked again.
        /// </summary>
        private static void WaitForList(FormDriver ui, Form properties, params string[] lines)
        {
            ListView list = ui.Get<ListView>("lvConnections", properties);
            Button add = ui.Get<Button>("frmDABtnAdd", properties);
            // The text of each item is the connection name, and SubItems[2] is its server. Add
            // being enabled again marks the list as ready to be worked.
            FormDriver.WaitUntil(() => ui.Read(() => add.Enabled
                && list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text).SequenceEqual(lines)), 10000, "the list " + string.Join(", ", lines));
        }

        private static JToken Connection(Terminal terminal, string name)
        {
            // Null when no connection has that name.
            return ((JArray)terminal.Settings["connections"]).FirstOrDefault(c => (string)c["Name"] == name);
        }

        /// <summary>
        /// Waits until the list box of owner shows exactly the given lines.
        /// </summary>
        private static void WaitForItems(FormDriver ui, Form owner, string listBox, params string[] lines)
        {
            ListBox box = ui.Get<ListBox>(listBox, owner);
            // Each item's ToString is compared in order, so extra, missing or reordered lines all
            // keep the wait going until its 5 s run out.
            FormDriver.WaitUntil(() => ui.Read(() => box.Items.Cast<object>().Select(o => o.ToString()).SequenceEqual(lines)), 5000, listBox + " showing " + string.Join(", ", lines));
        }
    }
}
