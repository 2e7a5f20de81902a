/*
 * Runs the main window's thin-client management. It builds the list of addresses to probe, fills
 * and filters the two result grids, and pushes the checked settings to each terminal. ManagerInit
 * registers hosts taken from app.data or from the local adapter's subnet, and DoScanTask then
 * scans them. DisplayTCData and DispalyTCInformation put each terminal found into the device grid
 * and the task grid, with a ThinClient stored in each row's Tag. DoTask applies one terminal's
 * checked steps in a fixed order and reports progress through DisplayTaskResult, and GetTaskResult
 * polls a terminal after an upgrade. Several methods raise the terminal count shown on the form, a
 * static counter on JYfrmMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Diagnostics;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;

using TCApi;
using System.Management;

namespace DorveVio
{
    /// <summary>
    /// Carries the values chosen on the form into DoTask, together with the localized texts picked
    /// once in the constructor. The manager itself sits in a static field, so every instance works
    /// against the same one.
    /// </summary>
    class FrmMainFunction
    {
        public static int TcSelCount { get => _TcSelCount; set => _TcSelCount = value; }
        /// <summary>
        /// The manager that every device call in this class goes through, and whose Manager()
        /// dictionary TcFindAllTc lists. It is static, so all instances share one manager.
        /// </summary>
        public static TCManagerApi TCManagerApi { get => _GtcMgr; set => _GtcMgr = value; }

        private static int _TcSelCount;
        private static TCManagerApi _GtcMgr;

        /// <summary>
        /// Resolution text passed unchanged to ManagerDisplay when the resolution step is checked.
        /// </summary>
        public string strFrmMainCbResolutionListSelItem { get => _strFrmMainCbResolutionListSelItem; set => _strFrmMainCbResolutionListSelItem = value; }
        private string _strFrmMainCbResolutionListSelItem;

        /// <summary>
        /// Index into DoTask's locale table: 0 is en_US, 1 ko_KR, 2 zh_CN and 3 pl_PL. Any other
        /// value makes the lookup throw, which DoTask catches, so every later step is skipped.
        /// </summary>
        public int strFrmMainCbLanguageListSelItem { get => _strFrmMainCbLanguageListSelItem; set => _strFrmMainCbLanguageListSelItem = value; }
        private int _strFrmMainCbLanguageListSelItem;

        /// <summary>
        /// Sent as the new terminal password by ManagerPassword when the password step is checked.
        /// </summary>
        public string strFrmMainTbPassword { get => _strFrmMainTbPassword; set => _strFrmMainTbPassword = value; }
        private string _strFrmMainTbPassword;

        /// <summary>
        /// Passed straight to ManagerUSBOperate when either of the two USB policy boxes is checked.
        /// </summary>
        public bool strFrmMainCbUsbOperateSelItem { get => _strFrmMainCbUsbOperateSelItem; set => _strFrmMainCbUsbOperateSelItem = value; }
        private bool _strFrmMainCbUsbOperateSelItem;

        /// <summary>
        /// 0 passes true to ManagerVAudio, any other value false.
        /// </summary>
        public int cbVAudioSelectItem { get => _cbVAudioSelectItem; set => _cbVAudioSelectItem = value; }
        private int _cbVAudioSelectItem;

        /// <summary>
        /// Key text handed to ManagerIssuedCitrixCer when that step is checked.
        /// </summary>
        public string strFrmMainTaskMgrTbCitrixKey { get => _strfrmMainTaskMgrTbCitrixKey; set => _strfrmMainTaskMgrTbCitrixKey = value; }
        private string _strfrmMainTaskMgrTbCitrixKey;

        /// <summary>
        /// Certificate text handed to ManagerIssuediTALCCertificate when that step is checked.
        /// </summary>
        public string strFrmMainTcTeachingSoftwareCer { get => _strfrmMainTeachingSoftwareCer; set => _strfrmMainTeachingSoftwareCer = value; }
        private string _strfrmMainTeachingSoftwareCer;

        /// <summary>
        /// Certificate name handed to ManagerDeleteCitrixCer when the delete step is checked.
        /// </summary>
        public string strfrmMainTaskMgrTbCitrixCerName { get => _strfrmMainCitrixCerName; set => _strfrmMainCitrixCerName = value; }
        private string _strfrmMainCitrixCerName;

        /// <summary>
        /// Index 0 becomes WifiOn = 1 on the ThinClient in DoTask, and any other index becomes 0.
        /// </summary>
        public int WifiOnOffIndex { get => _wifiOnOffIndex; set => _wifiOnOffIndex = value; }
        /// <summary>
        /// Kept as text. DoTask parses it as whole minutes and sends 0 when it is empty, null or
        /// not a number.
        /// </summary>
        public string MonitorPowerSaveMinutes { get => _monitorPowerSaveMinutes; set => _monitorPowerSaveMinutes = value; }
        /// <summary>
        /// 0 passes true to ManagerSetUserConnectionWindow, other values false.
        /// </summary>
        public int UserConnectionOnOffIndex { get => _userConnectionOnOffIndex; set => _userConnectionOnOffIndex = value; }

        private int _wifiOnOffIndex;
        private string _monitorPowerSaveMinutes;
        private int _userConnectionOnOffIndex;

        /// <summary>
        /// Copied onto the ThinClient before ManagerWiFiSetting. DoTask replaces a null or empty
        /// SSID with a fixed placeholder before sending.
        /// </summary>
        public string WifiSSID { get => _wifiSSID; set => _wifiSSID = value; }
        public string WifiPassword { get => _wifiPassword; set => _wifiPassword = value; }
        /// <summary>
        /// Only index 0 lets 802.1X stay on, and only when both credentials below are non-blank.
        /// </summary>
        public int IEEE8021xOnOffIndex { get => _8021xOnOffIndex; set => _8021xOnOffIndex = value; }
        public string IEEE8021xUsername { get => _8021xUsername; set => _8021xUsername = value; }
        public string IEEE8021xPassword { get => _8021xPassword; set => _8021xPassword = value; }
        /// <summary>
        /// KYDServer and KYDSound are copied onto the ThinClient and also passed to
        /// ManagerSetKYDServer together.
        /// </summary>
        public string KYDServer { get => _kydServer; set => _kydServer = value; }
        public string KYDSound { get => _kydSound; set => _kydSound = value; }
        /// <summary>
        /// VNCOnOff and VNCPassword are copied onto the ThinClient and sent together by
        /// ManagerSetVNCServer.
        /// </summary>
        public bool VNCOnOff { get => _vncOnOff; set => _vncOnOff = value; }
        public string VNCPassword { get => _vncPassword; set => _vncPassword = value; }

        private string _wifiSSID;
        private string _wifiPassword;
        private int _8021xOnOffIndex;
        private string _8021xUsername;
        private string _8021xPassword;
        private string _kydServer;
        private string _kydSound;
        private bool _vncOnOff;
        private string _vncPassword;
        private string _scrotPath;

        /// <summary>
        /// DoTask turns each of these indexes into a bool in which 0 means true.
        /// VmwareToolbarOnOffIndex is the exception: for it, 1 means true.
        /// </summary>
        public int AutomaticallyOnOffIndex { get => _automatically; set => _automatically = value; }
        public int SpiceToolbarOnOffIndex { get => _spiceToolbarOnOffIndex; set => _spiceToolbarOnOffIndex = value; }
        public int VmwareToolbarOnOffIndex { get => _vmwareToolbarOnOffIndex; set => _vmwareToolbarOnOffIndex = value; }
        public int CitrixHDXCameraIndex { get => _citrixHDXCameraIndex; set => _citrixHDXCameraIndex = value; }
        public int CitrixToolbarIndex { get => _citrixToolbarIndex; set => _citrixToolbarIndex = value; }
        public int CitrixPrinterIndex { get => _citrixPrinterIndex; set => _citrixPrinterIndex = value; }
        /// <summary>
        /// Path handed to ManagerScreenshot first. If that call returns false, the screenshot is
        /// retried without a path.
        /// </summary>
        public string ScrotPath { get => _scrotPath; set => _scrotPath = value; }
        public int AutoPWROn { get => _AutoPWROnOffIndex; set => _AutoPWROnOffIndex = value; }
        public int HDMIAudio { get => _HDMIAudioOnOffIndex; set => _HDMIAudioOnOffIndex = value; }
        public int WOL { get => _WolOnOffIndex; set => _WolOnOffIndex = value; }

        private int _automatically;
        private int _AutoPWROnOffIndex;
        private int _HDMIAudioOnOffIndex;
        private int _WolOnOffIndex;
        /// <summary>
        /// 0 sends clone to ManagerSetDualMonitor, and any other value sends extend.
        /// </summary>
        public int cbDualMonitorSelectItem = 0;
        private int _spiceToolbarOnOffIndex;
        private int _vmwareToolbarOnOffIndex;
        private int _citrixHDXCameraIndex;
        private int _citrixToolbarIndex;
        private int _citrixPrinterIndex;

        /// <summary>
        /// 0 passes true to ManagerSetUsbFlashRW, other values false. A successful call also
        /// triggers the reboot step at the end of DoTask.
        /// </summary>
        public int USBSelectedIndex = 0;
        /// <summary>
        /// 0 passes true to ManagerJYClient, other values false.
        /// </summary>
        public int jyclientSelectIndex = 0;
        
        /// <summary>
        /// UI texts used in message boxes and grid cells. The constructor fills them in the UI
        /// culture's language, so they are empty only until construction ends.
        /// </summary>
        private string FrmMainFunctionTextScanRange = string.Empty;
        private string FrmMainFunctionTextHalt = string.Empty;
        private string FrmMainFunctionTextReboot = string.Empty;
        private string FrmMainFunctionTextAttribute = string.Empty;
        private string FrmMainFunctionTextTCCount = string.Empty;
        private string FrmMainFunctionTextError = string.Empty;
        private string TextWaitRunning = string.Empty;
        private string TextUpgradeRunning = string.Empty;
        private string TextSuccess = string.Empty;
        private string TextFail = string.Empty;
        private string TextUpgradeError = string.Empty;
        private string TextNoneCertificate = string.Empty;
        private string TextInvalidCertificate = string.Empty;
        private string TextValidCertificate = string.Empty;
        private string TextFindThinclientNoFound = string.Empty;
        private string TextFindThinclientDone = string.Empty;

        /// <summary>
        /// Picks the text set by an exact match on the current UI culture name. Only zh-CN gets the
        /// Chinese texts; every other culture, including other Chinese ones, gets English.
        /// </summary>
        public FrmMainFunction()
        {
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CN")
            {
                FrmMainFunctionTextScanRange = "请在IP设置里设置扫描范围！";
                FrmMainFunctionTextHalt = "关机";
                FrmMainFunctionTextReboot = "重启";
                FrmMainFunctionTextAttribute = "属性";
                FrmMainFunctionTextTCCount = "找到终端个数:";
                FrmMainFunctionTextError = "提示";
                TextWaitRunning = "等待执行";
                TextUpgradeRunning = "正在执行";
                TextSuccess = "成功";
                TextFail = "失败";
                TextUpgradeError = "升级异常";
                TextNoneCertificate = "无";
                TextInvalidCertificate = "无效";
                TextValidCertificate = "有效";
                TextFindThinclientNoFound = "查找结束，没有发现终端！";
                TextFindThinclientDone = "查找结束！";

            }
            else
            {
                FrmMainFunctionTextScanRange = "Please set the scanned IP range!";
                FrmMainFunctionTextHalt = "Power Off";
                FrmMainFunctionTextReboot = "Restart";
                FrmMainFunctionTextAttribute = "Properties";
                FrmMainFunctionTextTCCount = "The number of discovered TC:";
                FrmMainFunctionTextError = "Notification";
                TextWaitRunning = "Waiting";
                TextUpgradeRunning = "Running";
                TextSuccess = "Success";
                TextFail = " Failure";
                TextUpgradeError = "Error";
                TextNoneCertificate = "None";
                TextInvalidCertificate = "Invalid";
                TextValidCertificate = "Valid";
                TextFindThinclientNoFound = "Scan done!";
                TextFindThinclientDone = "Scan done";
            }
        }

        /// <summary>
        /// Reads timeout.txt beside the executable. If the whole text parses as an int, it becomes
        /// the manager's CommunicationTimeOut; TryParse's default style accepts surrounding
        /// whitespace, so a trailing newline is fine. A missing file or unparsable text leaves the
        /// current timeout as it was. The 3000 initializer never reaches the manager, because
        /// TryParse overwrites it and only a successful parse is applied.
        /// </summary>
        private void SetTimeOut(TCManagerApi tcMgr)
        {
            string tfName = AppDomain.CurrentDomain.BaseDirectory + "timeout.txt";
            if(File.Exists(tfName))
            {
                string data = File.ReadAllText(tfName);
                int timeout = 3000;
                if (data != null)
                {
                    if (Int32.TryParse(data, out timeout))
                    {
                        tcMgr.CommunicationTimeOut = timeout;
                    }
                }
            }
        }

        /// <summary>
        /// Rereads the timeout file on every call, then asks the manager to scan only when its
        /// tcMgr collection holds entries. A false result from the scan is logged as busy.
        /// Exceptions are logged and swallowed, so the caller gets no failure signal.
        /// </summary>
        public void DoScanTask(TCManagerApi tcMgr)
        {
            try
            {
                SetTimeOut(tcMgr);
                if (tcMgr.tcMgr.Count > 0)
                {
                    bool ret = tcMgr.ManagerScanThinClients();
                    if (false == ret)
                    {
                        tcMgr.Logger("System is busy now!");
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the host list to register. It first tries an inclusive start/end range read from
        /// app.data; otherwise it uses the subnet of the adapter whose first address equals the
        /// local IP. The local IP is left out either way. Each source is walked twice, once to
        /// count and once to fill an array of exactly that size. ManagerInit is called only when at
        /// least one host was collected.
        /// </summary>
        public void ManagerInit()
        {

            IPSegment segment = null;
            string[] hosts = null;
            int k = 0;
            string localip = GlobalUtils.GetLocalIP();

            // config becomes true as soon as app.data holds non-empty text. The subnet fallback
            // runs only while it stays false, so a file range that yields no host still prevents
            // the fallback.
            bool config = false;
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "\\app.data";
            if (File.Exists(fileName))
            {
                string data = File.ReadAllText(fileName);
                if (data != null)
                {
                    if (data != string.Empty && data != "")
                    {

                        int count = 0;
                        string[] ips = data.Split('/');
                        config = true;

                        uint s = BitConverter.ToUInt32(IPAddress.Parse(ips[0]).GetAddressBytes().Reverse().ToArray(), 0);
                        uint t = BitConverter.ToUInt32(IPAddress.Parse(ips[1]).GetAddressBytes().Reverse().ToArray(), 0);

                        for (uint u = s; u <= t; ++u)
                        {
                            // Converting back reverses the bytes again to network order. The round
                            // trip through IPAddress gives the dotted form that is compared with
                            // localip.
                            if (!IPAddress.Parse(new IPAddress(BitConverter.GetBytes(u).Reverse().ToArray()).ToString()).ToString().Equals(localip))
                            {
                                ++count;
                            }
                        }
                        if (count > 0)
                        {
                            hosts = new string[count];
                            k = 0;
                            // The second pass applies the same local-IP filter, so exactly count
                            // slots are filled and k ends equal to count.
                            for (uint u = s; u <= t; ++u)
                            {
                                IPAddress ipaddress = IPAddress.Parse(new IPAddress(BitConverter.GetBytes(u).Reverse().ToArray()).ToString());

                                if (!ipaddress.ToString().Equals(localip))
                                {
                                    hosts[k++] = ipaddress.ToString();
                                }
                            }

                        }
                    }
                }
            }

            if (config == false)
            {
                // The segment is that of the adapter holding GetLocalIP's address. Without one (no
                // such adapter, or no WMI) no host is counted and none is registered.
                try
                {
                    // Enumerates every network adapter configuration through WMI. IPAddress and
                    // IPSubnet are arrays, and their first entries are taken as the adapter's
                    // address and mask. Each ManagementObject is disposed by the using, and the
                    // loop stops at the first adapter that matches.
                    using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    foreach (ManagementObject mo in moc)
                    using (mo)
                    {
                        string[] addresses = mo["IPAddress"] as string[];
                        string[] subnets = mo["IPSubnet"] as string[];
                        if (addresses != null && subnets != null && addresses.Length > 0 && subnets.Length > 0 && addresses[0].Equals(localip))
                        {
                            segment = new IPSegment(addresses[0], subnets[0]);
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Util.log(ex.ToString());
                }
                // count stays 0 when no matching adapter was found or the query failed. In that
                // case neither branch below runs and no host is registered.
                int count = 0;
                if (segment != null)
                {
                    foreach (var ip in segment.Hosts())
                    {
                        if (!IpHelpers.ToIpString(ip).Equals(localip))
                        {
                            count++;
                        }
                    }
                }
                // The limit applies to the non-local addresses that Hosts() yields. Up to 499 are
                // registered; 500 or more fall to the branch that asks the user for a scan range
                // instead.
                if (count > 0 && count < 500)
                {
                    hosts = new string[count];
                    k = 0;
                    foreach (var ip in segment.Hosts())
                    {
                        if (!IpHelpers.ToIpString(ip).Equals(localip))
                        {
                            hosts[k++] = IpHelpers.ToIpString(ip);
                        }
                    }
                }
                else if (count >= 500)
                {
                    // Getting here means app.data was missing or empty, because non-empty text
                    // would have set config. The file is read again, and in either case the user
                    // is asked to set a scan range.
                    fileName = AppDomain.CurrentDomain.BaseDirectory + "\\app.data";
                    if (File.Exists(fileName))
                    {
                        string data = File.ReadAllText(fileName);
                        if (data == null || data == string.Empty || data == "")
                        {
                            MessageBox.Show(FrmMainFunctionTextScanRange, FrmMainFunctionTextError);
                        }
                    }
                    else
                    {
                        MessageBox.Show(FrmMainFunctionTextScanRange, FrmMainFunctionTextError);
                    }
                }

            }
            // Registers only when at least one host was collected; otherwise ManagerInit is not
            // called, and the manager is left as it was.
            if (hosts != null && hosts.Length > 0)
            {
                TCManagerApi.ManagerInit(hosts.Length, hosts);
            }
        }

        /// <summary>
        /// Clears the grid and fills it again from the manager's dictionary, skipping entries whose
        /// Addr is null, then tells the user the search has ended. Each terminal goes through
        /// DisplayTCData's add-or-update path, but only against rows added during this pass.
        /// </summary>
        public void TcFindAllTc(DataGridView dgv, int flag, JYfrmMain frmMain)
        {
            ClearDataGridView(dgv);
            foreach (var tc in _GtcMgr.Manager().Values)
            {
                if (tc.Addr != null)
                {
                    DisplayTCData(dgv, tc, flag, frmMain);
                }
            }
            MessageBox.Show(TextFindThinclientDone, FrmMainFunctionTextError, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Filters rows in place by a substring match on the product key column. That is column 1
        /// in the device grid layout (flag 0) and column 2 in the task grid, whose first column is
        /// a checkbox. Matching is case-sensitive, and an empty inputText matches every row. With
        /// flag 0, each visible row adds one to JYfrmMain.ThinClientOnlineCount and rewrites the
        /// label; this method only adds to the counter.
        /// </summary>
        public void SearchThinclientByType(DataGridView dgv, string inputText, int flag, JYfrmMain frmMain)
        {
            try
            {
                int columnIndex;
                if (flag == 0)
                {
                    columnIndex = 1;
                }
                else
                {
                    columnIndex = 2;
                }

                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Cells[columnIndex].Value.ToString().Contains(inputText))
                    {
                        row.Visible = true;
                        if (0 == flag)
                        {
                            JYfrmMain.ThinClientOnlineCount++;
                            frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                        }
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Same filter as SearchThinclientByType, on the Addr column: column 2 for flag 0, column 3
        /// otherwise. It has no exception handler, so a failure reaches the caller.
        /// </summary>
        public void SearchThinclientByName(DataGridView dgv, string inputText, int flag, JYfrmMain frmMain)
        {
            int columnIndex;
            if (flag == 0)
            {
                columnIndex = 2;
            }
            else
            {
                columnIndex = 3;
            }



            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Cells[columnIndex].Value.ToString().Contains(inputText))
                {
                    row.Visible = true;
                    if (0 == flag)
                    {
                        JYfrmMain.ThinClientOnlineCount++;
                        frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    }
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Same filter on the IP column: column 3 for flag 0, column 4 otherwise.
        /// </summary>
        public void SearchThinclientByIP(DataGridView dgv, string inputText, int flag, JYfrmMain frmMain)
        {
            int columnIndex;
            if (flag == 0)
            {
                columnIndex = 3;
            }
            else
            {
                columnIndex = 4;
            }
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Cells[columnIndex].Value.ToString().Contains(inputText))
                {
                    row.Visible = true;
                    if (0 == flag)
                    {
                        JYfrmMain.ThinClientOnlineCount++;
                        frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    }
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Same filter on the version column: column 5 for flag 0, column 6 otherwise.
        /// </summary>
        public void SearchThinclientByImgVersion(DataGridView dgv, string inputText, int flag, JYfrmMain frmMain)
        {
            int columnIndex;
            if (flag == 0)
            {
                columnIndex = 5;
            }
            else
            {
                columnIndex = 6;
            }
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Cells[columnIndex].Value.ToString().Contains(inputText))
                {
                    row.Visible = true;
                    if (0 == flag)
                    {
                        JYfrmMain.ThinClientOnlineCount++;
                        frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    }
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Filters on the ThinClient held in each row's Tag rather than on cell text, so inputText
        /// is not used. Every row must carry a ThinClient in its Tag for the cast to succeed.
        /// </summary>
        public void SearchThinclientByNoneCertificate(DataGridView dgv, string inputText, int flag, JYfrmMain frmMain)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (((ThinClient)row.Tag).CertificateStatus == TCEnums.TCCertificateStatus.None)
                {
                    row.Visible = true;
                    if (0 == flag)
                    {
                        JYfrmMain.ThinClientOnlineCount++;
                        frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    }
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows only the terminals whose stored certificate status is Match. The status is read
        /// from the ThinClient, not from the cell text.
        /// </summary>
        public void SearchThinclientByMatchCertificate(DataGridView dgv, int flag, JYfrmMain frmMain)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (((ThinClient)row.Tag).CertificateStatus == TCEnums.TCCertificateStatus.Match)
                {
                    row.Visible = true;
                    if (0 == flag)
                    {
                        JYfrmMain.ThinClientOnlineCount++;
                        frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    }
                }
                else
                {
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows only rows whose stored certificate status is NoMatch. Exceptions, such as a row
        /// without a ThinClient tag, are logged and end the pass early.
        /// </summary>
        public void SearchThinclientByNoMatchCertificate(DataGridView dgv, int flag, JYfrmMain frmMain)
        {
            try
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (((ThinClient)row.Tag).CertificateStatus == TCEnums.TCCertificateStatus.NoMatch)
                    {
                        row.Visible = true;
                        if (0 == flag)
                        {
                            JYfrmMain.ThinClientOnlineCount++;
                            frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                        }
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Unhides every row whose terminal Addr differs from string.Empty, which undoes an earlier
        /// filter; a null Addr also passes this test. With flag 0, the shared counter is raised
        /// once per visible row.
        /// </summary>
        public void FindAllTC(DataGridView dgv, int flag, JYfrmMain frmMain)
        {
            try
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (((ThinClient)row.Tag).Addr != string.Empty)
                    {
                        row.Visible = true;
                        if (0 == flag)
                        {
                            JYfrmMain.ThinClientOnlineCount++;
                            frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                        }
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        public void ClearDataGridView(DataGridView dgv)
        {
            dgv.Rows.Clear();
        }

        /// <summary>
        /// Adds or updates one terminal's row. flag 0 uses the device grid layout: number, key,
        /// Addr, IP, Mac, version, certificate, then three action texts. flag 1 uses the task grid
        /// layout, shifted one column right by a leading checkbox. A row is matched by Addr; on a
        /// match the network config is refreshed, and the row is moved to the end only if its IP
        /// changed. Exceptions go to the console, not the log.
        /// </summary>
        public void DisplayTCData(DataGridView dgv, ThinClient tc, int flag, JYfrmMain frmMain)
        {
            try
            {
                if (flag == 0)
                {
                    bool Found = false;
                    if (dgv.RowCount > 0)
                    {
                        // Addresses containing NOLICENSE are never matched against existing rows,
                        // so each such report adds a new row.
                        if (tc.Addr.Contains("NOLICENSE") == false)
                        {
                            //查找网段设置是否需要调整
                            foreach (DataGridViewRow row in dgv.Rows)
                            {
                                // The match is an exact string comparison on Addr, unlike
                                // DisplayTaskResult's substring test.
                                if (row.Cells[2].Value.ToString().Equals(tc.Addr)) // 存在设备 修改数据
                                {
                                    // Refreshes tc.IP from the terminal before comparing it to the
                                    // row, so an address change is caught on this same pass.
                                    TCManagerApi.ManagerGetNetworkConfig(tc);
                                    if (!(tc.IP.Equals(row.Cells[3].Value.ToString())))
                                    {
                                        // The removed row object still holds its cell values. That
                                        // is how its number and certificate text carry over into
                                        // the new row appended at the end.
                                        dgv.Rows.Remove(row);
                                        dgv.Rows.Add((int)row.Cells[0].Value, tc.ProductKey, tc.Addr, tc.IP, tc.Mac, tc.Version, row.Cells[6].Value, FrmMainFunctionTextAttribute, FrmMainFunctionTextHalt, FrmMainFunctionTextReboot);
                                        dgv.Rows[dgv.Rows.Count - 1].Tag = tc;
                                    }
                                    Found = true; break;
                                }
                            }
                        }
                    }

                    if (!Found)
                    {
                        // The counter and label are raised only when a form is passed, and only
                        // for rows added here.
                        if (frmMain != null)
                        {
                            JYfrmMain.ThinClientOnlineCount++;
                            frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                        }
                        // Rows.Add() returns the new row's index, and k + 1 gives a 1-based
                        // number, so the third row is numbered 3. A row moved by an IP change
                        // keeps its earlier number, so numbers can end up out of position order.
                        int k = dgv.Rows.Add();
                        dgv.Rows[k].Cells[0].Value = k + 1;
                        dgv.Rows[k].Cells[1].Value = tc.ProductKey;
                        dgv.Rows[k].Cells[2].Value = tc.Addr;
                        dgv.Rows[k].Cells[3].Value = tc.IP;
                        dgv.Rows[k].Cells[4].Value = tc.Mac;
                        dgv.Rows[k].Cells[5].Value = tc.Version;
                        dgv.Rows[k].Cells[7].Value = FrmMainFunctionTextAttribute;
                        dgv.Rows[k].Cells[8].Value = FrmMainFunctionTextHalt;
                        dgv.Rows[k].Cells[9].Value = FrmMainFunctionTextReboot;
                        // The certificate status comes from the form's TCMCerStatus. A value other
                        // than the three handled here leaves the certificate cell empty.
                        switch (frmMain.TCMCerStatus(tc))
                        {
                            case TCEnums.TCCertificateStatus.None:
                                {
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextNoneCertificate;
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                                    break;
                                }
                            case TCEnums.TCCertificateStatus.Match:
                                {
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextValidCertificate;
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                                    break;
                                }
                            case TCEnums.TCCertificateStatus.NoMatch:
                                {
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextInvalidCertificate;
                                    frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                                    break;
                                }

                        }

                        // The Tag carries the ThinClient that the certificate filters and the task
                        // code read back. The new row was appended last, so it is the row at Count
                        // - 1.
                        dgv.Rows[dgv.Rows.Count - 1].Tag = tc;
                    }
                }
                else if (flag == 1)
                {
                    // Task grid path: Addr is in column 3 and IP in column 4, one place to the
                    // right of the device layout.
                    bool Found = false;
                    if (dgv.RowCount > 0)
                    {
                        //查找网段设置是否需要调整
                        foreach (DataGridViewRow row in dgv.Rows)
                        {

                            // Matches on column 3, the Addr in the task-grid layout.
                            if (row.Cells[3].Value.ToString().Equals(tc.Addr)) // 存在设备 修改数据
                            {
                                // As in the device path, the IP is refreshed first, so a changed
                                // address is noticed here.
                                TCManagerApi.ManagerGetNetworkConfig(tc);
                                if (!(tc.IP.Equals(row.Cells[4].Value.ToString())))
                                {
                                    dgv.Rows.Remove(row);
                                    // Re-added unchecked, with empty certificate and status cells,
                                    // keeping the old number from column 1.
                                    dgv.Rows.Add(false, (int)row.Cells[1].Value, tc.ProductKey, tc.Addr, tc.IP, tc.Mac, tc.Version, "", "");
                                    dgv.Rows[dgv.Rows.Count - 1].Tag = tc;
                                }
                                Found = true; break;
                            }

                        }
                    }
                    if (!Found)
                    {
                        // The certificate text goes into column 7 here, and columns 8 and 9 are
                        // blanked. Column 9 is where DisplayTaskResult later writes the task
                        // status.
                        int k = dgv.Rows.Add();
                        dgv.Rows[k].Cells[0].Value = false;
                        dgv.Rows[k].Cells[1].Value = k + 1;
                        dgv.Rows[k].Cells[2].Value = tc.ProductKey;
                        dgv.Rows[k].Cells[3].Value = tc.Addr;
                        dgv.Rows[k].Cells[4].Value = tc.IP;
                        dgv.Rows[k].Cells[5].Value = tc.Mac;
                        dgv.Rows[k].Cells[6].Value = tc.Version;
                        dgv.Rows[k].Cells[8].Value = "";
                        dgv.Rows[k].Cells[9].Value = "";
                        switch (frmMain.TCMCerStatus(tc))
                        {
                            case TCEnums.TCCertificateStatus.None:
                                {
                                    dgv.Rows[k].Cells[7].Value = TextNoneCertificate;
                                    dgv.Rows[k].Cells[7].Style.BackColor = System.Drawing.Color.Yellow;
                                    break;
                                }
                            case TCEnums.TCCertificateStatus.Match:
                                {
                                    dgv.Rows[k].Cells[7].Value = TextValidCertificate;
                                    dgv.Rows[k].Cells[7].Style.BackColor = System.Drawing.Color.Green;
                                    break;
                                }
                            case TCEnums.TCCertificateStatus.NoMatch:
                                {
                                    dgv.Rows[k].Cells[7].Value = TextInvalidCertificate;
                                    dgv.Rows[k].Cells[7].Style.BackColor = System.Drawing.Color.Red;
                                    break;
                                }
                        }
                        dgv.Rows[dgv.Rows.Count - 1].Tag = tc;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }



        /// <summary>
        /// Keeps the device grid and the task grid in step for one reported terminal. A new
        /// terminal gets a device row and then a task row copied from it. A known Addr with an
        /// unchanged IP returns without touching either grid. A known Addr whose IP changed has its
        /// device row moved to the end, and its task row, found by the old IP, is replaced. The
        /// counter and label rise only for new terminals.
        /// </summary>
        public void DispalyTCInformation(ThinClient tc, JYfrmMain frmMain)
        {
            try
            {
                bool Found = false;
                bool isIPChange = false;
                String orignalIp = string.Empty;
                if (frmMain.dgvMainDisplay.RowCount > 0)
                {

                    // NOLICENSE addresses skip the search, so each report of one is treated as a
                    // new terminal.
                    if (tc.Addr.Contains("NOLICENSE") == false)
                    {
                        //查找网段设置是否需要调整
                        foreach (DataGridViewRow row in frmMain.dgvMainDisplay.Rows)
                        {
                            // 存在设备 修改数据
                            if (row.Cells[2].Value.ToString().Equals(tc.Addr))
                            {
                                TCManagerApi.ManagerGetNetworkConfig(tc);
                                if (!(tc.IP.Equals(row.Cells[3].Value.ToString())))
                                {
                                    isIPChange = true;
                                    // The old IP is kept because the task grid is searched by IP
                                    // in column 4, not by Addr.
                                    orignalIp = row.Cells[3].Value.ToString();
                                    frmMain.dgvMainDisplay.Rows.Remove(row);
                                    // Re-adds the row at the end with its old number. Column 6 is
                                    // left empty for the switch below, and the halt and reboot
                                    // texts go into columns 7 and 8.
                                    int rowIndex = frmMain.dgvMainDisplay.Rows.Add((int)row.Cells[0].Value, tc.ProductKey, tc.Addr, tc.IP, tc.Mac, tc.Version, "", FrmMainFunctionTextHalt, FrmMainFunctionTextReboot);

                                    frmMain.dgvMainDisplay.Rows[frmMain.dgvMainDisplay.Rows.Count - 1].Tag = tc;
                                    switch (frmMain.TCMCerStatus(tc))
                                    {
                                        case TCEnums.TCCertificateStatus.None:
                                            {
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Value = TextNoneCertificate;
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                                                break;
                                            }
                                        case TCEnums.TCCertificateStatus.Match:
                                            {
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Value = TextValidCertificate;
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                                                break;
                                            }
                                        case TCEnums.TCCertificateStatus.NoMatch:
                                            {
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Value = TextInvalidCertificate;
                                                frmMain.dgvMainDisplay.Rows[rowIndex].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                                                break;
                                            }
                                    }
                                }
                                Found = true;
                                break;
                            }
                        }
                    }
                }
                // The status is fetched on every call, including the early-return case for a known
                // terminal.
                TCEnums.TCCertificateStatus cer = frmMain.TCMCerStatus(tc);
                if (!Found)
                {
                    // As in DisplayTCData, the number is the 1-based position of the new row, and
                    // only this path raises the counter.
                    int k = frmMain.dgvMainDisplay.Rows.Add();
                    JYfrmMain.ThinClientOnlineCount++;
                    frmMain.frmMainTcMgrLbTCCount.Text = JYfrmMain.ThinClientOnlineCount.ToString();
                    frmMain.dgvMainDisplay.Rows[k].Cells[0].Value = k + 1;
                    frmMain.dgvMainDisplay.Rows[k].Cells[1].Value = tc.ProductKey;
                    frmMain.dgvMainDisplay.Rows[k].Cells[2].Value = tc.Addr;
                    frmMain.dgvMainDisplay.Rows[k].Cells[3].Value = tc.IP;
                    frmMain.dgvMainDisplay.Rows[k].Cells[4].Value = tc.Mac;
                    frmMain.dgvMainDisplay.Rows[k].Cells[5].Value = tc.Version;
                    frmMain.dgvMainDisplay.Rows[k].Cells[7].Value = FrmMainFunctionTextHalt;
                    frmMain.dgvMainDisplay.Rows[k].Cells[8].Value = FrmMainFunctionTextReboot;
                    switch (cer)
                    {
                        case TCEnums.TCCertificateStatus.None:
                            {
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextNoneCertificate;
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Yellow;
                                break;
                            }
                        case TCEnums.TCCertificateStatus.Match:
                            {
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextValidCertificate;
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                                break;
                            }
                        case TCEnums.TCCertificateStatus.NoMatch:
                            {
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Value = TextInvalidCertificate;
                                frmMain.dgvMainDisplay.Rows[k].Cells[6].Style.BackColor = System.Drawing.Color.Red;
                                break;
                            }
                    }

                    frmMain.dgvMainDisplay.Rows[frmMain.dgvMainDisplay.Rows.Count - 1].Tag = tc;
                }

                // For an IP change, the old task row is found by exact match of the old IP in
                // column 4, and only the first such row is removed.
                if (isIPChange)
                {
                    //删除原有记录
                    foreach (DataGridViewRow row in frmMain.dgvTaskDisplay.Rows)
                    {
                        if (row.Cells[4].Value.ToString().Equals(orignalIp))
                        {
                            frmMain.dgvTaskDisplay.Rows.Remove(row);
                            break;
                        }
                    }
                }
                else
                {
                    // A known terminal with an unchanged IP needs no new task row, so the method
                    // stops here.
                    if (!isIPChange && Found)
                    {
                        return;
                    }
                }

                //重新添加
                DataGridViewRow rowD = frmMain.dgvMainDisplay.Rows[frmMain.dgvMainDisplay.Rows.Count - 1];
                // The copy comes from the last device row, which in both paths that reach here is
                // the row just added or re-added above. Its columns 0 to 5 move one place right in
                // the task grid, after the checkbox.
                int index = frmMain.dgvTaskDisplay.Rows.Add();
                frmMain.dgvTaskDisplay.Rows[index].Cells[0].Value = false;
                frmMain.dgvTaskDisplay.Rows[index].Cells[1].Value = rowD.Cells[0].Value;
                frmMain.dgvTaskDisplay.Rows[index].Cells[2].Value = rowD.Cells[1].Value;
                // The Addr cell's style is copied along with its value.
                frmMain.dgvTaskDisplay.Rows[index].Cells[3].Style = rowD.Cells[2].Style;
                frmMain.dgvTaskDisplay.Rows[index].Cells[3].Value = rowD.Cells[2].Value;
                frmMain.dgvTaskDisplay.Rows[index].Cells[4].Value = rowD.Cells[3].Value;
                frmMain.dgvTaskDisplay.Rows[index].Cells[5].Value = rowD.Cells[4].Value;
                frmMain.dgvTaskDisplay.Rows[index].Cells[6].Value = rowD.Cells[5].Value;
                // Here column 7 gets the hardware version, whereas DisplayTCData's task layout
                // puts the certificate text in that column.
                frmMain.dgvTaskDisplay.Rows[index].Cells[7].Value = tc.HardwareVersion;
                frmMain.dgvTaskDisplay.Rows[index].Cells[8].Value = "";
                frmMain.dgvTaskDisplay.Rows[frmMain.dgvTaskDisplay.Rows.Count - 1].Tag = tc;
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the properties dialog modally for the grid's current row, passing that row's
        /// ThinClient through the dialog's Tag and preselecting the given tab. With no current row
        /// the lookup throws, and the error is only logged.
        /// </summary>
        public void TcDeviceAttribute(frmDeviceAttribute frmDA, TabPage page, DataGridView dataGVResult)
        {
            try
            {
                frmDA.Tag = dataGVResult.Rows[dataGVResult.CurrentRow.Index].Tag;
                frmDA.tabCtrlDeviceAttribute.SelectedTab = page;
                frmDA.ShowDialog();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        /// <summary>
        /// Writes a task status into column 9 of every task row whose Addr cell contains tc.Addr.
        /// taskType 0 marks waiting in gold; 1 shows success or failure by result; 2 marks running
        /// in blue and is sent by DoTask before its steps; 3 marks an upgrade error in red and is
        /// sent by GetTaskResult on timeout; 4 also refreshes the version column. Other values
        /// change nothing. Because the match is a substring test, a row whose Addr contains another
        /// terminal's Addr is updated too.
        /// </summary>
        public void DisplayTaskResult(JYfrmMain frmMain, ThinClient tc, int taskType, bool result)
        {
            try
            {
                // Grid cells may only be changed on the UI thread, so a worker's call is
                // marshalled through Invoke.
                if (frmMain.InvokeRequired)
                {
                    // Invoke blocks the worker until the UI thread has run the repeated call,
                    // which then passes the InvokeRequired check and updates the cells.
                    frmMain.Invoke(new Action(delegate
                    {
                        DisplayTaskResult(frmMain, tc, taskType, result);
                    }));
                    return;
                }

                switch (taskType)
                {
                    case 0:
                        {
                            foreach (DataGridViewRow row2 in frmMain.dgvTaskDisplay.Rows)
                            {
                                if ((row2.Cells[3].Value != null) && (row2.Cells[3].Value.ToString().Contains(tc.Addr)))
                                {
                                    row2.Cells[9].Value = TextWaitRunning;
                                    row2.Cells[9].Style.ForeColor = System.Drawing.Color.Gold;
                                }
                            }
                            break;
                        }
                    case 1:
                        {

                            foreach (DataGridViewRow row2 in frmMain.dgvTaskDisplay.Rows)
                            {
                                if ((row2.Cells[3].Value != null) && (row2.Cells[3].Value.ToString().Contains(tc.Addr)))
                                {
                                    row2.Cells[9].Value = result == true ? TextSuccess : TextFail;
                                    if (result == true)
                                    {
                                        row2.Cells[9].Style.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        row2.Cells[9].Style.ForeColor = System.Drawing.Color.Red;
                                    }
                                }
                            }
                            break;
                        }
                    case 2:
                        {
                            foreach (DataGridViewRow row2 in frmMain.dgvTaskDisplay.Rows)
                            {
                                if ((row2.Cells[3].Value != null) && (row2.Cells[3].Value.ToString().Contains(tc.Addr)))
                                {
                                    row2.Cells[9].Value = TextUpgradeRunning;
                                    row2.Cells[9].Style.ForeColor = System.Drawing.Color.Blue;
                                }
                            }
                            break;
                        }
                    case 3:
                        {
                            foreach (DataGridViewRow row2 in frmMain.dgvTaskDisplay.Rows)
                            {
                                if ((row2.Cells[3].Value != null) && (row2.Cells[3].Value.ToString().Contains(tc.Addr)))
                                {
                                    row2.Cells[9].Value = TextUpgradeError;
                                    row2.Cells[9].Style.ForeColor = System.Drawing.Color.Red;
                                }
                            }
                            break;
                        }
                    case 4:
                        {
                            foreach (DataGridViewRow row2 in frmMain.dgvTaskDisplay.Rows)
                            {
                                if ((row2.Cells[3].Value != null) && (row2.Cells[3].Value.ToString().Contains(tc.Addr)))
                                {
                                    // The version column is updated before the outcome, so the row
                                    // shows the new version next to the result.
                                    row2.Cells[6].Value = tc.Version;
                                    row2.Cells[9].Value = result == true ? TextSuccess : TextFail;
                                    if (result == true)
                                    {
                                        row2.Cells[9].Style.ForeColor = System.Drawing.Color.Green;
                                    }
                                    else
                                    {
                                        row2.Cells[9].Style.ForeColor = System.Drawing.Color.Red;
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }


        /// <summary>
        /// Builds a numbered name by adding idx to the numeric suffix and zero-padding the sum to
        /// the suffix's original width. For prefix stu, suffix 007 and idx 3 the result is stu010.
        /// With suffix 99 and idx 5 it is stu104, because a D format sets only a minimum width. A
        /// blank suffix returns the prefix alone; a non-numeric one makes int.Parse throw.
        /// </summary>
        private string getUserName(string prefix,string suffix, int idx)
        {
            if (string.IsNullOrWhiteSpace(suffix))
            {
                return prefix;
            }
            int user = int.Parse(suffix);

            String format = "D" + suffix.Length;
            int currentUserId = user + idx;
            String currentUserStr = currentUserId.ToString(format);
            string finalUserName = prefix + currentUserStr;
            return finalUserName;
        }
        
        /// <summary>
        /// Same numbering as getUserName but without the blank check, so an empty or non-numeric
        /// suffix throws. Inside DoTask, that ends all remaining steps for the terminal.
        /// </summary>
        private string getHostNameFormats(string prefix, string suffix, int idx)
        {
            int host = int.Parse(suffix);
            String format = "D" + suffix.Length;
            int currentHostId = host + idx;
            String currentHostStr = currentHostId.ToString(format);
            string finalHostName = prefix + currentHostStr;
            return finalHostName;
        }

        /// <summary>
        /// Runs, against one terminal, every step whose box is checked on the form, in the fixed
        /// order below; it ends with firmware update, reboot, power off and factory reset. ret
        /// holds only the result of the last step run, so a later success hides an earlier failure,
        /// and with no box checked it stays false. An exception stops the remaining steps, is
        /// logged, and the last ret is returned. Checkboxes are read directly, while most values
        /// come from this object's properties.
        /// </summary>
        public bool DoTask(JYfrmMain frmMain, ThinClient tc)
        {
            bool ret = false;
            try
            {
                // Indexes 0 to 3 of the language property map to these codes in order.
                string[] lang = { "en_US", "ko_KR", "zh_CN", "pl_PL" };
                // Marks the terminal's task row as running before any step. The false in ret is
                // passed along but is not used for this status.
                DisplayTaskResult(frmMain, tc, 2, ret);
                if (frmMain.cbAdjustTime.Checked)
                {
                    // This step and the next are independent: with both checked, the time is set
                    // twice, first by ManagerTime(tc) and then to the picker's value.
                    ret = TCManagerApi.ManagerTime(tc);
                }

                if (frmMain.frmMainTaskMgrCbAdjustTime.Checked)
                {
                    tc.Time = frmMain.dtpThinClientTime.Value;
                    ret = TCManagerApi.ManagerTime(tc, tc.Time);
                    if (frmMain.cbSettingZone.Checked)
                    {
                        // The combo box reads go through Invoke so they run on the UI thread. A
                        // box with no selection gives a null SelectedItem, and the resulting
                        // exception ends the run.
                        frmMain.Invoke((Action)(delegate { tc.Zone = frmMain.cbZoneSelect.SelectedItem.ToString();  tc.City = frmMain.cbCitySelect2.SelectedItem.ToString(); }));
                    }
                    else
                    {
                        // Empty zone and city are sent when zone setting is unchecked. The NTP
                        // fields are set just below, and ManagerSetZone then sends them all
                        // together.
                        tc.Zone = "";
                        tc.City = "";
                    }
                    if (frmMain.cbUseNTP.Checked)
                    {
                        frmMain.Invoke((Action)(delegate { tc.IsUseNTP = true; tc.NTPAddress = frmMain.tbUseNTP.Text; }));
                    }
                    else
                    {
                        frmMain.Invoke((Action)(delegate { tc.IsUseNTP = false; tc.NTPAddress = ""; }));
                    }

                    ret = TCManagerApi.ManagerSetZone(tc);

                }

                if (frmMain.frmMainTaskMgrCbConnectTemplate.Checked)
                {
                    // The template path comes from a text box, and the file is read and parsed as
                    // a JSON array once per terminal. A missing file or JSON that is not an array
                    // throws and ends the run.
                    JArray all = JArray.Parse(File.ReadAllText(frmMain.tbLoadConnectTemplate.Text));
                    ret = TCManagerApi.ManagerSetConnections(tc, all);
                }

                // With both restriction boxes checked, the two messages are joined into one
                // ManagerSetUsbDevice call, class mapping first. Otherwise only the checked box's
                // message is sent.
                if (frmMain.cbx_disableclassRedirect.Checked && frmMain.cbx_disablecustomRedirect.Checked)
                {
                    string classRedirectMsg = frmMain.DisableClassRedirectModel.GetMappingInfomation();

                    string customRedirectMsg = frmMain.DisableCustomRedirectModel.GetPidVidInformation();

                    ret = TCManagerApi.ManagerSetUsbDevice(tc, classRedirectMsg + customRedirectMsg);
                }
                else if (frmMain.cbx_disableclassRedirect.Checked)
                {
                    // 限制类型设备重定向
                    string message = frmMain.DisableClassRedirectModel.GetMappingInfomation();

                    ret = TCManagerApi.ManagerSetUsbDevice(tc, message);
                }
                else if (frmMain.cbx_disablecustomRedirect.Checked)
                {
                    string message = frmMain.DisableCustomRedirectModel.GetPidVidInformation();

                    ret = TCManagerApi.ManagerSetUsbDevice(tc, message);
                }

                // 屏幕分辨率
                if (frmMain.frmMainTaskMgrCbResolution.Checked)
                {
                    ret = TCManagerApi.ManagerDisplay(tc, _strFrmMainCbResolutionListSelItem);
                }
                // 语言
                if (frmMain.frmMainTaskMgrCbLanguage.Checked)
                {
                    // The language index picks the locale code from the table at the top of this
                    // method.
                    ret = TCManagerApi.ManagerLanguage(tc, lang[_strFrmMainCbLanguageListSelItem]);
                }
                //密码
                if (frmMain.frmMainTaskMgrCbPassword.Checked)
                {
                    ret = TCManagerApi.ManagerPassword(tc, _strFrmMainTbPassword);
                }
                //下发授权证书
                if (frmMain.frmMainTaskMgrCbEncryptKey.Checked)
                {
                    ret = TCManagerApi.ManagerEncryptKey(tc);
                }
                //删除授权证书
                if (frmMain.frmMainTaskMgrCbDelEncryptKey.Checked)
                {
                    ret = TCManagerApi.ManagerDelTCMCertificate(tc);
                }

                //下发Citirx证书
                if (frmMain.frmMainTaskMgrCbCitrixKey.Checked)
                {
                    ret = TCManagerApi.ManagerIssuedCitrixCer(tc, _strfrmMainTaskMgrTbCitrixKey);
                }
                //删除Citirx证书
                if (frmMain.frmMainTaskMgrCbDelCitrixKey.Checked)
                {
                    ret = TCManagerApi.ManagerDeleteCitrixCer(tc, _strfrmMainCitrixCerName);
                }
                //下发教学软件授权证书
                if (frmMain.frmMainTaskMgrCbiTALCCer.Checked)
                {
                    ret = TCManagerApi.ManagerIssuediTALCCertificate(tc, _strfrmMainTeachingSoftwareCer);
                }
                //删除教学软件授权证书
                if (frmMain.frmMainTaskMgrCbDeliTALCCer.Checked)
                {
                    ret = TCManagerApi.ManagerDeleteTeachingSoftwareCer(tc);
                }
                //启用或关闭教学软件绑定设备
                if (frmMain.frmMainTaskMgrcbiTALCon_off.Checked)
                {
                    if (frmMain.frmMainTaskMgrRbtniTALCOn.Checked)
                    {
                        ret = TCManagerApi.ManagerTeachingSoftwareSwitch(tc, true);
                    }
                    else
                    {
                        ret = TCManagerApi.ManagerTeachingSoftwareSwitch(tc, false);
                    }
                }
                // USB策略

                if (frmMain.frmMainTaskMgrCbUsbOperater.Checked || frmMain.cbx_rdpusbredirect.Checked)
                {
                    // Either box triggers this same call with the same stored flag.
                    ret = TCManagerApi.ManagerUSBOperate(tc, _strFrmMainCbUsbOperateSelItem);
                }
                // 计算终端负载
                if (frmMain.frmMainTaskMgrCbWeatherometer.Checked)
                {
                    ret = TCManagerApi.ManagerWeatherometer(tc);
                }

                if (frmMain.frmMainTaskMgrCbScreenshot.Checked)
                {
                    // If the call with the stored path returns false, a second call without a path
                    // is tried, and its result becomes ret.
                    ret = TCManagerApi.ManagerScreenshot(tc, ScrotPath);
                    if (!ret)
                    {
                        ret = TCManagerApi.ManagerScreenshot(tc);
                    }
                }
                // oem升级
                if (frmMain.frmMainTaskMgrCbOEM.Checked)
                {
                    ret = TCManagerApi.ManagerVersionOEM(tc);
                }
                if (frmMain.frmMainTaskMgrCbQuasavia.Checked)
                {
                    ret = TCManagerApi.ManagerversionQuasavia(tc);
                }
                // 双屏显示
                if (frmMain.cbDualMonitor.Checked)
                {
                    // 0 sends clone, any other index sends extend.
                    ret = TCManagerApi.ManagerSetDualMonitor(tc, cbDualMonitorSelectItem == 0 ? "clone" : "extend");
                }
                // 屏幕休眠
                if (frmMain.cbMonitorPowerSave.Checked)
                {
                    // For the text 15 the terminal gets 15 minutes; for empty, null or non-numeric
                    // text such as 15m it gets 0. rbtnOn supplies the on or off flag sent with it.
                    int minutes = 0;
                    if (MonitorPowerSaveMinutes != null && MonitorPowerSaveMinutes != string.Empty && MonitorPowerSaveMinutes != "")
                    {
                        if (!Int32.TryParse(MonitorPowerSaveMinutes, out minutes))
                        {
                            minutes = 0;
                        }
                    }
                    ret = TCManagerApi.ManagerSetMonitorPowerSave(tc, frmMain.rbtnOn.Checked, minutes);
                }

                // 用户连接界面开启
                if (frmMain.cbUseConnectWin.Checked)
                {
                    ret = TCManagerApi.ManagerSetUserConnectionWindow(tc, UserConnectionOnOffIndex == 0 ? true : false);
                }
                if (frmMain.cbWol.Checked)
                {
                    ret = TCManagerApi.ManagerSetZX296716WOL(tc, WOL == 0 ? true : false);
                }
                if (frmMain.frmMainTaskMgrCbHdmiAudio.Checked)
                {
                    ret = TCManagerApi.ManagerSetZX296716HDMIAudio(tc, HDMIAudio == 0 ? true : false);
                }
                if (frmMain.frmMainTaskMgrCbAutoPWROn.Checked)
                {
                    ret = TCManagerApi.ManagerSetZX296716AutoPWROn(tc, AutoPWROn == 0 ? true : false);
                }
                // WIFI
                if (frmMain.cbWifi.Checked)
                {
                    // Index 0 means on (1), other values off (0). The SSID and password are copied
                    // even when the setting turns Wi-Fi off.
                    tc.WifiOn = WifiOnOffIndex == 0 ? 1 : 0;
                    tc.WifiSSID = WifiSSID;
                    tc.WifiPassword = WifiPassword;
                    if(WifiSSID == null || WifiSSID == string.Empty || WifiSSID == "")
                    {
                        tc.WifiSSID = "example";
                    }
                    ret = TCManagerApi.ManagerWiFiSetting(tc);
                }
                if (frmMain.cbKYD.Checked)
                {
                    tc.KYDServer = KYDServer;
                    tc.KYDSound = KYDSound;
                    ret = TCManagerApi.ManagerSetKYDServer(tc, KYDServer, KYDSound);
                }
                if (frmMain.cbVNC.Checked)
                {
                    tc.VNCOnOff = VNCOnOff;
                    tc.VNCPassword = VNCPassword;
                    ret = TCManagerApi.ManagerSetVNCServer(tc, VNCOnOff, VNCPassword);
                }
                if (frmMain.cb8021x.Checked)
                {
                    tc.IEEE8021xUsername = IEEE8021xUsername;
                    tc.IEEE8021xPassword = IEEE8021xPassword;
                    // On only when both username and password are neither empty nor a single
                    // space; for example, user1 with a blank password leaves it off. Even with
                    // both set, an index other than 0 turns it off below.
                    tc.IEEE8021xOn = tc.IEEE8021xUsername != string.Empty && tc.IEEE8021xUsername != "" && tc.IEEE8021xUsername != " " && tc.IEEE8021xPassword != string.Empty && tc.IEEE8021xPassword != "" && tc.IEEE8021xPassword != " ";
                    if (tc.IEEE8021xOn)
                    {
                        if(IEEE8021xOnOffIndex != 0)
                        {
                            tc.IEEE8021xOn = false;
                        }
                    }
                    ret = TCManagerApi.Manager8021xSetting(tc);
                }

                if (frmMain.cbSleep.Checked)
                {
                    ret = TCManagerApi.ManagerSetIntosleep(tc);
                }
                if (frmMain.cbWakeup.Checked)
                {
                    ret = TCManagerApi.ManagerSetWakeup(tc);
                }
                if (frmMain.cbEnableAP6335.Checked || frmMain.cbDisableAP6335.Checked)
                {
                    // Either box triggers the call, and the enable box's state is the value sent,
                    // so with both boxes checked the setting is enabled.
                    ret = TCManagerApi.ManagerSetAP6335Enable(tc, frmMain.cbEnableAP6335.Checked);
                }
                if (frmMain.cbReActive.Checked)
                {
                    ret = TCManagerApi.ManagerSetReActive(tc);
                }
                if(frmMain.cbReActive_X86.Checked)
                {
                    ret = TCManagerApi.ManagerSetReActive_X86(tc);
                }
                // 开机启动
                if (frmMain.cbAutomatically.Checked)
                {
                    ret = TCManagerApi.ManagerAutomatically(tc, AutomaticallyOnOffIndex == 0 ? true : false);
                }
                // 云桌面工具条
                if (frmMain.cbSpiceToolbar.Checked)
                {
                    ret = TCManagerApi.ManagerSpiceToolbar(tc, _spiceToolbarOnOffIndex == 0 ? true : false);
                }
                // VMware工具条
                if (frmMain.cbVmwareToolbar.Checked)
                {
                    // This toggle uses index 1 for true, unlike the toggles around it.
                    ret = TCManagerApi.ManagerVmwareToolbar(tc, _vmwareToolbarOnOffIndex == 1 ? true : false);
                }
                // Citrix摄像头工具条
                if (frmMain.cbCitrixHDXCamera.Checked)
                {
                    ret = TCManagerApi.ManagerCitrixHDXCamera(tc, _citrixHDXCameraIndex == 0 ? true : false);
                }
                // Citrix工具条
                if (frmMain.cbCitrixToolbar.Checked)
                {
                    ret = TCManagerApi.ManagerCitrixToolbar(tc, _citrixToolbarIndex == 0 ? true : false);
                }
                // Citrix打印机
                if (frmMain.cbCitrixPrinter.Checked)
                {
                    ret = TCManagerApi.ManagerCitrixPrinter(tc, _citrixPrinterIndex == 0 ? true : false);
                }
                // vAudio音频
                if (frmMain.cbVAudio.Checked)
                {
                    ret = TCManagerApi.ManagerVAudio(tc, cbVAudioSelectItem == 0 ? true : false);
                }

                if (frmMain.cbClassRoom_ThinClientNameEdit.Checked)
                {
                    // The terminal's ThinClientNum is the offset, so prefix room, suffix 01 and
                    // ThinClientNum 4 give the name room05.
                    ret = TCManagerApi.ManagerSetHostname(tc, getHostNameFormats(frmMain.tbClassRoom_ThinClientNamePR.Text, frmMain.tbClassRoom_ThinClientNamePostfix.Text, tc.ThinClientNum));
                }

                if (frmMain.cbAccountBinding.Checked)
                {
                    // Builds a deskpool connection with auto-connect and remember-me on and a
                    // fixed ID and name. A user name containing @ is sent unchanged as a full
                    // account; otherwise a numbered name is built from prefix, suffix and
                    // ThinClientNum.
                    ConnectionEntity cde = new ConnectionEntity();
                    cde.AutoConnect = "on";
                    cde.ID = "-1";
                    cde.Type = "deskpool";
                    cde.ServerAddress = frmMain.tbClassRoom_ServerAddress.Text;
                    cde.RememberMe = "on";
                    if (frmMain.tbClassRoom_UserNamePR.Text.Contains("@"))
                    {
                        cde.UserName = frmMain.tbClassRoom_UserNamePR.Text;
                    }
                    else
                    {
                        cde.UserName = getUserName(frmMain.tbClassRoom_UserNamePR.Text, frmMain.tbClassRoom_UserNamePostfix.Text, tc.ThinClientNum);
                    }
                    cde.Name = "Desktop";
                    cde.Password = frmMain.tbClassRoom_Password.Text;
                    ret = TCManagerApi.ManagerDesktopBinding(tc, cde.GetConnection());
                }
                
                // U盘可读
                bool usbReboot = false;
                if (frmMain.cbUsbReadonly.Checked)
                {
                    // 0 sends true, other indexes false.
                    ret = TCManagerApi.ManagerSetUsbFlashRW(tc, USBSelectedIndex == 0 ? true : false);
                    // The terminal is rebooted only after the USB flash setting succeeds, by the
                    // reboot step below, once the other settings have reached it.
                    usbReboot = ret;//如果U盘可读重启一下U盘结果才能显示到终端设置界面
                }
                if (frmMain.cbJYClient.Checked)
                {
                    ret = TCManagerApi.ManagerJYClient(tc, jyclientSelectIndex == 0 ? true : false);
                }

                if (frmMain.cbFrequencyTemp.Checked)
                {
                    // Each temperature step sends true for index 0 of its combo box, along with
                    // the raw text of its text box.
                    ret = TCManagerApi.ManagerFrequencyTemp(tc, frmMain.cboxFrequecyTemp.SelectedIndex == 0 ? true : false, frmMain.tbFrequencyTemp.Text);
                }
                if (frmMain.cbCloseKernelTemp.Checked)
                {
                    ret = TCManagerApi.ManagerCloseKernelTemp(tc, frmMain.cboxCloseKernelTemp.SelectedIndex == 0 ? true : false, frmMain.tbCloseKernelTemp.Text);
                }
                if (frmMain.cbPoweroffTemp.Checked)
                {
                    ret = TCManagerApi.ManagerPoweroffTemp(tc, frmMain.cboxPoweroffTemp.SelectedIndex == 0 ? true : false, frmMain.tbPoweroffTemp.Text);
                }
                // 桌面刷新
                if (frmMain.cbThinclientDesktopRefresh.Checked)
                {
                    ret = TCManagerApi.ManagerReConnect(tc);
                }

                if (frmMain.cbExportLog.Checked)
                {
                    ret = TCManagerApi.ManagerExportLog(tc);
                }

                if (frmMain.cbHighPerfomance.Checked)
                {
                    // Sends one of two fixed governor names, performance when on and schedutil
                    // otherwise.
                    if (frmMain.rbHighPerfocemanceOn.Checked)
                        ret = TCManagerApi.ManagerSetCurrentGovernor(tc, "performance");
                    else
                        ret = TCManagerApi.ManagerSetCurrentGovernor(tc, "schedutil");
                }
                //---系统管理- 
                // 更新固件
                if (frmMain.frmMainTaskMgrCbUpdateFirmware.Checked)
                {
                    // The system steps come after every settings step, so the settings are sent
                    // before the terminal updates, restarts or powers off.
                    ret = TCManagerApi.ManagerSystemUpdate(tc);
                }
                // 重启终端
                if (frmMain.frmMainTaskMgrCbReboot.Checked || usbReboot)
                {
                    // Runs when reboot is checked or when the USB flash step returned true. Power
                    // off and factory reset still follow if they are checked.
                    ret = TCManagerApi.ManagerReboot(tc);
                }
                //关闭终端
                if (frmMain.frmMainTaskMgrCbPoweroff.Checked)
                {
                    ret = TCManagerApi.ManagerHalt(tc);
                }
                //出厂设置
                if (frmMain.frmMainTaskMgrCbFactory.Checked)
                {
                    // Factory reset is the last step, and it is still attempted after ManagerHalt
                    // when power off is also checked.
                    ret = TCManagerApi.ManagerFactory(tc);
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            // Returns the result of the last step that ran, or false if an exception occurred
            // before any step finished.
            return ret;
        }

        public bool IsThinclientConnect(ThinClient tc)
        {
            // A zero from ManagerScanThinClient counts as reachable. Any other value, or an
            // exception (traced but not logged), counts as not connected.
            try
            {
                if (0 == TCManagerApi.ManagerScanThinClient(tc))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            return false;
        }

        //判断升级的服务版本与终端连接的服务版本是否一致进行判断升级是否成功
        public bool GetTaskResult(ThinClient tc, JYfrmMain frmMain)
        {
            // Polls for up to 120 rounds after an upgrade. Each round sleeps one second; if the
            // terminal answers twice in a row one second apart, its version with E and X removed
            // is compared with the firmware version, and its UI version with the manager's. Either
            // match counts as success. The first double answer ends the loop whether or not the
            // versions match.
            bool isUpgradeOk = false;
            int delayTime = 120;
            try
            {
                while (delayTime > 0)
                {
                    // Each round also calls ManagerScanThinClient again in the console line below,
                    // so a round can take longer than the sleeps when the terminal answers slowly.
                    Thread.Sleep(1000);
                    if (IsThinclientConnect(tc))
                    {
                        Thread.Sleep(1000);
                        if (IsThinclientConnect(tc))
                        {
                            string vc = tc.Version;
                            Util.log(tc.Addr + "tc.Version" + vc + " ManagerFirmwareVersion:" + TCManagerApi.ManagerFirmwareVersion());
                            Util.log(tc.Addr + "tc.UiVertion" + vc + "ManagerUIVertion:" + TCManagerApi.ManagerUIVertion());
                            // For example 2.1.5E becomes 2.1.5. Every E and X is removed, not only
                            // a trailing one.
                            vc = vc.Replace("E", "");
                            vc = vc.Replace("X", "");
                            //和升级包的验证后的版本或终端连接的验证后的版本一致
                            if (vc == TCManagerApi.ManagerFirmwareVersion() || tc.UiVersion == TCManagerApi.ManagerUIVertion())
                            {
                                isUpgradeOk = true;
                            }
                            // Leaves the loop after the first confirmed answer, so a mismatch is
                            // not retried.
                            break;

                        }
                    }
                    Console.WriteLine("GtcManager.ManagerScanOne(tc) = {0}", TCManagerApi.ManagerScanThinClient(tc));
                    delayTime--;
                }

                // delayTime reaches 0 only when every round ran out. After an early break with a
                // mismatch it stays above 0, so no error status is shown and false is returned.
                if (delayTime == 0 && !isUpgradeOk)
                {
                    Util.log(tc.Addr + ":" + delayTime + ", " + isUpgradeOk);
                    // taskType 3 writes the upgrade error status, and the result argument is not
                    // read for that type.
                    DisplayTaskResult(frmMain, tc, 3, true);
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }

            return isUpgradeOk;
        }
    }
}
