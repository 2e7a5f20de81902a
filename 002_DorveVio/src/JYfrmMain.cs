/*
 * Manages networked thin clients from one form. A single TCManagerApi is shared with
 * FrmMainFunction; it reports new terminals and log lines through events, and those are posted to
 * the UI thread. A scan fills the grids. In the task grid, each row's Tag holds its ThinClient,
 * column 0 is the selection flag, column 5 the MAC, column 8 a value column and column 9 a result
 * column. btnDoTask copies the checked options into frmMainViewModel and starts a worker that
 * calls PrepareTask, which queues the selected terminals to WaitTask on the thread pool. Code on
 * worker threads changes grid cells only through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ControlLibrary;
using DorveVio.Base;
using DorveVio.ViewModel;
using TaskManager;
using TCApi;
using TCOEMSwitch;

namespace DorveVio
{
    /// <summary>
    /// Signature of the parameterless status routines. It types the query table in
    /// frmMainTCOperateList_SelectedIndexChanged and the asynchronous BeginInvoke calls of
    /// ClearStatus and CheckTcWeatherometerStatus.
    /// </summary>
    public delegate void DelegateThinclientStatus();

    public partial class JYfrmMain : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance of the form. A new scan and each keystroke in
        /// the main find box reset it to zero and show it in frmMainTcMgrLbTCCount.
        /// </summary>
        public static int ThinClientOnlineCount = 0;

        /// <summary>
        /// Looks up localized strings by key for message boxes, grid headers and certificate status
        /// cells.
        /// </summary>
        private ComponentResourceManager res = new ComponentResourceManager(typeof(JYfrmMain));

        /// <summary>
        /// Holds the options copied from the task controls and carries out the tasks and searches
        /// against the grids passed to it.
        /// </summary>
        private FrmMainFunction frmMainViewModel = new FrmMainFunction();

        /// <summary>
        /// The one manager instance behind every terminal call here. The constructor also places it
        /// in FrmMainFunction.TCManagerApi.
        /// </summary>
        private TCManagerApi tcMgr = new TCManagerApi();

        /// <summary>
        /// Time zones to their cities, from timezoneids.json.
        /// </summary>
        private Dictionary<string, object> timeMap;

        private System.Threading.CancellationTokenSource _cancelNettest;

        public DisableClassRedirectModel DisableClassRedirectModel = new DisableClassRedirectModel();

        public DisableCustomRedirectModel DisableCustomRedirectModel = new DisableCustomRedirectModel();

        /// <summary>
        /// The manager may raise its events off the UI thread, so both handlers post their work
        /// with BeginInvoke, which does not block the raising thread.
        /// </summary>
        public JYfrmMain()
        {
            InitializeComponent();
            // This is a static property, so a second JYfrmMain would replace the manager the view
            // model uses.
            FrmMainFunction.TCManagerApi = tcMgr;
            tcMgr.OnNewThinClient += delegate (object sender, EventArgs<object> e)
            {
                // e.Value is cast to ThinClient on the UI thread, so a value of another type
                // throws there and not in the manager.
                BeginInvoke((Action)delegate { UpdateDisplayView((ThinClient)e.Value); });
            };
            tcMgr.OnUserLogger += delegate (object sender, EventArgs<object> e)
            {
                BeginInvoke((Action)delegate { tbOutput.AppendText(e.Value + Environment.NewLine); });
            };
            // Later code reads index 0 of these lists as the first choice: read for the
            // temperature lists, true for both USB lists, on for the KYD and VNC lists. Setting
            // index 0 on an empty list throws ArgumentOutOfRangeException.
            foreach (ComboBox combo in new ComboBox[] { cbResolutionList, cbLanguageList, cbUsbOperaterList, cbx_usbredirect, cbVAudioOnOff, cbUserConnectionOnOff, cbWOLOnOff, cbHdmiAudio, cbAutoPWROn, cbWifiOnOff, cb8021xOnOff, cbAutomaticallyOnOff, cbSpiceToolbarOnOff, cbVmwareToolbarOnOff, cbCitriHDXCameraOnOff, cbCitrixPrinterOnOff, cbCitrixToolbarOnOff, cbKYDOnoff, cbVNCOnOff, cbDualMonitorSelect, cboxFrequecyTemp, cboxCloseKernelTemp, cboxPoweroffTemp, cboxUsbRW, cboxJYClient, frmMainTaskMgrCbFineTc, cbFindThinClient, cmbNetTestBandwidthList, cmbNetTestdurtimeList })
            {
                combo.SelectedIndex = 0;
            }
            // The zone list follows the dictionary's key order. Selecting index 0 below throws if
            // the map holds no zones.
            timeMap = new SystemSettingModel().getTimezoneIds();
            foreach (string zone in timeMap.Keys)
            {
                cbZoneSelect.Items.Add(zone);
            }
            cbZoneSelect.SelectedIndex = 0;
            // Each subfolder of the key folder becomes a certificate row named after the folder.
            // Every add sets Certificate.CertificateFilePath, so the last folder enumerated ends
            // up as the current certificate.
            string keyDir = AppDomain.CurrentDomain.BaseDirectory + "\\key";
            if (Directory.Exists(keyDir))
            {
                foreach (string dir in Directory.GetDirectories(keyDir))
                {
                    AddItemTodgvCertificateList(Path.GetFileName(dir), dir);
                }
            }
        }

        /// <summary>
        /// Scans the range of app.data (or the local segment) afresh; the stop button ends it.
        /// </summary>
        private void frmMainTcMgrTSBtnScanThinclient_Click(object sender, EventArgs e)
        {
            // The grids and the counter are cleared before ManagerInit and DoScanTask, so results
            // of the new scan do not mix with old rows. The buttons are toggled only when both
            // calls return without throwing.
            try
            {
                dgvMainDisplay.Rows.Clear();
                dgvTaskDisplay.Rows.Clear();
                dgvNetTestDisplay.Rows.Clear();
                ThinClientOnlineCount = 0;
                frmMainTcMgrLbTCCount.Text = ThinClientOnlineCount.ToString();
                frmMainViewModel.ManagerInit();
                frmMainViewModel.DoScanTask(tcMgr);
                frmMainTcMgrTSBtnScanThinclient.Enabled = false;
                frmMainTcMgrTcTSBtnStopScanTc.Enabled = true;
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// True when at least one terminal is ticked in the task grid; otherwise says so.
        /// </summary>
        private bool CheckSelection()
        {
            // Convert.ToBoolean treats a null cell as false and parses "True" or "False" strings
            // case-insensitively. Any other text throws FormatException.
            foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].Value))
                {
                    return true;
                }
            }
            // Shown on the caller's thread. btnDoTask calls this from the UI thread.
            MessageBox.Show(res.GetString("frmMainTextSelectTC"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// A worker thread's body that logs an error in body rather than letting it end the
        /// program.
        /// </summary>
        private static ThreadStart LoggingErrors(ThreadStart body)
        {
            // An unhandled exception on a worker thread would end the process, so this wrapper
            // sends it to Util.log instead. It catches only once, so the first failing terminal
            // stops the loop and later rows are left as they were.
            return delegate
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    Util.log(ex.ToString());
                }
            };
        }

        /// <summary>
        /// Empties the result column of the task grid.
        /// </summary>
        private void ClearStatus()
        {
            // Invoke blocks the calling thread until the UI thread has emptied column 9, the
            // column RemoteTurnOn and the task results write to.
            Invoke((Action)delegate
            {
                foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
                {
                    row.Cells[9].Value = string.Empty;
                }
            });
        }

        /// <summary>
        /// Asks the terminal for its TCM certificate: None without one, Match when it is the key
        /// of Certificate.CertificateFilePath, NoMatch otherwise.
        /// </summary>
        public TCEnums.TCCertificateStatus TCMCerStatus(ThinClient tc)
        {
            // The matching call runs only for a terminal that has a certificate. The result is
            // read afterwards from tc.CertificateStatus, so it reflects whatever the two manager
            // calls left in it.
            if (tcMgr.ManagerIsHadCertificate(tc))
            {
                tcMgr.ManagerCertificateIsMatching(tc);
            }
            return tc.CertificateStatus;
        }

        /// <summary>
        /// Writes a terminal's certificate status into the given cell as localized text plus a
        /// colour: yellow for none, green for match, red for no match. Each write is a separate
        /// Invoke, so it can be called from worker threads. The default case sets only the text and
        /// leaves the colour unchanged.
        /// </summary>
        private void ThinClientCertificateStatus(DataGridViewRow row, int cellIndex)
        {
            switch (TCMCerStatus((ThinClient)row.Tag))
            {
                case TCEnums.TCCertificateStatus.None:
                    Invoke((Action)delegate { row.Cells[cellIndex].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerNone"); });
                    Invoke((Action)delegate { row.Cells[cellIndex].Style.BackColor = Color.Yellow; });
                    break;
                case TCEnums.TCCertificateStatus.Match:
                    Invoke((Action)delegate { row.Cells[cellIndex].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerMatch"); });
                    Invoke((Action)delegate { row.Cells[cellIndex].Style.BackColor = Color.Green; });
                    break;
                case TCEnums.TCCertificateStatus.NoMatch:
                    Invoke((Action)delegate { row.Cells[cellIndex].Value = res.GetString("frmMainTcMgrCbFindThinClientByNoMatch"); });
                    Invoke((Action)delegate { row.Cells[cellIndex].Style.BackColor = Color.Red; });
                    break;
                default:
                    Invoke((Action)delegate { row.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                    break;
            }
        }

        /// <summary>
        /// Runs the status query chosen in the list, in the list's order.
        /// </summary>
        private void frmMainTCOperateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list's position picks the routine from this array, so list items and entries
            // must stay in the same order. There are 20 entries, indexes 0 to 19, and an index
            // past them throws IndexOutOfRangeException.
            DelegateThinclientStatus[] queries = { DispalyCertificateStatus, DisplayUSBON_OFF, DisplayiTALCStatus, DispalyiTALCCertificateStatus, DisplayVAudioStatus, DisplayAutoPowerStatus, DisplayHDMIAudioStatus, DisplayJYClientStatus, DisplayWOLStatus, USBVisibleStatus, DisplayBandwith, DisplayWirelessMac, DisplayHighPerformance, DisplayThinClientAgentVersion, DisplayUIReleaseTime, DisplayTCResolution, DisplayTCLanguage, DisplayTcTempStatus, DisplayTcNetBandwidth, ReadChipId };
            // The index is -1 when the selection is cleared, and then nothing runs.
            if (frmMainTCOperateList.SelectedIndex >= 0)
            {
                queries[frmMainTCOperateList.SelectedIndex]();
            }
        }

        private void btnAddCertificate_Click(object sender, EventArgs e)
        {
            // Modal and owned by this form, so the main form is blocked until it closes.
            new frmAddTCMCertificate().ShowDialog(this);
        }

        /// <summary>
        /// Adds a TCM certificate to the list: its folder holds the key pair (privateKey,
        /// publicKey), made here when missing, and it becomes the certificate sent to terminals.
        /// False when the name is listed already.
        /// </summary>
        public bool AddItemTodgvCertificateList(string name, string path)
        {
            // Duplicate names are found by comparing the name with column 1 using string.Equals.
            // The match is exact and case-sensitive, and a cell holding a non-string never
            // matches.
            foreach (DataGridViewRow row in dgvCertificateList.Rows)
            {
                if (name.Equals(row.Cells[1].Value))
                {
                    return false;
                }
            }
            // Does nothing if the folder already exists.
            Directory.CreateDirectory(path);
            // Keys are made only when publicKey is absent. In that case an existing privateKey is
            // overwritten too, so the two files always come from the same 2048-bit pair.
            if (!File.Exists(path + "\\publicKey"))
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
                {
                    // ToXmlString(true) includes the private parameters. ToXmlString(false) holds
                    // only the modulus and exponent.
                    File.WriteAllText(path + "\\privateKey", rsa.ToXmlString(true));
                    File.WriteAllText(path + "\\publicKey", rsa.ToXmlString(false));
                }
            }
            // Column 0 gets the row count plus one as a running number, column 1 the name and
            // column 2 the folder.
            dgvCertificateList.Rows.Add(dgvCertificateList.Rows.Count + 1, name, path);
            // The most recently added certificate becomes the current one, which replaces any
            // earlier choice.
            Certificate.CertificateFilePath = path;
            return true;
        }

        /// <summary>
        /// Needs at least one selected row and an OK from the task list dialog. The remote power-on
        /// and temperature or frequency options each run alone and return, in the order checked
        /// below. Otherwise every checked setting is copied into frmMainViewModel, the firmware and
        /// NFS steps run, and a worker thread calls PrepareTask.
        /// </summary>
        private void btnDoTask_Click(object sender, EventArgs e)
        {
            try
            {
                bool resultNFS = false;
                bool resultStartNFS = false;
                // Tag is set to this form before the dialog is shown.
                frmTaskList frmTaskList = new frmTaskList();
                // Each run resets the header of column 8. The temperature tasks replace it
                // afterwards when they read values.
                dgvTaskDisplay.Columns[8].HeaderText = res.GetString("frmMainTextUpgradeTime");
                // The clearing goes through a new thread and then a delegate BeginInvoke, so this
                // handler never waits for it. It runs whenever the UI thread next pumps messages,
                // which may be while the dialog below is open.
                new Thread(delegate ()
                {
                    new DelegateThinclientStatus(ClearStatus).BeginInvoke(null, null);
                }).Start();
                if (CheckSelection())
                {
                    frmTaskList.Tag = this;
                    if (frmTaskList.ShowDialog() == DialogResult.OK)
                    {
                        Thread.Sleep(200);
                        // The order of these checks sets priority. With remote power-on and
                        // current CPU temperature both checked, only the power-on runs.
                        if (frmMainTaskMgrCbRemoteTurnOn.Checked)
                        {
                            RemoteTurnOn();
                            return;
                        }
                        if (cbFrequencyTemp.Checked)
                        {
                            // Index 0 of the list means read. Any other index writes the text box
                            // value to the selected terminals.
                            FrequecyTempTask(cboxFrequecyTemp.SelectedIndex == 0, tbFrequencyTemp.Text);
                            return;
                        }
                        if (cbCloseKernelTemp.Checked)
                        {
                            CloseKernelTempTask(cboxCloseKernelTemp.SelectedIndex == 0, tbCloseKernelTemp.Text);
                            return;
                        }
                        if (cbPoweroffTemp.Checked)
                        {
                            PoweroffTempTask(cboxPoweroffTemp.SelectedIndex == 0, tbPoweroffTemp.Text);
                            return;
                        }
                        if (cbCurrentCpuTemp.Checked)
                        {
                            CurrenCpuTempTask();
                            return;
                        }
                        if (cbCurrenCpuFrequcy.Checked)
                        {
                            CurrenCpuFrequcyTask();
                            return;
                        }
                        if (frmMainTaskMgrCbResolution.Checked)
                        {
                            // SelectedItem.ToString() throws if nothing is selected. The
                            // constructor selects index 0.
                            frmMainViewModel.strFrmMainCbResolutionListSelItem = cbResolutionList.SelectedItem.ToString();
                        }
                        if (frmMainTaskMgrCbLanguage.Checked)
                        {
                            frmMainViewModel.strFrmMainCbLanguageListSelItem = cbLanguageList.SelectedIndex;
                        }
                        if (cbx_rdpusbredirect.Checked)
                        {
                            // Index 0 becomes true and any other index false.
                            frmMainViewModel.strFrmMainCbUsbOperateSelItem = ((cbx_usbredirect.SelectedIndex != 0) ? false : true);
                        }
                        if (frmMainTaskMgrCbUsbOperater.Checked)
                        {
                            // This writes the same view-model field as the USB redirect option
                            // above, so when both are checked this list's choice is the one used.
                            frmMainViewModel.strFrmMainCbUsbOperateSelItem = ((cbUsbOperaterList.SelectedIndex != 0) ? false : true);
                        }
                        if (cbVAudio.Checked)
                        {
                            frmMainViewModel.cbVAudioSelectItem = cbVAudioOnOff.SelectedIndex;
                        }
                        if (frmMainTaskMgrCbPassword.Checked)
                        {
                            // The text is trimmed before it is sent.
                            frmMainViewModel.strFrmMainTbPassword = frmMainTaskMgrtbPassword.Text.Trim();
                        }
                        if (frmMainTaskMgrCbCitrixKey.Checked)
                        {
                            frmMainViewModel.strFrmMainTaskMgrTbCitrixKey = tbCitrixKey.Text.Trim();
                        }
                        if (frmMainTaskMgrCbiTALCCer.Checked)
                        {
                            frmMainViewModel.strFrmMainTcTeachingSoftwareCer = tbTeachingSoftwareCer.Text.Trim();
                        }
                        if (frmMainTaskMgrCbDelCitrixKey.Checked)
                        {
                            frmMainViewModel.strfrmMainTaskMgrTbCitrixCerName = tbDelCitrixCertificate.Text.Trim();
                        }
                        if (cbMonitorPowerSave.Checked)
                        {
                            frmMainViewModel.MonitorPowerSaveMinutes = tbMonitorPowerSave.Text;
                        }
                        if (cbUseConnectWin.Checked)
                        {
                            frmMainViewModel.UserConnectionOnOffIndex = cbUserConnectionOnOff.SelectedIndex;
                        }
                        if (cbWol.Checked)
                        {
                            frmMainViewModel.WOL = cbWOLOnOff.SelectedIndex;
                        }
                        if (frmMainTaskMgrCbHdmiAudio.Checked)
                        {
                            frmMainViewModel.HDMIAudio = cbHdmiAudio.SelectedIndex;
                        }
                        if (frmMainTaskMgrCbAutoPWROn.Checked)
                        {
                            frmMainViewModel.AutoPWROn = cbAutoPWROn.SelectedIndex;
                        }
                        if (cbWifi.Checked)
                        {
                            // SSID and password are copied together with the switch choice,
                            // whichever choice it is.
                            frmMainViewModel.WifiOnOffIndex = cbWifiOnOff.SelectedIndex;
                            frmMainViewModel.WifiSSID = tbWifiSSID.Text;
                            frmMainViewModel.WifiPassword = tbWifiPassword.Text;
                        }
                        if (cb8021x.Checked)
                        {
                            frmMainViewModel.IEEE8021xOnOffIndex = cb8021xOnOff.SelectedIndex;
                            frmMainViewModel.IEEE8021xUsername = tb8021xUser.Text;
                            frmMainViewModel.IEEE8021xPassword = tb8021xPass.Text;
                        }
                        if (cbAutomatically.Checked)
                        {
                            frmMainViewModel.AutomaticallyOnOffIndex = cbAutomaticallyOnOff.SelectedIndex;
                        }
                        if (cbSpiceToolbar.Checked)
                        {
                            frmMainViewModel.SpiceToolbarOnOffIndex = cbSpiceToolbarOnOff.SelectedIndex;
                        }
                        if (cbVmwareToolbar.Checked)
                        {
                            frmMainViewModel.VmwareToolbarOnOffIndex = cbVmwareToolbarOnOff.SelectedIndex;
                        }
                        if (cbCitrixHDXCamera.Checked)
                        {
                            frmMainViewModel.CitrixHDXCameraIndex = cbCitriHDXCameraOnOff.SelectedIndex;
                        }
                        if (cbCitrixPrinter.Checked)
                        {
                            frmMainViewModel.CitrixPrinterIndex = cbCitrixPrinterOnOff.SelectedIndex;
                        }
                        if (cbCitrixToolbar.Checked)
                        {
                            frmMainViewModel.CitrixToolbarIndex = cbCitrixToolbarOnOff.SelectedIndex;
                        }
                        if (frmMainTaskMgrCbScreenshot.Checked)
                        {
                            frmMainViewModel.ScrotPath = frmMainTaskMgrTbScreenshot.Text;
                        }
                        if (cbKYD.Checked)
                        {
                            // Index 0 keeps the server with sound "on" and index 2 keeps the
                            // server with sound "off". Any other index clears the server and sets
                            // sound "off": index 1 gives "" and "off".
                            if (cbKYDOnoff.SelectedIndex == 0)
                            {
                                frmMainViewModel.KYDServer = tbKYD.Text;
                                frmMainViewModel.KYDSound = "on";
                            }
                            else if (cbKYDOnoff.SelectedIndex == 2)
                            {
                                frmMainViewModel.KYDServer = tbKYD.Text;
                                frmMainViewModel.KYDSound = "off";
                            }
                            else
                            {
                                frmMainViewModel.KYDServer = "";
                                frmMainViewModel.KYDSound = "off";
                            }
                        }
                        if (cbVNC.Checked)
                        {
                            // Only index 0 turns VNC on with the typed password. Any other index
                            // sends it off with an empty password.
                            if (cbVNCOnOff.SelectedIndex == 0)
                            {
                                frmMainViewModel.VNCOnOff = true;
                                frmMainViewModel.VNCPassword = tbVNCPassword.Text;
                            }
                            else
                            {
                                frmMainViewModel.VNCOnOff = false;
                                frmMainViewModel.VNCPassword = "";
                            }
                        }
                        if (cbDualMonitor.Checked)
                        {
                            frmMainViewModel.cbDualMonitorSelectItem = cbDualMonitorSelect.SelectedIndex;
                        }
                        if (frmMainTaskMgrCbUpdateFirmware.Checked)
                        {
                            // Prepares the firmware file for distribution. A false result is
                            // logged under the same NFS message resource used below, and the task
                            // ends there, so no terminal is told to update.
                            resultNFS = tcMgr.ManagerPrepareUpdate(tbUpdateFirmware.Text);
                            if (!resultNFS)
                            {
                                tcMgr.Logger(res.GetString("frmMainTextNFS"));
                                return;
                            }
                        }
                        if (frmMainTaskMgrCbScreenshot.Checked)
                        {
                            // Logs the same NFS message resource as the failure cases. ScrotPath
                            // was already copied above.
                            tcMgr.Logger(res.GetString("frmMainTextNFS"));
                        }
                        if (cbExportLog.Checked)
                        {
                            // The NFS server is started on the export folder with a trailing
                            // backslash. A false result is only logged, and the task still runs.
                            resultStartNFS = tcMgr.StartNFSServer(tbExportLog.Text + "\\");
                            if (!resultStartNFS)
                            {
                                tcMgr.Logger(res.GetString("frmMainTextNFS"));
                            }
                        }
                        if (cbUsbReadonly.Checked)
                        {
                            frmMainViewModel.USBSelectedIndex = cboxUsbRW.SelectedIndex;
                        }
                        if (cbJYClient.Checked)
                        {
                            frmMainViewModel.jyclientSelectIndex = cboxJYClient.SelectedIndex;
                        }
                        // resultNFS stays false unless firmware update was checked, and
                        // resultStartNFS stays false unless log export was checked.
                        Util.log("resultNFS:" + resultNFS.ToString());
                        Util.log("resultStartNFS:" + resultStartNFS.ToString());
                        // Runs on its own thread so the scheduled wait does not freeze the form.
                        // PrepareTask hands its grid work back to the UI thread itself.
                        new Thread(delegate ()
                        {
                            if (frmMainTaskMgrCbRegularTasks.Checked)
                            {
                                // When the task is scheduled, this waits until the current minute
                                // reaches the picker's minute. It compares both as yyyyMMddHHmm
                                // numbers, polling once a second. Example: a picker set to 14:30
                                // gives 202x...1430, and the loop exits during the first second
                                // whose minute is 14:30. If that minute has already passed, the
                                // task runs at once.
                                while (long.Parse(DateTime.Now.ToString("yyyyMMddHHmm")) < long.Parse(frmTaskMgrDtpTiming.Value.ToString("yyyyMMddHHmm")))
                                {
                                    Thread.Sleep(1000);
                                }
                            }
                            PrepareTask();
                        }).Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Sends a Wake-on-LAN packet to each selected row's MAC and marks the row "Finished". One
        /// thread is started for every row, and each thread checks its own row's selection.
        /// </summary>
        private void RemoteTurnOn()
        {
            try
            {
                foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
                {
                    // Each thread receives its row as the start argument.
                    new Thread(delegate (object targetrow)
                    {
                        // Column 0 holds the selection flag, read as PrepareTask reads it: an empty
                        // or other value is not selected.
                        if (Convert.ToString(((DataGridViewRow)targetrow).Cells[0].Value) == "True")
                        {
                            // Column 5 holds the MAC text. A null result means it could not be
                            // converted, so no packet is sent and the row is not marked.
                            byte[] bytes = WakeonLAN.ConvertMacToBytes(((DataGridViewRow)targetrow).Cells[5].Value.ToString());
                            if (bytes != null)
                            {
                                WakeonLAN.WakeUp(bytes);
                                Invoke(new Action(delegate
                                {
                                    ((DataGridViewRow)targetrow).Cells[9].Value = "Finished";
                                }));
                            }
                        }
                    }).Start(row);
                }
            }
            catch (Exception ex)
            {
                Program.log.Error(ex.Message);
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Called from a worker thread, so the whole body is marshalled onto the UI thread with
        /// Invoke. The first pass resets the shown result of every selected row, including rows
        /// hidden by a search. The second pass skips hidden rows and queues the rest. A null cell
        /// in column 0 makes ToString() throw, and the exception is logged, which ends both passes.
        /// </summary>
        public void PrepareTask()
        {
            try
            {
                Invoke(new Action(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        // The check reads "True" whether the cell holds the string "True"
                        // (select-all buttons) or the bool true (a click toggle), since
                        // true.ToString() is "True".
                        if (item.Cells[0].Value.ToString() == "True")
                        {
                            frmMainViewModel.DisplayTaskResult(this, (ThinClient)item.Tag, 0, false);
                        }
                    }
                    int dispatched = 0;
                    foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
                    {
                        if (row.Cells[0].Value.ToString() != "True" || !row.Visible)
                        {
                            continue;
                        }
                        ThinClient tag = (ThinClient)row.Tag;
                        // A row without a ThinClient ends the loop, so selected rows after it are
                        // not dispatched.
                        if (tag == null)
                        {
                            break;
                        }
                        // Holds the number of terminals queued so far. Example: A needs work and
                        // gets 0, then the count becomes 1. B is up to date and gets 1 without
                        // being counted. C needs work and also gets 1, and the count becomes 2.
                        tag.ThinClientNum = dispatched;
                        // A terminal whose firmware and UI versions both equal the manager's is
                        // reported as done (stage 1, true) without being queued, whatever task was
                        // chosen.
                        if (tag.Version == tcMgr.ManagerFirmwareVersion() && tag.UiVersion == tcMgr.ManagerUIVertion())
                        {
                            frmMainViewModel.DisplayTaskResult(this, tag, 1, true);
                        }
                        else
                        {
                            // These are set again for every dispatch. SetMaxThreads returns false
                            // and changes nothing if 50 is below the processor count.
                            ThreadPool.SetMaxThreads(50, 50);
                            ThreadPool.SetMinThreads(10, 10);
                            ThreadPool.QueueUserWorkItem(WaitTask, tag);
                            dispatched++;
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on a pool thread for one terminal. For a firmware update it sends the task and
        /// shows stage 2. It then waits ten seconds, asks for the result and shows stage 4. Other
        /// tasks show stage 1 with DoTask's result. Every call that changes the grid gets this form
        /// as its first argument.
        /// </summary>
        private void WaitTask(object state)
        {
            // The as cast gives null if the state is not a ThinClient.
            ThinClient tc = state as ThinClient;
            if (frmMainTaskMgrCbUpdateFirmware.Checked)
            {
                bool sent = frmMainViewModel.DoTask(this, tc);
                frmMainViewModel.DisplayTaskResult(this, tc, 2, sent);
                // ManagerScanThinClient is called while the console text is built, so removing
                // this line also drops that call.
                Console.WriteLine("tc.OnLine() = " + tc.IsOnLine() + "    ip = " + tc.IP + "    tc.ReConnected = " + tcMgr.ManagerScanThinClient(tc));
                // Holds the pool thread for ten seconds. With at most 50 threads, a 60-terminal
                // update runs 50 at once and the other 10 wait for free threads.
                Thread.Sleep(10000);
                if (frmMainViewModel.GetTaskResult(tc, this))
                {
                    frmMainViewModel.DisplayTaskResult(this, tc, 4, true);
                }
                else
                {
                    frmMainViewModel.DisplayTaskResult(this, tc, 4, false);
                }
            }
            else
            {
                frmMainViewModel.DisplayTaskResult(this, tc, 1, frmMainViewModel.DoTask(this, tc));
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Clears the task grid. It must run on the UI thread that owns the grid.
        /// </summary>
        public void TcTaskDispReset()
        {
            dgvTaskDisplay.Rows.Clear();
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            if (ofdFirmware.ShowDialog() == DialogResult.OK)
            {
                tbUpdateFirmware.Text = ofdFirmware.FileName;
            }
        }

        /// <summary>
        /// A firmware update runs without the other options. Checking it unchecks and disables the
        /// conflicting controls, and unchecking it re-enables them without restoring their check
        /// marks.
        /// </summary>
        private void cbUpdateFirmware_CheckedChanged(object sender, EventArgs e)
        {
            if (frmMainTaskMgrCbUpdateFirmware.Checked)
            {
                if (string.IsNullOrWhiteSpace(tbUpdateFirmware.Text))
                {
                    MessageBox.Show(res.GetString("frmMainTextSelectPathFile"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting Checked here raises CheckedChanged again with Checked false, so the
                    // else branch re-enables everything before this return.
                    frmMainTaskMgrCbUpdateFirmware.Checked = false;
                    return;
                }
                frmMainTaskMgrCbAdjustTime.Enabled = false;
                frmMainTaskMgrCbAdjustTime.Checked = false;
                cbAdjustTime.Enabled = false;
                cbAdjustTime.Checked = false;
                cbUseNTP.Checked = false;
                cbUseNTP.Enabled = false;
                cbSettingZone.Checked = false;
                cbSettingZone.Enabled = false;
                frmMainTaskMgrCbConnectTemplate.Enabled = false;
                frmMainTaskMgrCbConnectTemplate.Checked = false;
                tbLoadConnectTemplate.Enabled = false;
                btnLoadConnectTemplate.Enabled = false;
                frmMainTaskMgrCbEncryptKey.Enabled = false;
                frmMainTaskMgrCbEncryptKey.Checked = false;
                frmMainTaskMgrCbFactory.Enabled = false;
                frmMainTaskMgrCbFactory.Checked = false;
                cbLanguageList.Enabled = false;
                frmMainTaskMgrCbPoweroff.Enabled = false;
                frmMainTaskMgrCbPoweroff.Checked = false;
                frmMainTaskMgrCbWeatherometer.Enabled = false;
                frmMainTaskMgrCbWeatherometer.Checked = false;
                frmMainTaskMgrCbScreenshot.Enabled = false;
                frmMainTaskMgrCbScreenshot.Checked = false;
                frmMainTaskMgrCbLanguage.Enabled = false;
                frmMainTaskMgrCbLanguage.Checked = false;
                frmMainTaskMgrCbPassword.Enabled = false;
                frmMainTaskMgrCbPassword.Checked = false;
                frmMainTaskMgrtbPassword.Enabled = false;
                frmMainTaskMgrCbReboot.Enabled = false;
                frmMainTaskMgrCbReboot.Checked = false;
                cbResolutionList.Enabled = false;
                frmMainTaskMgrCbResolution.Enabled = false;
                frmMainTaskMgrCbResolution.Checked = false;
                frmMainTaskMgrCbUsbOperater.Checked = false;
                frmMainTaskMgrCbUsbOperater.Enabled = false;
                cbUsbOperaterList.Enabled = false;
                frmMainTaskMgrCbCitrixKey.Checked = false;
                frmMainTaskMgrCbCitrixKey.Enabled = false;
                tbCitrixKey.Enabled = false;
                btnCitrixKey.Enabled = false;
                frmMainTaskMgrCbiTALCCer.Checked = false;
                frmMainTaskMgrCbiTALCCer.Enabled = false;
                tbTeachingSoftwareCer.Enabled = false;
                btnTeachingSoftwareCer.Enabled = false;
                frmMainTaskMgrCbDelCitrixKey.Checked = false;
                frmMainTaskMgrCbDelCitrixKey.Enabled = false;
                frmMainTaskMgrCbDeliTALCCer.Checked = false;
                frmMainTaskMgrCbDeliTALCCer.Enabled = false;
                tbDelCitrixCertificate.Enabled = false;
                frmMainTaskMgrcbiTALCon_off.Checked = false;
                frmMainTaskMgrcbiTALCon_off.Enabled = false;
                frmMainTaskMgrCbDelEncryptKey.Checked = false;
                frmMainTaskMgrCbDelEncryptKey.Enabled = false;
                dtpThinClientTime.Enabled = false;
                frmMainTaskMgrRbtniTALCOn.Enabled = false;
                frmMainTaskMgrRbtniTALCOff.Enabled = false;
                frmMainTaskMgrTbScreenshot.Enabled = false;
                frmMainTaskMgrBtnScreenshot.Enabled = false;
                // High performance is unchecked but stays enabled.
                cbHighPerfomance.Checked = false;
            }
            else
            {
                frmMainTaskMgrCbAdjustTime.Enabled = true;
                cbAdjustTime.Enabled = true;
                cbUseNTP.Enabled = true;
                cbSettingZone.Enabled = true;
                frmMainTaskMgrCbConnectTemplate.Enabled = true;
                tbLoadConnectTemplate.Enabled = true;
                btnLoadConnectTemplate.Enabled = true;
                frmMainTaskMgrCbEncryptKey.Enabled = true;
                frmMainTaskMgrCbFactory.Enabled = true;
                cbLanguageList.Enabled = true;
                frmMainTaskMgrCbLanguage.Enabled = true;
                frmMainTaskMgrCbPassword.Enabled = true;
                frmMainTaskMgrtbPassword.Enabled = true;
                frmMainTaskMgrCbReboot.Enabled = true;
                cbResolutionList.Enabled = true;
                frmMainTaskMgrCbResolution.Enabled = true;
                frmMainTaskMgrCbPoweroff.Enabled = true;
                frmMainTaskMgrCbWeatherometer.Enabled = true;
                frmMainTaskMgrCbScreenshot.Enabled = true;
                cbUsbOperaterList.Enabled = true;
                frmMainTaskMgrCbUsbOperater.Enabled = true;
                frmMainTaskMgrCbCitrixKey.Enabled = true;
                tbCitrixKey.Enabled = true;
                btnCitrixKey.Enabled = true;
                frmMainTaskMgrCbiTALCCer.Enabled = true;
                tbTeachingSoftwareCer.Enabled = true;
                btnTeachingSoftwareCer.Enabled = true;
                frmMainTaskMgrCbDelCitrixKey.Enabled = true;
                tbDelCitrixCertificate.Enabled = true;
                frmMainTaskMgrCbDeliTALCCer.Enabled = true;
                frmMainTaskMgrcbiTALCon_off.Enabled = true;
                dtpThinClientTime.Enabled = true;
                frmMainTaskMgrRbtniTALCOn.Enabled = true;
                frmMainTaskMgrRbtniTALCOff.Enabled = true;
                frmMainTaskMgrCbDelEncryptKey.Enabled = true;
                frmMainTaskMgrTbScreenshot.Enabled = true;
                frmMainTaskMgrBtnScreenshot.Enabled = true;
            }
        }

        /// <summary>
        /// Stored as the string "True", which both the "True" comparison in PrepareTask and
        /// Convert.ToBoolean accept.
        /// </summary>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvMainDisplay.Rows)
            {
                row.Cells[0].Value = "True";
            }
        }

        private void cbConnectTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the box raises this handler again. The box is then unchecked, so the
            // second pass does nothing.
            if (frmMainTaskMgrCbConnectTemplate.Checked && string.IsNullOrWhiteSpace(tbLoadConnectTemplate.Text))
            {
                MessageBox.Show(res.GetString("frmMainTextTempelate"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                frmMainTaskMgrCbConnectTemplate.Checked = false;
            }
        }

        private void btnExportTask_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure is written only to the console.
                ThinClientTask.ExportTCData(dgvTaskDisplay);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void frmMainBtnSelectAllTc_Click(object sender, EventArgs e)
        {
            try
            {
                // The worker thread hands the change of the rows to the UI thread that owns the
                // grid.
                new Thread((ThreadStart)delegate
                {
                    Invoke((Action)delegate
                    {
                        foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
                        {
                            row.Cells[0].Value = "True";
                        }
                    });
                }).Start();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Stores the string "False", which both the string comparison and Convert.ToBoolean read
        /// as not selected. The update runs on the UI thread through Invoke, after the button
        /// handler has returned.
        /// </summary>
        private void frmMainCancelSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                new Thread((ThreadStart)delegate
                {
                    Invoke((Action)delegate
                    {
                        foreach (DataGridViewRow row in dgvTaskDisplay.Rows)
                        {
                            row.Cells[0].Value = "False";
                        }
                    });
                }).Start();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        private void frmMainTaskMgrBtnFindTc_Click(object sender, EventArgs e)
        {
            frmWait waitFrm = new frmWait(res.GetString("frmWaitFindTC"));
            try
            {
                // Index 0 lists all terminals, 1 to 4 search by type, name, IP and image version,
                // 5 by no certificate, and 6 and 7 by matching and non-matching certificate. The
                // third argument is 1 here and 0 for the main grid's search. Any other index
                // searches nothing.
                switch (frmMainTaskMgrCbFineTc.SelectedIndex)
                {
                    case 1:
                        frmMainViewModel.SearchThinclientByType(dgvTaskDisplay, frmMainTaskMgrTbFindTc.Text, 1, this);
                        break;
                    case 2:
                        frmMainViewModel.SearchThinclientByName(dgvTaskDisplay, frmMainTaskMgrTbFindTc.Text, 1, this);
                        break;
                    case 3:
                        frmMainViewModel.SearchThinclientByIP(dgvTaskDisplay, frmMainTaskMgrTbFindTc.Text, 1, this);
                        break;
                    case 4:
                        frmMainViewModel.SearchThinclientByImgVersion(dgvTaskDisplay, frmMainTaskMgrTbFindTc.Text, 1, this);
                        break;
                    case 5:
                        frmMainViewModel.SearchThinclientByNoneCertificate(dgvTaskDisplay, frmMainTaskMgrTbFindTc.Text, 1, this);
                        break;
                    case 6:
                        frmMainViewModel.SearchThinclientByMatchCertificate(dgvTaskDisplay, 1, this);
                        break;
                    case 7:
                        frmMainViewModel.SearchThinclientByNoMatchCertificate(dgvTaskDisplay, 1, this);
                        break;
                    case 0:
                        frmMainViewModel.FindAllTC(dgvTaskDisplay, 1, this);
                        break;
                }
                // The search above has already finished on the UI thread when the wait form is
                // started. Application.Run gives that form its own thread and message loop.
                new Thread(delegate ()
                {
                    Application.Run(waitFrm);
                }).Start();
                // Spins until the wait form's handle exists, so the IsHandleCreated check below
                // can see it and close it.
                do
                {
                }
                while (!waitFrm.IsHandleCreated);
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            finally
            {
                // Keeps the wait form up about one second. The UI thread is blocked meanwhile.
                Thread.Sleep(1000);
                if (waitFrm.IsHandleCreated)
                {
                    // The wait form belongs to its own thread, so it is closed through its own
                    // Invoke.
                    waitFrm.Invoke((EventHandler)delegate
                    {
                        waitFrm.Close();
                    });
                }
            }
        }

        /// <summary>
        /// Toggles the selection box of the current row: an edited value of false stores true,
        /// anything else stores false. The stored bool still reads "True" in PrepareTask's
        /// comparison.
        /// </summary>
        private void dgvTaskDisplay_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex != -1)
                {
                    DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)dgvTaskDisplay.Rows[dgvTaskDisplay.CurrentCell.RowIndex].Cells[0];
                    if (!Convert.ToBoolean(dataGridViewCheckBoxCell.EditedFormattedValue))
                    {
                        dataGridViewCheckBoxCell.Value = true;
                    }
                    else
                    {
                        dataGridViewCheckBoxCell.Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Owner-draws the tab strip. The whole control is filled first, then each tab rectangle,
        /// then each caption centred horizontally in its rectangle.
        /// </summary>
        private void tabCtrlTcMgr_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = new SolidBrush(Color.AliceBlue);
            SolidBrush tabBrush = new SolidBrush(Color.WhiteSmoke);
            SolidBrush textBrush = new SolidBrush(Color.Black);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            e.Graphics.FillRectangle(backBrush, tabCtrlTcMgr.ClientRectangle);
            for (int i = 0; i < tabCtrlTcMgr.TabPages.Count; i++)
            {
                e.Graphics.FillRectangle(tabBrush, tabCtrlTcMgr.GetTabRect(i));
            }
            for (int j = 0; j < tabCtrlTcMgr.TabPages.Count; j++)
            {
                e.Graphics.DrawString(tabCtrlTcMgr.TabPages[j].Text, tabCtrlTcMgr.Font, textBrush, tabCtrlTcMgr.GetTabRect(j), stringFormat);
            }
            backBrush.Dispose();
            tabBrush.Dispose();
            textBrush.Dispose();
            stringFormat.Dispose();
        }

        private void cbFindThinClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A criterion change clears the search text so the old text is not applied to the new
            // criterion.
            tbFindThinClient.Text = string.Empty;
        }

        /// <summary>
        /// Filters the main grid on every key in the find box, with the same choices as the task
        /// grid's Find button. The shown rows are counted again from zero.
        /// </summary>
        private void tbFindThinClient_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                ThinClientOnlineCount = 0;
                frmMainTcMgrLbTCCount.Text = ThinClientOnlineCount.ToString();
                // Uses the same index meanings as the task grid's Find button, with 0 as the mode
                // argument for the main grid.
                switch (cbFindThinClient.SelectedIndex)
                {
                    case 1:
                        frmMainViewModel.SearchThinclientByType(dgvMainDisplay, tbFindThinClient.Text, 0, this);
                        break;
                    case 2:
                        frmMainViewModel.SearchThinclientByName(dgvMainDisplay, tbFindThinClient.Text, 0, this);
                        break;
                    case 3:
                        frmMainViewModel.SearchThinclientByIP(dgvMainDisplay, tbFindThinClient.Text, 0, this);
                        break;
                    case 4:
                        frmMainViewModel.SearchThinclientByImgVersion(dgvMainDisplay, tbFindThinClient.Text, 0, this);
                        break;
                    case 5:
                        frmMainViewModel.SearchThinclientByNoneCertificate(dgvMainDisplay, tbFindThinClient.Text, 0, this);
                        break;
                    case 6:
                        frmMainViewModel.SearchThinclientByMatchCertificate(dgvMainDisplay, 0, this);
                        break;
                    case 7:
                        frmMainViewModel.SearchThinclientByNoMatchCertificate(dgvMainDisplay, 0, this);
                        break;
                    case 0:
                        frmMainViewModel.FindAllTC(dgvMainDisplay, 0, this);
                        break;
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        private void frmMainTaskMgrCbFineTc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A criterion change clears the search text so the old text is not applied to the new
            // criterion.
            frmMainTaskMgrTbFindTc.Text = string.Empty;
        }

        private void btnTcStatus_Click(object sender, EventArgs e)
        {
            // Column 8 is relabelled for the status, then CheckTcWeatherometerStatus runs
            // asynchronously through a new thread and a delegate BeginInvoke.
            dgvTaskDisplay.Columns[8].HeaderText = res.GetString("frmMainTextWeatherometerStatus");
            new Thread(delegate ()
            {
                new DelegateThinclientStatus(CheckTcWeatherometerStatus).BeginInvoke(null, null);
            }).Start();
        }

        /// <summary>
        /// With read set, column 8 is relabelled and filled with each terminal's reported value.
        /// The value is taken as thousandths and shown with two decimals, so "65000" becomes
        /// "65.00". Terminals where the call fails or the value is not a number get an empty
        /// cell. A value is written only to the selected terminals.
        /// </summary>
        private void FrequecyTempTask(bool read, string value)
        {
            try
            {
                if (read)
                {
                    // The header changes only when reading. A write keeps the label set by
                    // btnDoTask.
                    dgvTaskDisplay.Columns[8].HeaderText = "降频温度";
                }
                // Runs off the UI thread so slow terminal calls do not freeze the form.
                // LoggingErrors keeps a failure from ending the process.
                new Thread(LoggingErrors(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        // In read mode every row is queried, selected or not.
                        ThinClient thinClient = (ThinClient)item.Tag;
                        // A value is written only to the selected terminals.
                        if (!read && !Convert.ToBoolean(item.Cells[0].Value))
                        {
                            continue;
                        }
                        int reported;
                        if (tcMgr.ManagerFrequencyTemp(thinClient, read, value) && int.TryParse(thinClient.frequencyTempValue, out reported))
                        {
                            // Invoke is synchronous, so item and reported are read before the loop
                            // moves on. Example: "65432" becomes 65.432 and is shown as "65.43".
                            Invoke((Action)delegate { item.Cells[8].Value = (reported / 1000f).ToString("0.00"); });
                        }
                        else
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = string.Empty; });
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads or writes the close-kernel threshold in the same way as FrequecyTempTask. It uses
        /// ManagerCloseKernelTemp and CloseKernelTempValue, shows the result in thousandths with
        /// two decimals, and writes only to selected rows.
        /// </summary>
        private void CloseKernelTempTask(bool read, string value)
        {
            try
            {
                if (read)
                {
                    // The header changes only when reading. A write keeps the label set by
                    // btnDoTask.
                    dgvTaskDisplay.Columns[8].HeaderText = "关闭内核温度";
                }
                new Thread(LoggingErrors(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        ThinClient thinClient = (ThinClient)item.Tag;
                        // A value is written only to the selected terminals.
                        if (!read && !Convert.ToBoolean(item.Cells[0].Value))
                        {
                            continue;
                        }
                        int reported;
                        // Example: "90000" is shown as "90.00". A failed call or text that is not
                        // a number empties the cell.
                        if (tcMgr.ManagerCloseKernelTemp(thinClient, read, value) && int.TryParse(thinClient.CloseKernelTempValue, out reported))
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = (reported / 1000f).ToString("0.00"); });
                        }
                        else
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = string.Empty; });
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads or writes the power-off threshold in the same way, with ManagerPoweroffTemp and
        /// PoweroffTempValue. In read mode every row is queried, and in write mode only selected
        /// rows.
        /// </summary>
        private void PoweroffTempTask(bool read, string value)
        {
            try
            {
                if (read)
                {
                    // The header changes only when reading. A write keeps the label set by
                    // btnDoTask.
                    dgvTaskDisplay.Columns[8].HeaderText = "关机温度";
                }
                new Thread(LoggingErrors(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        ThinClient thinClient = (ThinClient)item.Tag;
                        // A value is written only to the selected terminals.
                        if (!read && !Convert.ToBoolean(item.Cells[0].Value))
                        {
                            continue;
                        }
                        int reported;
                        // Example: "105000" is shown as "105.00". A failed call or text that is
                        // not a number empties the cell.
                        if (tcMgr.ManagerPoweroffTemp(thinClient, read, value) && int.TryParse(thinClient.PoweroffTempValue, out reported))
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = (reported / 1000f).ToString("0.00"); });
                        }
                        else
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = string.Empty; });
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Read-only, with no selection check, so every row in the task grid is queried and filled.
        /// </summary>
        private void CurrenCpuTempTask()
        {
            try
            {
                dgvTaskDisplay.Columns[8].HeaderText = "当前CPU温度";
                new Thread(LoggingErrors(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        ThinClient thinClient = (ThinClient)item.Tag;
                        int reported;
                        // Example: "48750" becomes 48.75. A failed call or text that is not a
                        // number empties the cell.
                        if (tcMgr.ManagerCurrenCpuTemp(thinClient) && int.TryParse(thinClient.CurrenCpuTempValue, out reported))
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = (reported / 1000f).ToString("0.00"); });
                        }
                        else
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = string.Empty; });
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Read-only, with no selection check, so every row is queried. The reported value is
        /// scaled by 1000 in the same way as the temperatures.
        /// </summary>
        private void CurrenCpuFrequcyTask()
        {
            try
            {
                dgvTaskDisplay.Columns[8].HeaderText = "当前CPU频率";
                new Thread(LoggingErrors(delegate ()
                {
                    foreach (DataGridViewRow item in dgvTaskDisplay.Rows)
                    {
                        ThinClient thinClient = (ThinClient)item.Tag;
                        int reported;
                        // Example: "1800000" is shown as "1800.00". A failed call or text that is
                        // not a number empties the cell.
                        if (tcMgr.ManagerCurrenCpuFrequcy(thinClient) && int.TryParse(thinClient.CurrenCpuFrequcyValue, out reported))
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = (reported / 1000f).ToString("0.00"); });
                        }
                        else
                        {
                            Invoke((Action)delegate { item.Cells[8].Value = string.Empty; });
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
