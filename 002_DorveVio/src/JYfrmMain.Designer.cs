namespace DorveVio
{
    partial class JYfrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.frmMainTcMgrTSBtnScanThinclient = new System.Windows.Forms.ToolStripButton();
            this.frmMainTcMgrTcTSBtnStopScanTc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.frmMainTcMgrImportList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.frmMainTcMgrTSBtnAbout = new System.Windows.Forms.ToolStripButton();
            this.tabCtrlTcMgr = new System.Windows.Forms.TabControl();
            this.tabPageTerminal = new System.Windows.Forms.TabPage();
            this.tabPageTask = new System.Windows.Forms.TabPage();
            this.tabPageNetTest = new System.Windows.Forms.TabPage();
            this.tabPageCertificate = new System.Windows.Forms.TabPage();
            this.dgvMainDisplay = new System.Windows.Forms.DataGridView();
            this.dgvMainColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColCertificate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColSerialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColVNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMainColOperation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.panelTerminalTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFindThinClient = new System.Windows.Forms.ComboBox();
            this.tbFindThinClient = new System.Windows.Forms.TextBox();
            this.btnSelAll = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.frmMainTcMgrLbTCCount = new System.Windows.Forms.Label();
            this.dgvTaskDisplay = new System.Windows.Forms.DataGridView();
            this.dgvTaskColSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvTaskColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.frmMainTaskMgrColumnCerStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaskColResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTaskOptions = new System.Windows.Forms.Panel();
            this.panelTaskTop = new System.Windows.Forms.Panel();
            this.frmMainTaskMgrCbFineTc = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrTbFindTc = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrBtnFindTc = new System.Windows.Forms.Button();
            this.frmMainBtnSelectAllTc = new System.Windows.Forms.Button();
            this.frmMainCancelSelectAll = new System.Windows.Forms.Button();
            this.btnTcStatus = new System.Windows.Forms.Button();
            this.frmMainBtnUsbStatus = new System.Windows.Forms.Button();
            this.frmMainbtnTCRunningTime = new System.Windows.Forms.Button();
            this.btnDoTask = new System.Windows.Forms.Button();
            this.frmMainTCOperateList = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrBtnExportTask = new System.Windows.Forms.Button();
            this.groupBoxPower = new System.Windows.Forms.GroupBox();
            this.frmMainTaskMgrCbReboot = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbPoweroff = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbFactory = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbRemoteTurnOn = new System.Windows.Forms.CheckBox();
            this.cbSleep = new System.Windows.Forms.CheckBox();
            this.cbWakeup = new System.Windows.Forms.CheckBox();
            this.cbThinclientDesktopRefresh = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbRegularTasks = new System.Windows.Forms.CheckBox();
            this.frmTaskMgrDtpTiming = new System.Windows.Forms.DateTimePicker();
            this.frmMainTaskMgrCbUpdateFirmware = new System.Windows.Forms.CheckBox();
            this.tbUpdateFirmware = new System.Windows.Forms.TextBox();
            this.btnUpdateFirmware = new System.Windows.Forms.Button();
            this.cbExportLog = new System.Windows.Forms.CheckBox();
            this.tbExportLog = new System.Windows.Forms.TextBox();
            this.btnExportLog = new System.Windows.Forms.Button();
            this.frmMainTaskMgrCbScreenshot = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrTbScreenshot = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrBtnScreenshot = new System.Windows.Forms.Button();
            this.frmMainTaskMgrCbWeatherometer = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbOEM = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbQuasavia = new System.Windows.Forms.CheckBox();
            this.cbReActive = new System.Windows.Forms.CheckBox();
            this.cbReActive_X86 = new System.Windows.Forms.CheckBox();
            this.cbEnableAP6335 = new System.Windows.Forms.CheckBox();
            this.cbDisableAP6335 = new System.Windows.Forms.CheckBox();
            this.cbHighPerfomance = new System.Windows.Forms.CheckBox();
            this.panelHighPerformance = new System.Windows.Forms.Panel();
            this.rbHighPerfocemanceOn = new System.Windows.Forms.RadioButton();
            this.rbHighPerfocemanceOff = new System.Windows.Forms.RadioButton();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.cbAdjustTime = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbAdjustTime = new System.Windows.Forms.CheckBox();
            this.dtpThinClientTime = new System.Windows.Forms.DateTimePicker();
            this.cbSettingZone = new System.Windows.Forms.CheckBox();
            this.cbZoneSelect = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbCitySelect2 = new System.Windows.Forms.ComboBox();
            this.cbUseNTP = new System.Windows.Forms.CheckBox();
            this.tbUseNTP = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrCbResolution = new System.Windows.Forms.CheckBox();
            this.cbResolutionList = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrCbLanguage = new System.Windows.Forms.CheckBox();
            this.cbLanguageList = new System.Windows.Forms.ComboBox();
            this.cbDualMonitor = new System.Windows.Forms.CheckBox();
            this.cbDualMonitorSelect = new System.Windows.Forms.ComboBox();
            this.cbMonitorPowerSave = new System.Windows.Forms.CheckBox();
            this.panel17 = new System.Windows.Forms.Panel();
            this.rbtnOn = new System.Windows.Forms.RadioButton();
            this.rbtnOff = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.tbMonitorPowerSave = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrCbHdmiAudio = new System.Windows.Forms.CheckBox();
            this.cbHdmiAudio = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrCbAutoPWROn = new System.Windows.Forms.CheckBox();
            this.cbAutoPWROn = new System.Windows.Forms.ComboBox();
            this.cbWol = new System.Windows.Forms.CheckBox();
            this.cbWOLOnOff = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrCbPassword = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrtbPassword = new System.Windows.Forms.TextBox();
            this.groupBoxUsbCertificate = new System.Windows.Forms.GroupBox();
            this.frmMainTaskMgrCbUsbOperater = new System.Windows.Forms.CheckBox();
            this.cbUsbOperaterList = new System.Windows.Forms.ComboBox();
            this.cbx_rdpusbredirect = new System.Windows.Forms.CheckBox();
            this.cbx_usbredirect = new System.Windows.Forms.ComboBox();
            this.cbx_disableclassRedirect = new System.Windows.Forms.CheckBox();
            this.btn_disableclassredirect = new System.Windows.Forms.Button();
            this.cbx_disablecustomRedirect = new System.Windows.Forms.CheckBox();
            this.btn_disable = new System.Windows.Forms.Button();
            this.cbUsbReadonly = new System.Windows.Forms.CheckBox();
            this.cboxUsbRW = new System.Windows.Forms.ComboBox();
            this.frmMainTaskMgrCbEncryptKey = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbDelEncryptKey = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrCbCitrixKey = new System.Windows.Forms.CheckBox();
            this.tbCitrixKey = new System.Windows.Forms.TextBox();
            this.btnCitrixKey = new System.Windows.Forms.Button();
            this.frmMainTaskMgrCbDelCitrixKey = new System.Windows.Forms.CheckBox();
            this.tbDelCitrixCertificate = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrCbiTALCCer = new System.Windows.Forms.CheckBox();
            this.tbTeachingSoftwareCer = new System.Windows.Forms.TextBox();
            this.btnTeachingSoftwareCer = new System.Windows.Forms.Button();
            this.frmMainTaskMgrCbDeliTALCCer = new System.Windows.Forms.CheckBox();
            this.frmMainTaskMgrcbiTALCon_off = new System.Windows.Forms.CheckBox();
            this.panelITALC = new System.Windows.Forms.Panel();
            this.frmMainTaskMgrRbtniTALCOn = new System.Windows.Forms.RadioButton();
            this.frmMainTaskMgrRbtniTALCOff = new System.Windows.Forms.RadioButton();
            this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
            this.cbWifi = new System.Windows.Forms.CheckBox();
            this.cbWifiOnOff = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbWifiSSID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbWifiPassword = new System.Windows.Forms.TextBox();
            this.cb8021x = new System.Windows.Forms.CheckBox();
            this.cb8021xOnOff = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb8021xUser = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tb8021xPass = new System.Windows.Forms.TextBox();
            this.cbVNC = new System.Windows.Forms.CheckBox();
            this.cbVNCOnOff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbVNCPassword = new System.Windows.Forms.TextBox();
            this.cbKYD = new System.Windows.Forms.CheckBox();
            this.cbKYDOnoff = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbKYD = new System.Windows.Forms.TextBox();
            this.frmMainTaskMgrCbConnectTemplate = new System.Windows.Forms.CheckBox();
            this.tbLoadConnectTemplate = new System.Windows.Forms.TextBox();
            this.btnLoadConnectTemplate = new System.Windows.Forms.Button();
            this.cbUseConnectWin = new System.Windows.Forms.CheckBox();
            this.cbUserConnectionOnOff = new System.Windows.Forms.ComboBox();
            this.cbAutomatically = new System.Windows.Forms.CheckBox();
            this.cbAutomaticallyOnOff = new System.Windows.Forms.ComboBox();
            this.groupBoxClient = new System.Windows.Forms.GroupBox();
            this.cbVAudio = new System.Windows.Forms.CheckBox();
            this.cbVAudioOnOff = new System.Windows.Forms.ComboBox();
            this.cbJYClient = new System.Windows.Forms.CheckBox();
            this.cboxJYClient = new System.Windows.Forms.ComboBox();
            this.cbSpiceToolbar = new System.Windows.Forms.CheckBox();
            this.cbSpiceToolbarOnOff = new System.Windows.Forms.ComboBox();
            this.cbVmwareToolbar = new System.Windows.Forms.CheckBox();
            this.cbVmwareToolbarOnOff = new System.Windows.Forms.ComboBox();
            this.cbCitrixHDXCamera = new System.Windows.Forms.CheckBox();
            this.cbCitriHDXCameraOnOff = new System.Windows.Forms.ComboBox();
            this.cbCitrixPrinter = new System.Windows.Forms.CheckBox();
            this.cbCitrixPrinterOnOff = new System.Windows.Forms.ComboBox();
            this.cbCitrixToolbar = new System.Windows.Forms.CheckBox();
            this.cbCitrixToolbarOnOff = new System.Windows.Forms.ComboBox();
            this.groupBoxClassroom = new System.Windows.Forms.GroupBox();
            this.cbClassRoom_ThinClientNameEdit = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbClassRoom_ThinClientNamePR = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbClassRoom_ThinClientNamePostfix = new System.Windows.Forms.TextBox();
            this.cbAccountBinding = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbClassRoom_ServerAddress = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbClassRoom_UserNamePR = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbClassRoom_UserNamePostfix = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbClassRoom_Password = new System.Windows.Forms.TextBox();
            this.panel18 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.cbFrequencyTemp = new System.Windows.Forms.CheckBox();
            this.cboxFrequecyTemp = new System.Windows.Forms.ComboBox();
            this.tbFrequencyTemp = new System.Windows.Forms.TextBox();
            this.cbCloseKernelTemp = new System.Windows.Forms.CheckBox();
            this.cboxCloseKernelTemp = new System.Windows.Forms.ComboBox();
            this.tbCloseKernelTemp = new System.Windows.Forms.TextBox();
            this.cbPoweroffTemp = new System.Windows.Forms.CheckBox();
            this.cboxPoweroffTemp = new System.Windows.Forms.ComboBox();
            this.tbPoweroffTemp = new System.Windows.Forms.TextBox();
            this.cbCurrentCpuTemp = new System.Windows.Forms.CheckBox();
            this.cbCurrenCpuFrequcy = new System.Windows.Forms.CheckBox();
            this.dgvNetTestDisplay = new System.Windows.Forms.DataGridView();
            this.dgvNetTestColSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvNetTestColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColSent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColLost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColJitter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvNetTestColResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelNetTestTop = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbNetTestBandwidthList = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbNetTestdurtimeList = new System.Windows.Forms.ComboBox();
            this.btnNetTestSelectall = new System.Windows.Forms.Button();
            this.btnNetTestUnselectall = new System.Windows.Forms.Button();
            this.frmManBtnStartNetTest = new System.Windows.Forms.Button();
            this.dgvCertificateList = new System.Windows.Forms.DataGridView();
            this.dgvCertificateColNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCertificateColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCertificateColFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelCertificateTop = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.frmMainTcMgrTbCertificate = new System.Windows.Forms.TextBox();
            this.btnAddCertificate = new System.Windows.Forms.Button();
            this.cmdDGVList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmWakeOnLan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPowerOff = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoteView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEnableVNC = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDisableVNC = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportConnectTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeviceMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeviceAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTVList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ofdFirmware = new System.Windows.Forms.OpenFileDialog();
            this.ofdLoadTemplate = new System.Windows.Forms.OpenFileDialog();
            this.ofdCitrixCertificate = new System.Windows.Forms.OpenFileDialog();
            this.ofdTeachingSoftwareCer = new System.Windows.Forms.OpenFileDialog();
            this.fbdExportLog = new System.Windows.Forms.FolderBrowserDialog();
            this.fbdScreenshot = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStrip1.SuspendLayout();
            this.tabCtrlTcMgr.SuspendLayout();
            this.tabPageTerminal.SuspendLayout();
            this.tabPageTask.SuspendLayout();
            this.tabPageNetTest.SuspendLayout();
            this.tabPageCertificate.SuspendLayout();
            this.panelTerminalTop.SuspendLayout();
            this.panelTaskOptions.SuspendLayout();
            this.panelTaskTop.SuspendLayout();
            this.groupBoxPower.SuspendLayout();
            this.panelHighPerformance.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.panel17.SuspendLayout();
            this.groupBoxUsbCertificate.SuspendLayout();
            this.panelITALC.SuspendLayout();
            this.groupBoxNetwork.SuspendLayout();
            this.groupBoxClient.SuspendLayout();
            this.groupBoxClassroom.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panelNetTestTop.SuspendLayout();
            this.panelCertificateTop.SuspendLayout();
            this.cmdDGVList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMainDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaskDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetTestDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificateList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmMainTcMgrTSBtnScanThinclient,
            this.frmMainTcMgrTcTSBtnStopScanTc,
            this.toolStripSeparator1,
            this.frmMainTcMgrImportList,
            this.toolStripSeparator2,
            this.frmMainTcMgrTSBtnAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1264, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // frmMainTcMgrTSBtnScanThinclient
            // 
            this.frmMainTcMgrTSBtnScanThinclient.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.frmMainTcMgrTSBtnScanThinclient.Name = "frmMainTcMgrTSBtnScanThinclient";
            this.frmMainTcMgrTSBtnScanThinclient.Size = new System.Drawing.Size(36, 22);
            this.frmMainTcMgrTSBtnScanThinclient.Text = "Scan";
            this.frmMainTcMgrTSBtnScanThinclient.Click += new System.EventHandler(this.frmMainTcMgrTSBtnScanThinclient_Click);
            // 
            // frmMainTcMgrTcTSBtnStopScanTc
            // 
            this.frmMainTcMgrTcTSBtnStopScanTc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.frmMainTcMgrTcTSBtnStopScanTc.Enabled = false;
            this.frmMainTcMgrTcTSBtnStopScanTc.Name = "frmMainTcMgrTcTSBtnStopScanTc";
            this.frmMainTcMgrTcTSBtnStopScanTc.Size = new System.Drawing.Size(62, 22);
            this.frmMainTcMgrTcTSBtnStopScanTc.Text = "Stop scan";
            this.frmMainTcMgrTcTSBtnStopScanTc.Click += new System.EventHandler(this.TcTSBtnStopScanTc_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // frmMainTcMgrImportList
            // 
            this.frmMainTcMgrImportList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.frmMainTcMgrImportList.Name = "frmMainTcMgrImportList";
            this.frmMainTcMgrImportList.Size = new System.Drawing.Size(70, 22);
            this.frmMainTcMgrImportList.Text = "Import list";
            this.frmMainTcMgrImportList.Click += new System.EventHandler(this.frmMainTcMgrImportList_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // frmMainTcMgrTSBtnAbout
            // 
            this.frmMainTcMgrTSBtnAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.frmMainTcMgrTSBtnAbout.Name = "frmMainTcMgrTSBtnAbout";
            this.frmMainTcMgrTSBtnAbout.Size = new System.Drawing.Size(44, 22);
            this.frmMainTcMgrTSBtnAbout.Text = "About";
            this.frmMainTcMgrTSBtnAbout.Click += new System.EventHandler(this.frmMainTcMgrTSBtnAbout_Click);
            // 
            // tabCtrlTcMgr
            // 
            this.tabCtrlTcMgr.Controls.Add(this.tabPageTerminal);
            this.tabCtrlTcMgr.Controls.Add(this.tabPageTask);
            this.tabCtrlTcMgr.Controls.Add(this.tabPageNetTest);
            this.tabCtrlTcMgr.Controls.Add(this.tabPageCertificate);
            this.tabCtrlTcMgr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlTcMgr.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabCtrlTcMgr.Location = new System.Drawing.Point(0, 25);
            this.tabCtrlTcMgr.Name = "tabCtrlTcMgr";
            this.tabCtrlTcMgr.SelectedIndex = 0;
            this.tabCtrlTcMgr.Size = new System.Drawing.Size(1264, 736);
            this.tabCtrlTcMgr.TabIndex = 0;
            this.tabCtrlTcMgr.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabCtrlTcMgr_DrawItem);
            // 
            // tabPageTerminal
            // 
            this.tabPageTerminal.Controls.Add(this.dgvMainDisplay);
            this.tabPageTerminal.Controls.Add(this.tbOutput);
            this.tabPageTerminal.Controls.Add(this.panelTerminalTop);
            this.tabPageTerminal.Location = new System.Drawing.Point(4, 22);
            this.tabPageTerminal.Name = "tabPageTerminal";
            this.tabPageTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTerminal.Size = new System.Drawing.Size(1256, 710);
            this.tabPageTerminal.TabIndex = 0;
            this.tabPageTerminal.Text = "Terminals";
            this.tabPageTerminal.UseVisualStyleBackColor = true;
            // 
            // tabPageTask
            // 
            this.tabPageTask.Controls.Add(this.dgvTaskDisplay);
            this.tabPageTask.Controls.Add(this.panelTaskOptions);
            this.tabPageTask.Controls.Add(this.panelTaskTop);
            this.tabPageTask.Location = new System.Drawing.Point(4, 22);
            this.tabPageTask.Name = "tabPageTask";
            this.tabPageTask.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTask.Size = new System.Drawing.Size(1256, 710);
            this.tabPageTask.TabIndex = 1;
            this.tabPageTask.Text = "Tasks";
            this.tabPageTask.UseVisualStyleBackColor = true;
            // 
            // tabPageNetTest
            // 
            this.tabPageNetTest.Controls.Add(this.dgvNetTestDisplay);
            this.tabPageNetTest.Controls.Add(this.panelNetTestTop);
            this.tabPageNetTest.Location = new System.Drawing.Point(4, 22);
            this.tabPageNetTest.Name = "tabPageNetTest";
            this.tabPageNetTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNetTest.Size = new System.Drawing.Size(1256, 710);
            this.tabPageNetTest.TabIndex = 2;
            this.tabPageNetTest.Text = "Network test";
            this.tabPageNetTest.UseVisualStyleBackColor = true;
            // 
            // tabPageCertificate
            // 
            this.tabPageCertificate.Controls.Add(this.dgvCertificateList);
            this.tabPageCertificate.Controls.Add(this.panelCertificateTop);
            this.tabPageCertificate.Location = new System.Drawing.Point(4, 22);
            this.tabPageCertificate.Name = "tabPageCertificate";
            this.tabPageCertificate.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCertificate.Size = new System.Drawing.Size(1256, 710);
            this.tabPageCertificate.TabIndex = 3;
            this.tabPageCertificate.Text = "Certificates";
            this.tabPageCertificate.UseVisualStyleBackColor = true;
            // 
            // dgvMainDisplay
            // 
            this.dgvMainDisplay.AllowUserToAddRows = false;
            this.dgvMainDisplay.AllowUserToDeleteRows = false;
            this.dgvMainDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMainDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvMainColNo,
            this.dgvMainColType,
            this.dgvMainColName,
            this.dgvMainColIP,
            this.dgvMainColMac,
            this.dgvMainColVersion,
            this.dgvMainColCertificate,
            this.dgvMainColSerialNo,
            this.dgvMainColVNC,
            this.dgvMainColOperation});
            this.dgvMainDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMainDisplay.Location = new System.Drawing.Point(3, 37);
            this.dgvMainDisplay.Name = "dgvMainDisplay";
            this.dgvMainDisplay.ReadOnly = true;
            this.dgvMainDisplay.RowHeadersVisible = false;
            this.dgvMainDisplay.RowTemplate.Height = 23;
            this.dgvMainDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMainDisplay.Size = new System.Drawing.Size(1250, 520);
            this.dgvMainDisplay.TabIndex = 0;
            this.dgvMainDisplay.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMainDisplay_CellMouseDown);
            // 
            // dgvMainColNo
            // 
            this.dgvMainColNo.HeaderText = "No.";
            this.dgvMainColNo.Name = "dgvMainColNo";
            this.dgvMainColNo.ReadOnly = true;
            this.dgvMainColNo.Width = 50;
            // 
            // dgvMainColType
            // 
            this.dgvMainColType.HeaderText = "Type";
            this.dgvMainColType.Name = "dgvMainColType";
            this.dgvMainColType.ReadOnly = true;
            this.dgvMainColType.Width = 120;
            // 
            // dgvMainColName
            // 
            this.dgvMainColName.HeaderText = "Name";
            this.dgvMainColName.Name = "dgvMainColName";
            this.dgvMainColName.ReadOnly = true;
            this.dgvMainColName.Width = 150;
            // 
            // dgvMainColIP
            // 
            this.dgvMainColIP.HeaderText = "IP";
            this.dgvMainColIP.Name = "dgvMainColIP";
            this.dgvMainColIP.ReadOnly = true;
            this.dgvMainColIP.Width = 120;
            // 
            // dgvMainColMac
            // 
            this.dgvMainColMac.HeaderText = "MAC";
            this.dgvMainColMac.Name = "dgvMainColMac";
            this.dgvMainColMac.ReadOnly = true;
            this.dgvMainColMac.Width = 130;
            // 
            // dgvMainColVersion
            // 
            this.dgvMainColVersion.HeaderText = "Version";
            this.dgvMainColVersion.Name = "dgvMainColVersion";
            this.dgvMainColVersion.ReadOnly = true;
            this.dgvMainColVersion.Width = 170;
            // 
            // dgvMainColCertificate
            // 
            this.dgvMainColCertificate.HeaderText = "Certificate";
            this.dgvMainColCertificate.Name = "dgvMainColCertificate";
            this.dgvMainColCertificate.ReadOnly = true;
            this.dgvMainColCertificate.Width = 120;
            // 
            // dgvMainColSerialNo
            // 
            this.dgvMainColSerialNo.HeaderText = "Serial No.";
            this.dgvMainColSerialNo.Name = "dgvMainColSerialNo";
            this.dgvMainColSerialNo.ReadOnly = true;
            this.dgvMainColSerialNo.Width = 140;
            // 
            // dgvMainColVNC
            // 
            this.dgvMainColVNC.HeaderText = "VNC";
            this.dgvMainColVNC.Name = "dgvMainColVNC";
            this.dgvMainColVNC.ReadOnly = true;
            this.dgvMainColVNC.Width = 70;
            // 
            // dgvMainColOperation
            // 
            this.dgvMainColOperation.HeaderText = "Operation";
            this.dgvMainColOperation.Name = "dgvMainColOperation";
            this.dgvMainColOperation.ReadOnly = true;
            this.dgvMainColOperation.Width = 100;
            // 
            // tbOutput
            // 
            this.tbOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbOutput.Location = new System.Drawing.Point(3, 557);
            this.tbOutput.Multiline = true;
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbOutput.Size = new System.Drawing.Size(1250, 150);
            this.tbOutput.TabIndex = 1;
            this.tbOutput.WordWrap = false;
            this.tbOutput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbOutput_DoubleClick);
            // 
            // panelTerminalTop
            // 
            this.panelTerminalTop.Controls.Add(this.label1);
            this.panelTerminalTop.Controls.Add(this.cbFindThinClient);
            this.panelTerminalTop.Controls.Add(this.tbFindThinClient);
            this.panelTerminalTop.Controls.Add(this.btnSelAll);
            this.panelTerminalTop.Controls.Add(this.label2);
            this.panelTerminalTop.Controls.Add(this.frmMainTcMgrLbTCCount);
            this.panelTerminalTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTerminalTop.Location = new System.Drawing.Point(3, 3);
            this.panelTerminalTop.Name = "panelTerminalTop";
            this.panelTerminalTop.Size = new System.Drawing.Size(1250, 34);
            this.panelTerminalTop.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Find:";
            // 
            // cbFindThinClient
            // 
            this.cbFindThinClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFindThinClient.FormattingEnabled = true;
            this.cbFindThinClient.Items.AddRange(new object[] {
            "All",
            "Type",
            "Name",
            "IP",
            "Image version",
            "No certificate",
            "Valid certificate",
            "Invalid certificate"});
            this.cbFindThinClient.Location = new System.Drawing.Point(45, 6);
            this.cbFindThinClient.Name = "cbFindThinClient";
            this.cbFindThinClient.Size = new System.Drawing.Size(130, 21);
            this.cbFindThinClient.TabIndex = 1;
            this.cbFindThinClient.SelectedIndexChanged += new System.EventHandler(this.cbFindThinClient_SelectedIndexChanged);
            // 
            // tbFindThinClient
            // 
            this.tbFindThinClient.Location = new System.Drawing.Point(181, 6);
            this.tbFindThinClient.Name = "tbFindThinClient";
            this.tbFindThinClient.Size = new System.Drawing.Size(180, 20);
            this.tbFindThinClient.TabIndex = 2;
            this.tbFindThinClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbFindThinClient_KeyUp);
            // 
            // btnSelAll
            // 
            this.btnSelAll.Location = new System.Drawing.Point(371, 5);
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(85, 23);
            this.btnSelAll.TabIndex = 3;
            this.btnSelAll.Text = "Select all";
            this.btnSelAll.UseVisualStyleBackColor = true;
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(476, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Terminals:";
            // 
            // frmMainTcMgrLbTCCount
            // 
            this.frmMainTcMgrLbTCCount.AutoSize = true;
            this.frmMainTcMgrLbTCCount.Location = new System.Drawing.Point(541, 9);
            this.frmMainTcMgrLbTCCount.Name = "frmMainTcMgrLbTCCount";
            this.frmMainTcMgrLbTCCount.Size = new System.Drawing.Size(13, 13);
            this.frmMainTcMgrLbTCCount.TabIndex = 5;
            this.frmMainTcMgrLbTCCount.Text = "0";
            // 
            // dgvTaskDisplay
            // 
            this.dgvTaskDisplay.AllowUserToAddRows = false;
            this.dgvTaskDisplay.AllowUserToDeleteRows = false;
            this.dgvTaskDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaskDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvTaskColSelect,
            this.dgvTaskColNo,
            this.dgvTaskColType,
            this.dgvTaskColName,
            this.dgvTaskColIP,
            this.dgvTaskColMac,
            this.dgvTaskColVersion,
            this.frmMainTaskMgrColumnCerStatus,
            this.dgvTaskColStatus,
            this.dgvTaskColResult});
            this.dgvTaskDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTaskDisplay.Location = new System.Drawing.Point(3, 37);
            this.dgvTaskDisplay.Name = "dgvTaskDisplay";
            this.dgvTaskDisplay.RowHeadersVisible = false;
            this.dgvTaskDisplay.RowTemplate.Height = 23;
            this.dgvTaskDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTaskDisplay.Size = new System.Drawing.Size(1250, 290);
            this.dgvTaskDisplay.TabIndex = 0;
            this.dgvTaskDisplay.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTaskDisplay_CellContentClick);
            // 
            // dgvTaskColSelect
            // 
            this.dgvTaskColSelect.FalseValue = "False";
            this.dgvTaskColSelect.TrueValue = "True";
            this.dgvTaskColSelect.HeaderText = "";
            this.dgvTaskColSelect.Name = "dgvTaskColSelect";
            this.dgvTaskColSelect.Width = 30;
            // 
            // dgvTaskColNo
            // 
            this.dgvTaskColNo.HeaderText = "No.";
            this.dgvTaskColNo.Name = "dgvTaskColNo";
            this.dgvTaskColNo.ReadOnly = true;
            this.dgvTaskColNo.Width = 50;
            // 
            // dgvTaskColType
            // 
            this.dgvTaskColType.HeaderText = "Type";
            this.dgvTaskColType.Name = "dgvTaskColType";
            this.dgvTaskColType.ReadOnly = true;
            this.dgvTaskColType.Width = 110;
            // 
            // dgvTaskColName
            // 
            this.dgvTaskColName.HeaderText = "Name";
            this.dgvTaskColName.Name = "dgvTaskColName";
            this.dgvTaskColName.ReadOnly = true;
            this.dgvTaskColName.Width = 140;
            // 
            // dgvTaskColIP
            // 
            this.dgvTaskColIP.HeaderText = "IP";
            this.dgvTaskColIP.Name = "dgvTaskColIP";
            this.dgvTaskColIP.ReadOnly = true;
            this.dgvTaskColIP.Width = 110;
            // 
            // dgvTaskColMac
            // 
            this.dgvTaskColMac.HeaderText = "MAC";
            this.dgvTaskColMac.Name = "dgvTaskColMac";
            this.dgvTaskColMac.ReadOnly = true;
            this.dgvTaskColMac.Width = 120;
            // 
            // dgvTaskColVersion
            // 
            this.dgvTaskColVersion.HeaderText = "Version";
            this.dgvTaskColVersion.Name = "dgvTaskColVersion";
            this.dgvTaskColVersion.ReadOnly = true;
            this.dgvTaskColVersion.Width = 160;
            // 
            // frmMainTaskMgrColumnCerStatus
            // 
            this.frmMainTaskMgrColumnCerStatus.HeaderText = "Certificate";
            this.frmMainTaskMgrColumnCerStatus.Name = "frmMainTaskMgrColumnCerStatus";
            this.frmMainTaskMgrColumnCerStatus.ReadOnly = true;
            this.frmMainTaskMgrColumnCerStatus.Width = 120;
            // 
            // dgvTaskColStatus
            // 
            this.dgvTaskColStatus.HeaderText = "Status";
            this.dgvTaskColStatus.Name = "dgvTaskColStatus";
            this.dgvTaskColStatus.ReadOnly = true;
            this.dgvTaskColStatus.Width = 160;
            // 
            // dgvTaskColResult
            // 
            this.dgvTaskColResult.HeaderText = "Result";
            this.dgvTaskColResult.Name = "dgvTaskColResult";
            this.dgvTaskColResult.ReadOnly = true;
            this.dgvTaskColResult.Width = 180;
            // 
            // panelTaskOptions
            // 
            this.panelTaskOptions.Controls.Add(this.groupBoxPower);
            this.panelTaskOptions.Controls.Add(this.groupBoxTime);
            this.panelTaskOptions.Controls.Add(this.groupBoxUsbCertificate);
            this.panelTaskOptions.Controls.Add(this.groupBoxNetwork);
            this.panelTaskOptions.Controls.Add(this.groupBoxClient);
            this.panelTaskOptions.Controls.Add(this.groupBoxClassroom);
            this.panelTaskOptions.Controls.Add(this.panel18);
            this.panelTaskOptions.AutoScroll = true;
            this.panelTaskOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTaskOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTaskOptions.Location = new System.Drawing.Point(3, 327);
            this.panelTaskOptions.Name = "panelTaskOptions";
            this.panelTaskOptions.Size = new System.Drawing.Size(1250, 380);
            this.panelTaskOptions.TabIndex = 1;
            // 
            // panelTaskTop
            // 
            this.panelTaskTop.Controls.Add(this.frmMainTaskMgrCbFineTc);
            this.panelTaskTop.Controls.Add(this.frmMainTaskMgrTbFindTc);
            this.panelTaskTop.Controls.Add(this.frmMainTaskMgrBtnFindTc);
            this.panelTaskTop.Controls.Add(this.frmMainBtnSelectAllTc);
            this.panelTaskTop.Controls.Add(this.frmMainCancelSelectAll);
            this.panelTaskTop.Controls.Add(this.btnTcStatus);
            this.panelTaskTop.Controls.Add(this.frmMainBtnUsbStatus);
            this.panelTaskTop.Controls.Add(this.frmMainbtnTCRunningTime);
            this.panelTaskTop.Controls.Add(this.btnDoTask);
            this.panelTaskTop.Controls.Add(this.frmMainTCOperateList);
            this.panelTaskTop.Controls.Add(this.frmMainTaskMgrBtnExportTask);
            this.panelTaskTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTaskTop.Location = new System.Drawing.Point(3, 3);
            this.panelTaskTop.Name = "panelTaskTop";
            this.panelTaskTop.Size = new System.Drawing.Size(1250, 34);
            this.panelTaskTop.TabIndex = 2;
            // 
            // frmMainTaskMgrCbFineTc
            // 
            this.frmMainTaskMgrCbFineTc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.frmMainTaskMgrCbFineTc.FormattingEnabled = true;
            this.frmMainTaskMgrCbFineTc.Items.AddRange(new object[] {
            "All",
            "Type",
            "Name",
            "IP",
            "Image version",
            "No certificate",
            "Valid certificate",
            "Invalid certificate"});
            this.frmMainTaskMgrCbFineTc.Location = new System.Drawing.Point(5, 6);
            this.frmMainTaskMgrCbFineTc.Name = "frmMainTaskMgrCbFineTc";
            this.frmMainTaskMgrCbFineTc.Size = new System.Drawing.Size(130, 21);
            this.frmMainTaskMgrCbFineTc.TabIndex = 0;
            this.frmMainTaskMgrCbFineTc.SelectedIndexChanged += new System.EventHandler(this.frmMainTaskMgrCbFineTc_SelectedIndexChanged);
            // 
            // frmMainTaskMgrTbFindTc
            // 
            this.frmMainTaskMgrTbFindTc.Location = new System.Drawing.Point(141, 6);
            this.frmMainTaskMgrTbFindTc.Name = "frmMainTaskMgrTbFindTc";
            this.frmMainTaskMgrTbFindTc.Size = new System.Drawing.Size(150, 20);
            this.frmMainTaskMgrTbFindTc.TabIndex = 1;
            this.frmMainTaskMgrTbFindTc.TextChanged += new System.EventHandler(this.frmMainTaskMgrTbFindTc_TextChanged);
            // 
            // frmMainTaskMgrBtnFindTc
            // 
            this.frmMainTaskMgrBtnFindTc.Location = new System.Drawing.Point(297, 5);
            this.frmMainTaskMgrBtnFindTc.Name = "frmMainTaskMgrBtnFindTc";
            this.frmMainTaskMgrBtnFindTc.Size = new System.Drawing.Size(60, 23);
            this.frmMainTaskMgrBtnFindTc.TabIndex = 2;
            this.frmMainTaskMgrBtnFindTc.Text = "Find";
            this.frmMainTaskMgrBtnFindTc.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrBtnFindTc.Click += new System.EventHandler(this.frmMainTaskMgrBtnFindTc_Click);
            // 
            // frmMainBtnSelectAllTc
            // 
            this.frmMainBtnSelectAllTc.Location = new System.Drawing.Point(367, 5);
            this.frmMainBtnSelectAllTc.Name = "frmMainBtnSelectAllTc";
            this.frmMainBtnSelectAllTc.Size = new System.Drawing.Size(80, 23);
            this.frmMainBtnSelectAllTc.TabIndex = 3;
            this.frmMainBtnSelectAllTc.Text = "Select all";
            this.frmMainBtnSelectAllTc.UseVisualStyleBackColor = true;
            this.frmMainBtnSelectAllTc.Click += new System.EventHandler(this.frmMainBtnSelectAllTc_Click);
            // 
            // frmMainCancelSelectAll
            // 
            this.frmMainCancelSelectAll.Location = new System.Drawing.Point(453, 5);
            this.frmMainCancelSelectAll.Name = "frmMainCancelSelectAll";
            this.frmMainCancelSelectAll.Size = new System.Drawing.Size(85, 23);
            this.frmMainCancelSelectAll.TabIndex = 4;
            this.frmMainCancelSelectAll.Text = "Select none";
            this.frmMainCancelSelectAll.UseVisualStyleBackColor = true;
            this.frmMainCancelSelectAll.Click += new System.EventHandler(this.frmMainCancelSelectAll_Click);
            // 
            // btnTcStatus
            // 
            this.btnTcStatus.Location = new System.Drawing.Point(548, 5);
            this.btnTcStatus.Name = "btnTcStatus";
            this.btnTcStatus.Size = new System.Drawing.Size(100, 23);
            this.btnTcStatus.TabIndex = 5;
            this.btnTcStatus.Text = "Monitor status";
            this.btnTcStatus.UseVisualStyleBackColor = true;
            this.btnTcStatus.Click += new System.EventHandler(this.btnTcStatus_Click);
            // 
            // frmMainBtnUsbStatus
            // 
            this.frmMainBtnUsbStatus.Location = new System.Drawing.Point(654, 5);
            this.frmMainBtnUsbStatus.Name = "frmMainBtnUsbStatus";
            this.frmMainBtnUsbStatus.Size = new System.Drawing.Size(85, 23);
            this.frmMainBtnUsbStatus.TabIndex = 6;
            this.frmMainBtnUsbStatus.Text = "USB status";
            this.frmMainBtnUsbStatus.UseVisualStyleBackColor = true;
            this.frmMainBtnUsbStatus.Click += new System.EventHandler(this.frmMainBtnUsbStatus_Click);
            // 
            // frmMainbtnTCRunningTime
            // 
            this.frmMainbtnTCRunningTime.Location = new System.Drawing.Point(745, 5);
            this.frmMainbtnTCRunningTime.Name = "frmMainbtnTCRunningTime";
            this.frmMainbtnTCRunningTime.Size = new System.Drawing.Size(95, 23);
            this.frmMainbtnTCRunningTime.TabIndex = 7;
            this.frmMainbtnTCRunningTime.Text = "Running time";
            this.frmMainbtnTCRunningTime.UseVisualStyleBackColor = true;
            this.frmMainbtnTCRunningTime.Click += new System.EventHandler(this.frmMainbtnTCRunningTime_Click);
            // 
            // btnDoTask
            // 
            this.btnDoTask.Location = new System.Drawing.Point(850, 5);
            this.btnDoTask.Name = "btnDoTask";
            this.btnDoTask.Size = new System.Drawing.Size(90, 23);
            this.btnDoTask.TabIndex = 8;
            this.btnDoTask.Text = "Run task";
            this.btnDoTask.UseVisualStyleBackColor = true;
            this.btnDoTask.Click += new System.EventHandler(this.btnDoTask_Click);
            // 
            // frmMainTCOperateList
            // 
            this.frmMainTCOperateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.frmMainTCOperateList.FormattingEnabled = true;
            this.frmMainTCOperateList.Items.AddRange(new object[] {
            "Certificate status",
            "USB redirect",
            "iTALC",
            "iTALC certificate",
            "vAudio",
            "Auto power on",
            "HDMI audio",
            "JYClient",
            "Wake on LAN",
            "USB flash read-only",
            "Bandwidth",
            "Wireless MAC",
            "High performance",
            "Agent version",
            "UI version",
            "Resolution",
            "Language",
            "Temperature",
            "Network bandwidth",
            "Chip ID"});
            this.frmMainTCOperateList.Location = new System.Drawing.Point(950, 6);
            this.frmMainTCOperateList.Name = "frmMainTCOperateList";
            this.frmMainTCOperateList.Size = new System.Drawing.Size(150, 21);
            this.frmMainTCOperateList.TabIndex = 9;
            this.frmMainTCOperateList.Visible = false;
            this.frmMainTCOperateList.SelectedIndexChanged += new System.EventHandler(this.frmMainTCOperateList_SelectedIndexChanged);
            // 
            // frmMainTaskMgrBtnExportTask
            // 
            this.frmMainTaskMgrBtnExportTask.Location = new System.Drawing.Point(1106, 5);
            this.frmMainTaskMgrBtnExportTask.Name = "frmMainTaskMgrBtnExportTask";
            this.frmMainTaskMgrBtnExportTask.Size = new System.Drawing.Size(70, 23);
            this.frmMainTaskMgrBtnExportTask.TabIndex = 10;
            this.frmMainTaskMgrBtnExportTask.Text = "Export";
            this.frmMainTaskMgrBtnExportTask.Visible = false;
            this.frmMainTaskMgrBtnExportTask.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrBtnExportTask.Click += new System.EventHandler(this.btnExportTask_Click);
            // 
            // groupBoxPower
            // 
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbReboot);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbPoweroff);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbFactory);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbRemoteTurnOn);
            this.groupBoxPower.Controls.Add(this.cbSleep);
            this.groupBoxPower.Controls.Add(this.cbWakeup);
            this.groupBoxPower.Controls.Add(this.cbThinclientDesktopRefresh);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbRegularTasks);
            this.groupBoxPower.Controls.Add(this.frmTaskMgrDtpTiming);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbUpdateFirmware);
            this.groupBoxPower.Controls.Add(this.tbUpdateFirmware);
            this.groupBoxPower.Controls.Add(this.btnUpdateFirmware);
            this.groupBoxPower.Controls.Add(this.cbExportLog);
            this.groupBoxPower.Controls.Add(this.tbExportLog);
            this.groupBoxPower.Controls.Add(this.btnExportLog);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbScreenshot);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrTbScreenshot);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrBtnScreenshot);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbWeatherometer);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbOEM);
            this.groupBoxPower.Controls.Add(this.frmMainTaskMgrCbQuasavia);
            this.groupBoxPower.Controls.Add(this.cbReActive);
            this.groupBoxPower.Controls.Add(this.cbReActive_X86);
            this.groupBoxPower.Controls.Add(this.cbEnableAP6335);
            this.groupBoxPower.Controls.Add(this.cbDisableAP6335);
            this.groupBoxPower.Controls.Add(this.cbHighPerfomance);
            this.groupBoxPower.Controls.Add(this.panelHighPerformance);
            this.groupBoxPower.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPower.Name = "groupBoxPower";
            this.groupBoxPower.Size = new System.Drawing.Size(300, 367);
            this.groupBoxPower.TabIndex = 0;
            this.groupBoxPower.Text = "Power and system";
            // 
            // frmMainTaskMgrCbReboot
            // 
            this.frmMainTaskMgrCbReboot.AutoSize = true;
            this.frmMainTaskMgrCbReboot.Location = new System.Drawing.Point(10, 20);
            this.frmMainTaskMgrCbReboot.Name = "frmMainTaskMgrCbReboot";
            this.frmMainTaskMgrCbReboot.Size = new System.Drawing.Size(67, 16);
            this.frmMainTaskMgrCbReboot.TabIndex = 0;
            this.frmMainTaskMgrCbReboot.Text = "Restart";
            this.frmMainTaskMgrCbReboot.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbReboot.CheckedChanged += new System.EventHandler(this.cbReboot_CheckedChanged);
            // 
            // frmMainTaskMgrCbPoweroff
            // 
            this.frmMainTaskMgrCbPoweroff.AutoSize = true;
            this.frmMainTaskMgrCbPoweroff.Location = new System.Drawing.Point(95, 20);
            this.frmMainTaskMgrCbPoweroff.Name = "frmMainTaskMgrCbPoweroff";
            this.frmMainTaskMgrCbPoweroff.Size = new System.Drawing.Size(79, 16);
            this.frmMainTaskMgrCbPoweroff.TabIndex = 1;
            this.frmMainTaskMgrCbPoweroff.Text = "Power off";
            this.frmMainTaskMgrCbPoweroff.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbPoweroff.CheckedChanged += new System.EventHandler(this.cbPoweroff_CheckedChanged);
            // 
            // frmMainTaskMgrCbFactory
            // 
            this.frmMainTaskMgrCbFactory.AutoSize = true;
            this.frmMainTaskMgrCbFactory.Location = new System.Drawing.Point(185, 20);
            this.frmMainTaskMgrCbFactory.Name = "frmMainTaskMgrCbFactory";
            this.frmMainTaskMgrCbFactory.Size = new System.Drawing.Size(104, 16);
            this.frmMainTaskMgrCbFactory.TabIndex = 2;
            this.frmMainTaskMgrCbFactory.Text = "Factory reset";
            this.frmMainTaskMgrCbFactory.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbFactory.CheckedChanged += new System.EventHandler(this.cbFactory_CheckedChanged);
            // 
            // frmMainTaskMgrCbRemoteTurnOn
            // 
            this.frmMainTaskMgrCbRemoteTurnOn.AutoSize = true;
            this.frmMainTaskMgrCbRemoteTurnOn.Location = new System.Drawing.Point(10, 47);
            this.frmMainTaskMgrCbRemoteTurnOn.Name = "frmMainTaskMgrCbRemoteTurnOn";
            this.frmMainTaskMgrCbRemoteTurnOn.Size = new System.Drawing.Size(92, 16);
            this.frmMainTaskMgrCbRemoteTurnOn.TabIndex = 3;
            this.frmMainTaskMgrCbRemoteTurnOn.Text = "Wake on LAN";
            this.frmMainTaskMgrCbRemoteTurnOn.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbRemoteTurnOn.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbRemoteTurnOn_CheckedChanged);
            // 
            // cbSleep
            // 
            this.cbSleep.AutoSize = true;
            this.cbSleep.Location = new System.Drawing.Point(120, 47);
            this.cbSleep.Name = "cbSleep";
            this.cbSleep.Size = new System.Drawing.Size(55, 16);
            this.cbSleep.TabIndex = 4;
            this.cbSleep.Text = "Sleep";
            this.cbSleep.UseVisualStyleBackColor = true;
            this.cbSleep.CheckedChanged += new System.EventHandler(this.cbSleep_CheckedChanged);
            // 
            // cbWakeup
            // 
            this.cbWakeup.AutoSize = true;
            this.cbWakeup.Location = new System.Drawing.Point(185, 47);
            this.cbWakeup.Name = "cbWakeup";
            this.cbWakeup.Size = new System.Drawing.Size(67, 16);
            this.cbWakeup.TabIndex = 5;
            this.cbWakeup.Text = "Wake up";
            this.cbWakeup.UseVisualStyleBackColor = true;
            this.cbWakeup.CheckedChanged += new System.EventHandler(this.cbWakeup_CheckedChanged);
            // 
            // cbThinclientDesktopRefresh
            // 
            this.cbThinclientDesktopRefresh.AutoSize = true;
            this.cbThinclientDesktopRefresh.Location = new System.Drawing.Point(10, 74);
            this.cbThinclientDesktopRefresh.Name = "cbThinclientDesktopRefresh";
            this.cbThinclientDesktopRefresh.Size = new System.Drawing.Size(129, 16);
            this.cbThinclientDesktopRefresh.TabIndex = 6;
            this.cbThinclientDesktopRefresh.Text = "Reconnect desktop";
            this.cbThinclientDesktopRefresh.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrCbRegularTasks
            // 
            this.frmMainTaskMgrCbRegularTasks.AutoSize = true;
            this.frmMainTaskMgrCbRegularTasks.Location = new System.Drawing.Point(10, 101);
            this.frmMainTaskMgrCbRegularTasks.Name = "frmMainTaskMgrCbRegularTasks";
            this.frmMainTaskMgrCbRegularTasks.Size = new System.Drawing.Size(67, 16);
            this.frmMainTaskMgrCbRegularTasks.TabIndex = 7;
            this.frmMainTaskMgrCbRegularTasks.Text = "Run at:";
            this.frmMainTaskMgrCbRegularTasks.UseVisualStyleBackColor = true;
            // 
            // frmTaskMgrDtpTiming
            // 
            this.frmTaskMgrDtpTiming.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.frmTaskMgrDtpTiming.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.frmTaskMgrDtpTiming.Location = new System.Drawing.Point(110, 99);
            this.frmTaskMgrDtpTiming.Name = "frmTaskMgrDtpTiming";
            this.frmTaskMgrDtpTiming.Size = new System.Drawing.Size(180, 20);
            this.frmTaskMgrDtpTiming.TabIndex = 8;
            // 
            // frmMainTaskMgrCbUpdateFirmware
            // 
            this.frmMainTaskMgrCbUpdateFirmware.AutoSize = true;
            this.frmMainTaskMgrCbUpdateFirmware.Location = new System.Drawing.Point(10, 128);
            this.frmMainTaskMgrCbUpdateFirmware.Name = "frmMainTaskMgrCbUpdateFirmware";
            this.frmMainTaskMgrCbUpdateFirmware.Size = new System.Drawing.Size(117, 16);
            this.frmMainTaskMgrCbUpdateFirmware.TabIndex = 9;
            this.frmMainTaskMgrCbUpdateFirmware.Text = "Update firmware";
            this.frmMainTaskMgrCbUpdateFirmware.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbUpdateFirmware.CheckedChanged += new System.EventHandler(this.cbUpdateFirmware_CheckedChanged);
            // 
            // tbUpdateFirmware
            // 
            this.tbUpdateFirmware.Location = new System.Drawing.Point(28, 151);
            this.tbUpdateFirmware.Name = "tbUpdateFirmware";
            this.tbUpdateFirmware.Size = new System.Drawing.Size(222, 20);
            this.tbUpdateFirmware.TabIndex = 10;
            // 
            // btnUpdateFirmware
            // 
            this.btnUpdateFirmware.Location = new System.Drawing.Point(255, 150);
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.Size = new System.Drawing.Size(35, 23);
            this.btnUpdateFirmware.TabIndex = 11;
            this.btnUpdateFirmware.Text = "...";
            this.btnUpdateFirmware.UseVisualStyleBackColor = true;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // cbExportLog
            // 
            this.cbExportLog.AutoSize = true;
            this.cbExportLog.Location = new System.Drawing.Point(10, 178);
            this.cbExportLog.Name = "cbExportLog";
            this.cbExportLog.Size = new System.Drawing.Size(154, 16);
            this.cbExportLog.TabIndex = 12;
            this.cbExportLog.Text = "Export logs to folder";
            this.cbExportLog.UseVisualStyleBackColor = true;
            this.cbExportLog.CheckedChanged += new System.EventHandler(this.cbExportLog_CheckedChanged);
            // 
            // tbExportLog
            // 
            this.tbExportLog.Location = new System.Drawing.Point(28, 201);
            this.tbExportLog.Name = "tbExportLog";
            this.tbExportLog.Size = new System.Drawing.Size(222, 20);
            this.tbExportLog.TabIndex = 13;
            // 
            // btnExportLog
            // 
            this.btnExportLog.Location = new System.Drawing.Point(255, 200);
            this.btnExportLog.Name = "btnExportLog";
            this.btnExportLog.Size = new System.Drawing.Size(35, 23);
            this.btnExportLog.TabIndex = 14;
            this.btnExportLog.Text = "...";
            this.btnExportLog.UseVisualStyleBackColor = true;
            this.btnExportLog.Click += new System.EventHandler(this.btnExportLog_Click);
            // 
            // frmMainTaskMgrCbScreenshot
            // 
            this.frmMainTaskMgrCbScreenshot.AutoSize = true;
            this.frmMainTaskMgrCbScreenshot.Location = new System.Drawing.Point(10, 228);
            this.frmMainTaskMgrCbScreenshot.Name = "frmMainTaskMgrCbScreenshot";
            this.frmMainTaskMgrCbScreenshot.Size = new System.Drawing.Size(110, 16);
            this.frmMainTaskMgrCbScreenshot.TabIndex = 15;
            this.frmMainTaskMgrCbScreenshot.Text = "Screenshot to:";
            this.frmMainTaskMgrCbScreenshot.Visible = false;
            this.frmMainTaskMgrCbScreenshot.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrTbScreenshot
            // 
            this.frmMainTaskMgrTbScreenshot.Location = new System.Drawing.Point(130, 226);
            this.frmMainTaskMgrTbScreenshot.Name = "frmMainTaskMgrTbScreenshot";
            this.frmMainTaskMgrTbScreenshot.Size = new System.Drawing.Size(110, 20);
            this.frmMainTaskMgrTbScreenshot.TabIndex = 16;
            // 
            // frmMainTaskMgrBtnScreenshot
            // 
            this.frmMainTaskMgrBtnScreenshot.Location = new System.Drawing.Point(255, 225);
            this.frmMainTaskMgrBtnScreenshot.Name = "frmMainTaskMgrBtnScreenshot";
            this.frmMainTaskMgrBtnScreenshot.Size = new System.Drawing.Size(35, 23);
            this.frmMainTaskMgrBtnScreenshot.TabIndex = 17;
            this.frmMainTaskMgrBtnScreenshot.Text = "...";
            this.frmMainTaskMgrBtnScreenshot.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrBtnScreenshot.Click += new System.EventHandler(this.frmMainTaskMgrBtnScreenshot_Click);
            // 
            // frmMainTaskMgrCbWeatherometer
            // 
            this.frmMainTaskMgrCbWeatherometer.AutoSize = true;
            this.frmMainTaskMgrCbWeatherometer.Location = new System.Drawing.Point(10, 255);
            this.frmMainTaskMgrCbWeatherometer.Name = "frmMainTaskMgrCbWeatherometer";
            this.frmMainTaskMgrCbWeatherometer.Size = new System.Drawing.Size(104, 16);
            this.frmMainTaskMgrCbWeatherometer.TabIndex = 18;
            this.frmMainTaskMgrCbWeatherometer.Text = "Start monitor";
            this.frmMainTaskMgrCbWeatherometer.Visible = false;
            this.frmMainTaskMgrCbWeatherometer.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrCbOEM
            // 
            this.frmMainTaskMgrCbOEM.AutoSize = true;
            this.frmMainTaskMgrCbOEM.Location = new System.Drawing.Point(120, 255);
            this.frmMainTaskMgrCbOEM.Name = "frmMainTaskMgrCbOEM";
            this.frmMainTaskMgrCbOEM.Size = new System.Drawing.Size(42, 16);
            this.frmMainTaskMgrCbOEM.TabIndex = 19;
            this.frmMainTaskMgrCbOEM.Text = "OEM";
            this.frmMainTaskMgrCbOEM.Visible = false;
            this.frmMainTaskMgrCbOEM.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbOEM.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbOEM_CheckedChanged);
            // 
            // frmMainTaskMgrCbQuasavia
            // 
            this.frmMainTaskMgrCbQuasavia.AutoSize = true;
            this.frmMainTaskMgrCbQuasavia.Location = new System.Drawing.Point(185, 255);
            this.frmMainTaskMgrCbQuasavia.Name = "frmMainTaskMgrCbQuasavia";
            this.frmMainTaskMgrCbQuasavia.Size = new System.Drawing.Size(73, 16);
            this.frmMainTaskMgrCbQuasavia.TabIndex = 20;
            this.frmMainTaskMgrCbQuasavia.Text = "Quasavia";
            this.frmMainTaskMgrCbQuasavia.Visible = false;
            this.frmMainTaskMgrCbQuasavia.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbQuasavia.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbQuasavia_CheckedChanged);
            // 
            // cbReActive
            // 
            this.cbReActive.AutoSize = true;
            this.cbReActive.Location = new System.Drawing.Point(10, 282);
            this.cbReActive.Name = "cbReActive";
            this.cbReActive.Size = new System.Drawing.Size(92, 16);
            this.cbReActive.TabIndex = 21;
            this.cbReActive.Text = "Re-activate";
            this.cbReActive.Visible = false;
            this.cbReActive.UseVisualStyleBackColor = true;
            // 
            // cbReActive_X86
            // 
            this.cbReActive_X86.AutoSize = true;
            this.cbReActive_X86.Location = new System.Drawing.Point(130, 282);
            this.cbReActive_X86.Name = "cbReActive_X86";
            this.cbReActive_X86.Size = new System.Drawing.Size(129, 16);
            this.cbReActive_X86.TabIndex = 22;
            this.cbReActive_X86.Text = "Re-activate (x86)";
            this.cbReActive_X86.Visible = false;
            this.cbReActive_X86.UseVisualStyleBackColor = true;
            // 
            // cbEnableAP6335
            // 
            this.cbEnableAP6335.AutoSize = true;
            this.cbEnableAP6335.Location = new System.Drawing.Point(10, 309);
            this.cbEnableAP6335.Name = "cbEnableAP6335";
            this.cbEnableAP6335.Size = new System.Drawing.Size(104, 16);
            this.cbEnableAP6335.TabIndex = 23;
            this.cbEnableAP6335.Text = "Enable AP6335";
            this.cbEnableAP6335.Visible = false;
            this.cbEnableAP6335.UseVisualStyleBackColor = true;
            this.cbEnableAP6335.CheckedChanged += new System.EventHandler(this.cbEnableAP6335_CheckedChanged);
            // 
            // cbDisableAP6335
            // 
            this.cbDisableAP6335.AutoSize = true;
            this.cbDisableAP6335.Location = new System.Drawing.Point(130, 309);
            this.cbDisableAP6335.Name = "cbDisableAP6335";
            this.cbDisableAP6335.Size = new System.Drawing.Size(110, 16);
            this.cbDisableAP6335.TabIndex = 24;
            this.cbDisableAP6335.Text = "Disable AP6335";
            this.cbDisableAP6335.Visible = false;
            this.cbDisableAP6335.UseVisualStyleBackColor = true;
            this.cbDisableAP6335.CheckedChanged += new System.EventHandler(this.cbDisableAP6335_CheckedChanged);
            // 
            // cbHighPerfomance
            // 
            this.cbHighPerfomance.AutoSize = true;
            this.cbHighPerfomance.Location = new System.Drawing.Point(10, 336);
            this.cbHighPerfomance.Name = "cbHighPerfomance";
            this.cbHighPerfomance.Size = new System.Drawing.Size(123, 16);
            this.cbHighPerfomance.TabIndex = 25;
            this.cbHighPerfomance.Text = "High performance";
            this.cbHighPerfomance.Visible = false;
            this.cbHighPerfomance.UseVisualStyleBackColor = true;
            // 
            // panelHighPerformance
            // 
            this.panelHighPerformance.Controls.Add(this.rbHighPerfocemanceOn);
            this.panelHighPerformance.Controls.Add(this.rbHighPerfocemanceOff);
            this.panelHighPerformance.Location = new System.Drawing.Point(140, 332);
            this.panelHighPerformance.Name = "panelHighPerformance";
            this.panelHighPerformance.Size = new System.Drawing.Size(150, 24);
            this.panelHighPerformance.TabIndex = 26;
            // 
            // rbHighPerfocemanceOn
            // 
            this.rbHighPerfocemanceOn.AutoSize = true;
            this.rbHighPerfocemanceOn.Checked = true;
            this.rbHighPerfocemanceOn.Location = new System.Drawing.Point(3, 4);
            this.rbHighPerfocemanceOn.Name = "rbHighPerfocemanceOn";
            this.rbHighPerfocemanceOn.Size = new System.Drawing.Size(36, 16);
            this.rbHighPerfocemanceOn.TabIndex = 0;
            this.rbHighPerfocemanceOn.Text = "On";
            this.rbHighPerfocemanceOn.Visible = false;
            this.rbHighPerfocemanceOn.TabStop = true;
            this.rbHighPerfocemanceOn.UseVisualStyleBackColor = true;
            // 
            // rbHighPerfocemanceOff
            // 
            this.rbHighPerfocemanceOff.AutoSize = true;
            this.rbHighPerfocemanceOff.Location = new System.Drawing.Point(60, 4);
            this.rbHighPerfocemanceOff.Name = "rbHighPerfocemanceOff";
            this.rbHighPerfocemanceOff.Size = new System.Drawing.Size(42, 16);
            this.rbHighPerfocemanceOff.TabIndex = 1;
            this.rbHighPerfocemanceOff.Text = "Off";
            this.rbHighPerfocemanceOff.Visible = false;
            this.rbHighPerfocemanceOff.UseVisualStyleBackColor = true;
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.Controls.Add(this.cbAdjustTime);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbAdjustTime);
            this.groupBoxTime.Controls.Add(this.dtpThinClientTime);
            this.groupBoxTime.Controls.Add(this.cbSettingZone);
            this.groupBoxTime.Controls.Add(this.cbZoneSelect);
            this.groupBoxTime.Controls.Add(this.label3);
            this.groupBoxTime.Controls.Add(this.cbCitySelect2);
            this.groupBoxTime.Controls.Add(this.cbUseNTP);
            this.groupBoxTime.Controls.Add(this.tbUseNTP);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbResolution);
            this.groupBoxTime.Controls.Add(this.cbResolutionList);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbLanguage);
            this.groupBoxTime.Controls.Add(this.cbLanguageList);
            this.groupBoxTime.Controls.Add(this.cbDualMonitor);
            this.groupBoxTime.Controls.Add(this.cbDualMonitorSelect);
            this.groupBoxTime.Controls.Add(this.cbMonitorPowerSave);
            this.groupBoxTime.Controls.Add(this.panel17);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbHdmiAudio);
            this.groupBoxTime.Controls.Add(this.cbHdmiAudio);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbAutoPWROn);
            this.groupBoxTime.Controls.Add(this.cbAutoPWROn);
            this.groupBoxTime.Controls.Add(this.cbWol);
            this.groupBoxTime.Controls.Add(this.cbWOLOnOff);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrCbPassword);
            this.groupBoxTime.Controls.Add(this.frmMainTaskMgrtbPassword);
            this.groupBoxTime.Location = new System.Drawing.Point(307, 3);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(300, 398);
            this.groupBoxTime.TabIndex = 1;
            this.groupBoxTime.Text = "Time and display";
            // 
            // cbAdjustTime
            // 
            this.cbAdjustTime.AutoSize = true;
            this.cbAdjustTime.Location = new System.Drawing.Point(10, 20);
            this.cbAdjustTime.Name = "cbAdjustTime";
            this.cbAdjustTime.Size = new System.Drawing.Size(160, 16);
            this.cbAdjustTime.TabIndex = 0;
            this.cbAdjustTime.Text = "Sync time with this PC";
            this.cbAdjustTime.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrCbAdjustTime
            // 
            this.frmMainTaskMgrCbAdjustTime.AutoSize = true;
            this.frmMainTaskMgrCbAdjustTime.Location = new System.Drawing.Point(10, 47);
            this.frmMainTaskMgrCbAdjustTime.Name = "frmMainTaskMgrCbAdjustTime";
            this.frmMainTaskMgrCbAdjustTime.Size = new System.Drawing.Size(79, 16);
            this.frmMainTaskMgrCbAdjustTime.TabIndex = 1;
            this.frmMainTaskMgrCbAdjustTime.Text = "Set time:";
            this.frmMainTaskMgrCbAdjustTime.UseVisualStyleBackColor = true;
            // 
            // dtpThinClientTime
            // 
            this.dtpThinClientTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpThinClientTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpThinClientTime.Location = new System.Drawing.Point(120, 45);
            this.dtpThinClientTime.Name = "dtpThinClientTime";
            this.dtpThinClientTime.Size = new System.Drawing.Size(170, 20);
            this.dtpThinClientTime.TabIndex = 2;
            // 
            // cbSettingZone
            // 
            this.cbSettingZone.AutoSize = true;
            this.cbSettingZone.Location = new System.Drawing.Point(10, 74);
            this.cbSettingZone.Name = "cbSettingZone";
            this.cbSettingZone.Size = new System.Drawing.Size(86, 16);
            this.cbSettingZone.TabIndex = 3;
            this.cbSettingZone.Text = "Time zone:";
            this.cbSettingZone.UseVisualStyleBackColor = true;
            this.cbSettingZone.CheckedChanged += new System.EventHandler(this.cbSettingZone_CheckedChanged);
            // 
            // cbZoneSelect
            // 
            this.cbZoneSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZoneSelect.FormattingEnabled = true;
            this.cbZoneSelect.Location = new System.Drawing.Point(120, 72);
            this.cbZoneSelect.Name = "cbZoneSelect";
            this.cbZoneSelect.Size = new System.Drawing.Size(170, 21);
            this.cbZoneSelect.TabIndex = 4;
            this.cbZoneSelect.SelectedIndexChanged += new System.EventHandler(this.cbZoneSelect_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "City:";
            // 
            // cbCitySelect2
            // 
            this.cbCitySelect2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCitySelect2.FormattingEnabled = true;
            this.cbCitySelect2.Location = new System.Drawing.Point(120, 99);
            this.cbCitySelect2.Name = "cbCitySelect2";
            this.cbCitySelect2.Size = new System.Drawing.Size(170, 21);
            this.cbCitySelect2.TabIndex = 6;
            // 
            // cbUseNTP
            // 
            this.cbUseNTP.AutoSize = true;
            this.cbUseNTP.Location = new System.Drawing.Point(10, 128);
            this.cbUseNTP.Name = "cbUseNTP";
            this.cbUseNTP.Size = new System.Drawing.Size(92, 16);
            this.cbUseNTP.TabIndex = 7;
            this.cbUseNTP.Text = "NTP server:";
            this.cbUseNTP.UseVisualStyleBackColor = true;
            this.cbUseNTP.CheckedChanged += new System.EventHandler(this.cbUseNTP_CheckedChanged);
            // 
            // tbUseNTP
            // 
            this.tbUseNTP.Location = new System.Drawing.Point(120, 126);
            this.tbUseNTP.Name = "tbUseNTP";
            this.tbUseNTP.Size = new System.Drawing.Size(170, 20);
            this.tbUseNTP.TabIndex = 8;
            // 
            // frmMainTaskMgrCbResolution
            // 
            this.frmMainTaskMgrCbResolution.AutoSize = true;
            this.frmMainTaskMgrCbResolution.Location = new System.Drawing.Point(10, 155);
            this.frmMainTaskMgrCbResolution.Name = "frmMainTaskMgrCbResolution";
            this.frmMainTaskMgrCbResolution.Size = new System.Drawing.Size(92, 16);
            this.frmMainTaskMgrCbResolution.TabIndex = 9;
            this.frmMainTaskMgrCbResolution.Text = "Resolution:";
            this.frmMainTaskMgrCbResolution.UseVisualStyleBackColor = true;
            // 
            // cbResolutionList
            // 
            this.cbResolutionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolutionList.FormattingEnabled = true;
            this.cbResolutionList.Items.AddRange(new object[] {
            "800x600",
            "1024x768",
            "1280x720",
            "1440x900",
            "1600x1200",
            "1920x1080",
            "1280x1024",
            "1366x768",
            "1600x900",
            "2540x1440",
            "Auto"});
            this.cbResolutionList.Location = new System.Drawing.Point(140, 153);
            this.cbResolutionList.Name = "cbResolutionList";
            this.cbResolutionList.Size = new System.Drawing.Size(150, 21);
            this.cbResolutionList.TabIndex = 10;
            // 
            // frmMainTaskMgrCbLanguage
            // 
            this.frmMainTaskMgrCbLanguage.AutoSize = true;
            this.frmMainTaskMgrCbLanguage.Location = new System.Drawing.Point(10, 182);
            this.frmMainTaskMgrCbLanguage.Name = "frmMainTaskMgrCbLanguage";
            this.frmMainTaskMgrCbLanguage.Size = new System.Drawing.Size(79, 16);
            this.frmMainTaskMgrCbLanguage.TabIndex = 11;
            this.frmMainTaskMgrCbLanguage.Text = "Language:";
            this.frmMainTaskMgrCbLanguage.UseVisualStyleBackColor = true;
            // 
            // cbLanguageList
            // 
            this.cbLanguageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguageList.FormattingEnabled = true;
            this.cbLanguageList.Items.AddRange(new object[] {
            "English",
            "한국어",
            "中文",
            "Polski"});
            this.cbLanguageList.Location = new System.Drawing.Point(140, 180);
            this.cbLanguageList.Name = "cbLanguageList";
            this.cbLanguageList.Size = new System.Drawing.Size(150, 21);
            this.cbLanguageList.TabIndex = 12;
            // 
            // cbDualMonitor
            // 
            this.cbDualMonitor.AutoSize = true;
            this.cbDualMonitor.Location = new System.Drawing.Point(10, 209);
            this.cbDualMonitor.Name = "cbDualMonitor";
            this.cbDualMonitor.Size = new System.Drawing.Size(104, 16);
            this.cbDualMonitor.TabIndex = 13;
            this.cbDualMonitor.Text = "Dual monitor:";
            this.cbDualMonitor.UseVisualStyleBackColor = true;
            // 
            // cbDualMonitorSelect
            // 
            this.cbDualMonitorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDualMonitorSelect.FormattingEnabled = true;
            this.cbDualMonitorSelect.Items.AddRange(new object[] {
            "Clone",
            "Extend"});
            this.cbDualMonitorSelect.Location = new System.Drawing.Point(140, 207);
            this.cbDualMonitorSelect.Name = "cbDualMonitorSelect";
            this.cbDualMonitorSelect.Size = new System.Drawing.Size(150, 21);
            this.cbDualMonitorSelect.TabIndex = 14;
            // 
            // cbMonitorPowerSave
            // 
            this.cbMonitorPowerSave.AutoSize = true;
            this.cbMonitorPowerSave.Location = new System.Drawing.Point(10, 236);
            this.cbMonitorPowerSave.Name = "cbMonitorPowerSave";
            this.cbMonitorPowerSave.Size = new System.Drawing.Size(154, 16);
            this.cbMonitorPowerSave.TabIndex = 15;
            this.cbMonitorPowerSave.Text = "Monitor power saving:";
            this.cbMonitorPowerSave.UseVisualStyleBackColor = true;
            this.cbMonitorPowerSave.CheckedChanged += new System.EventHandler(this.cbMonitorPowerSave_CheckedChanged);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.rbtnOn);
            this.panel17.Controls.Add(this.rbtnOff);
            this.panel17.Controls.Add(this.label4);
            this.panel17.Controls.Add(this.tbMonitorPowerSave);
            this.panel17.Enabled = false;
            this.panel17.Location = new System.Drawing.Point(26, 257);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(264, 26);
            this.panel17.TabIndex = 16;
            // 
            // rbtnOn
            // 
            this.rbtnOn.AutoSize = true;
            this.rbtnOn.Checked = true;
            this.rbtnOn.Location = new System.Drawing.Point(3, 5);
            this.rbtnOn.Name = "rbtnOn";
            this.rbtnOn.Size = new System.Drawing.Size(36, 16);
            this.rbtnOn.TabIndex = 0;
            this.rbtnOn.Text = "On";
            this.rbtnOn.TabStop = true;
            this.rbtnOn.UseVisualStyleBackColor = true;
            // 
            // rbtnOff
            // 
            this.rbtnOff.AutoSize = true;
            this.rbtnOff.Location = new System.Drawing.Point(50, 5);
            this.rbtnOff.Name = "rbtnOff";
            this.rbtnOff.Size = new System.Drawing.Size(42, 16);
            this.rbtnOff.TabIndex = 1;
            this.rbtnOff.Text = "Off";
            this.rbtnOff.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Minutes:";
            // 
            // tbMonitorPowerSave
            // 
            this.tbMonitorPowerSave.Location = new System.Drawing.Point(160, 3);
            this.tbMonitorPowerSave.Name = "tbMonitorPowerSave";
            this.tbMonitorPowerSave.Size = new System.Drawing.Size(60, 20);
            this.tbMonitorPowerSave.TabIndex = 3;
            // 
            // frmMainTaskMgrCbHdmiAudio
            // 
            this.frmMainTaskMgrCbHdmiAudio.AutoSize = true;
            this.frmMainTaskMgrCbHdmiAudio.Location = new System.Drawing.Point(10, 286);
            this.frmMainTaskMgrCbHdmiAudio.Name = "frmMainTaskMgrCbHdmiAudio";
            this.frmMainTaskMgrCbHdmiAudio.Size = new System.Drawing.Size(92, 16);
            this.frmMainTaskMgrCbHdmiAudio.TabIndex = 17;
            this.frmMainTaskMgrCbHdmiAudio.Text = "HDMI audio:";
            this.frmMainTaskMgrCbHdmiAudio.UseVisualStyleBackColor = true;
            // 
            // cbHdmiAudio
            // 
            this.cbHdmiAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHdmiAudio.FormattingEnabled = true;
            this.cbHdmiAudio.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbHdmiAudio.Location = new System.Drawing.Point(140, 284);
            this.cbHdmiAudio.Name = "cbHdmiAudio";
            this.cbHdmiAudio.Size = new System.Drawing.Size(150, 21);
            this.cbHdmiAudio.TabIndex = 18;
            // 
            // frmMainTaskMgrCbAutoPWROn
            // 
            this.frmMainTaskMgrCbAutoPWROn.AutoSize = true;
            this.frmMainTaskMgrCbAutoPWROn.Location = new System.Drawing.Point(10, 313);
            this.frmMainTaskMgrCbAutoPWROn.Name = "frmMainTaskMgrCbAutoPWROn";
            this.frmMainTaskMgrCbAutoPWROn.Size = new System.Drawing.Size(110, 16);
            this.frmMainTaskMgrCbAutoPWROn.TabIndex = 19;
            this.frmMainTaskMgrCbAutoPWROn.Text = "Auto power on:";
            this.frmMainTaskMgrCbAutoPWROn.UseVisualStyleBackColor = true;
            // 
            // cbAutoPWROn
            // 
            this.cbAutoPWROn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutoPWROn.FormattingEnabled = true;
            this.cbAutoPWROn.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbAutoPWROn.Location = new System.Drawing.Point(140, 311);
            this.cbAutoPWROn.Name = "cbAutoPWROn";
            this.cbAutoPWROn.Size = new System.Drawing.Size(150, 21);
            this.cbAutoPWROn.TabIndex = 20;
            // 
            // cbWol
            // 
            this.cbWol.AutoSize = true;
            this.cbWol.Location = new System.Drawing.Point(10, 340);
            this.cbWol.Name = "cbWol";
            this.cbWol.Size = new System.Drawing.Size(98, 16);
            this.cbWol.TabIndex = 21;
            this.cbWol.Text = "Wake on LAN:";
            this.cbWol.UseVisualStyleBackColor = true;
            // 
            // cbWOLOnOff
            // 
            this.cbWOLOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWOLOnOff.FormattingEnabled = true;
            this.cbWOLOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbWOLOnOff.Location = new System.Drawing.Point(140, 338);
            this.cbWOLOnOff.Name = "cbWOLOnOff";
            this.cbWOLOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbWOLOnOff.TabIndex = 22;
            // 
            // frmMainTaskMgrCbPassword
            // 
            this.frmMainTaskMgrCbPassword.AutoSize = true;
            this.frmMainTaskMgrCbPassword.Location = new System.Drawing.Point(10, 367);
            this.frmMainTaskMgrCbPassword.Name = "frmMainTaskMgrCbPassword";
            this.frmMainTaskMgrCbPassword.Size = new System.Drawing.Size(117, 16);
            this.frmMainTaskMgrCbPassword.TabIndex = 23;
            this.frmMainTaskMgrCbPassword.Text = "Admin password:";
            this.frmMainTaskMgrCbPassword.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrtbPassword
            // 
            this.frmMainTaskMgrtbPassword.UseSystemPasswordChar = true;
            this.frmMainTaskMgrtbPassword.Location = new System.Drawing.Point(140, 365);
            this.frmMainTaskMgrtbPassword.Name = "frmMainTaskMgrtbPassword";
            this.frmMainTaskMgrtbPassword.Size = new System.Drawing.Size(150, 20);
            this.frmMainTaskMgrtbPassword.TabIndex = 24;
            // 
            // groupBoxUsbCertificate
            // 
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbUsbOperater);
            this.groupBoxUsbCertificate.Controls.Add(this.cbUsbOperaterList);
            this.groupBoxUsbCertificate.Controls.Add(this.cbx_rdpusbredirect);
            this.groupBoxUsbCertificate.Controls.Add(this.cbx_usbredirect);
            this.groupBoxUsbCertificate.Controls.Add(this.cbx_disableclassRedirect);
            this.groupBoxUsbCertificate.Controls.Add(this.btn_disableclassredirect);
            this.groupBoxUsbCertificate.Controls.Add(this.cbx_disablecustomRedirect);
            this.groupBoxUsbCertificate.Controls.Add(this.btn_disable);
            this.groupBoxUsbCertificate.Controls.Add(this.cbUsbReadonly);
            this.groupBoxUsbCertificate.Controls.Add(this.cboxUsbRW);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbEncryptKey);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbDelEncryptKey);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbCitrixKey);
            this.groupBoxUsbCertificate.Controls.Add(this.tbCitrixKey);
            this.groupBoxUsbCertificate.Controls.Add(this.btnCitrixKey);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbDelCitrixKey);
            this.groupBoxUsbCertificate.Controls.Add(this.tbDelCitrixCertificate);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbiTALCCer);
            this.groupBoxUsbCertificate.Controls.Add(this.tbTeachingSoftwareCer);
            this.groupBoxUsbCertificate.Controls.Add(this.btnTeachingSoftwareCer);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrCbDeliTALCCer);
            this.groupBoxUsbCertificate.Controls.Add(this.frmMainTaskMgrcbiTALCon_off);
            this.groupBoxUsbCertificate.Controls.Add(this.panelITALC);
            this.groupBoxUsbCertificate.Location = new System.Drawing.Point(611, 3);
            this.groupBoxUsbCertificate.Name = "groupBoxUsbCertificate";
            this.groupBoxUsbCertificate.Size = new System.Drawing.Size(300, 417);
            this.groupBoxUsbCertificate.TabIndex = 2;
            this.groupBoxUsbCertificate.Text = "USB and certificates";
            // 
            // frmMainTaskMgrCbUsbOperater
            // 
            this.frmMainTaskMgrCbUsbOperater.AutoSize = true;
            this.frmMainTaskMgrCbUsbOperater.Location = new System.Drawing.Point(10, 20);
            this.frmMainTaskMgrCbUsbOperater.Name = "frmMainTaskMgrCbUsbOperater";
            this.frmMainTaskMgrCbUsbOperater.Size = new System.Drawing.Size(98, 16);
            this.frmMainTaskMgrCbUsbOperater.TabIndex = 0;
            this.frmMainTaskMgrCbUsbOperater.Text = "USB storage:";
            this.frmMainTaskMgrCbUsbOperater.UseVisualStyleBackColor = true;
            // 
            // cbUsbOperaterList
            // 
            this.cbUsbOperaterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsbOperaterList.FormattingEnabled = true;
            this.cbUsbOperaterList.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbUsbOperaterList.Location = new System.Drawing.Point(140, 18);
            this.cbUsbOperaterList.Name = "cbUsbOperaterList";
            this.cbUsbOperaterList.Size = new System.Drawing.Size(150, 21);
            this.cbUsbOperaterList.TabIndex = 1;
            // 
            // cbx_rdpusbredirect
            // 
            this.cbx_rdpusbredirect.AutoSize = true;
            this.cbx_rdpusbredirect.Location = new System.Drawing.Point(10, 47);
            this.cbx_rdpusbredirect.Name = "cbx_rdpusbredirect";
            this.cbx_rdpusbredirect.Size = new System.Drawing.Size(104, 16);
            this.cbx_rdpusbredirect.TabIndex = 2;
            this.cbx_rdpusbredirect.Text = "USB redirect:";
            this.cbx_rdpusbredirect.UseVisualStyleBackColor = true;
            // 
            // cbx_usbredirect
            // 
            this.cbx_usbredirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_usbredirect.FormattingEnabled = true;
            this.cbx_usbredirect.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbx_usbredirect.Location = new System.Drawing.Point(140, 45);
            this.cbx_usbredirect.Name = "cbx_usbredirect";
            this.cbx_usbredirect.Size = new System.Drawing.Size(150, 21);
            this.cbx_usbredirect.TabIndex = 3;
            // 
            // cbx_disableclassRedirect
            // 
            this.cbx_disableclassRedirect.AutoSize = true;
            this.cbx_disableclassRedirect.Location = new System.Drawing.Point(10, 74);
            this.cbx_disableclassRedirect.Name = "cbx_disableclassRedirect";
            this.cbx_disableclassRedirect.Size = new System.Drawing.Size(148, 16);
            this.cbx_disableclassRedirect.TabIndex = 4;
            this.cbx_disableclassRedirect.Text = "Block device classes";
            this.cbx_disableclassRedirect.UseVisualStyleBackColor = true;
            // 
            // btn_disableclassredirect
            // 
            this.btn_disableclassredirect.Location = new System.Drawing.Point(205, 71);
            this.btn_disableclassredirect.Name = "btn_disableclassredirect";
            this.btn_disableclassredirect.Size = new System.Drawing.Size(85, 23);
            this.btn_disableclassredirect.TabIndex = 5;
            this.btn_disableclassredirect.Text = "Classes...";
            this.btn_disableclassredirect.UseVisualStyleBackColor = true;
            this.btn_disableclassredirect.Click += new System.EventHandler(this.btn_disableclassredirect_Click);
            // 
            // cbx_disablecustomRedirect
            // 
            this.cbx_disablecustomRedirect.AutoSize = true;
            this.cbx_disablecustomRedirect.Location = new System.Drawing.Point(10, 101);
            this.cbx_disablecustomRedirect.Name = "cbx_disablecustomRedirect";
            this.cbx_disablecustomRedirect.Size = new System.Drawing.Size(104, 16);
            this.cbx_disablecustomRedirect.TabIndex = 6;
            this.cbx_disablecustomRedirect.Text = "Block devices";
            this.cbx_disablecustomRedirect.UseVisualStyleBackColor = true;
            // 
            // btn_disable
            // 
            this.btn_disable.Location = new System.Drawing.Point(205, 98);
            this.btn_disable.Name = "btn_disable";
            this.btn_disable.Size = new System.Drawing.Size(85, 23);
            this.btn_disable.TabIndex = 7;
            this.btn_disable.Text = "Devices...";
            this.btn_disable.UseVisualStyleBackColor = true;
            this.btn_disable.Click += new System.EventHandler(this.btn_disable_Click);
            // 
            // cbUsbReadonly
            // 
            this.cbUsbReadonly.AutoSize = true;
            this.cbUsbReadonly.Location = new System.Drawing.Point(10, 128);
            this.cbUsbReadonly.Name = "cbUsbReadonly";
            this.cbUsbReadonly.Size = new System.Drawing.Size(86, 16);
            this.cbUsbReadonly.TabIndex = 8;
            this.cbUsbReadonly.Text = "USB flash:";
            this.cbUsbReadonly.UseVisualStyleBackColor = true;
            // 
            // cboxUsbRW
            // 
            this.cboxUsbRW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxUsbRW.FormattingEnabled = true;
            this.cboxUsbRW.Items.AddRange(new object[] {
            "Read only",
            "Read/Write"});
            this.cboxUsbRW.Location = new System.Drawing.Point(140, 126);
            this.cboxUsbRW.Name = "cboxUsbRW";
            this.cboxUsbRW.Size = new System.Drawing.Size(150, 21);
            this.cboxUsbRW.TabIndex = 9;
            // 
            // frmMainTaskMgrCbEncryptKey
            // 
            this.frmMainTaskMgrCbEncryptKey.AutoSize = true;
            this.frmMainTaskMgrCbEncryptKey.Location = new System.Drawing.Point(10, 155);
            this.frmMainTaskMgrCbEncryptKey.Name = "frmMainTaskMgrCbEncryptKey";
            this.frmMainTaskMgrCbEncryptKey.Size = new System.Drawing.Size(166, 16);
            this.frmMainTaskMgrCbEncryptKey.TabIndex = 10;
            this.frmMainTaskMgrCbEncryptKey.Text = "Install TCM certificate";
            this.frmMainTaskMgrCbEncryptKey.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrCbDelEncryptKey
            // 
            this.frmMainTaskMgrCbDelEncryptKey.AutoSize = true;
            this.frmMainTaskMgrCbDelEncryptKey.Location = new System.Drawing.Point(10, 182);
            this.frmMainTaskMgrCbDelEncryptKey.Name = "frmMainTaskMgrCbDelEncryptKey";
            this.frmMainTaskMgrCbDelEncryptKey.Size = new System.Drawing.Size(160, 16);
            this.frmMainTaskMgrCbDelEncryptKey.TabIndex = 11;
            this.frmMainTaskMgrCbDelEncryptKey.Text = "Delete TCM certificate";
            this.frmMainTaskMgrCbDelEncryptKey.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrCbCitrixKey
            // 
            this.frmMainTaskMgrCbCitrixKey.AutoSize = true;
            this.frmMainTaskMgrCbCitrixKey.Location = new System.Drawing.Point(10, 209);
            this.frmMainTaskMgrCbCitrixKey.Name = "frmMainTaskMgrCbCitrixKey";
            this.frmMainTaskMgrCbCitrixKey.Size = new System.Drawing.Size(185, 16);
            this.frmMainTaskMgrCbCitrixKey.TabIndex = 12;
            this.frmMainTaskMgrCbCitrixKey.Text = "Install Citrix certificate";
            this.frmMainTaskMgrCbCitrixKey.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbCitrixKey.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbCitrixKey_CheckedChanged);
            // 
            // tbCitrixKey
            // 
            this.tbCitrixKey.Location = new System.Drawing.Point(28, 232);
            this.tbCitrixKey.Name = "tbCitrixKey";
            this.tbCitrixKey.Size = new System.Drawing.Size(222, 20);
            this.tbCitrixKey.TabIndex = 13;
            // 
            // btnCitrixKey
            // 
            this.btnCitrixKey.Location = new System.Drawing.Point(255, 231);
            this.btnCitrixKey.Name = "btnCitrixKey";
            this.btnCitrixKey.Size = new System.Drawing.Size(35, 23);
            this.btnCitrixKey.TabIndex = 14;
            this.btnCitrixKey.Text = "...";
            this.btnCitrixKey.UseVisualStyleBackColor = true;
            this.btnCitrixKey.Click += new System.EventHandler(this.btnCitrixKey_Click);
            // 
            // frmMainTaskMgrCbDelCitrixKey
            // 
            this.frmMainTaskMgrCbDelCitrixKey.AutoSize = true;
            this.frmMainTaskMgrCbDelCitrixKey.Location = new System.Drawing.Point(10, 259);
            this.frmMainTaskMgrCbDelCitrixKey.Name = "frmMainTaskMgrCbDelCitrixKey";
            this.frmMainTaskMgrCbDelCitrixKey.Size = new System.Drawing.Size(222, 16);
            this.frmMainTaskMgrCbDelCitrixKey.TabIndex = 15;
            this.frmMainTaskMgrCbDelCitrixKey.Text = "Delete Citrix certificate named:";
            this.frmMainTaskMgrCbDelCitrixKey.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbDelCitrixKey.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbDelCitrixCer_CheckedChanged);
            // 
            // tbDelCitrixCertificate
            // 
            this.tbDelCitrixCertificate.Location = new System.Drawing.Point(28, 282);
            this.tbDelCitrixCertificate.Name = "tbDelCitrixCertificate";
            this.tbDelCitrixCertificate.Size = new System.Drawing.Size(262, 20);
            this.tbDelCitrixCertificate.TabIndex = 16;
            this.tbDelCitrixCertificate.TextChanged += new System.EventHandler(this.tbDelCitrixCertificate_TextChanged);
            // 
            // frmMainTaskMgrCbiTALCCer
            // 
            this.frmMainTaskMgrCbiTALCCer.AutoSize = true;
            this.frmMainTaskMgrCbiTALCCer.Location = new System.Drawing.Point(10, 309);
            this.frmMainTaskMgrCbiTALCCer.Name = "frmMainTaskMgrCbiTALCCer";
            this.frmMainTaskMgrCbiTALCCer.Size = new System.Drawing.Size(179, 16);
            this.frmMainTaskMgrCbiTALCCer.TabIndex = 17;
            this.frmMainTaskMgrCbiTALCCer.Text = "Install iTALC certificate";
            this.frmMainTaskMgrCbiTALCCer.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbiTALCCer.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbTeachingSoftwareCer_CheckedChanged);
            // 
            // tbTeachingSoftwareCer
            // 
            this.tbTeachingSoftwareCer.Location = new System.Drawing.Point(28, 332);
            this.tbTeachingSoftwareCer.Name = "tbTeachingSoftwareCer";
            this.tbTeachingSoftwareCer.Size = new System.Drawing.Size(222, 20);
            this.tbTeachingSoftwareCer.TabIndex = 18;
            // 
            // btnTeachingSoftwareCer
            // 
            this.btnTeachingSoftwareCer.Location = new System.Drawing.Point(255, 331);
            this.btnTeachingSoftwareCer.Name = "btnTeachingSoftwareCer";
            this.btnTeachingSoftwareCer.Size = new System.Drawing.Size(35, 23);
            this.btnTeachingSoftwareCer.TabIndex = 19;
            this.btnTeachingSoftwareCer.Text = "...";
            this.btnTeachingSoftwareCer.UseVisualStyleBackColor = true;
            this.btnTeachingSoftwareCer.Click += new System.EventHandler(this.btnTeachingSoftwareCer_Click);
            // 
            // frmMainTaskMgrCbDeliTALCCer
            // 
            this.frmMainTaskMgrCbDeliTALCCer.AutoSize = true;
            this.frmMainTaskMgrCbDeliTALCCer.Location = new System.Drawing.Point(10, 359);
            this.frmMainTaskMgrCbDeliTALCCer.Name = "frmMainTaskMgrCbDeliTALCCer";
            this.frmMainTaskMgrCbDeliTALCCer.Size = new System.Drawing.Size(172, 16);
            this.frmMainTaskMgrCbDeliTALCCer.TabIndex = 20;
            this.frmMainTaskMgrCbDeliTALCCer.Text = "Delete iTALC certificate";
            this.frmMainTaskMgrCbDeliTALCCer.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbDeliTALCCer.CheckedChanged += new System.EventHandler(this.frmMainTaskMgrCbDelTeachingSoftwareCer_CheckedChanged);
            // 
            // frmMainTaskMgrcbiTALCon_off
            // 
            this.frmMainTaskMgrcbiTALCon_off.AutoSize = true;
            this.frmMainTaskMgrcbiTALCon_off.Location = new System.Drawing.Point(10, 386);
            this.frmMainTaskMgrcbiTALCon_off.Name = "frmMainTaskMgrcbiTALCon_off";
            this.frmMainTaskMgrcbiTALCon_off.Size = new System.Drawing.Size(61, 16);
            this.frmMainTaskMgrcbiTALCon_off.TabIndex = 21;
            this.frmMainTaskMgrcbiTALCon_off.Text = "iTALC:";
            this.frmMainTaskMgrcbiTALCon_off.UseVisualStyleBackColor = true;
            // 
            // panelITALC
            // 
            this.panelITALC.Controls.Add(this.frmMainTaskMgrRbtniTALCOn);
            this.panelITALC.Controls.Add(this.frmMainTaskMgrRbtniTALCOff);
            this.panelITALC.Location = new System.Drawing.Point(140, 382);
            this.panelITALC.Name = "panelITALC";
            this.panelITALC.Size = new System.Drawing.Size(150, 24);
            this.panelITALC.TabIndex = 22;
            // 
            // frmMainTaskMgrRbtniTALCOn
            // 
            this.frmMainTaskMgrRbtniTALCOn.AutoSize = true;
            this.frmMainTaskMgrRbtniTALCOn.Checked = true;
            this.frmMainTaskMgrRbtniTALCOn.Location = new System.Drawing.Point(3, 4);
            this.frmMainTaskMgrRbtniTALCOn.Name = "frmMainTaskMgrRbtniTALCOn";
            this.frmMainTaskMgrRbtniTALCOn.Size = new System.Drawing.Size(36, 16);
            this.frmMainTaskMgrRbtniTALCOn.TabIndex = 0;
            this.frmMainTaskMgrRbtniTALCOn.Text = "On";
            this.frmMainTaskMgrRbtniTALCOn.TabStop = true;
            this.frmMainTaskMgrRbtniTALCOn.UseVisualStyleBackColor = true;
            // 
            // frmMainTaskMgrRbtniTALCOff
            // 
            this.frmMainTaskMgrRbtniTALCOff.AutoSize = true;
            this.frmMainTaskMgrRbtniTALCOff.Location = new System.Drawing.Point(60, 4);
            this.frmMainTaskMgrRbtniTALCOff.Name = "frmMainTaskMgrRbtniTALCOff";
            this.frmMainTaskMgrRbtniTALCOff.Size = new System.Drawing.Size(42, 16);
            this.frmMainTaskMgrRbtniTALCOff.TabIndex = 1;
            this.frmMainTaskMgrRbtniTALCOff.Text = "Off";
            this.frmMainTaskMgrRbtniTALCOff.UseVisualStyleBackColor = true;
            // 
            // groupBoxNetwork
            // 
            this.groupBoxNetwork.Controls.Add(this.cbWifi);
            this.groupBoxNetwork.Controls.Add(this.cbWifiOnOff);
            this.groupBoxNetwork.Controls.Add(this.label5);
            this.groupBoxNetwork.Controls.Add(this.tbWifiSSID);
            this.groupBoxNetwork.Controls.Add(this.label6);
            this.groupBoxNetwork.Controls.Add(this.tbWifiPassword);
            this.groupBoxNetwork.Controls.Add(this.cb8021x);
            this.groupBoxNetwork.Controls.Add(this.cb8021xOnOff);
            this.groupBoxNetwork.Controls.Add(this.label7);
            this.groupBoxNetwork.Controls.Add(this.tb8021xUser);
            this.groupBoxNetwork.Controls.Add(this.label8);
            this.groupBoxNetwork.Controls.Add(this.tb8021xPass);
            this.groupBoxNetwork.Controls.Add(this.cbVNC);
            this.groupBoxNetwork.Controls.Add(this.cbVNCOnOff);
            this.groupBoxNetwork.Controls.Add(this.label9);
            this.groupBoxNetwork.Controls.Add(this.tbVNCPassword);
            this.groupBoxNetwork.Controls.Add(this.cbKYD);
            this.groupBoxNetwork.Controls.Add(this.cbKYDOnoff);
            this.groupBoxNetwork.Controls.Add(this.label10);
            this.groupBoxNetwork.Controls.Add(this.tbKYD);
            this.groupBoxNetwork.Controls.Add(this.frmMainTaskMgrCbConnectTemplate);
            this.groupBoxNetwork.Controls.Add(this.tbLoadConnectTemplate);
            this.groupBoxNetwork.Controls.Add(this.btnLoadConnectTemplate);
            this.groupBoxNetwork.Controls.Add(this.cbUseConnectWin);
            this.groupBoxNetwork.Controls.Add(this.cbUserConnectionOnOff);
            this.groupBoxNetwork.Controls.Add(this.cbAutomatically);
            this.groupBoxNetwork.Controls.Add(this.cbAutomaticallyOnOff);
            this.groupBoxNetwork.Location = new System.Drawing.Point(915, 3);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new System.Drawing.Size(300, 398);
            this.groupBoxNetwork.TabIndex = 3;
            this.groupBoxNetwork.Text = "Network and connection";
            // 
            // cbWifi
            // 
            this.cbWifi.AutoSize = true;
            this.cbWifi.Location = new System.Drawing.Point(10, 20);
            this.cbWifi.Name = "cbWifi";
            this.cbWifi.Size = new System.Drawing.Size(61, 16);
            this.cbWifi.TabIndex = 0;
            this.cbWifi.Text = "Wi-Fi:";
            this.cbWifi.UseVisualStyleBackColor = true;
            // 
            // cbWifiOnOff
            // 
            this.cbWifiOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWifiOnOff.FormattingEnabled = true;
            this.cbWifiOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbWifiOnOff.Location = new System.Drawing.Point(140, 18);
            this.cbWifiOnOff.Name = "cbWifiOnOff";
            this.cbWifiOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbWifiOnOff.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "SSID:";
            // 
            // tbWifiSSID
            // 
            this.tbWifiSSID.Location = new System.Drawing.Point(140, 45);
            this.tbWifiSSID.Name = "tbWifiSSID";
            this.tbWifiSSID.Size = new System.Drawing.Size(150, 20);
            this.tbWifiSSID.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Password:";
            // 
            // tbWifiPassword
            // 
            this.tbWifiPassword.UseSystemPasswordChar = true;
            this.tbWifiPassword.Location = new System.Drawing.Point(140, 72);
            this.tbWifiPassword.Name = "tbWifiPassword";
            this.tbWifiPassword.Size = new System.Drawing.Size(150, 20);
            this.tbWifiPassword.TabIndex = 5;
            // 
            // cb8021x
            // 
            this.cb8021x.AutoSize = true;
            this.cb8021x.Location = new System.Drawing.Point(10, 101);
            this.cb8021x.Name = "cb8021x";
            this.cb8021x.Size = new System.Drawing.Size(67, 16);
            this.cb8021x.TabIndex = 6;
            this.cb8021x.Text = "802.1X:";
            this.cb8021x.UseVisualStyleBackColor = true;
            // 
            // cb8021xOnOff
            // 
            this.cb8021xOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb8021xOnOff.FormattingEnabled = true;
            this.cb8021xOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cb8021xOnOff.Location = new System.Drawing.Point(140, 99);
            this.cb8021xOnOff.Name = "cb8021xOnOff";
            this.cb8021xOnOff.Size = new System.Drawing.Size(150, 21);
            this.cb8021xOnOff.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 129);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "User name:";
            // 
            // tb8021xUser
            // 
            this.tb8021xUser.Location = new System.Drawing.Point(140, 126);
            this.tb8021xUser.Name = "tb8021xUser";
            this.tb8021xUser.Size = new System.Drawing.Size(150, 20);
            this.tb8021xUser.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Password:";
            // 
            // tb8021xPass
            // 
            this.tb8021xPass.UseSystemPasswordChar = true;
            this.tb8021xPass.Location = new System.Drawing.Point(140, 153);
            this.tb8021xPass.Name = "tb8021xPass";
            this.tb8021xPass.Size = new System.Drawing.Size(150, 20);
            this.tb8021xPass.TabIndex = 11;
            // 
            // cbVNC
            // 
            this.cbVNC.AutoSize = true;
            this.cbVNC.Location = new System.Drawing.Point(10, 182);
            this.cbVNC.Name = "cbVNC";
            this.cbVNC.Size = new System.Drawing.Size(48, 16);
            this.cbVNC.TabIndex = 12;
            this.cbVNC.Text = "VNC:";
            this.cbVNC.UseVisualStyleBackColor = true;
            // 
            // cbVNCOnOff
            // 
            this.cbVNCOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVNCOnOff.FormattingEnabled = true;
            this.cbVNCOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbVNCOnOff.Location = new System.Drawing.Point(140, 180);
            this.cbVNCOnOff.Name = "cbVNCOnOff";
            this.cbVNCOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbVNCOnOff.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 210);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "VNC password:";
            // 
            // tbVNCPassword
            // 
            this.tbVNCPassword.UseSystemPasswordChar = true;
            this.tbVNCPassword.Location = new System.Drawing.Point(140, 207);
            this.tbVNCPassword.Name = "tbVNCPassword";
            this.tbVNCPassword.Size = new System.Drawing.Size(150, 20);
            this.tbVNCPassword.TabIndex = 15;
            // 
            // cbKYD
            // 
            this.cbKYD.AutoSize = true;
            this.cbKYD.Location = new System.Drawing.Point(10, 236);
            this.cbKYD.Name = "cbKYD";
            this.cbKYD.Size = new System.Drawing.Size(92, 16);
            this.cbKYD.TabIndex = 16;
            this.cbKYD.Text = "KYD server:";
            this.cbKYD.UseVisualStyleBackColor = true;
            // 
            // cbKYDOnoff
            // 
            this.cbKYDOnoff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKYDOnoff.FormattingEnabled = true;
            this.cbKYDOnoff.Items.AddRange(new object[] {
            "On, sound on",
            "Off",
            "On, sound off"});
            this.cbKYDOnoff.Location = new System.Drawing.Point(140, 234);
            this.cbKYDOnoff.Name = "cbKYDOnoff";
            this.cbKYDOnoff.Size = new System.Drawing.Size(150, 21);
            this.cbKYDOnoff.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 264);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Address:";
            // 
            // tbKYD
            // 
            this.tbKYD.Location = new System.Drawing.Point(140, 261);
            this.tbKYD.Name = "tbKYD";
            this.tbKYD.Size = new System.Drawing.Size(150, 20);
            this.tbKYD.TabIndex = 19;
            // 
            // frmMainTaskMgrCbConnectTemplate
            // 
            this.frmMainTaskMgrCbConnectTemplate.AutoSize = true;
            this.frmMainTaskMgrCbConnectTemplate.Location = new System.Drawing.Point(10, 290);
            this.frmMainTaskMgrCbConnectTemplate.Name = "frmMainTaskMgrCbConnectTemplate";
            this.frmMainTaskMgrCbConnectTemplate.Size = new System.Drawing.Size(141, 16);
            this.frmMainTaskMgrCbConnectTemplate.TabIndex = 20;
            this.frmMainTaskMgrCbConnectTemplate.Text = "Connection template";
            this.frmMainTaskMgrCbConnectTemplate.UseVisualStyleBackColor = true;
            this.frmMainTaskMgrCbConnectTemplate.CheckedChanged += new System.EventHandler(this.cbConnectTemplate_CheckedChanged);
            // 
            // tbLoadConnectTemplate
            // 
            this.tbLoadConnectTemplate.Location = new System.Drawing.Point(28, 313);
            this.tbLoadConnectTemplate.Name = "tbLoadConnectTemplate";
            this.tbLoadConnectTemplate.Size = new System.Drawing.Size(222, 20);
            this.tbLoadConnectTemplate.TabIndex = 21;
            // 
            // btnLoadConnectTemplate
            // 
            this.btnLoadConnectTemplate.Location = new System.Drawing.Point(255, 312);
            this.btnLoadConnectTemplate.Name = "btnLoadConnectTemplate";
            this.btnLoadConnectTemplate.Size = new System.Drawing.Size(35, 23);
            this.btnLoadConnectTemplate.TabIndex = 22;
            this.btnLoadConnectTemplate.Text = "...";
            this.btnLoadConnectTemplate.UseVisualStyleBackColor = true;
            this.btnLoadConnectTemplate.Click += new System.EventHandler(this.btnLoadConnectTemplate_Click);
            // 
            // cbUseConnectWin
            // 
            this.cbUseConnectWin.AutoSize = true;
            this.cbUseConnectWin.Location = new System.Drawing.Point(10, 340);
            this.cbUseConnectWin.Name = "cbUseConnectWin";
            this.cbUseConnectWin.Size = new System.Drawing.Size(135, 16);
            this.cbUseConnectWin.TabIndex = 23;
            this.cbUseConnectWin.Text = "Connection window:";
            this.cbUseConnectWin.UseVisualStyleBackColor = true;
            // 
            // cbUserConnectionOnOff
            // 
            this.cbUserConnectionOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserConnectionOnOff.FormattingEnabled = true;
            this.cbUserConnectionOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbUserConnectionOnOff.Location = new System.Drawing.Point(140, 338);
            this.cbUserConnectionOnOff.Name = "cbUserConnectionOnOff";
            this.cbUserConnectionOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbUserConnectionOnOff.TabIndex = 24;
            // 
            // cbAutomatically
            // 
            this.cbAutomatically.AutoSize = true;
            this.cbAutomatically.Location = new System.Drawing.Point(10, 367);
            this.cbAutomatically.Name = "cbAutomatically";
            this.cbAutomatically.Size = new System.Drawing.Size(104, 16);
            this.cbAutomatically.TabIndex = 25;
            this.cbAutomatically.Text = "Auto connect:";
            this.cbAutomatically.UseVisualStyleBackColor = true;
            // 
            // cbAutomaticallyOnOff
            // 
            this.cbAutomaticallyOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAutomaticallyOnOff.FormattingEnabled = true;
            this.cbAutomaticallyOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbAutomaticallyOnOff.Location = new System.Drawing.Point(140, 365);
            this.cbAutomaticallyOnOff.Name = "cbAutomaticallyOnOff";
            this.cbAutomaticallyOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbAutomaticallyOnOff.TabIndex = 26;
            // 
            // groupBoxClient
            // 
            this.groupBoxClient.Controls.Add(this.cbVAudio);
            this.groupBoxClient.Controls.Add(this.cbVAudioOnOff);
            this.groupBoxClient.Controls.Add(this.cbJYClient);
            this.groupBoxClient.Controls.Add(this.cboxJYClient);
            this.groupBoxClient.Controls.Add(this.cbSpiceToolbar);
            this.groupBoxClient.Controls.Add(this.cbSpiceToolbarOnOff);
            this.groupBoxClient.Controls.Add(this.cbVmwareToolbar);
            this.groupBoxClient.Controls.Add(this.cbVmwareToolbarOnOff);
            this.groupBoxClient.Controls.Add(this.cbCitrixHDXCamera);
            this.groupBoxClient.Controls.Add(this.cbCitriHDXCameraOnOff);
            this.groupBoxClient.Controls.Add(this.cbCitrixPrinter);
            this.groupBoxClient.Controls.Add(this.cbCitrixPrinterOnOff);
            this.groupBoxClient.Controls.Add(this.cbCitrixToolbar);
            this.groupBoxClient.Controls.Add(this.cbCitrixToolbarOnOff);
            this.groupBoxClient.Location = new System.Drawing.Point(3, 426);
            this.groupBoxClient.Name = "groupBoxClient";
            this.groupBoxClient.Size = new System.Drawing.Size(300, 213);
            this.groupBoxClient.TabIndex = 4;
            this.groupBoxClient.Text = "Client software";
            // 
            // cbVAudio
            // 
            this.cbVAudio.AutoSize = true;
            this.cbVAudio.Location = new System.Drawing.Point(10, 20);
            this.cbVAudio.Name = "cbVAudio";
            this.cbVAudio.Size = new System.Drawing.Size(67, 16);
            this.cbVAudio.TabIndex = 0;
            this.cbVAudio.Text = "vAudio:";
            this.cbVAudio.UseVisualStyleBackColor = true;
            // 
            // cbVAudioOnOff
            // 
            this.cbVAudioOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVAudioOnOff.FormattingEnabled = true;
            this.cbVAudioOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbVAudioOnOff.Location = new System.Drawing.Point(140, 18);
            this.cbVAudioOnOff.Name = "cbVAudioOnOff";
            this.cbVAudioOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbVAudioOnOff.TabIndex = 1;
            // 
            // cbJYClient
            // 
            this.cbJYClient.AutoSize = true;
            this.cbJYClient.Location = new System.Drawing.Point(10, 47);
            this.cbJYClient.Name = "cbJYClient";
            this.cbJYClient.Size = new System.Drawing.Size(79, 16);
            this.cbJYClient.TabIndex = 2;
            this.cbJYClient.Text = "JYClient:";
            this.cbJYClient.UseVisualStyleBackColor = true;
            // 
            // cboxJYClient
            // 
            this.cboxJYClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxJYClient.FormattingEnabled = true;
            this.cboxJYClient.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cboxJYClient.Location = new System.Drawing.Point(140, 45);
            this.cboxJYClient.Name = "cboxJYClient";
            this.cboxJYClient.Size = new System.Drawing.Size(150, 21);
            this.cboxJYClient.TabIndex = 3;
            // 
            // cbSpiceToolbar
            // 
            this.cbSpiceToolbar.AutoSize = true;
            this.cbSpiceToolbar.Location = new System.Drawing.Point(10, 74);
            this.cbSpiceToolbar.Name = "cbSpiceToolbar";
            this.cbSpiceToolbar.Size = new System.Drawing.Size(110, 16);
            this.cbSpiceToolbar.TabIndex = 4;
            this.cbSpiceToolbar.Text = "SPICE toolbar:";
            this.cbSpiceToolbar.UseVisualStyleBackColor = true;
            // 
            // cbSpiceToolbarOnOff
            // 
            this.cbSpiceToolbarOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpiceToolbarOnOff.FormattingEnabled = true;
            this.cbSpiceToolbarOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbSpiceToolbarOnOff.Location = new System.Drawing.Point(140, 72);
            this.cbSpiceToolbarOnOff.Name = "cbSpiceToolbarOnOff";
            this.cbSpiceToolbarOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbSpiceToolbarOnOff.TabIndex = 5;
            // 
            // cbVmwareToolbar
            // 
            this.cbVmwareToolbar.AutoSize = true;
            this.cbVmwareToolbar.Location = new System.Drawing.Point(10, 101);
            this.cbVmwareToolbar.Name = "cbVmwareToolbar";
            this.cbVmwareToolbar.Size = new System.Drawing.Size(117, 16);
            this.cbVmwareToolbar.TabIndex = 6;
            this.cbVmwareToolbar.Text = "VMware toolbar:";
            this.cbVmwareToolbar.UseVisualStyleBackColor = true;
            // 
            // cbVmwareToolbarOnOff
            // 
            this.cbVmwareToolbarOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVmwareToolbarOnOff.FormattingEnabled = true;
            this.cbVmwareToolbarOnOff.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.cbVmwareToolbarOnOff.Location = new System.Drawing.Point(140, 99);
            this.cbVmwareToolbarOnOff.Name = "cbVmwareToolbarOnOff";
            this.cbVmwareToolbarOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbVmwareToolbarOnOff.TabIndex = 7;
            // 
            // cbCitrixHDXCamera
            // 
            this.cbCitrixHDXCamera.AutoSize = true;
            this.cbCitrixHDXCamera.Location = new System.Drawing.Point(10, 128);
            this.cbCitrixHDXCamera.Name = "cbCitrixHDXCamera";
            this.cbCitrixHDXCamera.Size = new System.Drawing.Size(135, 16);
            this.cbCitrixHDXCamera.TabIndex = 8;
            this.cbCitrixHDXCamera.Text = "Citrix HDX camera:";
            this.cbCitrixHDXCamera.UseVisualStyleBackColor = true;
            // 
            // cbCitriHDXCameraOnOff
            // 
            this.cbCitriHDXCameraOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCitriHDXCameraOnOff.FormattingEnabled = true;
            this.cbCitriHDXCameraOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbCitriHDXCameraOnOff.Location = new System.Drawing.Point(140, 126);
            this.cbCitriHDXCameraOnOff.Name = "cbCitriHDXCameraOnOff";
            this.cbCitriHDXCameraOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbCitriHDXCameraOnOff.TabIndex = 9;
            // 
            // cbCitrixPrinter
            // 
            this.cbCitrixPrinter.AutoSize = true;
            this.cbCitrixPrinter.Location = new System.Drawing.Point(10, 155);
            this.cbCitrixPrinter.Name = "cbCitrixPrinter";
            this.cbCitrixPrinter.Size = new System.Drawing.Size(117, 16);
            this.cbCitrixPrinter.TabIndex = 10;
            this.cbCitrixPrinter.Text = "Citrix printer:";
            this.cbCitrixPrinter.UseVisualStyleBackColor = true;
            // 
            // cbCitrixPrinterOnOff
            // 
            this.cbCitrixPrinterOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCitrixPrinterOnOff.FormattingEnabled = true;
            this.cbCitrixPrinterOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbCitrixPrinterOnOff.Location = new System.Drawing.Point(140, 153);
            this.cbCitrixPrinterOnOff.Name = "cbCitrixPrinterOnOff";
            this.cbCitrixPrinterOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbCitrixPrinterOnOff.TabIndex = 11;
            // 
            // cbCitrixToolbar
            // 
            this.cbCitrixToolbar.AutoSize = true;
            this.cbCitrixToolbar.Location = new System.Drawing.Point(10, 182);
            this.cbCitrixToolbar.Name = "cbCitrixToolbar";
            this.cbCitrixToolbar.Size = new System.Drawing.Size(117, 16);
            this.cbCitrixToolbar.TabIndex = 12;
            this.cbCitrixToolbar.Text = "Citrix toolbar:";
            this.cbCitrixToolbar.UseVisualStyleBackColor = true;
            // 
            // cbCitrixToolbarOnOff
            // 
            this.cbCitrixToolbarOnOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCitrixToolbarOnOff.FormattingEnabled = true;
            this.cbCitrixToolbarOnOff.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbCitrixToolbarOnOff.Location = new System.Drawing.Point(140, 180);
            this.cbCitrixToolbarOnOff.Name = "cbCitrixToolbarOnOff";
            this.cbCitrixToolbarOnOff.Size = new System.Drawing.Size(150, 21);
            this.cbCitrixToolbarOnOff.TabIndex = 13;
            // 
            // groupBoxClassroom
            // 
            this.groupBoxClassroom.Controls.Add(this.cbClassRoom_ThinClientNameEdit);
            this.groupBoxClassroom.Controls.Add(this.label11);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_ThinClientNamePR);
            this.groupBoxClassroom.Controls.Add(this.label12);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_ThinClientNamePostfix);
            this.groupBoxClassroom.Controls.Add(this.cbAccountBinding);
            this.groupBoxClassroom.Controls.Add(this.label13);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_ServerAddress);
            this.groupBoxClassroom.Controls.Add(this.label14);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_UserNamePR);
            this.groupBoxClassroom.Controls.Add(this.label15);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_UserNamePostfix);
            this.groupBoxClassroom.Controls.Add(this.label16);
            this.groupBoxClassroom.Controls.Add(this.tbClassRoom_Password);
            this.groupBoxClassroom.Location = new System.Drawing.Point(307, 426);
            this.groupBoxClassroom.Name = "groupBoxClassroom";
            this.groupBoxClassroom.Size = new System.Drawing.Size(300, 240);
            this.groupBoxClassroom.TabIndex = 5;
            this.groupBoxClassroom.Text = "Classroom";
            // 
            // cbClassRoom_ThinClientNameEdit
            // 
            this.cbClassRoom_ThinClientNameEdit.AutoSize = true;
            this.cbClassRoom_ThinClientNameEdit.Location = new System.Drawing.Point(10, 20);
            this.cbClassRoom_ThinClientNameEdit.Name = "cbClassRoom_ThinClientNameEdit";
            this.cbClassRoom_ThinClientNameEdit.Size = new System.Drawing.Size(123, 16);
            this.cbClassRoom_ThinClientNameEdit.TabIndex = 0;
            this.cbClassRoom_ThinClientNameEdit.Text = "Rename terminals";
            this.cbClassRoom_ThinClientNameEdit.UseVisualStyleBackColor = true;
            this.cbClassRoom_ThinClientNameEdit.CheckedChanged += new System.EventHandler(this.cbClassRoom_ThinClientNameEdit_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Name prefix:";
            // 
            // tbClassRoom_ThinClientNamePR
            // 
            this.tbClassRoom_ThinClientNamePR.Enabled = false;
            this.tbClassRoom_ThinClientNamePR.Location = new System.Drawing.Point(140, 45);
            this.tbClassRoom_ThinClientNamePR.Name = "tbClassRoom_ThinClientNamePR";
            this.tbClassRoom_ThinClientNamePR.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_ThinClientNamePR.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Start number:";
            // 
            // tbClassRoom_ThinClientNamePostfix
            // 
            this.tbClassRoom_ThinClientNamePostfix.Enabled = false;
            this.tbClassRoom_ThinClientNamePostfix.Location = new System.Drawing.Point(140, 72);
            this.tbClassRoom_ThinClientNamePostfix.Name = "tbClassRoom_ThinClientNamePostfix";
            this.tbClassRoom_ThinClientNamePostfix.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_ThinClientNamePostfix.TabIndex = 4;
            // 
            // cbAccountBinding
            // 
            this.cbAccountBinding.AutoSize = true;
            this.cbAccountBinding.Location = new System.Drawing.Point(10, 101);
            this.cbAccountBinding.Name = "cbAccountBinding";
            this.cbAccountBinding.Size = new System.Drawing.Size(148, 16);
            this.cbAccountBinding.TabIndex = 5;
            this.cbAccountBinding.Text = "Bind desktop account";
            this.cbAccountBinding.UseVisualStyleBackColor = true;
            this.cbAccountBinding.CheckedChanged += new System.EventHandler(this.cbConnectParamEdit_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 129);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Server:";
            // 
            // tbClassRoom_ServerAddress
            // 
            this.tbClassRoom_ServerAddress.Enabled = false;
            this.tbClassRoom_ServerAddress.Location = new System.Drawing.Point(140, 126);
            this.tbClassRoom_ServerAddress.Name = "tbClassRoom_ServerAddress";
            this.tbClassRoom_ServerAddress.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_ServerAddress.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "User prefix:";
            // 
            // tbClassRoom_UserNamePR
            // 
            this.tbClassRoom_UserNamePR.Enabled = false;
            this.tbClassRoom_UserNamePR.Location = new System.Drawing.Point(140, 153);
            this.tbClassRoom_UserNamePR.Name = "tbClassRoom_UserNamePR";
            this.tbClassRoom_UserNamePR.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_UserNamePR.TabIndex = 9;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(26, 183);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(86, 13);
            this.label15.TabIndex = 10;
            this.label15.Text = "Start number:";
            // 
            // tbClassRoom_UserNamePostfix
            // 
            this.tbClassRoom_UserNamePostfix.Enabled = false;
            this.tbClassRoom_UserNamePostfix.Location = new System.Drawing.Point(140, 180);
            this.tbClassRoom_UserNamePostfix.Name = "tbClassRoom_UserNamePostfix";
            this.tbClassRoom_UserNamePostfix.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_UserNamePostfix.TabIndex = 11;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(26, 210);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Password:";
            // 
            // tbClassRoom_Password
            // 
            this.tbClassRoom_Password.UseSystemPasswordChar = true;
            this.tbClassRoom_Password.Enabled = false;
            this.tbClassRoom_Password.Location = new System.Drawing.Point(140, 207);
            this.tbClassRoom_Password.Name = "tbClassRoom_Password";
            this.tbClassRoom_Password.Size = new System.Drawing.Size(150, 20);
            this.tbClassRoom_Password.TabIndex = 13;
            this.tbClassRoom_Password.TextChanged += new System.EventHandler(this.tbClassRoom_Password_TextChanged);
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.label17);
            this.panel18.Controls.Add(this.cbFrequencyTemp);
            this.panel18.Controls.Add(this.cboxFrequecyTemp);
            this.panel18.Controls.Add(this.tbFrequencyTemp);
            this.panel18.Controls.Add(this.cbCloseKernelTemp);
            this.panel18.Controls.Add(this.cboxCloseKernelTemp);
            this.panel18.Controls.Add(this.tbCloseKernelTemp);
            this.panel18.Controls.Add(this.cbPoweroffTemp);
            this.panel18.Controls.Add(this.cboxPoweroffTemp);
            this.panel18.Controls.Add(this.tbPoweroffTemp);
            this.panel18.Controls.Add(this.cbCurrentCpuTemp);
            this.panel18.Controls.Add(this.cbCurrenCpuFrequcy);
            this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel18.Location = new System.Drawing.Point(611, 433);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(300, 168);
            this.panel18.TabIndex = 6;
            this.panel18.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(229, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Temperature (read or write, in m°C):";
            // 
            // cbFrequencyTemp
            // 
            this.cbFrequencyTemp.AutoSize = true;
            this.cbFrequencyTemp.Location = new System.Drawing.Point(8, 29);
            this.cbFrequencyTemp.Name = "cbFrequencyTemp";
            this.cbFrequencyTemp.Size = new System.Drawing.Size(117, 16);
            this.cbFrequencyTemp.TabIndex = 1;
            this.cbFrequencyTemp.Text = "Throttle temp.:";
            this.cbFrequencyTemp.UseVisualStyleBackColor = true;
            // 
            // cboxFrequecyTemp
            // 
            this.cboxFrequecyTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFrequecyTemp.FormattingEnabled = true;
            this.cboxFrequecyTemp.Items.AddRange(new object[] {
            "Read",
            "Write"});
            this.cboxFrequecyTemp.Location = new System.Drawing.Point(135, 27);
            this.cboxFrequecyTemp.Name = "cboxFrequecyTemp";
            this.cboxFrequecyTemp.Size = new System.Drawing.Size(70, 21);
            this.cboxFrequecyTemp.TabIndex = 2;
            // 
            // tbFrequencyTemp
            // 
            this.tbFrequencyTemp.Location = new System.Drawing.Point(211, 27);
            this.tbFrequencyTemp.Name = "tbFrequencyTemp";
            this.tbFrequencyTemp.Size = new System.Drawing.Size(77, 20);
            this.tbFrequencyTemp.TabIndex = 3;
            // 
            // cbCloseKernelTemp
            // 
            this.cbCloseKernelTemp.AutoSize = true;
            this.cbCloseKernelTemp.Location = new System.Drawing.Point(8, 56);
            this.cbCloseKernelTemp.Name = "cbCloseKernelTemp";
            this.cbCloseKernelTemp.Size = new System.Drawing.Size(117, 16);
            this.cbCloseKernelTemp.TabIndex = 4;
            this.cbCloseKernelTemp.Text = "Core off temp.:";
            this.cbCloseKernelTemp.UseVisualStyleBackColor = true;
            // 
            // cboxCloseKernelTemp
            // 
            this.cboxCloseKernelTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxCloseKernelTemp.FormattingEnabled = true;
            this.cboxCloseKernelTemp.Items.AddRange(new object[] {
            "Read",
            "Write"});
            this.cboxCloseKernelTemp.Location = new System.Drawing.Point(135, 54);
            this.cboxCloseKernelTemp.Name = "cboxCloseKernelTemp";
            this.cboxCloseKernelTemp.Size = new System.Drawing.Size(70, 21);
            this.cboxCloseKernelTemp.TabIndex = 5;
            // 
            // tbCloseKernelTemp
            // 
            this.tbCloseKernelTemp.Location = new System.Drawing.Point(211, 54);
            this.tbCloseKernelTemp.Name = "tbCloseKernelTemp";
            this.tbCloseKernelTemp.Size = new System.Drawing.Size(77, 20);
            this.tbCloseKernelTemp.TabIndex = 6;
            // 
            // cbPoweroffTemp
            // 
            this.cbPoweroffTemp.AutoSize = true;
            this.cbPoweroffTemp.Location = new System.Drawing.Point(8, 83);
            this.cbPoweroffTemp.Name = "cbPoweroffTemp";
            this.cbPoweroffTemp.Size = new System.Drawing.Size(123, 16);
            this.cbPoweroffTemp.TabIndex = 7;
            this.cbPoweroffTemp.Text = "Power-off temp.:";
            this.cbPoweroffTemp.UseVisualStyleBackColor = true;
            // 
            // cboxPoweroffTemp
            // 
            this.cboxPoweroffTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxPoweroffTemp.FormattingEnabled = true;
            this.cboxPoweroffTemp.Items.AddRange(new object[] {
            "Read",
            "Write"});
            this.cboxPoweroffTemp.Location = new System.Drawing.Point(135, 81);
            this.cboxPoweroffTemp.Name = "cboxPoweroffTemp";
            this.cboxPoweroffTemp.Size = new System.Drawing.Size(70, 21);
            this.cboxPoweroffTemp.TabIndex = 8;
            // 
            // tbPoweroffTemp
            // 
            this.tbPoweroffTemp.Location = new System.Drawing.Point(211, 81);
            this.tbPoweroffTemp.Name = "tbPoweroffTemp";
            this.tbPoweroffTemp.Size = new System.Drawing.Size(77, 20);
            this.tbPoweroffTemp.TabIndex = 9;
            // 
            // cbCurrentCpuTemp
            // 
            this.cbCurrentCpuTemp.AutoSize = true;
            this.cbCurrentCpuTemp.Location = new System.Drawing.Point(8, 110);
            this.cbCurrentCpuTemp.Name = "cbCurrentCpuTemp";
            this.cbCurrentCpuTemp.Size = new System.Drawing.Size(166, 16);
            this.cbCurrentCpuTemp.TabIndex = 10;
            this.cbCurrentCpuTemp.Text = "Current CPU temperature";
            this.cbCurrentCpuTemp.UseVisualStyleBackColor = true;
            // 
            // cbCurrenCpuFrequcy
            // 
            this.cbCurrenCpuFrequcy.AutoSize = true;
            this.cbCurrenCpuFrequcy.Location = new System.Drawing.Point(8, 137);
            this.cbCurrenCpuFrequcy.Name = "cbCurrenCpuFrequcy";
            this.cbCurrenCpuFrequcy.Size = new System.Drawing.Size(154, 16);
            this.cbCurrenCpuFrequcy.TabIndex = 11;
            this.cbCurrenCpuFrequcy.Text = "Current CPU frequency";
            this.cbCurrenCpuFrequcy.UseVisualStyleBackColor = true;
            // 
            // dgvNetTestDisplay
            // 
            this.dgvNetTestDisplay.AllowUserToAddRows = false;
            this.dgvNetTestDisplay.AllowUserToDeleteRows = false;
            this.dgvNetTestDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNetTestDisplay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvNetTestColSelect,
            this.dgvNetTestColNo,
            this.dgvNetTestColType,
            this.dgvNetTestColName,
            this.dgvNetTestColIP,
            this.dgvNetTestColMac,
            this.dgvNetTestColSent,
            this.dgvNetTestColLost,
            this.dgvNetTestColJitter,
            this.dgvNetTestColResult});
            this.dgvNetTestDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNetTestDisplay.Location = new System.Drawing.Point(3, 37);
            this.dgvNetTestDisplay.Name = "dgvNetTestDisplay";
            this.dgvNetTestDisplay.RowHeadersVisible = false;
            this.dgvNetTestDisplay.RowTemplate.Height = 23;
            this.dgvNetTestDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNetTestDisplay.Size = new System.Drawing.Size(1250, 670);
            this.dgvNetTestDisplay.TabIndex = 0;
            this.dgvNetTestDisplay.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNetTestDisplay_CellContentClick);
            // 
            // dgvNetTestColSelect
            // 
            this.dgvNetTestColSelect.HeaderText = "";
            this.dgvNetTestColSelect.Name = "dgvNetTestColSelect";
            this.dgvNetTestColSelect.Width = 30;
            // 
            // dgvNetTestColNo
            // 
            this.dgvNetTestColNo.HeaderText = "No.";
            this.dgvNetTestColNo.Name = "dgvNetTestColNo";
            this.dgvNetTestColNo.ReadOnly = true;
            this.dgvNetTestColNo.Width = 50;
            // 
            // dgvNetTestColType
            // 
            this.dgvNetTestColType.HeaderText = "Type";
            this.dgvNetTestColType.Name = "dgvNetTestColType";
            this.dgvNetTestColType.ReadOnly = true;
            this.dgvNetTestColType.Width = 120;
            // 
            // dgvNetTestColName
            // 
            this.dgvNetTestColName.HeaderText = "Name";
            this.dgvNetTestColName.Name = "dgvNetTestColName";
            this.dgvNetTestColName.ReadOnly = true;
            this.dgvNetTestColName.Width = 150;
            // 
            // dgvNetTestColIP
            // 
            this.dgvNetTestColIP.HeaderText = "IP";
            this.dgvNetTestColIP.Name = "dgvNetTestColIP";
            this.dgvNetTestColIP.ReadOnly = true;
            this.dgvNetTestColIP.Width = 120;
            // 
            // dgvNetTestColMac
            // 
            this.dgvNetTestColMac.HeaderText = "MAC";
            this.dgvNetTestColMac.Name = "dgvNetTestColMac";
            this.dgvNetTestColMac.ReadOnly = true;
            this.dgvNetTestColMac.Width = 130;
            // 
            // dgvNetTestColSent
            // 
            this.dgvNetTestColSent.HeaderText = "Sent packets";
            this.dgvNetTestColSent.Name = "dgvNetTestColSent";
            this.dgvNetTestColSent.ReadOnly = true;
            this.dgvNetTestColSent.Width = 110;
            // 
            // dgvNetTestColLost
            // 
            this.dgvNetTestColLost.HeaderText = "Lost packets";
            this.dgvNetTestColLost.Name = "dgvNetTestColLost";
            this.dgvNetTestColLost.ReadOnly = true;
            this.dgvNetTestColLost.Width = 110;
            // 
            // dgvNetTestColJitter
            // 
            this.dgvNetTestColJitter.HeaderText = "Jitter (ms)";
            this.dgvNetTestColJitter.Name = "dgvNetTestColJitter";
            this.dgvNetTestColJitter.ReadOnly = true;
            this.dgvNetTestColJitter.Width = 100;
            // 
            // dgvNetTestColResult
            // 
            this.dgvNetTestColResult.HeaderText = "Result";
            this.dgvNetTestColResult.Name = "dgvNetTestColResult";
            this.dgvNetTestColResult.ReadOnly = true;
            this.dgvNetTestColResult.Width = 120;
            // 
            // panelNetTestTop
            // 
            this.panelNetTestTop.Controls.Add(this.label18);
            this.panelNetTestTop.Controls.Add(this.cmbNetTestBandwidthList);
            this.panelNetTestTop.Controls.Add(this.label19);
            this.panelNetTestTop.Controls.Add(this.cmbNetTestdurtimeList);
            this.panelNetTestTop.Controls.Add(this.btnNetTestSelectall);
            this.panelNetTestTop.Controls.Add(this.btnNetTestUnselectall);
            this.panelNetTestTop.Controls.Add(this.frmManBtnStartNetTest);
            this.panelNetTestTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNetTestTop.Location = new System.Drawing.Point(3, 3);
            this.panelNetTestTop.Name = "panelNetTestTop";
            this.panelNetTestTop.Size = new System.Drawing.Size(1250, 34);
            this.panelNetTestTop.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Bandwidth:";
            // 
            // cmbNetTestBandwidthList
            // 
            this.cmbNetTestBandwidthList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetTestBandwidthList.FormattingEnabled = true;
            this.cmbNetTestBandwidthList.Items.AddRange(new object[] {
            "1M",
            "10M",
            "100M",
            "1000M"});
            this.cmbNetTestBandwidthList.Location = new System.Drawing.Point(75, 6);
            this.cmbNetTestBandwidthList.Name = "cmbNetTestBandwidthList";
            this.cmbNetTestBandwidthList.Size = new System.Drawing.Size(90, 21);
            this.cmbNetTestBandwidthList.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(180, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Duration (s):";
            // 
            // cmbNetTestdurtimeList
            // 
            this.cmbNetTestdurtimeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetTestdurtimeList.FormattingEnabled = true;
            this.cmbNetTestdurtimeList.Items.AddRange(new object[] {
            "5",
            "10",
            "30",
            "60"});
            this.cmbNetTestdurtimeList.Location = new System.Drawing.Point(260, 6);
            this.cmbNetTestdurtimeList.Name = "cmbNetTestdurtimeList";
            this.cmbNetTestdurtimeList.Size = new System.Drawing.Size(70, 21);
            this.cmbNetTestdurtimeList.TabIndex = 3;
            // 
            // btnNetTestSelectall
            // 
            this.btnNetTestSelectall.Location = new System.Drawing.Point(345, 5);
            this.btnNetTestSelectall.Name = "btnNetTestSelectall";
            this.btnNetTestSelectall.Size = new System.Drawing.Size(80, 23);
            this.btnNetTestSelectall.TabIndex = 4;
            this.btnNetTestSelectall.Text = "Select all";
            this.btnNetTestSelectall.UseVisualStyleBackColor = true;
            this.btnNetTestSelectall.Click += new System.EventHandler(this.btnNetTestSelectall_Click);
            // 
            // btnNetTestUnselectall
            // 
            this.btnNetTestUnselectall.Location = new System.Drawing.Point(431, 5);
            this.btnNetTestUnselectall.Name = "btnNetTestUnselectall";
            this.btnNetTestUnselectall.Size = new System.Drawing.Size(85, 23);
            this.btnNetTestUnselectall.TabIndex = 5;
            this.btnNetTestUnselectall.Text = "Select none";
            this.btnNetTestUnselectall.UseVisualStyleBackColor = true;
            this.btnNetTestUnselectall.Click += new System.EventHandler(this.btnNetTestUnselectall_Click);
            // 
            // frmManBtnStartNetTest
            // 
            this.frmManBtnStartNetTest.Location = new System.Drawing.Point(526, 5);
            this.frmManBtnStartNetTest.Name = "frmManBtnStartNetTest";
            this.frmManBtnStartNetTest.Size = new System.Drawing.Size(85, 23);
            this.frmManBtnStartNetTest.TabIndex = 6;
            this.frmManBtnStartNetTest.Text = "Start test";
            this.frmManBtnStartNetTest.UseVisualStyleBackColor = true;
            this.frmManBtnStartNetTest.Click += new System.EventHandler(this.frmManBtnStartNetTest_Click);
            // 
            // dgvCertificateList
            // 
            this.dgvCertificateList.AllowUserToAddRows = false;
            this.dgvCertificateList.AllowUserToDeleteRows = false;
            this.dgvCertificateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCertificateList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCertificateColNo,
            this.dgvCertificateColName,
            this.dgvCertificateColFolder});
            this.dgvCertificateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCertificateList.Location = new System.Drawing.Point(3, 37);
            this.dgvCertificateList.Name = "dgvCertificateList";
            this.dgvCertificateList.ReadOnly = true;
            this.dgvCertificateList.RowHeadersVisible = false;
            this.dgvCertificateList.RowTemplate.Height = 23;
            this.dgvCertificateList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCertificateList.Size = new System.Drawing.Size(1250, 670);
            this.dgvCertificateList.TabIndex = 0;
            // 
            // dgvCertificateColNo
            // 
            this.dgvCertificateColNo.HeaderText = "No.";
            this.dgvCertificateColNo.Name = "dgvCertificateColNo";
            this.dgvCertificateColNo.ReadOnly = true;
            this.dgvCertificateColNo.Width = 60;
            // 
            // dgvCertificateColName
            // 
            this.dgvCertificateColName.HeaderText = "Certificate name";
            this.dgvCertificateColName.Name = "dgvCertificateColName";
            this.dgvCertificateColName.ReadOnly = true;
            this.dgvCertificateColName.Width = 300;
            // 
            // dgvCertificateColFolder
            // 
            this.dgvCertificateColFolder.HeaderText = "Key folder";
            this.dgvCertificateColFolder.Name = "dgvCertificateColFolder";
            this.dgvCertificateColFolder.ReadOnly = true;
            this.dgvCertificateColFolder.Width = 600;
            // 
            // panelCertificateTop
            // 
            this.panelCertificateTop.Controls.Add(this.label20);
            this.panelCertificateTop.Controls.Add(this.frmMainTcMgrTbCertificate);
            this.panelCertificateTop.Controls.Add(this.btnAddCertificate);
            this.panelCertificateTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCertificateTop.Location = new System.Drawing.Point(3, 3);
            this.panelCertificateTop.Name = "panelCertificateTop";
            this.panelCertificateTop.Size = new System.Drawing.Size(1250, 34);
            this.panelCertificateTop.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(111, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Certificate name:";
            // 
            // frmMainTcMgrTbCertificate
            // 
            this.frmMainTcMgrTbCertificate.Location = new System.Drawing.Point(110, 6);
            this.frmMainTcMgrTbCertificate.Name = "frmMainTcMgrTbCertificate";
            this.frmMainTcMgrTbCertificate.Size = new System.Drawing.Size(250, 20);
            this.frmMainTcMgrTbCertificate.TabIndex = 1;
            this.frmMainTcMgrTbCertificate.TextChanged += new System.EventHandler(this.frmMainTcMgrTbCertificate_TextChanged);
            // 
            // btnAddCertificate
            // 
            this.btnAddCertificate.Location = new System.Drawing.Point(370, 5);
            this.btnAddCertificate.Name = "btnAddCertificate";
            this.btnAddCertificate.Size = new System.Drawing.Size(75, 23);
            this.btnAddCertificate.TabIndex = 2;
            this.btnAddCertificate.Text = "Add";
            this.btnAddCertificate.UseVisualStyleBackColor = true;
            this.btnAddCertificate.Click += new System.EventHandler(this.btnAddCertificate_Click);
            // 
            // cmdDGVList
            // 
            this.cmdDGVList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmWakeOnLan,
            this.tsmPowerOff,
            this.tsmRestart,
            this.tsmRemoteView,
            this.tsmEnableVNC,
            this.tsmDisableVNC,
            this.tsmExportConnectTemplate,
            this.tsmDeviceMapping,
            this.tsmDeviceAttribute});
            this.cmdDGVList.Name = "cmdDGVList";
            this.cmdDGVList.Size = new System.Drawing.Size(221, 202);
            // 
            // tsmWakeOnLan
            // 
            this.tsmWakeOnLan.Name = "tsmWakeOnLan";
            this.tsmWakeOnLan.Size = new System.Drawing.Size(220, 22);
            this.tsmWakeOnLan.Tag = "1";
            this.tsmWakeOnLan.Text = "Wake on LAN";
            this.tsmWakeOnLan.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmPowerOff
            // 
            this.tsmPowerOff.Name = "tsmPowerOff";
            this.tsmPowerOff.Size = new System.Drawing.Size(220, 22);
            this.tsmPowerOff.Tag = "2";
            this.tsmPowerOff.Text = "Power off";
            this.tsmPowerOff.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmRestart
            // 
            this.tsmRestart.Name = "tsmRestart";
            this.tsmRestart.Size = new System.Drawing.Size(220, 22);
            this.tsmRestart.Tag = "3";
            this.tsmRestart.Text = "Restart";
            this.tsmRestart.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmRemoteView
            // 
            this.tsmRemoteView.Name = "tsmRemoteView";
            this.tsmRemoteView.Size = new System.Drawing.Size(220, 22);
            this.tsmRemoteView.Tag = "4";
            this.tsmRemoteView.Text = "Remote view";
            this.tsmRemoteView.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmEnableVNC
            // 
            this.tsmEnableVNC.Name = "tsmEnableVNC";
            this.tsmEnableVNC.Size = new System.Drawing.Size(220, 22);
            this.tsmEnableVNC.Tag = "5";
            this.tsmEnableVNC.Text = "Enable VNC";
            this.tsmEnableVNC.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmDisableVNC
            // 
            this.tsmDisableVNC.Name = "tsmDisableVNC";
            this.tsmDisableVNC.Size = new System.Drawing.Size(220, 22);
            this.tsmDisableVNC.Tag = "6";
            this.tsmDisableVNC.Text = "Disable VNC";
            this.tsmDisableVNC.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmExportConnectTemplate
            // 
            this.tsmExportConnectTemplate.Name = "tsmExportConnectTemplate";
            this.tsmExportConnectTemplate.Size = new System.Drawing.Size(220, 22);
            this.tsmExportConnectTemplate.Tag = "7";
            this.tsmExportConnectTemplate.Text = "Export connection template";
            this.tsmExportConnectTemplate.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmDeviceMapping
            // 
            this.tsmDeviceMapping.Name = "tsmDeviceMapping";
            this.tsmDeviceMapping.Size = new System.Drawing.Size(220, 22);
            this.tsmDeviceMapping.Tag = "8";
            this.tsmDeviceMapping.Text = "Device mapping";
            this.tsmDeviceMapping.Click += new System.EventHandler(this.Mi_Click);
            // 
            // tsmDeviceAttribute
            // 
            this.tsmDeviceAttribute.Name = "tsmDeviceAttribute";
            this.tsmDeviceAttribute.Size = new System.Drawing.Size(220, 22);
            this.tsmDeviceAttribute.Text = "Properties";
            this.tsmDeviceAttribute.Click += new System.EventHandler(this.tsmDeviceAttribute_Click);
            // 
            // cmsTVList
            // 
            this.cmsTVList.Name = "cmsTVList";
            this.cmsTVList.Size = new System.Drawing.Size(61, 4);
            // 
            // ofdFirmware
            // 
            this.ofdFirmware.Filter = "Firmware files (*.*)|*.*";
            this.ofdFirmware.Title = "Select firmware file";
            // 
            // ofdLoadTemplate
            // 
            this.ofdLoadTemplate.Filter = "Connection template (*.data)|*.data|All files (*.*)|*.*";
            this.ofdLoadTemplate.Title = "Select connection template";
            // 
            // ofdCitrixCertificate
            // 
            this.ofdCitrixCertificate.Filter = "Certificate files (*.cer;*.crt;*.pem)|*.cer;*.crt;*.pem|All files (*.*)|*.*";
            this.ofdCitrixCertificate.Title = "Select Citrix certificate";
            // 
            // ofdTeachingSoftwareCer
            // 
            this.ofdTeachingSoftwareCer.Filter = "Certificate files (*.crt)|*.crt|All files (*.*)|*.*";
            this.ofdTeachingSoftwareCer.Title = "Select iTALC certificate";
            // 
            // fbdExportLog
            // 
            this.fbdExportLog.Description = "Select the folder for exported logs";
            // 
            // fbdScreenshot
            // 
            this.fbdScreenshot.Description = "Select the folder for screenshots";
            // 
            // JYfrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.tabCtrlTcMgr);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(1024, 700);
            this.Name = "JYfrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorveVio";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabCtrlTcMgr.ResumeLayout(false);
            this.tabPageTerminal.ResumeLayout(false);
            this.tabPageTerminal.PerformLayout();
            this.tabPageTask.ResumeLayout(false);
            this.tabPageTask.PerformLayout();
            this.tabPageNetTest.ResumeLayout(false);
            this.tabPageNetTest.PerformLayout();
            this.tabPageCertificate.ResumeLayout(false);
            this.tabPageCertificate.PerformLayout();
            this.panelTerminalTop.ResumeLayout(false);
            this.panelTerminalTop.PerformLayout();
            this.panelTaskOptions.ResumeLayout(false);
            this.panelTaskOptions.PerformLayout();
            this.panelTaskTop.ResumeLayout(false);
            this.panelTaskTop.PerformLayout();
            this.groupBoxPower.ResumeLayout(false);
            this.groupBoxPower.PerformLayout();
            this.panelHighPerformance.ResumeLayout(false);
            this.panelHighPerformance.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.groupBoxUsbCertificate.ResumeLayout(false);
            this.groupBoxUsbCertificate.PerformLayout();
            this.panelITALC.ResumeLayout(false);
            this.panelITALC.PerformLayout();
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.groupBoxClient.ResumeLayout(false);
            this.groupBoxClient.PerformLayout();
            this.groupBoxClassroom.ResumeLayout(false);
            this.groupBoxClassroom.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panelNetTestTop.ResumeLayout(false);
            this.panelNetTestTop.PerformLayout();
            this.panelCertificateTop.ResumeLayout(false);
            this.panelCertificateTop.PerformLayout();
            this.cmdDGVList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMainDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaskDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetTestDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificateList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton frmMainTcMgrTSBtnScanThinclient;
        private System.Windows.Forms.ToolStripButton frmMainTcMgrTcTSBtnStopScanTc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton frmMainTcMgrImportList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton frmMainTcMgrTSBtnAbout;
        private System.Windows.Forms.TabControl tabCtrlTcMgr;
        private System.Windows.Forms.TabPage tabPageTerminal;
        private System.Windows.Forms.TabPage tabPageTask;
        private System.Windows.Forms.TabPage tabPageNetTest;
        private System.Windows.Forms.TabPage tabPageCertificate;
        public System.Windows.Forms.DataGridView dgvMainDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColCertificate;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColSerialNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColVNC;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMainColOperation;
        private System.Windows.Forms.TextBox tbOutput;
        private System.Windows.Forms.Panel panelTerminalTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFindThinClient;
        private System.Windows.Forms.TextBox tbFindThinClient;
        private System.Windows.Forms.Button btnSelAll;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label frmMainTcMgrLbTCCount;
        public System.Windows.Forms.DataGridView dgvTaskDisplay;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvTaskColSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn frmMainTaskMgrColumnCerStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvTaskColResult;
        private System.Windows.Forms.Panel panelTaskOptions;
        private System.Windows.Forms.Panel panelTaskTop;
        private System.Windows.Forms.ComboBox frmMainTaskMgrCbFineTc;
        private System.Windows.Forms.TextBox frmMainTaskMgrTbFindTc;
        private System.Windows.Forms.Button frmMainTaskMgrBtnFindTc;
        private System.Windows.Forms.Button frmMainBtnSelectAllTc;
        private System.Windows.Forms.Button frmMainCancelSelectAll;
        private System.Windows.Forms.Button btnTcStatus;
        private System.Windows.Forms.Button frmMainBtnUsbStatus;
        private System.Windows.Forms.Button frmMainbtnTCRunningTime;
        private System.Windows.Forms.Button btnDoTask;
        private System.Windows.Forms.ComboBox frmMainTCOperateList;
        private System.Windows.Forms.Button frmMainTaskMgrBtnExportTask;
        private System.Windows.Forms.GroupBox groupBoxPower;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbReboot;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbPoweroff;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbFactory;
        private System.Windows.Forms.CheckBox frmMainTaskMgrCbRemoteTurnOn;
        public System.Windows.Forms.CheckBox cbSleep;
        public System.Windows.Forms.CheckBox cbWakeup;
        public System.Windows.Forms.CheckBox cbThinclientDesktopRefresh;
        private System.Windows.Forms.CheckBox frmMainTaskMgrCbRegularTasks;
        private System.Windows.Forms.DateTimePicker frmTaskMgrDtpTiming;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbUpdateFirmware;
        private System.Windows.Forms.TextBox tbUpdateFirmware;
        private System.Windows.Forms.Button btnUpdateFirmware;
        public System.Windows.Forms.CheckBox cbExportLog;
        private System.Windows.Forms.TextBox tbExportLog;
        private System.Windows.Forms.Button btnExportLog;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbScreenshot;
        private System.Windows.Forms.TextBox frmMainTaskMgrTbScreenshot;
        private System.Windows.Forms.Button frmMainTaskMgrBtnScreenshot;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbWeatherometer;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbOEM;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbQuasavia;
        public System.Windows.Forms.CheckBox cbReActive;
        public System.Windows.Forms.CheckBox cbReActive_X86;
        public System.Windows.Forms.CheckBox cbEnableAP6335;
        public System.Windows.Forms.CheckBox cbDisableAP6335;
        public System.Windows.Forms.CheckBox cbHighPerfomance;
        private System.Windows.Forms.Panel panelHighPerformance;
        public System.Windows.Forms.RadioButton rbHighPerfocemanceOn;
        private System.Windows.Forms.RadioButton rbHighPerfocemanceOff;
        private System.Windows.Forms.GroupBox groupBoxTime;
        public System.Windows.Forms.CheckBox cbAdjustTime;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbAdjustTime;
        public System.Windows.Forms.DateTimePicker dtpThinClientTime;
        public System.Windows.Forms.CheckBox cbSettingZone;
        public System.Windows.Forms.ComboBox cbZoneSelect;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cbCitySelect2;
        public System.Windows.Forms.CheckBox cbUseNTP;
        public System.Windows.Forms.TextBox tbUseNTP;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbResolution;
        private System.Windows.Forms.ComboBox cbResolutionList;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbLanguage;
        private System.Windows.Forms.ComboBox cbLanguageList;
        public System.Windows.Forms.CheckBox cbDualMonitor;
        private System.Windows.Forms.ComboBox cbDualMonitorSelect;
        public System.Windows.Forms.CheckBox cbMonitorPowerSave;
        private System.Windows.Forms.Panel panel17;
        public System.Windows.Forms.RadioButton rbtnOn;
        private System.Windows.Forms.RadioButton rbtnOff;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbMonitorPowerSave;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbHdmiAudio;
        private System.Windows.Forms.ComboBox cbHdmiAudio;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbAutoPWROn;
        private System.Windows.Forms.ComboBox cbAutoPWROn;
        public System.Windows.Forms.CheckBox cbWol;
        private System.Windows.Forms.ComboBox cbWOLOnOff;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbPassword;
        private System.Windows.Forms.TextBox frmMainTaskMgrtbPassword;
        private System.Windows.Forms.GroupBox groupBoxUsbCertificate;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbUsbOperater;
        private System.Windows.Forms.ComboBox cbUsbOperaterList;
        public System.Windows.Forms.CheckBox cbx_rdpusbredirect;
        private System.Windows.Forms.ComboBox cbx_usbredirect;
        public System.Windows.Forms.CheckBox cbx_disableclassRedirect;
        private System.Windows.Forms.Button btn_disableclassredirect;
        public System.Windows.Forms.CheckBox cbx_disablecustomRedirect;
        private System.Windows.Forms.Button btn_disable;
        public System.Windows.Forms.CheckBox cbUsbReadonly;
        private System.Windows.Forms.ComboBox cboxUsbRW;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbEncryptKey;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbDelEncryptKey;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbCitrixKey;
        private System.Windows.Forms.TextBox tbCitrixKey;
        private System.Windows.Forms.Button btnCitrixKey;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbDelCitrixKey;
        private System.Windows.Forms.TextBox tbDelCitrixCertificate;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbiTALCCer;
        private System.Windows.Forms.TextBox tbTeachingSoftwareCer;
        private System.Windows.Forms.Button btnTeachingSoftwareCer;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbDeliTALCCer;
        public System.Windows.Forms.CheckBox frmMainTaskMgrcbiTALCon_off;
        private System.Windows.Forms.Panel panelITALC;
        public System.Windows.Forms.RadioButton frmMainTaskMgrRbtniTALCOn;
        private System.Windows.Forms.RadioButton frmMainTaskMgrRbtniTALCOff;
        private System.Windows.Forms.GroupBox groupBoxNetwork;
        public System.Windows.Forms.CheckBox cbWifi;
        private System.Windows.Forms.ComboBox cbWifiOnOff;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbWifiSSID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbWifiPassword;
        public System.Windows.Forms.CheckBox cb8021x;
        private System.Windows.Forms.ComboBox cb8021xOnOff;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb8021xUser;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb8021xPass;
        public System.Windows.Forms.CheckBox cbVNC;
        private System.Windows.Forms.ComboBox cbVNCOnOff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbVNCPassword;
        public System.Windows.Forms.CheckBox cbKYD;
        private System.Windows.Forms.ComboBox cbKYDOnoff;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbKYD;
        public System.Windows.Forms.CheckBox frmMainTaskMgrCbConnectTemplate;
        public System.Windows.Forms.TextBox tbLoadConnectTemplate;
        private System.Windows.Forms.Button btnLoadConnectTemplate;
        public System.Windows.Forms.CheckBox cbUseConnectWin;
        private System.Windows.Forms.ComboBox cbUserConnectionOnOff;
        public System.Windows.Forms.CheckBox cbAutomatically;
        private System.Windows.Forms.ComboBox cbAutomaticallyOnOff;
        private System.Windows.Forms.GroupBox groupBoxClient;
        public System.Windows.Forms.CheckBox cbVAudio;
        private System.Windows.Forms.ComboBox cbVAudioOnOff;
        public System.Windows.Forms.CheckBox cbJYClient;
        private System.Windows.Forms.ComboBox cboxJYClient;
        public System.Windows.Forms.CheckBox cbSpiceToolbar;
        private System.Windows.Forms.ComboBox cbSpiceToolbarOnOff;
        public System.Windows.Forms.CheckBox cbVmwareToolbar;
        private System.Windows.Forms.ComboBox cbVmwareToolbarOnOff;
        public System.Windows.Forms.CheckBox cbCitrixHDXCamera;
        private System.Windows.Forms.ComboBox cbCitriHDXCameraOnOff;
        public System.Windows.Forms.CheckBox cbCitrixPrinter;
        private System.Windows.Forms.ComboBox cbCitrixPrinterOnOff;
        public System.Windows.Forms.CheckBox cbCitrixToolbar;
        private System.Windows.Forms.ComboBox cbCitrixToolbarOnOff;
        private System.Windows.Forms.GroupBox groupBoxClassroom;
        public System.Windows.Forms.CheckBox cbClassRoom_ThinClientNameEdit;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox tbClassRoom_ThinClientNamePR;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox tbClassRoom_ThinClientNamePostfix;
        public System.Windows.Forms.CheckBox cbAccountBinding;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox tbClassRoom_ServerAddress;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox tbClassRoom_UserNamePR;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox tbClassRoom_UserNamePostfix;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox tbClassRoom_Password;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Label label17;
        public System.Windows.Forms.CheckBox cbFrequencyTemp;
        public System.Windows.Forms.ComboBox cboxFrequecyTemp;
        public System.Windows.Forms.TextBox tbFrequencyTemp;
        public System.Windows.Forms.CheckBox cbCloseKernelTemp;
        public System.Windows.Forms.ComboBox cboxCloseKernelTemp;
        public System.Windows.Forms.TextBox tbCloseKernelTemp;
        public System.Windows.Forms.CheckBox cbPoweroffTemp;
        public System.Windows.Forms.ComboBox cboxPoweroffTemp;
        public System.Windows.Forms.TextBox tbPoweroffTemp;
        private System.Windows.Forms.CheckBox cbCurrentCpuTemp;
        private System.Windows.Forms.CheckBox cbCurrenCpuFrequcy;
        private System.Windows.Forms.DataGridView dgvNetTestDisplay;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvNetTestColSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColType;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColSent;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColLost;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColJitter;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvNetTestColResult;
        private System.Windows.Forms.Panel panelNetTestTop;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbNetTestBandwidthList;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbNetTestdurtimeList;
        private System.Windows.Forms.Button btnNetTestSelectall;
        private System.Windows.Forms.Button btnNetTestUnselectall;
        private System.Windows.Forms.Button frmManBtnStartNetTest;
        public System.Windows.Forms.DataGridView dgvCertificateList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCertificateColNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCertificateColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCertificateColFolder;
        private System.Windows.Forms.Panel panelCertificateTop;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox frmMainTcMgrTbCertificate;
        private System.Windows.Forms.Button btnAddCertificate;
        private System.Windows.Forms.ContextMenuStrip cmdDGVList;
        private System.Windows.Forms.ToolStripMenuItem tsmWakeOnLan;
        private System.Windows.Forms.ToolStripMenuItem tsmPowerOff;
        private System.Windows.Forms.ToolStripMenuItem tsmRestart;
        private System.Windows.Forms.ToolStripMenuItem tsmRemoteView;
        private System.Windows.Forms.ToolStripMenuItem tsmEnableVNC;
        private System.Windows.Forms.ToolStripMenuItem tsmDisableVNC;
        private System.Windows.Forms.ToolStripMenuItem tsmExportConnectTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmDeviceMapping;
        private System.Windows.Forms.ToolStripMenuItem tsmDeviceAttribute;
        private System.Windows.Forms.ContextMenuStrip cmsTVList;
        private System.Windows.Forms.OpenFileDialog ofdFirmware;
        private System.Windows.Forms.OpenFileDialog ofdLoadTemplate;
        private System.Windows.Forms.OpenFileDialog ofdCitrixCertificate;
        private System.Windows.Forms.OpenFileDialog ofdTeachingSoftwareCer;
        private System.Windows.Forms.FolderBrowserDialog fbdExportLog;
        private System.Windows.Forms.FolderBrowserDialog fbdScreenshot;
    }
}
