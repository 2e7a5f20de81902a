/*
 * Fills the shared status columns of the task grid dgvTaskDisplay with readings for each thin
 * client, and keeps the task-option check boxes consistent with each other. Most readers walk
 * dgvTaskDisplay.Rows and take the ThinClient stored in each row's Tag. They ask tcMgr for one
 * value, and only when that call returns true do they read the matching property from the same
 * ThinClient; otherwise the cell is blanked or set to the Unknown resource text. The readers near
 * the top write column 8, and the rest write column 7 after relabelling its header
 * frmMainTaskMgrColumnCerStatus, so whichever reader ran last decides what those columns show.
 * Most column 7 readers query on a new thread and marshal each cell write back with Invoke, while
 * a few run entirely on the calling thread.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TCApi;
using Vnc;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DorveVio
{
    public partial class JYfrmMain : Form
    {
        #region 瘦客户机状态检查

        /// <summary>
        /// 状态信息，检查监控是否启动
        /// </summary>
        public void CheckTcWeatherometerStatus()
        {
            // A single try wraps the whole loop, so an exception on any row ends the pass and
            // leaves later rows with their previous value; here only the message goes to the
            // console, while the other readers log through TCApi.Util.log.
            try
            {
                // An empty grid makes this a no-op. Each row's Tag is expected to hold its
                // ThinClient; a Tag of another type throws InvalidCastException, which the catch
                // handles.
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                    ThinClient varTc = (ThinClient)varRow.Tag;
                    // 监控是否启动变量
                    if (tcMgr.ManagerIsWeatherometerRunning(varTc))
                    {
                        // Invoke runs the write on the UI thread and waits for it to finish, so
                        // this method can run on a worker thread. The cell gets
                        // WeatherometerStatus only when ManagerIsWeatherometerRunning returned
                        // true.
                        Invoke((Action)delegate { varRow.Cells[8].Value = varTc.WeatherometerStatus; });
                    }
                    else
                    {
                        // A false return clears the cell to an empty string rather than showing
                        // Unknown, which is how every column 8 reader in this region marks a
                        // failed or negative query.
                        Invoke((Action)delegate { varRow.Cells[8].Value = string.Empty; });
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 瘦客户机运行时间
        /// </summary>
        public void DisplayTcRunningTime()
        {
            // Same pattern as CheckTcWeatherometerStatus: ManagerRunningTime decides whether
            // RunTime is shown, and any exception stops the remaining rows.
            try
            {
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                    ThinClient varTc = (ThinClient)varRow.Tag;
                    if (tcMgr.ManagerRunningTime(varTc))
                    {
                        // RunTime is read only after the query returned true; on a false return
                        // the cell is blanked instead, whatever RunTime holds.
                        Invoke((Action)delegate { varRow.Cells[8].Value = varTc.RunTime; });
                    }
                    else
                    {
                        Invoke((Action)delegate { varRow.Cells[8].Value = string.Empty; });
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is logged and the loop is not
                // resumed.
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 瘦客户机USB状态
        /// </summary>
        private void frmMainBtnUsbStatus_Click(object sender, EventArgs e)
        {
            // The header is relabelled on the UI thread before any work starts, so it changes even
            // if the query pass fails later.
            dgvTaskDisplay.Columns[8].HeaderText = res.GetString("frmMainTextUSBStatus");
            // The new thread does no querying itself: it only starts DisplayTcUsbStatus
            // asynchronously through the delegate's BeginInvoke and then ends, so the readings are
            // taken on a thread-pool thread and the click returns at once.
            Thread UsbStatus = new Thread(delegate()
            {
                // Passing null for the callback and state means completion is never observed here;
                // failures inside DisplayTcUsbStatus are caught and logged there.
                new DelegateThinclientStatus(DisplayTcUsbStatus).BeginInvoke(null, null);
            });
            UsbStatus.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread when started from frmMainBtnUsbStatus_Click, which is why
        /// every write to column 8 goes through Invoke.
        /// </summary>
        public void DisplayTcUsbStatus()
        {
            try
            {
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                    ThinClient varTc = (ThinClient)varRow.Tag;
                    // UsbCount is shown only when ManagerUsbCount returns true; otherwise the cell
                    // is blanked.
                    if (tcMgr.ManagerUsbCount(varTc))
                    {
                        Invoke((Action)delegate { varRow.Cells[8].Value = varTc.UsbCount; });
                    }
                    else
                    {
                        Invoke((Action)delegate { varRow.Cells[8].Value = string.Empty; });
                    }
                }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 瘦客户机温度状态
        /// </summary>
        public void DisplayTcTempStatus()
        {
            // Unlike the readers above, this one writes cells directly without Invoke, so callers
            // must run it on the UI thread, and every ManagerTemperature query then runs on that
            // thread in turn.
            try
            {
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                    ThinClient varTc = (ThinClient)varRow.Tag;
                    if (tcMgr.ManagerTemperature(varTc))
                    {
                        varRow.Cells[8].Value = varTc.Temperature;
                    }
                    else
                    {
                        varRow.Cells[8].Value = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// 瘦客户机网络状态
        /// </summary>
        public void DisplayTcNetBandwidth()
        {
            // Writes column 8 directly like DisplayTcTempStatus, so it has the same UI-thread
            // requirement; DisplayBandwith further down reads the same value into column 7 from a
            // worker thread.
            try
            {
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                    ThinClient varTc = (ThinClient)varRow.Tag;
                    if (tcMgr.ManagerGetNetBandwidth(varTc))
                    {
                        // NetBandWith is converted with ToString here, whereas DisplayBandwith
                        // puts the value into the cell as it is.
                        varRow.Cells[8].Value = varTc.NetBandWith.ToString();
                    }
                    else
                    {
                        varRow.Cells[8].Value = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

         /// <summary>
        /// Chip读取
        /// </summary>
        public void ReadChipId()
        {
            // Also writes column 8 directly on the calling thread; after a true ManagerChipId
            // return the cell shows CpuID as a string, otherwise it is blanked.
            try
            {
                foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                {
                                        ThinClient varTc = (ThinClient)varRow.Tag;
                    if (tcMgr.ManagerChipId(varTc))
                    {
                        varRow.Cells[8].Value = varTc.CpuID.ToString();
                    }
                    else
                    {
                        varRow.Cells[8].Value = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        #endregion
        #region thinclient OEM文件下载并导入

        /// <summary>
        /// 瘦客户机运行时间
        /// </summary>
        private void frmMainbtnTCRunningTime_Click(object sender, EventArgs e)
        {
            // Relabels column 8, then fills it through DisplayTcRunningTime the same way
            // frmMainBtnUsbStatus_Click does through DisplayTcUsbStatus: a short-lived thread only
            // starts the delegate asynchronously.
            dgvTaskDisplay.Columns[8].HeaderText = res.GetString("frmMainTextTCRunningTime");
            Thread RunningTime = new Thread(delegate()
            {
                new DelegateThinclientStatus(DisplayTcRunningTime).BeginInvoke(null, null);
            });
            RunningTime.Start();
        }

        #endregion

        #region viewModel 和 controlView相关

        /// <summary>
        /// Works on the current row of dgvMainDisplay, not on the task grid that the status readers
        /// fill.
        /// </summary>
        private void tsmDeviceAttribute_Click(object sender, EventArgs e)
        {
            // This needs a current row in the main grid; with no selection there is nothing to
            // show.
            if (this.dgvMainDisplay.CurrentRow == null)
            {
                return;
            }
            // The row is fetched again by CurrentRow.Index and its Tag cast to ThinClient; a Tag
            // of another type throws here, because this handler has no try block.
            frmDeviceAttribute fda = new frmDeviceAttribute((ThinClient)(this.dgvMainDisplay.Rows[this.dgvMainDisplay.CurrentRow.Index].Tag));
            // The dialog's frmDAtPConnectSetting tab page is handed to
            // frmMainViewModel.TcDeviceAttribute together with the dialog and the main grid; this
            // handler does not show the dialog itself.
            TabPage DASetting = fda.frmDAtPConnectSetting;
            frmMainViewModel.TcDeviceAttribute(fda, DASetting, dgvMainDisplay);
        }

        /// <summary>
        /// Runs on every change to the find box; the trimmed text is compared exactly and
        /// case-sensitively with two fixed phrases that reveal hidden controls.
        /// </summary>
        private void frmMainTaskMgrTbFindTc_TextChanged(object sender, EventArgs e)
        {
            // This phrase makes thirteen extra task controls visible; nothing here hides them
            // again, so they stay visible after the text changes.
            if (frmMainTaskMgrTbFindTc.Text.Trim().Equals(@"powerwhelming"))
            {
                frmMainTaskMgrCbWeatherometer.Visible = true;
                frmMainTaskMgrCbScreenshot.Visible = true;
                frmMainTaskMgrCbOEM.Visible = true;
                frmMainTaskMgrCbQuasavia.Visible = true;
                frmMainTCOperateList.Visible = true;
                frmMainTaskMgrBtnExportTask.Visible = true;
                cbEnableAP6335.Visible= true;
                cbDisableAP6335.Visible= true;
                cbReActive.Visible = true;
                cbReActive_X86.Visible = true;
                cbHighPerfomance.Visible = true;
                rbHighPerfocemanceOn.Visible = true;
                rbHighPerfocemanceOff.Visible = true;
            }
            // A different phrase reveals only panel18. One text can equal at most one of the two
            // phrases, so a single change shows at most one group.
            if (frmMainTaskMgrTbFindTc.Text.Trim().Equals(@"poweroverwhelming"))
            {
                panel18.Visible = true;
            }
        }

        /// <summary>
        /// Reboot, power off and factory are mutually exclusive: checking one unchecks and disables
        /// the other two. For example, checking Reboot leaves Poweroff and Factory unchecked and
        /// greyed until Reboot is cleared.
        /// </summary>
        private void cbReboot_CheckedChanged(object sender, EventArgs e)
        {
            if (frmMainTaskMgrCbReboot.Checked)
            {
                // Unchecking comes before disabling. If the other box was checked, its own
                // CheckedChanged handler runs on this change and may re-enable boxes, and the
                // Enabled = false lines after it override that.
                frmMainTaskMgrCbPoweroff.Checked = false;
                frmMainTaskMgrCbPoweroff.Enabled = false;

                frmMainTaskMgrCbFactory.Checked = false;
                frmMainTaskMgrCbFactory.Enabled = false;
            }
            else
            {
                // Clearing Reboot re-enables the other two only while
                // frmMainTaskMgrCbUpdateFirmware is unchecked; with it checked, they keep whatever
                // state they already have.
                if (!frmMainTaskMgrCbUpdateFirmware.Checked)
                {
                    frmMainTaskMgrCbPoweroff.Enabled = true;

                    frmMainTaskMgrCbFactory.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirror of cbReboot_CheckedChanged with power off as the chosen option; the same
        /// unchecking-then-disabling order applies.
        /// </summary>
        private void cbPoweroff_CheckedChanged(object sender, EventArgs e)
        {
            if (frmMainTaskMgrCbPoweroff.Checked)
            {
                frmMainTaskMgrCbReboot.Checked = false;
                frmMainTaskMgrCbReboot.Enabled = false;

                frmMainTaskMgrCbFactory.Checked = false;
                frmMainTaskMgrCbFactory.Enabled = false;
            }
            else
            {
                // The same firmware check guards the re-enable here and in
                // cbFactory_CheckedChanged.
                if (!frmMainTaskMgrCbUpdateFirmware.Checked)
                {
                    frmMainTaskMgrCbReboot.Enabled = true;

                    frmMainTaskMgrCbFactory.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirror of the two handlers above with factory as the chosen option; together, the three
        /// keep at most one of the three boxes checked.
        /// </summary>
        private void cbFactory_CheckedChanged(object sender, EventArgs e)
        {
            if (frmMainTaskMgrCbFactory.Checked)
            {
                frmMainTaskMgrCbReboot.Checked = false;
                frmMainTaskMgrCbReboot.Enabled = false;

                frmMainTaskMgrCbPoweroff.Checked = false;
                frmMainTaskMgrCbPoweroff.Enabled = false;
            }
            else
            {
                if (!frmMainTaskMgrCbUpdateFirmware.Checked)
                {
                    frmMainTaskMgrCbReboot.Enabled = true;

                    frmMainTaskMgrCbPoweroff.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The OEM and Quasavia options are exclusive, but neither disables the other. Unchecking
        /// one leaves the other as it is.
        /// </summary>
        private void frmMainTaskMgrCbOEM_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other box to false raises its handler only if it was checked, and that
            // handler does nothing on an uncheck, so the pair never re-enters in a loop.
            if (frmMainTaskMgrCbOEM.Checked)
            {
                frmMainTaskMgrCbQuasavia.Checked = false;
            }
        }

        private void frmMainTaskMgrCbQuasavia_CheckedChanged(object sender, EventArgs e)
        {
            if (frmMainTaskMgrCbQuasavia.Checked)
            {
                frmMainTaskMgrCbOEM.Checked = false;
            }
        }

        /// <summary>
        /// Stops the scan through tcMgr, then swaps the toolbar buttons so that only the scan
        /// button is clickable.
        /// </summary>
        private void TcTSBtnStopScanTc_Click(object sender, EventArgs e)
        {
            tcMgr.ManagerStopScanThinClient();

            frmMainTcMgrTcTSBtnStopScanTc.Enabled = false;
            frmMainTcMgrTSBtnScanThinclient.Enabled = true;
        }

        private void frmMainTcMgrTSBtnAbout_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal: the handler blocks until the about box closes.
            frmAbout about = new frmAbout();
            about.ShowDialog();
        }
        /// <summary>
        /// 加载Vnc连接模板
        /// </summary>
        private void btnLoadConnectTemplate_Click(object sender, EventArgs e)
        {
            // The path is copied only when the dialog returns OK, so cancelling keeps the previous
            // text; Thread.Sleep pauses the UI thread for 500 ms before the copy.
            if (ofdLoadTemplate.ShowDialog() == DialogResult.OK)
            {
                Thread.Sleep(500);
                tbLoadConnectTemplate.Text = ofdLoadTemplate.FileName;
            }
        }
        /// <summary>
        /// 浏览Citrix 证书
        /// </summary>
        private void btnCitrixKey_Click(object sender, EventArgs e)
        {
            // Same flow as btnLoadConnectTemplate_Click; tbCitrixKey holds the path that
            // frmMainTaskMgrCbCitrixKey_CheckedChanged requires before it accepts a check.
            if (ofdCitrixCertificate.ShowDialog() == DialogResult.OK)
            {
                Thread.Sleep(500);
                tbCitrixKey.Text = ofdCitrixCertificate.FileName;
            }
        }
        /// <summary>
        /// 安装Citrix cer
        /// </summary>
        private void frmMainTaskMgrCbCitrixKey_CheckedChanged(object sender, EventArgs e)
        {
            // Install and delete are exclusive: the delete box stays disabled while the install
            // box is checked, and clearing the install box re-enables it.
            frmMainTaskMgrCbDelCitrixKey.Enabled = !frmMainTaskMgrCbCitrixKey.Checked;
            // Checking with a blank path warns and unchecks the box again. That uncheck re-enters
            // this handler, which then re-enables frmMainTaskMgrCbDelCitrixKey, so a rejected
            // check leaves the delete box enabled.
            if (frmMainTaskMgrCbCitrixKey.Checked && string.IsNullOrWhiteSpace(tbCitrixKey.Text))
            {
                MessageBox.Show(res.GetString("frmMainTextCitrixFileIsNull"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                frmMainTaskMgrCbCitrixKey.Checked = false;
                return;
            }
        }
        /// <summary>
        /// 启用iTALC
        /// </summary>
        private void frmMainTaskMgrCbTeachingSoftwareCer_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the install box first clears and disables the removal box, then validates
            // the path in tbTeachingSoftwareCer.
            if (frmMainTaskMgrCbiTALCCer.Checked)
            {
                frmMainTaskMgrCbDeliTALCCer.Checked = false;
                frmMainTaskMgrCbDeliTALCCer.Enabled = false;

                // A blank path warns and unchecks the box; the re-entered handler takes the else
                // branch and enables frmMainTaskMgrCbDeliTALCCer again, undoing the disable above.
                if (string.IsNullOrWhiteSpace(tbTeachingSoftwareCer.Text.Trim()))
                {
                    MessageBox.Show(res.GetString("frmMainTextiTALCFileIsNull"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    frmMainTaskMgrCbiTALCCer.Checked = false;
                    return;
                }
            }
            else
            {
                frmMainTaskMgrCbDeliTALCCer.Enabled = true;
            }
        }
        /// <summary>
        /// 浏览iTALC .crt
        /// </summary>
        private void btnTeachingSoftwareCer_Click(object sender, EventArgs e)
        {
            // Same dialog flow as the other browse buttons; the chosen path is what the install
            // check box validates.
            if (ofdTeachingSoftwareCer.ShowDialog() == DialogResult.OK)
            {
                Thread.Sleep(500);
                tbTeachingSoftwareCer.Text = ofdTeachingSoftwareCer.FileName;
            }
        }
        /// <summary>
        /// 禁用iTALC
        /// </summary>
        private void frmMainTaskMgrCbDelTeachingSoftwareCer_CheckedChanged(object sender, EventArgs e)
        {
            // Checking removal locks the whole install side: its check box, path box and browse
            // button. Unchecking the install box fires its handler only if it was checked, and
            // that handler's else branch only enables this box.
            if (frmMainTaskMgrCbDeliTALCCer.Checked)
            {
                frmMainTaskMgrCbiTALCCer.Checked = false;
                frmMainTaskMgrCbiTALCCer.Enabled = false;
                tbTeachingSoftwareCer.Enabled = false;
                btnTeachingSoftwareCer.Enabled = false;

            }
            else
            {
                // Clearing removal unlocks all three install controls together.
                frmMainTaskMgrCbiTALCCer.Enabled = true;
                tbTeachingSoftwareCer.Enabled = true;
                btnTeachingSoftwareCer.Enabled = true;
            }
        }
        /// <summary>
        /// 禁用Citrix cer
        /// </summary>
        private void frmMainTaskMgrCbDelCitrixCer_CheckedChanged(object sender, EventArgs e)
        {
            // Counterpart of frmMainTaskMgrCbCitrixKey_CheckedChanged: the removal box disables
            // the install box while checked, and it needs a certificate name in
            // tbDelCitrixCertificate.
            frmMainTaskMgrCbCitrixKey.Enabled = !frmMainTaskMgrCbDelCitrixKey.Checked;
            // Unchecking after the warning re-enters this handler and re-enables
            // frmMainTaskMgrCbCitrixKey.
            if (frmMainTaskMgrCbDelCitrixKey.Checked && string.IsNullOrWhiteSpace(tbDelCitrixCertificate.Text))
            {
                MessageBox.Show(res.GetString("frmMainTextCitrixNameIsNull"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                frmMainTaskMgrCbDelCitrixKey.Checked = false;
                return;
            }
        }

        private void tbDelCitrixCertificate_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 显示状态道tcstatus列

        /// <summary>
        /// 显示已安装的证书
        /// </summary>
        public void DispalyCertificateStatus()
        {
            try
            {
                // The header is relabelled on the calling thread before the background pass
                // starts.
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTcMgrColumnCerStatus");
                // The per-row certificate queries run on a new thread, so the try block here only
                // covers starting that thread; an exception inside the loop is logged by
                // LoggingErrors.
                Thread ThreadCitrixCertificate = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                    {
                        // Each row is passed with column index 7, the same column the other
                        // readers in this region fill.
                        ThinClientCertificateStatus(varRow, 7);
                    }
                }));
                ThreadCitrixCertificate.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 显示USB的启用信息
        /// </summary>
        public void DisplayUSBON_OFF()
        {
            try
            {
                // cellIndex is a local captured by the delegates below, so every cell write in
                // this pass targets column 7.
                int cellIndex = 7;
              frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbUsbOperater");
                // The pass runs on a new thread, so each query blocks only that thread. Every grid
                // change goes through Invoke, which waits for the UI thread before the loop moves
                // on.
                Thread UsbRedirect = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        // The back colour is reset to white before the value is written, so a
                        // colour left on the cell by an earlier reader does not carry over.
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        // A true return means IsUsbEnable can be read; a false return shows
                        // Unknown whatever the flag holds.
                        if (tcMgr.ManagerIsEnableUsb((ThinClient)varRows.Tag))
                        {
                            // Only writes the flag to the console; it does not affect the cell.
                            Console.WriteLine(((ThinClient)varRows.Tag).IsUsbEnable.ToString());
                            if (((ThinClient)varRows.Tag).IsUsbEnable)
                            {
                              // The On and Off texts reuse the same resource strings as
                              // DisplayiTALCStatus, so they follow the UI language.
                              Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTaskMgrRbtniTALCOn"); });
                            }
                            else
                            {
                               Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTaskMgrRbtniTALCOff"); });
                            }
                        }
                        else
                        {
                           Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                UsbRedirect.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// 显示iTALC状态
        /// </summary>
        public void DisplayiTALCStatus()
        {
            // Same structure as DisplayUSBON_OFF: ManagerIsiTALCOpen decides whether TCIsiTALCOpen
            // is read, and a false return shows Unknown.
            try
            {
                int cellIndex = 7;
               frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbDeliTALCOn_off");
                Thread iTALCStatus = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        if (tcMgr.ManagerIsiTALCOpen((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).TCIsiTALCOpen)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTaskMgrRbtniTALCOn"); });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTaskMgrRbtniTALCOff"); });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                iTALCStatus.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 显示iTALC证书状态
        /// </summary>
        public void DispalyiTALCCertificateStatus()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTextiTALCCertificateStatus");
                Thread iTALCCertificate = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        // ManagerIsExitiTALCCertificate gates VIsExitiTALCCertificate; the cell
                        // then shows the present or absent certificate text, or Unknown when the
                        // query fails.
                        if (tcMgr.ManagerIsExitiTALCCertificate((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).VIsExitiTALCCertificate)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextExitiTALCCertificate"); });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextNoiTALCCertificate"); });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                iTALCCertificate.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// 显示VauioSpice状态
        /// </summary>
        public void DisplayVAudioStatus()
        {
            try
            {
                int cellIndex = 7;//VAudioStatus
               frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainVAudioHeaderText");
                Thread VAudio = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        // Unlike DisplayUSBON_OFF, the On and Off texts here are fixed English
                        // literals rather than resource strings, so they do not follow the UI
                        // language.
                        if (tcMgr.ManagerVAudioStatus((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).IsAudioOpen)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "On"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Off"; });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                VAudio.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 显示AutoPower状态
        /// </summary>
        public void DisplayAutoPowerStatus()
        {
            try
            {
                int cellIndex = 7;
               frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbAutoPWROn");
                Thread AutoPower = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        // Same literal On and Off pattern, gated by ManagerAutoPowerStatus and
                        // read from IsAutoPWROn.
                        if (tcMgr.ManagerAutoPowerStatus((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).IsAutoPWROn)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "On"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Off"; });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                AutoPower.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// Shows the HDMI audio state in column 7 with the same query-then-flag pattern, using
        /// IsHDMIAudio as the flag and literal On and Off text.
        /// </summary>
        public void DisplayHDMIAudioStatus()
        {
            try
            {
                int cellIndex = 7;
              frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbHdmiAudio");
                Thread HDMIAudio = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        if (tcMgr.ManagerHDMIAudioStatus((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).IsHDMIAudio)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "On"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Off"; });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                HDMIAudio.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// Shows whether the ZENNEMEX client is running, in column 7, using the same
        /// success-then-flag pattern as the other On and Off readers.
        /// </summary>
        public void DisplayJYClientStatus()
        {
            try
            {
                int cellIndex = 7;
                // The header text comes from the resource key cbJYClient.
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("cbJYClient");
                Thread JYClient = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        // A false return shows Unknown; IsJYClientOpen is read only after a true
                        // return.
                        if (tcMgr.ManagerJYClientStatus((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).IsJYClientOpen)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "On"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Off"; });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                JYClient.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// 网络唤醒状态
        /// </summary>
        public void DisplayWOLStatus()
        {
            // Wake-on-LAN state follows the same pattern: ManagerWOLStatus gates IsWOL, which maps
            // to literal On or Off.
            try
            {
                int cellIndex = 7;
               frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("cbWol");
                Thread WOL = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        if (tcMgr.ManagerWOLStatus((ThinClient)varRows.Tag))
                        {
                            if (((ThinClient)varRows.Tag).IsWOL)
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "On"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Off"; });
                            }
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                WOL.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
        /// <summary>
        /// USB是否可读写
        /// </summary>
        public void USBVisibleStatus()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("USBVisibleStatus");//USBVisibleStatus
                Thread ThreadUsbVisibleStatuse = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRow.Cells[cellIndex].Style.BackColor = Color.White; });
                        ThinClient varTc = (ThinClient)varRow.Tag;
                        // ManagerIsUsbFlashReadonly reports whether the query succeeded, and
                        // UsbFlashReadonly the answer; a failed query is shown as Unknown.
                        bool known = tcMgr.ManagerIsUsbFlashReadonly(varTc);
                        // Worked cases: known and read-only shows the read-only text; known and
                        // writable shows the read-write text; not known shows Unknown whatever
                        // UsbFlashReadonly holds.
                        if (known && varTc.UsbFlashReadonly)
                        {
                            Invoke((Action)delegate { varRow.Cells[cellIndex].Value = res.GetString("USBVisibleStatusReadonly"); });
                        }
                        else if (known)
                            Invoke((Action)delegate { varRow.Cells[cellIndex].Value = res.GetString("USBVisibleStatusRW"); });
                        else
                            Invoke((Action)delegate { varRow.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                    }
                }));
                ThreadUsbVisibleStatuse.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 显示带宽
        /// </summary>
        public void DisplayBandwith()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTextBandWidth");
                Thread ThreadBandWith = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRow in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRow.Cells[cellIndex].Style.BackColor = Color.White; });
                        // Shares ManagerGetNetBandwidth with DisplayTcNetBandwidth, but writes
                        // column 7 through Invoke from a worker thread and shows Unknown rather
                        // than a blank on failure.
                        if (tcMgr.ManagerGetNetBandwidth((ThinClient)varRow.Tag))
                        {
                            // NetBandWith is placed in the cell as it is and formatted by the
                            // grid, not converted with ToString.
                            Invoke((Action)delegate { varRow.Cells[cellIndex].Value = ((ThinClient)varRow.Tag).NetBandWith; });
                        }
                        else
                            Invoke((Action)delegate { varRow.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                    }
                }));
                ThreadBandWith.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }


        /// <summary>
        /// Reads only the WirelessMac already stored on each ThinClient, with no tcMgr query and no
        /// thread, and writes cells directly, so it must be called on the UI thread.
        /// </summary>
        public void DisplayWirelessMac()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainWirelessMac");
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        varRows.Cells[cellIndex].Style.BackColor = Color.White;
                        // A null or empty address shows Unknown.
                        if (!string.IsNullOrEmpty(((ThinClient)varRows.Tag).WirelessMac))
                        {
                            varRows.Cells[cellIndex].Value = ((ThinClient)varRows.Tag).WirelessMac;
                        }
                        else
                        {
                            varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown");
                        }
                    }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Queries each client through ManagerCurrentGovernory on the calling thread and writes
        /// cells directly, so the calling thread waits for each query in turn.
        /// </summary>
        public void DisplayHighPerformance()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainHighPerformance");
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        varRows.Cells[cellIndex].Style.BackColor = Color.White;
                        if (tcMgr.ManagerCurrentGovernory((ThinClient)varRows.Tag))
                        {
                            // The governor value is lower-cased and searched for performance:
                            // Performance or performance shows On, and ondemand shows Off. A null
                            // value throws here, and the catch ends the pass for the remaining
                            // rows.
                            if (((ThinClient)varRows.Tag).CurrentGovernorValue.ToLower().Contains(@"performance"))
                            {
                                varRows.Cells[cellIndex].Value = "On";
                            }
                            else
                            {
                                varRows.Cells[cellIndex].Value = "Off";
                            }
                        }
                        else
                        {
                            varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown");
                        }
                    }
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 显示Agent版本
        /// </summary>
        public void DisplayThinClientAgentVersion()
        {
            // Agent version uses the worker-thread pattern; the AgentVersion string is shown as it
            // is after a true ManagerGetAgentVersion return, and Unknown otherwise.
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrTcStatusAgentVersion");
                Thread agentVersion = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        if (tcMgr.ManagerGetAgentVersion((ThinClient)varRows.Tag))
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = ((ThinClient)varRows.Tag).AgentVersion; });
                        }
                        else
                        {
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                        }
                    }
                }));
                agentVersion.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

#region 显示UI发布时间
        /// <summary>
        /// UI发布时间
        /// </summary>
        public void DisplayUIReleaseTime()
        {
            // Like DisplayWirelessMac, this only reads the stored UiVersion without a query and
            // writes on the calling thread; a null or empty value shows Unknown.
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrTcStatusUIVersion");
               
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        varRows.Cells[cellIndex].Style.BackColor = Color.White;
                        if (!string.IsNullOrEmpty(((ThinClient)(varRows.Tag)).UiVersion))
                        {
                            varRows.Cells[cellIndex].Value = ((ThinClient)(varRows.Tag)).UiVersion;
                        }
                        else
                        {
                            varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown");
                        }
                    }
              

            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
#endregion
        /// <summary>
        /// 读取瘦客户机分辨率
        /// </summary>
        public void DisplayTCResolution()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbResolution");
                // The Resolution code is read only after ManagerGetResolution returns true, then
                // turned into text by a fixed table.
                Thread resolution = new Thread(LoggingErrors(delegate()
               {
                   foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                   {
                       Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                       if (tcMgr.ManagerGetResolution((ThinClient)varRows.Tag))
                       {
                           // Codes 0 to 8, 10 and 11 have text; code 9 and any other value fall to
                           // default and show Unknown. For example, code 5 shows 1920x1080 and
                           // code 11 shows Auto.
                           switch (((ThinClient)varRows.Tag).Resolution)
                           {
                               case 0:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "800x600"; });
                                   break;
                               case 1:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1024x768"; });
                                   break;
                               case 2:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1280x720"; });
                                   break;
                               case 3:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1440x900"; });
                                   break;
                               case 4:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1600x1200"; });
                                   break;
                               case 5:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1920x1080"; });
                                   break;
                               case 6:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1280x1024"; });
                                   break;
                               case 7:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1366x768"; });
                                   break;
                               case 8:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "1600x900"; });
                                   break;
                               case 10:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "2560x1440"; });
                                   break;
                               case 11:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "Auto"; });
                                   break;
                               default:
                                   Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                                   break;
                           }

                       }
                       else
                           Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                   }
               }));
                resolution.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// 读取瘦客户机的语言
        /// </summary>
        public void DisplayTCLanguage()
        {
            try
            {
                int cellIndex = 7;
                frmMainTaskMgrColumnCerStatus.HeaderText = res.GetString("frmMainTaskMgrCbLanguage");
                Thread Thlanguage = new Thread(LoggingErrors(delegate()
                {
                    foreach (DataGridViewRow varRows in dgvTaskDisplay.Rows)
                    {
                        Invoke((Action)delegate { varRows.Cells[cellIndex].Style.BackColor = Color.White; });
                        ThinClient varTc = (ThinClient)(varRows.Tag);
                        // Language is read only after ManagerGetLanguage returns true; a false
                        // return shows Unknown.
                        if (tcMgr.ManagerGetLanguage(varTc))
                        {
                            // The language string is matched by substring in the order zh_CN,
                            // en_US, ko_KR. A value containing none of them shows Unknown.
                            if (varTc.Language.Contains("zh_CN"))
                            {
                                // Contains is ordinal and case-sensitive, so a value such as
                                // en_US.UTF-8 shows English, while en_us would show Unknown.
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "中文"; });
                            }
                            else if (varTc.Language.Contains("en_US"))
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "English"; });
                            }
                            else if (varTc.Language.Contains("ko_KR"))
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = "한글"; });
                            }
                            else
                            {
                                Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                            }
                        }
                        else
                            Invoke((Action)delegate { varRows.Cells[cellIndex].Value = res.GetString("frmMainTextUnknown"); });
                    }
                }));
                Thlanguage.Start();
            }
            catch (Exception ex)
            {
                TCApi.Util.log(ex.ToString());
            }
        }
#endregion

    }

}
