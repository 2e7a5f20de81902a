using System;
#if USE_PANELMENU
using ComponentFactory.Krypton.Toolkit;
#endif
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
#if USE_PANELMENU
using System.Management;
#endif
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Windows.Forms;
using TCApi;
using TCOEMSwitch;
using DorveVio.Utils;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using DorveVio.Model;
using DorveVio.ViewModel;
using log4net.Repository.Hierarchy;
using log4net.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VNC;

namespace DorveVio
{
    public partial class JYfrmMain : Form
	{


//*******************************tabpage task*********************

        private void cbSleep_CheckedChanged(object sender, EventArgs e)
        {
            
            CheckBox cbSleep = (CheckBox)sender;
            try
            {
                if (cbSleep.Checked)
                {
                    cbWakeup.Checked = false;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }

        }

       

        private void cbWakeup_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbWakeup = (CheckBox)sender;
            try
            {
                if (cbWakeup.Checked)
                {
                    cbSleep.Checked = false;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }

        }

        private void cbEnableAP6335_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnableAP6335.Checked)
            {
                cbDisableAP6335.Checked = false;
            }
        }

        private void cbDisableAP6335_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDisableAP6335.Checked)
            {
                cbEnableAP6335.Checked = false;
            }
        }

        private void cbSettingZone_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSettingZone.Checked)
            {
                //如果时区设置未被选择，则同步时区为默认必须被选择
                frmMainTaskMgrCbAdjustTime.Checked = true;
            }
        }

        private void cbUseNTP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseNTP.Checked)
            {
                //NTP正确时间为正确同步时间，则选择同步时间为默认被选择.
                frmMainTaskMgrCbAdjustTime.Checked = true;
            }
        }

        private void cbZoneSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ArrayList cities = (ArrayList)timeMap[cbZoneSelect.SelectedItem.ToString()];

                cbCitySelect2.Items.Clear();
                foreach (String city in cities)
                {
                    cbCitySelect2.Items.Add(city);
                }
            }catch(Exception ex)
            {
                Util.log(ex.Message);
            }
        }

        private void tbOutput_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void cbConnectParamEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbAccountBinding.Checked)
            {
                this.cbClassRoom_ThinClientNameEdit.Checked = false;
                this.tbClassRoom_ThinClientNamePostfix.Enabled = false;
                this.tbClassRoom_ThinClientNamePR.Enabled = false;
                this.tbClassRoom_ServerAddress.Enabled = true;
                this.tbClassRoom_UserNamePR.Enabled = true;
                this.tbClassRoom_UserNamePostfix.Enabled = true;
                this.tbClassRoom_Password.Enabled = true;
            }
            else
            {
                this.tbClassRoom_ServerAddress.Enabled = false;
                this.tbClassRoom_UserNamePR.Enabled = false;
                this.tbClassRoom_UserNamePostfix.Enabled = false;
                this.tbClassRoom_Password.Enabled = false;
            }
        }
        private void cbClassRoom_ThinClientNameEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbClassRoom_ThinClientNameEdit.Checked)
            {
                this.cbAccountBinding.Checked = false;
                this.tbClassRoom_ThinClientNamePostfix.Enabled = true;
                this.tbClassRoom_ThinClientNamePR.Enabled = true;
                this.tbClassRoom_ServerAddress.Enabled = false;
                this.tbClassRoom_UserNamePR.Enabled = false;
                this.tbClassRoom_UserNamePostfix.Enabled = false;
                this.tbClassRoom_Password.Enabled = false;
            }
            else
            {
                this.tbClassRoom_ThinClientNamePostfix.Enabled = false;
                this.tbClassRoom_ThinClientNamePR.Enabled = false;
            }
        }
        private void tbClassRoom_Password_TextChanged(object sender, EventArgs e)
        {

        }

        private void frmMainTcMgrTbCertificate_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbMonitorPowerSave_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMonitorPowerSave.Checked)
            {
                panel17.Enabled = true;
            }
            else
            {
                panel17.Enabled = false;
            }
        }
        private void UpdateDisplayView(ThinClient tc)
        {
            try
            {
                //****************初始化tab任务界面**************
                Boolean tcExist = false;
                Boolean tcChanged = false;
                string tcip = string.Empty;
                // The main grid's row of tc: the changed one, or the one added at the end.
                DataGridViewRow addrow = null;
                //***************初始化tab一览01界面，并刷新****************
                if (dgvMainDisplay.RowCount > 0 && !tc.Addr.Contains("NOLICENSE"))
                {
                    foreach (DataGridViewRow row in dgvMainDisplay.Rows)
                    {
                        if (row.Cells[2].Value.ToString().Equals(tc.Addr))
                        {
                            tcMgr.ManagerGetNetworkConfig(tc);
                            if (!tc.IP.Equals(row.Cells[3].Value.ToString()))
                            {
                                tcChanged = true;
                                // The old address, which the task and net-test rows of tc still hold
                                // beside its name.
                                tcip = row.Cells[3].Value.ToString();
                                addrow = row;
                                row.Cells[1].Value = tc.ProductKey;
                                row.Cells[3].Value = tc.IP;
                                row.Cells[4].Value = tc.Mac;
                                row.Cells[5].Value = tc.Version;
                                switch (TCMCerStatus(tc))
                                {
                                    case TCApi.TCEnums.TCCertificateStatus.None:
                                        row.Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerNone");
                                        row.Cells[6].Style.BackColor = Color.Yellow;
                                        break;
                                    case TCApi.TCEnums.TCCertificateStatus.Match:
                                        row.Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerMatch");
                                        row.Cells[6].Style.BackColor = Color.Green;
                                        break;
                                    case TCApi.TCEnums.TCCertificateStatus.NoMatch:
                                        row.Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByNoMatch");
                                        row.Cells[6].Style.BackColor = Color.Red;
                                        break;

                                }
                                row.Cells[7].Value = tc.SerialNo;
                                row.Cells[8].Tag = tc.VNCOnOff;
                                row.Cells[8].Value = tc.VNCOnOff ? res.GetString("enable") : res.GetString("disable");
                                row.Cells[9].Value = res.GetString("frmMainTcMgrColumnOpt");
                                row.Tag = tc;
                            }
                            tcExist = true;
                            break;
                        }
                    }
                }

                TCApi.TCEnums.TCCertificateStatus status = TCMCerStatus(tc);
                if (!tcExist)
                {
                    int index = dgvMainDisplay.Rows.Add();
                    ThinClientOnlineCount++;
                    this.frmMainTcMgrLbTCCount.Text = ThinClientOnlineCount.ToString();
                    dgvMainDisplay.Rows[index].Cells[0].Value = (index + 1);
                    dgvMainDisplay.Rows[index].Cells[1].Value = tc.ProductKey;
                    dgvMainDisplay.Rows[index].Cells[2].Value = tc.Addr;
                    dgvMainDisplay.Rows[index].Cells[3].Value = tc.IP;
                    dgvMainDisplay.Rows[index].Cells[4].Value = tc.Mac;
                    dgvMainDisplay.Rows[index].Cells[5].Value = tc.Version;
                    dgvMainDisplay.Rows[index].Cells[7].Value = tc.SerialNo;
                    dgvMainDisplay.Rows[index].Cells[8].Tag = tc.VNCOnOff;
                    dgvMainDisplay.Rows[index].Cells[8].Value = tc.VNCOnOff ? res.GetString("enable") : res.GetString("disable"); 
                    dgvMainDisplay.Rows[index].Cells[9].Value = res.GetString("frmMainTcMgrColumnOpt");

                    switch (status)
                    {
                        case TCApi.TCEnums.TCCertificateStatus.None:
                            dgvMainDisplay.Rows[index].Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerNone");
                            dgvMainDisplay.Rows[index].Cells[6].Style.BackColor = Color.Yellow;
                            break;
                        case TCApi.TCEnums.TCCertificateStatus.Match:
                            dgvMainDisplay.Rows[index].Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByCerMatch");
                            dgvMainDisplay.Rows[index].Cells[6].Style.BackColor = Color.Green;
                            break;
                        case TCApi.TCEnums.TCCertificateStatus.NoMatch:
                            dgvMainDisplay.Rows[index].Cells[6].Value = res.GetString("frmMainTcMgrCbFindThinClientByNoMatch");
                            dgvMainDisplay.Rows[index].Cells[6].Style.BackColor = Color.Red;
                            break;
                    }
                    dgvMainDisplay.Rows[index].Tag = tc;
                }

                if (tcChanged)
                {
                    #region   //*********删除一览前两项　特殊　修改过的终端*******************

                    foreach (DataGridViewRow rowTask in dgvTaskDisplay.Rows)
                    {
                        if (rowTask.Cells[4].Value.ToString().Equals(tcip) && tc.Addr.Equals(rowTask.Cells[3].Value))
                        {
                            dgvTaskDisplay.Rows.Remove(rowTask);

                            break;
                        }
                    }
                    foreach (DataGridViewRow rowNetTest in dgvNetTestDisplay.Rows)
                    {
                        if (rowNetTest.Cells[4].Value.ToString().Equals(tcip) && tc.Addr.Equals(rowNetTest.Cells[3].Value))
                        {

                            dgvNetTestDisplay.Rows.Remove(rowNetTest);

                            break;
                        }
                    }

                    #endregion

                }
                else if (!tcChanged & tcExist)
                    return;


                 
                 addrow = addrow ?? dgvMainDisplay.Rows[dgvMainDisplay.Rows.Count - 1];
                 int TaskBarIndex = dgvTaskDisplay.Rows.Add();
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[0].Value = false;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[1].Value = addrow.Cells[0].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[2].Value = addrow.Cells[1].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[3].Style = addrow.Cells[2].Style;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[3].Value = addrow.Cells[2].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[4].Value = addrow.Cells[3].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[5].Value = addrow.Cells[4].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[6].Value = addrow.Cells[5].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[7].Value = addrow.Cells[6].Value;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[7].Style = addrow.Cells[6].Style;
                dgvTaskDisplay.Rows[TaskBarIndex].Cells[8].Value = tc.HardwareVersion;
                 dgvTaskDisplay.Rows[TaskBarIndex].Cells[9].Value = "";

                dgvTaskDisplay.Rows[dgvTaskDisplay.Rows.Count-1].Tag = tc;

                //*************************NetTestTab

                 int NetTestBarIndex = dgvNetTestDisplay.Rows.Add();
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[0].Value = false;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[1].Value = addrow.Cells[0].Value;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[2].Value = addrow.Cells[1].Value;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[3].Style = addrow.Cells[2].Style;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[3].Value = addrow.Cells[2].Value;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[4].Value = addrow.Cells[3].Value;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[5].Value = addrow.Cells[4].Value;
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[6].Value = "";
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[7].Value = "";
                 dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[8].Value = "";
                dgvNetTestDisplay.Rows[NetTestBarIndex].Cells[9].Value = "";


                dgvNetTestDisplay.Rows[NetTestBarIndex].Tag = tc;



            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());

            }

        }



        private void btnExportLog_Click(object sender, EventArgs e)
        {

            if ((fbdExportLog.ShowDialog() == DialogResult.OK))
            {
                tbExportLog.Text = fbdExportLog.SelectedPath;
            }
            else
            {
                return;
            }
            if (!System.IO.Directory.Exists(this.tbExportLog.Text))
            {

                MessageBox.Show(res.GetString("frmMainTextDirectoryNoExit"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void frmMainTaskMgrBtnScreenshot_Click(object sender, EventArgs e)
        {
            if (fbdScreenshot.ShowDialog() == DialogResult.OK)
            {
                frmMainTaskMgrTbScreenshot.Text = fbdScreenshot.SelectedPath;
            }
        }

             private void cbExportLog_CheckedChanged(object sender, EventArgs e)
        {
            if((cbExportLog.Checked)&(String.IsNullOrWhiteSpace(tbExportLog.Text)))
            {
                MessageBox.Show(res.GetString("ExportLogSelectDirectory"), res.GetString("frmMainTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cbExportLog.Checked = false;
                return;
            }


        }


               private void dgvMainDisplay_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            #region ************Emit_choice***************


            if (e.RowIndex == -1)
            {
                return;
            }
            
            if (dgvMainDisplay.Rows[e.RowIndex].Cells[8].Tag == null)
            {
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (cmdDGVList.Tag == null)
            {
                cmdDGVList.Tag = new object[2];
            }

            var tag = cmdDGVList.Tag as object[];
            tag[0] = e.RowIndex;
            if (dgvMainDisplay.Rows[e.RowIndex].Tag == null)
            {
                tag[1] = dgvMainDisplay.Rows[e.RowIndex].Cells[4].Value;
                cmdDGVList.Items[0].Enabled = true;
                for (int i = 1; i < cmdDGVList.Items.Count; i++)
                {
                    cmdDGVList.Items[i].Enabled = false;
                }
            }
            else
            {
                tag[1] = dgvMainDisplay.Rows[e.RowIndex].Tag;
                cmdDGVList.Items[0].Enabled = false;
                cmdDGVList.Items[1].Enabled = true;
                cmdDGVList.Items[2].Enabled = true;
                cmdDGVList.Items[3].Enabled = ((bool)dgvMainDisplay.Rows[e.RowIndex].Cells[8].Tag);
                cmdDGVList.Items[4].Enabled = !((bool)dgvMainDisplay.Rows[e.RowIndex].Cells[8].Tag);
                cmdDGVList.Items[5].Enabled = ((bool)dgvMainDisplay.Rows[e.RowIndex].Cells[8].Tag);
                for (int i = 6; i < cmdDGVList.Items.Count; i++)
                {
                    cmdDGVList.Items[i].Enabled = true;
                }
            }

            cmdDGVList.Show(Control.MousePosition);



          #endregion
        }

               private void Mi_Click(object sender, EventArgs e)
               {
                   int opType = int.Parse((sender as ToolStripMenuItem).Tag.ToString());
                   int index = 0;
                   ThinClient thinClient = null;
                   String mac = null;
                   object[] tag = cmdDGVList.Tag as object[];
                   if (opType == 1)
                   {
                       mac = tag[1].ToString();
                   }
                   else
                   {
                       index = (int)tag[0];
                       thinClient = tag[1] as ThinClient;
                   }
                   object result;
                   switch (opType)
                   {
                       case 1:
                           WakeonLAN.WakeUp(WakeonLAN.ConvertMacToBytes(mac));
                           MessageBox.Show(res.GetString("msgbox_sendwakeonlan_success"), res.GetString("msgbox_tips"));
                           break;
                       case 2:
                           if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => thinClient.Halt(), null, out result))
                           {
                               if (!(bool)result)
                               {
                                   MessageBox.Show(string.Format(res.GetString("msgbox_turnoff_fail"), thinClient.Addr), res.GetString("msgbox_tips"));
                               }
                               else
                               {
                                   foreach (DataGridViewRow row in dgvMainDisplay.Rows)
                                   {
                                       if (row.Tag != null && row.Tag.Equals(thinClient))
                                       {
                                           row.Tag = null;
                                           break;
                                       }
                                   }
                               }
                           }
                           break;
                       case 3:
                           if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => thinClient.Reboot(), null, out result))
                           {
                               if (!(bool)result)
                               {
                                   MessageBox.Show(string.Format(res.GetString("msgbox_reboot_fail"), thinClient.Addr), res.GetString("msgbox_tips"));
                               }
                           }
                           break;
                       case 4:
                           frmRemoteView f = new frmRemoteView(thinClient.IP, thinClient.Addr);

                           f.ShowDialog(this);
                           f.Dispose();

                           break;
                       case 5:

                           if (DialogResult.OK == MessageBox.Show(this, res.GetString("msgbox_sureSetVNCOn"), res.GetString("msgbox_tips"), MessageBoxButtons.OKCancel))
                               if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => thinClient.SetVNCServer(true, ""), null, out result))
                               {
                                   if ((bool)result)
                                   {
                                       dgvMainDisplay.Rows[index].Cells[8].Tag = true;
                                       dgvMainDisplay.Rows[index].Cells[8].Value = res.GetString("enable");
                                   }
                                   else
                                   {
                                       MessageBox.Show(this, res.GetString("msgbox_SetVNCOnFail"), res.GetString("msgbox_tips"), MessageBoxButtons.OK);
                                   }

                               }
                           break;
                       case 6:
                           if (DialogResult.OK == MessageBox.Show(this, res.GetString("msgbox_sureSetVNCOff"), res.GetString("msgbox_tips"), MessageBoxButtons.OKCancel))
                               if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => thinClient.SetVNCServer(false, ""), null, out result))
                               {
                                   if ((bool)result)
                                   {
                                       dgvMainDisplay.Rows[index].Cells[8].Tag = false;
                                       dgvMainDisplay.Rows[index].Cells[8].Value = res.GetString("disable");
                                   }
                                   else
                                   {
                                       MessageBox.Show(this, res.GetString("msgbox_SetVNCOffFail"), res.GetString("msgbox_tips"), MessageBoxButtons.OK);
                                   }

                               }

                           break;
                       case 7:
                           ExportConnectTemplate(thinClient);
                           break;
                       case 8:
                           cmsTVList.Hide();
                           DeviceMappingModel Model = new DeviceMappingModel();
                           if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => thinClient.IsAvailable(5000) ? InitDisableMappingModel(Model, thinClient) : false, Model, out result))
                           {
                               if ((bool)result)
                               {
                                   frmDeviceMapping dm = new frmDeviceMapping(thinClient, Model);
                                   dm.ShowDialog(this);
                               }
                               else
                               {
                                   MessageBox.Show(res.GetString("ThinClientOff"), res.GetString("msgbox_tips"));
                               }
                           }

                           break;

                   }
               }
               private void SaveConnectTemplate(ThinClient tc, string content)
               {
                   try
                   {
                            String filename = string.Empty;
                            SaveFileDialog savefile = new SaveFileDialog();
                            savefile.FileName = tc.Addr + ".data";
                            if (savefile.ShowDialog() == DialogResult.OK)
                            {
                                filename = savefile.FileName;
                            }
                
                       if (filename != string.Empty)
                       {
                          System.IO.File.WriteAllText(filename, content);
                       }
                   }
                   catch (Exception ex)
                   {
                       MessageBox.Show(ex.Message);
                       Util.log(ex.ToString());
                   }
               }

               private void ExportConnectTemplate(ThinClient tc)
               {
                   object result;

                   if (DialogResult.Cancel != frmWaitLoading.ShowDialog(this, (arg) => tc.getConnections(true).ToString(), null, out result))
                   {
                       if (result == null)
                           result = "";
                       SaveConnectTemplate(tc, result.ToString());
                   }
                   
                   

               }

               private bool InitDisableMappingModel(DeviceMappingModel Model, ThinClient tc)
               {
                   bool isredirect = tc.IsUsbEnableRedirect() && tc.IsUsbEnable;
                   Model.DisableAllDevice = !isredirect;

                   string deviceInfo = tc.GetUsbInfo();
                   if (deviceInfo != null)
                   {
                       string[] usgInfos = deviceInfo.Split('\n');
                       if (usgInfos != null)
                       {
                           foreach (string usbInfo in usgInfos)
                           {
                               if (usbInfo.StartsWith("pid_vid"))
                               {
                                   var tmpInfo = usbInfo.Split(new char[] { '=', '_' });
                                   if (tmpInfo.Length >= 4)
                                       Model.DisableCustomRedirectModel.PidVides.Add(new ViewModel.PidVidInfo() { Enabled = true, Pid = tmpInfo[2], Vid = tmpInfo[3] });
                               }
                               switch (usbInfo)
                               {
                                   case "class=01":
                                       Model.DisableClassRedirectModel.DisableAudio = true; break;
                                   case "class=0f":
                                       Model.DisableClassRedirectModel.DisableInput = true; break;
                                   case "class=06":
                                       Model.DisableClassRedirectModel.DisableScanner = true; break;
                                   case "class=07":
                                       Model.DisableClassRedirectModel.DisablePrinter = true; break;
                                   case "class=08":
                                       Model.DisableClassRedirectModel.DisableStorage = true; break;
                                   case "class=0e":
                                       Model.DisableClassRedirectModel.Disablevidio = true; break;
                                   case "class=0b":
                                       Model.DisableClassRedirectModel.DisableSmartCard = true; break;
                                   case "class=dc":
                                       Model.DisableClassRedirectModel.DisableOtherDevice = true; break;
                                   case "class=e0":
                                       Model.DisableClassRedirectModel.DisableOtherDevice = true; break;

                               }
                           }
                       }
                       return true;
                   }
                   return false;



               }

        private void frmMainTcMgrImportList_Click(object sender, EventArgs e)
        {
            tcMgr.ImportTCMacListData(true);
            TaskManager.TcModelImport[] iList = null;
            TaskManager.ThinClientTask.GetImportTcData(out iList);
            if (iList == null || iList.Length <= 0)
                return;
            dgvMainDisplay.Rows.Clear();
            dgvTaskDisplay.Rows.Clear();
            dgvNetTestDisplay.Rows.Clear();
            int indexNumber = 1;

            foreach (TaskManager.TcModelImport iItem in iList)
            {
                dgvMainDisplay.Rows.Add(indexNumber, "", iItem.TcName, "", iItem.TCMac, "", "", "", "", res.GetString("frmMainTcMgrColumnOpt"));
                dgvTaskDisplay.Rows.Add(false, indexNumber, "", iItem.TcName, "", iItem.TCMac, "", "", "", "");
                indexNumber++;

            }

            ThinClientOnlineCount = indexNumber - 1;
            frmMainTcMgrLbTCCount.Text = ThinClientOnlineCount.ToString();
        }

        private void btnNetTestSelectall_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvNetTestDisplay.Rows)
            {
                row.Cells[0].Value = true;
            }
        }

        private void btnNetTestUnselectall_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvNetTestDisplay.Rows)
            {
                
                    row.Cells[0].Value = false;
                
            }
        }

        private void frmManBtnStartNetTest_Click(object sender, EventArgs e)
        {
            this.frmManBtnStartNetTest.Enabled = false;
            List<Task> tlist = new List<Task>();
            var BandwitdthOption = cmbNetTestBandwidthList.SelectedItem.ToString();
            int Timesec = int.Parse(cmbNetTestdurtimeList.SelectedItem.ToString());
            foreach (DataGridViewRow row in dgvNetTestDisplay.Rows)
            {

                if ((bool)row.Cells[0].Value)
                {
                    this.SetNetTestDgvCells(row, "*", "*", "*", "");
                    tlist.Add(Task.Factory.StartNew((x) =>
                    {
                        var latest = x as object[];
                        ThinClient tc = latest[0] as ThinClient;
                        var datalengthstring = latest[1].ToString();
                        int sentcount = (int)latest[2];
                        NetTestExec(tc, datalengthstring, sentcount);
                    }, new object[] { row.Tag , BandwitdthOption,Timesec}));


                }
            }

            if (tlist.Count == 0)
            {
                this.frmManBtnStartNetTest.Enabled = true;
                return;
            }


            Task.Factory.StartNew((x) =>
            {
                if (_cancelNettest == null || _cancelNettest.IsCancellationRequested)
                {
                    _cancelNettest = new CancellationTokenSource();
                }

                var array = x as List<Task>;
                try
                {
                    Task.WaitAll(array.ToArray(), _cancelNettest.Token);
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.Invoke(new Action(() =>
                    {
                        this.frmManBtnStartNetTest.Enabled = true;
                    }));
                }
            }, tlist);


        }

        internal void SetNetTestDgvCells(DataGridViewRow row,string sendpackage,string lostpackage,string jitter,string result=null)
        {
            row.Cells[6].Value = sendpackage ;
            row.Cells[7].Value = lostpackage;
            row.Cells[8].Value = jitter;
            if (result != null)
            {
                row.Cells[9].Value = result;
            }

        }



        internal void NetTestExec(ThinClient tc ,string packagesize ,int count)
        {
            if (tc.GetIperfServerOpen())
            {
                if (!tc.IperfServerOpen)
                {
                    tc.StartIperfServer(5020);
                    Thread.Sleep(2000);
                    tc.GetIperfServerOpen();

                }

                if (tc.IperfServerOpen)
                {
                    NetSpeedTestIperf3Tools.Iperf3Data ipdata = new NetSpeedTestIperf3Tools.Iperf3Data() { };
                    try
                    {
                        if (NetSpeedTestIperf3Tools.GetUdpSpeedTestInfomation(ref ipdata, tc.IP, 5020, packagesize, count))
                        {
                            this.Invoke(new Action<object>((x) =>
                            {
                                var selectTc = x as ThinClient;

                                foreach (DataGridViewRow row in dgvNetTestDisplay.Rows)
                                {
                                    if (row.Tag == selectTc)
                                    {

                                        this.SetNetTestDgvCells(row, ipdata.SendDataCount, ipdata.LostDataCount, ipdata.AveJitter);
                                        if (ipdata.LostDataCount.Trim().Equals("0"))
                                        {
                                            row.Cells[9].Value = "Success";

                                        }
                                        else
                                        {
                                            row.Cells[9].Value = "Failed";
                                        }

                                        break;
                                    }
                                }


                            }), tc);
                            return;

                        }

                    }
                    catch (Exception ex)
                    {
                        Util.log(ex.ToString());
                    }


                }


            }
            this.Invoke(new Action<object>((x) =>
            {
                var selectTc = x as ThinClient;

                foreach (DataGridViewRow row in dgvNetTestDisplay.Rows)
                {
                    if (row.Tag == selectTc)
                    {

                        this.SetNetTestDgvCells(row, "--", "--", "--", "Timeout");

                        break;
                    }
                }


            }), tc);
        }

        private void dgvNetTestDisplay_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex != -1)
                {
                    DataGridViewCheckBoxCell cbc = (DataGridViewCheckBoxCell)dgvNetTestDisplay.Rows[e.RowIndex].Cells[0];

                    if (!Convert.ToBoolean(cbc.EditedFormattedValue))
                    {
                        cbc.Value = true;
                    }
                    else
                    {
                        cbc.Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            finally { }
        }

        private void frmMainTaskMgrCbRemoteTurnOn_CheckedChanged(object sender, EventArgs e)
        {
            frmMainTaskMgrCbPoweroff.Enabled = (!((CheckBox)sender).Checked);
            frmMainTaskMgrCbReboot.Enabled = (!((CheckBox)sender).Checked);
        }

        private void btn_disableclassredirect_Click(object sender, EventArgs e)
        {
            frmDisableClassDeviceRedirect fdc = new frmDisableClassDeviceRedirect(DisableClassRedirectModel);
            fdc.ShowDialog(this);
        }

        private void btn_disable_Click(object sender, EventArgs e)
        {
            frmDisableCustomDeviceRedirect fc = new frmDisableCustomDeviceRedirect(DisableCustomRedirectModel);
            fc.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
