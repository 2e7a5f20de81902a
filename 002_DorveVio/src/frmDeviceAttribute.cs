/*
 * Shows one ThinClient's identity fields read-only and lets the user add, edit and delete its
 * connections. When the form is shown, a worker thread asks the terminal for its list, stores it
 * in the shared Factory.ConnectionEntityList and fills the list view on the UI thread. Add and
 * delete change that shared list; SendConnections then pushes it to the terminal on another thread
 * and reads it back through Load2Listview. Edit hands the selected entity to the dialog. The flags
 * connectionsLoaded and busy, set only on the UI thread, gate the buttons and their handlers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TCApi;

namespace DorveVio
{
    /// <summary>
    /// Properties of one terminal: its identity on the details page and its connection list on
    /// the connection page. The list is read when the form is shown and kept in
    /// Factory.ConnectionEntityList, which the add/edit dialog works on.
    /// </summary>
    public class frmDeviceAttribute : Form
    {
        private IContainer components;

        public TabControl tabCtrlDeviceAttribute;

        private TabPage frmDAtPDetails;

        public TabPage frmDAtPConnectSetting;

        private Label frmDALbName;

        private Label frmDALbIP;

        private Label frmDALbMac;

        private Label frmDALbVersion;

        private Label frmDALbUIVersion;

        private Label frmDALbType;

        private Label frmDALbSerial;

        private Label frmDALbHardwareVersion;

        private TextBox tbDAName;

        private TextBox tbDAIP;

        private TextBox tbDAMac;

        private TextBox tbDAVersion;

        private TextBox tbDAUIVersion;

        private TextBox tbDAType;

        private TextBox tbDASerial;

        private TextBox tbDAHardwareVersion;

        private ListView lvConnections;

        private ColumnHeader frmDAColName;

        private ColumnHeader frmDAColType;

        private ColumnHeader frmDAColServer;

        private ColumnHeader frmDAColAutoConnect;

        private Button frmDABtnAdd;

        private Button frmDABtnEdit;

        private Button frmDABtnDelete;

        private Label frmDALbStatus;

        private Button frmDABtnClose;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmDeviceAttribute));

        /// <summary>
        /// The terminal whose details are shown and whose connections are read and sent.
        /// </summary>
        private readonly ThinClient tc;

        /// <summary>
        /// True once the terminal's list has been read; until then nothing may be sent, or the
        /// terminal's connections would be replaced by a list it never had.
        /// </summary>
        private bool connectionsLoaded;

        /// <summary>
        /// True while connections are being sent from this form.
        /// </summary>
        private bool busy;

        public frmDeviceAttribute(ThinClient tc)
        {
            InitializeComponent();
            this.tc = tc;
            TextInit();
            // ShowDetails copies the ThinClient's properties. UpdateButtons then disables all
            // three list buttons, since no list is loaded yet.
            ShowDetails();
            UpdateButtons();
        }

        public void TextInit()
        {
            Text = res.GetString("frmDeviceAttribute");
            frmDAtPDetails.Text = res.GetString("frmDAtPDetails");
            frmDAtPConnectSetting.Text = res.GetString("frmDAtPConnectSetting");
            frmDALbName.Text = res.GetString("frmDALbName");
            frmDALbIP.Text = res.GetString("frmDALbIP");
            frmDALbMac.Text = res.GetString("frmDALbMac");
            frmDALbVersion.Text = res.GetString("frmDALbVersion");
            frmDALbUIVersion.Text = res.GetString("frmDALbUIVersion");
            frmDALbType.Text = res.GetString("frmDALbType");
            frmDALbSerial.Text = res.GetString("frmDALbSerial");
            frmDALbHardwareVersion.Text = res.GetString("frmDALbHardwareVersion");
            frmDAColName.Text = res.GetString("frmDAColName");
            frmDAColType.Text = res.GetString("frmDAColType");
            frmDAColServer.Text = res.GetString("frmDAColServer");
            frmDAColAutoConnect.Text = res.GetString("frmDAColAutoConnect");
            frmDABtnAdd.Text = res.GetString("frmDABtnAdd");
            frmDABtnEdit.Text = res.GetString("frmDABtnEdit");
            frmDABtnDelete.Text = res.GetString("frmDABtnDelete");
            frmDABtnClose.Text = res.GetString("frmDABtnClose");
            // The status line starts blank; Shown sets it to the loading text.
            frmDALbStatus.Text = string.Empty;
        }

        private void ShowDetails()
        {
            tbDAName.Text = tc.Addr;
            tbDAIP.Text = tc.IP;
            tbDAMac.Text = tc.Mac;
            tbDAVersion.Text = tc.Version;
            tbDAUIVersion.Text = tc.UiVersion;
            tbDAType.Text = tc.ProductKey;
            tbDASerial.Text = tc.SerialNo;
            tbDAHardwareVersion.Text = tc.HardwareVersion;
        }

        /// <summary>
        /// Runs action on the UI thread and waits for it; does nothing once the form is gone.
        /// </summary>
        private void RunOnUI(Action action)
        {
            // A disposed form has no handle to invoke on, so the call is skipped.
            if (IsDisposed)
            {
                return;
            }
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks the worker until the UI thread has run the action, so updates
                    // are applied in the order they were made.
                    Invoke(action);
                }
                else
                {
                    // Called on the UI thread, the action runs at once.
                    action();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // The form closed while a worker was still reporting.
            }
        }

        /// <summary>
        /// Shows text in the status line of the connection page. Any thread may call it.
        /// </summary>
        public void DisplayStatus(string text)
        {
            RunOnUI(delegate
            {
                frmDALbStatus.Text = text;
            });
        }

        /// <summary>
        /// Reads the terminal's connection list into Factory.ConnectionEntityList and shows it.
        /// The terminal is asked on the calling thread; the list view is filled on the UI thread.
        /// When the terminal cannot be asked, the list is empty and the status line says so.
        /// </summary>
        public void Load2Listview()
        {
            List<ConnectionEntity> list = null;
            try
            {
                // Runs on a worker thread, both from Shown and from SendConnections, so this
                // request to the terminal does not freeze the window.
                JArray connections = tc.getConnections(true);
                if (connections != null)
                {
                    list = new List<ConnectionEntity>();
                    // Null entries in the JSON array are dropped.
                    foreach (ConnectionEntity entity in connections.ToObject<List<ConnectionEntity>>())
                    {
                        if (entity != null)
                        {
                            list.Add(entity);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
                // An exception, like a null answer, counts as not loaded.
                list = null;
            }
            bool loaded = list != null;
            // On failure, the shared list is replaced by an empty one. connectionsLoaded then
            // stays false, which keeps that empty list from being sent.
            Factory.updateConnectionEntityList(loaded ? list : new List<ConnectionEntity>());
            // The status text is formatted here, off the UI thread; a list of 3 fills
            // frmDATextLoaded with 3.
            string status = loaded ? string.Format(res.GetString("frmDATextLoaded"), list.Count) : res.GetString("frmDATextLoadFailed");
            RunOnUI(delegate
            {
                // Set before FillListView, so the UpdateButtons call at its end sees the new
                // value.
                connectionsLoaded = loaded;
                FillListView();
                frmDALbStatus.Text = status;
            });
        }

        private void FillListView()
        {
            // BeginUpdate and EndUpdate stop a redraw per item, and the finally turns drawing back
            // on even if an entity throws.
            lvConnections.BeginUpdate();
            try
            {
                lvConnections.Items.Clear();
                foreach (ConnectionEntity entity in Factory.ConnectionEntityList)
                {
                    // A value containing "true" or "on" shows Yes, "false" shows No, and a null
                    // value counts as empty.
                    string autoConnect = entity.AutoConnect ?? string.Empty;
                    bool isAuto = autoConnect.Contains("true") || autoConnect.Contains("on");
                    ListViewItem item = new ListViewItem(entity.Name ?? string.Empty);
                    item.SubItems.Add(entity.Type ?? string.Empty);
                    item.SubItems.Add(entity.ServerAddress ?? string.Empty);
                    item.SubItems.Add(res.GetString(isAuto ? "frmDATextYes" : "frmDATextNo"));
                    // The entity itself goes into Tag, so the edit and delete handlers act on that
                    // object of the shared list.
                    item.Tag = entity;
                    lvConnections.Items.Add(item);
                }
            }
            finally
            {
                lvConnections.EndUpdate();
            }
            UpdateButtons();
        }

        private ConnectionEntity SelectedConnection
        {
            get
            {
                // MultiSelect is off, so at most one item is selected.
                if (lvConnections.SelectedItems.Count == 0)
                {
                    return null;
                }
                return lvConnections.SelectedItems[0].Tag as ConnectionEntity;
            }
        }

        private void UpdateButtons()
        {
            // Add needs a loaded list and no send in progress; Edit and Delete also need a
            // selection.
            bool ready = connectionsLoaded && !busy;
            frmDABtnAdd.Enabled = ready;
            frmDABtnEdit.Enabled = ready && SelectedConnection != null;
            frmDABtnDelete.Enabled = ready && SelectedConnection != null;
        }

        /// <summary>
        /// Sends Factory.ConnectionEntityList to the terminal and reads the list back, on a
        /// worker thread.
        /// </summary>
        private void SendConnections()
        {
            // The terminal, the shared list and the status strings are taken on the UI thread
            // before the worker starts.
            ThinClient client = tc;
            List<ConnectionEntity> list = Factory.ConnectionEntityList;
            string saving = res.GetString("frmDATextSaving");
            string saved = res.GetString("frmDATextSaved");
            string failed = res.GetString("frmDATextSaveFailed");
            // Set before the thread starts, so the buttons and the handlers' checks refuse a
            // second send.
            busy = true;
            UpdateButtons();
            frmDALbStatus.Text = saving;
            Thread thread = new Thread((ThreadStart)delegate
            {
                bool ok = false;
                try
                {
                    // Sends the whole list, not just the change; an exception leaves ok false.
                    ok = client.UpdateConnections2(list);
                }
                catch (Exception ex)
                {
                    Util.log(ex.ToString());
                }
                // The list is read back whether or not the send succeeded, so the view shows what
                // the terminal returns.
                Load2Listview();
                RunOnUI(delegate
                {
                    // Runs after Load2Listview's own UI update, so the save result replaces its
                    // loaded-count text.
                    busy = false;
                    UpdateButtons();
                    frmDALbStatus.Text = ok ? saved : failed;
                });
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The dialog always proposes ID 195; the first number from there on that no connection
        /// of the list uses.
        /// </summary>
        private static string UnusedConnectionId(string proposed)
        {
            // Collects every ID already in the shared list, skipping null ones.
            HashSet<string> used = new HashSet<string>();
            foreach (ConnectionEntity entity in Factory.ConnectionEntityList)
            {
                if (entity.ID != null)
                {
                    used.Add(entity.ID);
                }
            }
            int id;
            // A missing or non-numeric proposal falls back to 195.
            if (!int.TryParse(proposed, out id))
            {
                id = 195;
            }
            // For example, with 195 and 196 in use and "195" proposed, the result is "197".
            while (used.Contains(id.ToString()))
            {
                id++;
            }
            return id.ToString();
        }

        private void frmDeviceAttribute_Shown(object sender, EventArgs e)
        {
            frmDALbStatus.Text = res.GetString("frmDATextLoading");
            // The read runs off the UI thread; Load2Listview marshals its view update back itself.
            Thread thread = new Thread(Load2Listview);
            thread.IsBackground = true;
            thread.Start();
        }

        private void lvConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lvConnections_DoubleClick(object sender, EventArgs e)
        {
            // A double-click edits only when the Edit button is enabled: list loaded, no send
            // running and an item selected.
            if (frmDABtnEdit.Enabled)
            {
                frmDABtnEdit_Click(sender, e);
            }
        }

        private void frmDABtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The same conditions as UpdateButtons, checked again in the handler.
                if (!connectionsLoaded || busy)
                {
                    return;
                }
                using (frmAddVMwareConnection dialog = new frmAddVMwareConnection())
                {
                    // The dialog receives the terminal through Tag.
                    dialog.Tag = tc;
                    // Cancel or an empty result changes nothing and sends nothing.
                    if (dialog.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(dialog.strVMwareConnectInfo))
                    {
                        return;
                    }
                    // The dialog returns the new connection as JSON text.
                    ConnectionEntity entity = JsonConvert.DeserializeObject<ConnectionEntity>(dialog.strVMwareConnectInfo);
                    if (entity == null)
                    {
                        return;
                    }
                    // The proposed ID is replaced by the first free one, so the new entry does not
                    // reuse an existing ID.
                    entity.ID = UnusedConnectionId(entity.ID);
                    Factory.ConnectionEntityList.Add(entity);
                }
                SendConnections();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        private void frmDABtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectionEntity entity = SelectedConnection;
                if (entity == null || !connectionsLoaded || busy)
                {
                    return;
                }
                // The dialog changes the entity in Factory.ConnectionEntityList, sends the list
                // and reloads this form itself.
                using (frmAddVMwareConnection dialog = new frmAddVMwareConnection(entity))
                {
                    dialog.Tag = tc;
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        private void frmDABtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectionEntity entity = SelectedConnection;
                if (entity == null || !connectionsLoaded || busy)
                {
                    return;
                }
                // Removed from the shared list first, then the shorter list is sent. The view is
                // rebuilt only when SendConnections reads the list back.
                Factory.ConnectionEntityList.Remove(entity);
                SendConnections();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        private void frmDABtnClose_Click(object sender, EventArgs e)
        {
            // Closing does not wait for a send or read in progress. Those threads are background
            // threads, and RunOnUI skips a disposed form.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The eight label and box pairs are laid out in a loop, one row every 34 px from y 23,
        /// with label and box tab indexes alternating; row 2 sits at y 91 with indexes 4 and 5.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tabCtrlDeviceAttribute = new TabControl();
            frmDAtPDetails = new TabPage();
            frmDAtPConnectSetting = new TabPage();
            frmDALbName = new Label();
            frmDALbIP = new Label();
            frmDALbMac = new Label();
            frmDALbVersion = new Label();
            frmDALbUIVersion = new Label();
            frmDALbType = new Label();
            frmDALbSerial = new Label();
            frmDALbHardwareVersion = new Label();
            tbDAName = new TextBox();
            tbDAIP = new TextBox();
            tbDAMac = new TextBox();
            tbDAVersion = new TextBox();
            tbDAUIVersion = new TextBox();
            tbDAType = new TextBox();
            tbDASerial = new TextBox();
            tbDAHardwareVersion = new TextBox();
            lvConnections = new ListView();
            frmDAColName = new ColumnHeader();
            frmDAColType = new ColumnHeader();
            frmDAColServer = new ColumnHeader();
            frmDAColAutoConnect = new ColumnHeader();
            frmDABtnAdd = new Button();
            frmDABtnEdit = new Button();
            frmDABtnDelete = new Button();
            frmDALbStatus = new Label();
            frmDABtnClose = new Button();
            tabCtrlDeviceAttribute.SuspendLayout();
            frmDAtPDetails.SuspendLayout();
            frmDAtPConnectSetting.SuspendLayout();
            SuspendLayout();
            tabCtrlDeviceAttribute.Controls.Add(frmDAtPDetails);
            tabCtrlDeviceAttribute.Controls.Add(frmDAtPConnectSetting);
            tabCtrlDeviceAttribute.Location = new Point(12, 12);
            tabCtrlDeviceAttribute.Name = "tabCtrlDeviceAttribute";
            tabCtrlDeviceAttribute.SelectedIndex = 0;
            tabCtrlDeviceAttribute.Size = new Size(496, 340);
            tabCtrlDeviceAttribute.TabIndex = 0;
            Label[] labels = { frmDALbName, frmDALbIP, frmDALbMac, frmDALbVersion, frmDALbUIVersion, frmDALbType, frmDALbSerial, frmDALbHardwareVersion };
            TextBox[] boxes = { tbDAName, tbDAIP, tbDAMac, tbDAVersion, tbDAUIVersion, tbDAType, tbDASerial, tbDAHardwareVersion };
            string[] labelNames = { "frmDALbName", "frmDALbIP", "frmDALbMac", "frmDALbVersion", "frmDALbUIVersion", "frmDALbType", "frmDALbSerial", "frmDALbHardwareVersion" };
            string[] boxNames = { "tbDAName", "tbDAIP", "tbDAMac", "tbDAVersion", "tbDAUIVersion", "tbDAType", "tbDASerial", "tbDAHardwareVersion" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(20, 23 + i * 34);
                labels[i].Name = labelNames[i];
                labels[i].Size = new Size(130, 20);
                labels[i].TabIndex = i * 2;
                labels[i].TextAlign = ContentAlignment.MiddleLeft;
                boxes[i].BackColor = SystemColors.Window;
                boxes[i].Location = new Point(155, 23 + i * 34);
                boxes[i].Name = boxNames[i];
                boxes[i].ReadOnly = true;
                boxes[i].Size = new Size(310, 20);
                boxes[i].TabIndex = i * 2 + 1;
                frmDAtPDetails.Controls.Add(labels[i]);
                frmDAtPDetails.Controls.Add(boxes[i]);
            }
            frmDAtPDetails.Location = new Point(4, 22);
            frmDAtPDetails.Name = "frmDAtPDetails";
            frmDAtPDetails.Padding = new Padding(3);
            frmDAtPDetails.Size = new Size(488, 314);
            frmDAtPDetails.TabIndex = 0;
            frmDAtPDetails.UseVisualStyleBackColor = true;
            frmDAtPConnectSetting.Controls.Add(lvConnections);
            frmDAtPConnectSetting.Controls.Add(frmDABtnAdd);
            frmDAtPConnectSetting.Controls.Add(frmDABtnEdit);
            frmDAtPConnectSetting.Controls.Add(frmDABtnDelete);
            frmDAtPConnectSetting.Controls.Add(frmDALbStatus);
            frmDAtPConnectSetting.Location = new Point(4, 22);
            frmDAtPConnectSetting.Name = "frmDAtPConnectSetting";
            frmDAtPConnectSetting.Padding = new Padding(3);
            frmDAtPConnectSetting.Size = new Size(488, 314);
            frmDAtPConnectSetting.TabIndex = 1;
            frmDAtPConnectSetting.UseVisualStyleBackColor = true;
            lvConnections.Columns.AddRange(new ColumnHeader[] { frmDAColName, frmDAColType, frmDAColServer, frmDAColAutoConnect });
            lvConnections.FullRowSelect = true;
            lvConnections.GridLines = true;
            lvConnections.HideSelection = false;
            lvConnections.Location = new Point(10, 10);
            lvConnections.MultiSelect = false;
            lvConnections.Name = "lvConnections";
            lvConnections.Size = new Size(466, 232);
            lvConnections.TabIndex = 0;
            lvConnections.UseCompatibleStateImageBehavior = false;
            lvConnections.View = View.Details;
            lvConnections.SelectedIndexChanged += new EventHandler(lvConnections_SelectedIndexChanged);
            lvConnections.DoubleClick += new EventHandler(lvConnections_DoubleClick);
            frmDAColName.Width = 130;
            frmDAColType.Width = 90;
            frmDAColServer.Width = 150;
            frmDAColAutoConnect.Width = 90;
            frmDABtnAdd.Location = new Point(10, 250);
            frmDABtnAdd.Name = "frmDABtnAdd";
            frmDABtnAdd.Size = new Size(85, 26);
            frmDABtnAdd.TabIndex = 1;
            frmDABtnAdd.UseVisualStyleBackColor = true;
            frmDABtnAdd.Click += new EventHandler(frmDABtnAdd_Click);
            frmDABtnEdit.Location = new Point(101, 250);
            frmDABtnEdit.Name = "frmDABtnEdit";
            frmDABtnEdit.Size = new Size(85, 26);
            frmDABtnEdit.TabIndex = 2;
            frmDABtnEdit.UseVisualStyleBackColor = true;
            frmDABtnEdit.Click += new EventHandler(frmDABtnEdit_Click);
            frmDABtnDelete.Location = new Point(192, 250);
            frmDABtnDelete.Name = "frmDABtnDelete";
            frmDABtnDelete.Size = new Size(85, 26);
            frmDABtnDelete.TabIndex = 3;
            frmDABtnDelete.UseVisualStyleBackColor = true;
            frmDABtnDelete.Click += new EventHandler(frmDABtnDelete_Click);
            frmDALbStatus.AutoEllipsis = true;
            frmDALbStatus.Location = new Point(10, 284);
            frmDALbStatus.Name = "frmDALbStatus";
            frmDALbStatus.Size = new Size(466, 20);
            frmDALbStatus.TabIndex = 4;
            frmDALbStatus.TextAlign = ContentAlignment.MiddleLeft;
            frmDABtnClose.DialogResult = DialogResult.Cancel;
            frmDABtnClose.Location = new Point(423, 362);
            frmDABtnClose.Name = "frmDABtnClose";
            frmDABtnClose.Size = new Size(85, 26);
            frmDABtnClose.TabIndex = 1;
            frmDABtnClose.UseVisualStyleBackColor = true;
            frmDABtnClose.Click += new EventHandler(frmDABtnClose_Click);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = frmDABtnClose;
            ClientSize = new Size(520, 400);
            Controls.Add(tabCtrlDeviceAttribute);
            Controls.Add(frmDABtnClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDeviceAttribute";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += new EventHandler(frmDeviceAttribute_Shown);
            tabCtrlDeviceAttribute.ResumeLayout(false);
            frmDAtPDetails.ResumeLayout(false);
            frmDAtPDetails.PerformLayout();
            frmDAtPConnectSetting.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
