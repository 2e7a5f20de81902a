/*
 * Shows a dialog for creating or editing a VMware View connection entry held as a
 * ConnectionEntity, and first requires a name and a server address. In add mode it fills a new
 * entity and shows a wait form on its own UI thread while Factory.ConnectionEntityList is checked
 * for a duplicate name. It then leaves the entity's GetConnection text in strVMwareConnectInfo for
 * the caller. In edit mode the entity passed to the constructor is matched by ID in that list, its
 * entry is rewritten from the form and saved through Factory.updateConnectionEntityList, and a
 * background thread pushes the list to the device. Edit mode needs Tag to hold a ThinClient and
 * Owner to be a frmDeviceAttribute. Checking auto-connect turns it off on the other entries.
 */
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
    public class frmAddVMwareConnection : Form
    {
        public bool flag_edit;

        private IContainer components;

        private Panel panel1;

        private TextBox tbDesktop;

        private TextBox tbDomain;

        private TextBox tbPassword;

        private TextBox tbUserName;

        private TextBox tbServerName;

        private TextBox tbName;

        private Button frmAddVMwareConnectionBtnCancel;

        private Button frmAddVMwareConnectionBtnOK;

        private CheckBox frmAddVMwareConnCbRememberMe;

        private Label frmAddVMwareConnectionLbDesktop;

        private Label frmAddVMwareConnectionLbDomain;

        private Label frmAddVMwareConnectionLbPassword;

        private Label frmAddVMwareConnectionLbUserName;

        private Label frmAddVMwareConnectionLbServerAddr;

        private Label frmAddVMwareConnectionLbName;

        private CheckBox frmAddVMwareConnectionCbAutoConnect;

        private Panel panel2;

        private TCManagerApi tcMgr
        {
            get
            {
                return FrmMainFunction.TCManagerApi;
            }
        }

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmAddVMwareConnection));

        /// <summary>
        /// Edit mode replaces this with the caller's entity, whose ID selects the list entry that
        /// EditConnection rewrites.
        /// </summary>
        private ConnectionEntity VMware = new ConnectionEntity();

        /// <summary>
        /// Filled by AddNewConnection with the new entity's GetConnection result. It stays empty if
        /// the name is refused or an exception is logged before that step.
        /// </summary>
        public string strVMwareConnectInfo = string.Empty;

        public frmAddVMwareConnection()
        {
            InitializeComponent();
            Text = res.GetString("frmAddVMwareConnection");
            TextInit();
        }

        /// <summary>
        /// EditConnectionInit must run after InitializeComponent, because it writes into the
        /// controls created there.
        /// </summary>
        public frmAddVMwareConnection(ConnectionEntity conn)
        {
            InitializeComponent();
            VMware = conn;
            flag_edit = true;
            EditConnectionInit(VMware);
            Text = res.GetString("frmAddVMwareConnectionEdit");
            TextInit();
        }

        public void TextInit()
        {
            frmAddVMwareConnectionLbName.Text = res.GetString("frmAddVMwareConnectionLbName");
            frmAddVMwareConnectionLbServerAddr.Text = res.GetString("frmAddVMwareConnectionLbServerAddr");
            frmAddVMwareConnectionCbAutoConnect.Text = res.GetString("frmAddVMwareConnectionCbAutoConnect");
            frmAddVMwareConnCbRememberMe.Text = res.GetString("frmAddVMwareConnCbRememberMe");
            frmAddVMwareConnectionLbUserName.Text = res.GetString("frmAddVMwareConnectionLbUserName");
            frmAddVMwareConnectionLbPassword.Text = res.GetString("frmAddVMwareConnectionLbPassword");
            frmAddVMwareConnectionLbDomain.Text = res.GetString("frmAddVMwareConnectionLbDomain");
            frmAddVMwareConnectionLbDesktop.Text = res.GetString("frmAddVMwareConnectionLbDesktop");
            frmAddVMwareConnectionBtnOK.Text = res.GetString("frmAddVMwareConnectionBtnOK");
            frmAddVMwareConnectionBtnCancel.Text = res.GetString("frmAddVMwareConnectionBtnCancel");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbName.Text == string.Empty)
                {
                    MessageBox.Show(res.GetString("frmAddConnectionTextInputConnectName"), res.GetString("frmAddConnectionTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (tbServerName.Text == string.Empty)
                {
                    MessageBox.Show(res.GetString("frmAddConnectionTextInputServerAddress"), res.GetString("frmAddConnectionTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Both helpers show their own message and return false to keep the dialog open. An
                // exception caught below is only logged and still falls through to DialogResult
                // OK.
                if (this.flag_edit)
                {
                    if (!EditConnection())
                    {
                        return;
                    }
                }
                else
                {
                    if (!AddNewConnection())
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }

        public bool AddNewConnection()
        {
            // The wait form is created here but runs on its own thread below, so every close goes
            // through Invoke onto that thread.
            frmWait waitFrm = new frmWait(res.GetString("frmWaitLbProcess"));
            try
            {
                ConnectionEntity connectionEntity = new ConnectionEntity();
                connectionEntity.ResetConnectInfo();
                connectionEntity.ID = "195";
                connectionEntity.Type = "vmwareView";
                connectionEntity.Name = tbName.Text;
                connectionEntity.ServerAddress = tbServerName.Text;
                // Auto-connect is stored as "true" or "off"; EditConnectionInit treats a value
                // containing "true" or "on" as checked.
                if (frmAddVMwareConnectionCbAutoConnect.Checked)
                {
                    connectionEntity.AutoConnect = "true";
                }
                else
                {
                    connectionEntity.AutoConnect = "off";
                }
                // Credentials are copied only when remember-me is checked. The password is stored
                // Base64-encoded through tool.EncodeBase64; otherwise these fields are not set
                // here.
                if (frmAddVMwareConnCbRememberMe.Checked)
                {
                    connectionEntity.RememberMe = "on";
                    connectionEntity.UserName = tbUserName.Text.Trim();
                    connectionEntity.Password = tool.EncodeBase64(tbPassword.Text.Trim());
                    connectionEntity.Domain = tbDomain.Text.Trim();
                    connectionEntity.Desktop = tbDesktop.Text.Trim();
                }
                // Application.Run gives the wait form its own message loop on a new thread. The
                // empty loop below spins until its handle exists, because Invoke needs a handle to
                // reach that thread.
                Thread thread = new Thread((ThreadStart)delegate
                {
                    Application.Run(waitFrm);
                });
                thread.Start();
                while (!waitFrm.IsHandleCreated)
                {
                }
                // When a duplicate exists, the first pass returns false before any entry is
                // touched. On an empty list the body never runs and the name is accepted. The name
                // match is exact: case-sensitive and untrimmed.
                foreach (ConnectionEntity item in Factory.ConnectionEntityList)
                {
                    // The whole list is checked first, so a refused name leaves every entry as it was.
                    if (Factory.ConnectionEntityList.Exists(entity => tbName.Text.Equals(entity.Name)))
                    {
                        if (waitFrm.IsHandleCreated)
                        {
                            waitFrm.Invoke((EventHandler)delegate
                            {
                                waitFrm.Close();
                            });
                        }
                        MessageBox.Show(res.GetString("frmAddConnectionText1"), res.GetString("frmAddConnectionTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    // With auto-connect checked, each existing entry is set to "off", so the new
                    // entry is the only one left with it on.
                    if (frmAddVMwareConnectionCbAutoConnect.Checked)
                    {
                        item.AutoConnect = "off";
                    }
                }
                strVMwareConnectInfo = connectionEntity.GetConnection();
            }
            catch (Exception ex)
            {
                // A logged exception still reaches return true, so btnOK_Click sets OK even though
                // strVMwareConnectInfo may still be empty.
                Util.log(ex.ToString());
            }
            finally
            {
                // Runs on every exit, including the duplicate-name return, which has already asked
                // the wait form to close.
                if (waitFrm.IsHandleCreated)
                {
                    waitFrm.Invoke((EventHandler)delegate
                    {
                        waitFrm.Close();
                    });
                }
            }
            return true;
        }

        public void EditConnectionInit(ConnectionEntity VMware)
        {
            try
            {
                tbName.Text = VMware.Name;
                tbServerName.Text = VMware.ServerAddress;
                // Contains matches substrings, so any stored value holding "true" or "on" checks
                // the box. A null AutoConnect or RememberMe throws, is logged, and leaves the
                // remaining controls as they were.
                if (VMware.AutoConnect.Contains("true") || VMware.AutoConnect.Contains("on"))
                {
                    frmAddVMwareConnectionCbAutoConnect.Checked = true;
                }
                else
                {
                    frmAddVMwareConnectionCbAutoConnect.Checked = false;
                }
                // The stored password goes into the box exactly as the entity holds it, with no
                // decoding here.
                if (VMware.RememberMe.Contains("on"))
                {
                    frmAddVMwareConnCbRememberMe.Checked = true;
                    tbUserName.Enabled = true;
                    tbPassword.Enabled = true;
                    tbDomain.Enabled = true;
                    tbDesktop.Enabled = true;
                    tbUserName.Text = VMware.UserName;
                    tbPassword.Text = VMware.Password;
                    tbDomain.Text = VMware.Domain;
                    tbDesktop.Text = VMware.Desktop;
                }
                else
                {
                    frmAddVMwareConnCbRememberMe.Checked = false;
                    tbUserName.Enabled = false;
                    tbPassword.Enabled = false;
                    tbDomain.Enabled = false;
                    tbDesktop.Enabled = false;
                    tbUserName.Text = string.Empty;
                    tbPassword.Text = string.Empty;
                    tbDomain.Text = string.Empty;
                    tbDesktop.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        public bool EditConnection()
        {
            try
            {
                // Tag and Owner are cast without checks. A wrong type throws, is logged, and the
                // method still returns true.
                ThinClient tc = (ThinClient)Tag;
                List<ConnectionEntity> list = Factory.ConnectionEntityList;
                // A name that another entry uses is refused before any entry is changed.
                if (list.Exists(entity => string.Compare(entity.ID, VMware.ID) != 0 && entity.Name.Equals(tbName.Text.Trim())))
                {
                    MessageBox.Show(res.GetString("frmAddConnectionText1"), res.GetString("frmAddConnectionTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                int i;
                // Walks the whole list. The entry whose ID equals the edited entity's ID is
                // rewritten from the form. When auto-connect is checked, every other entry gets
                // VMware.OptionOff().
                for (i = 0; i < list.Count; i++)
                {
                    if (string.Compare(list[i].ID, VMware.ID) == 0)
                    {
                        list[i].Name = tbName.Text;
                        list[i].ServerAddress = tbServerName.Text;
                        if (frmAddVMwareConnectionCbAutoConnect.Checked)
                        {
                            list[i].AutoConnect = "true";
                        }
                        else
                        {
                            list[i].AutoConnect = VMware.OptionOff();
                        }
                        if (frmAddVMwareConnCbRememberMe.Checked)
                        {
                            list[i].RememberMe = VMware.OptionOn();
                            list[i].UserName = tbUserName.Text.Trim();
                            list[i].Password = tbPassword.Text.Trim();
                            list[i].Domain = tbDomain.Text.Trim();
                            list[i].Desktop = tbDesktop.Text.Trim();
                        }
                        else
                        {
                            list[i].RememberMe = VMware.OptionOff();
                            list[i].UserName = string.Empty;
                            list[i].Password = string.Empty;
                            list[i].Domain = string.Empty;
                            list[i].Desktop = string.Empty;
                        }
                    }
                    else
                    {
                        if (list[i].Name.Equals(tbName.Text.Trim()))
                        {
                            MessageBox.Show(res.GetString("frmAddConnectionText1"), res.GetString("frmAddConnectionTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        if (frmAddVMwareConnectionCbAutoConnect.Checked)
                        {
                            list[i].AutoConnect = VMware.OptionOff();
                        }
                    }
                }
                // The changed list is saved before the worker starts, so the worker reads the
                // updated Factory.ConnectionEntityList.
                Factory.updateConnectionEntityList(list);
                frmDeviceAttribute frmOwner = (frmDeviceAttribute)base.Owner;
                // Resource strings are read on this thread and captured, so the worker only hands
                // them to DisplayStatus.
                string frmAddConnectionText2 = res.GetString("frmAddConnectionText2");
                string frmAddConnectionText3 = res.GetString("frmAddConnectionText3");
                // The worker shows a start status, sends the list to the thin client through
                // UpdateConnections2, reloads the owner's list view, and shows a done status. The
                // method returns true without waiting, so the dialog can close while the update is
                // still running.
                Thread thread = new Thread((ThreadStart)delegate
                {
                    frmOwner.DisplayStatus(frmAddConnectionText2);
                    tc.UpdateConnections2(Factory.ConnectionEntityList);
                    frmOwner.Load2Listview();
                    frmOwner.DisplayStatus(frmAddConnectionText3);
                });
                thread.Start();
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            return true;
        }

        public void InitConnection()
        {
        }

        /// <summary>
        /// Reads only the remember-me box, whichever control raised the event. When it is
        /// unchecked, the four credential boxes are disabled and cleared, so turning it off
        /// discards anything typed there.
        /// </summary>
        private void frmAddVMwareConnCbRememberMe_CheckedChanged(object sender, EventArgs e)
        {
            if (frmAddVMwareConnCbRememberMe.Checked)
            {
                tbUserName.Enabled = true;
                tbPassword.Enabled = true;
                tbDomain.Enabled = true;
                tbDesktop.Enabled = true;
            }
            else
            {
                tbUserName.Enabled = false;
                tbPassword.Enabled = false;
                tbDomain.Enabled = false;
                tbDesktop.Enabled = false;
                tbUserName.Text = string.Empty;
                tbPassword.Text = string.Empty;
                tbDomain.Text = string.Empty;
                tbDesktop.Text = string.Empty;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Cancel button also carries DialogResult.Cancel and is the form's CancelButton,
            // so ShowDialog returns Cancel here as well.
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

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmAddVMwareConnection));
            panel1 = new Panel();
            frmAddVMwareConnectionBtnCancel = new Button();
            frmAddVMwareConnectionBtnOK = new Button();
            frmAddVMwareConnectionLbDesktop = new Label();
            frmAddVMwareConnectionLbDomain = new Label();
            frmAddVMwareConnectionLbPassword = new Label();
            frmAddVMwareConnectionLbUserName = new Label();
            frmAddVMwareConnectionLbServerAddr = new Label();
            frmAddVMwareConnectionLbName = new Label();
            panel2 = new Panel();
            tbDesktop = new TextBox();
            tbName = new TextBox();
            tbDomain = new TextBox();
            tbServerName = new TextBox();
            tbPassword = new TextBox();
            frmAddVMwareConnectionCbAutoConnect = new CheckBox();
            tbUserName = new TextBox();
            frmAddVMwareConnCbRememberMe = new CheckBox();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            componentResourceManager.ApplyResources(panel1, "panel1");
            panel1.BackColor = System.Drawing.SystemColors.Window;
            panel1.Controls.Add(frmAddVMwareConnectionBtnCancel);
            panel1.Controls.Add(frmAddVMwareConnectionBtnOK);
            panel1.Controls.Add(frmAddVMwareConnectionLbDesktop);
            panel1.Controls.Add(frmAddVMwareConnectionLbDomain);
            panel1.Controls.Add(frmAddVMwareConnectionLbPassword);
            panel1.Controls.Add(frmAddVMwareConnectionLbUserName);
            panel1.Controls.Add(frmAddVMwareConnectionLbServerAddr);
            panel1.Controls.Add(frmAddVMwareConnectionLbName);
            panel1.Controls.Add(panel2);
            panel1.Name = "panel1";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionBtnCancel, "frmAddVMwareConnectionBtnCancel");
            frmAddVMwareConnectionBtnCancel.DialogResult = DialogResult.Cancel;
            frmAddVMwareConnectionBtnCancel.Name = "frmAddVMwareConnectionBtnCancel";
            frmAddVMwareConnectionBtnCancel.UseVisualStyleBackColor = true;
            frmAddVMwareConnectionBtnCancel.Click += new EventHandler(btnCancel_Click);
            componentResourceManager.ApplyResources(frmAddVMwareConnectionBtnOK, "frmAddVMwareConnectionBtnOK");
            frmAddVMwareConnectionBtnOK.Name = "frmAddVMwareConnectionBtnOK";
            frmAddVMwareConnectionBtnOK.UseVisualStyleBackColor = true;
            frmAddVMwareConnectionBtnOK.Click += new EventHandler(btnOK_Click);
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbDesktop, "frmAddVMwareConnectionLbDesktop");
            frmAddVMwareConnectionLbDesktop.Name = "frmAddVMwareConnectionLbDesktop";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbDomain, "frmAddVMwareConnectionLbDomain");
            frmAddVMwareConnectionLbDomain.Name = "frmAddVMwareConnectionLbDomain";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbPassword, "frmAddVMwareConnectionLbPassword");
            frmAddVMwareConnectionLbPassword.Name = "frmAddVMwareConnectionLbPassword";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbUserName, "frmAddVMwareConnectionLbUserName");
            frmAddVMwareConnectionLbUserName.Name = "frmAddVMwareConnectionLbUserName";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbServerAddr, "frmAddVMwareConnectionLbServerAddr");
            frmAddVMwareConnectionLbServerAddr.Name = "frmAddVMwareConnectionLbServerAddr";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionLbName, "frmAddVMwareConnectionLbName");
            frmAddVMwareConnectionLbName.Name = "frmAddVMwareConnectionLbName";
            componentResourceManager.ApplyResources(panel2, "panel2");
            panel2.Controls.Add(tbDesktop);
            panel2.Controls.Add(tbName);
            panel2.Controls.Add(tbDomain);
            panel2.Controls.Add(tbServerName);
            panel2.Controls.Add(tbPassword);
            panel2.Controls.Add(frmAddVMwareConnectionCbAutoConnect);
            panel2.Controls.Add(tbUserName);
            panel2.Controls.Add(frmAddVMwareConnCbRememberMe);
            panel2.Name = "panel2";
            componentResourceManager.ApplyResources(tbDesktop, "tbDesktop");
            tbDesktop.Name = "tbDesktop";
            componentResourceManager.ApplyResources(tbName, "tbName");
            tbName.Name = "tbName";
            componentResourceManager.ApplyResources(tbDomain, "tbDomain");
            tbDomain.Name = "tbDomain";
            componentResourceManager.ApplyResources(tbServerName, "tbServerName");
            tbServerName.Name = "tbServerName";
            componentResourceManager.ApplyResources(tbPassword, "tbPassword");
            tbPassword.Name = "tbPassword";
            componentResourceManager.ApplyResources(frmAddVMwareConnectionCbAutoConnect, "frmAddVMwareConnectionCbAutoConnect");
            frmAddVMwareConnectionCbAutoConnect.Name = "frmAddVMwareConnectionCbAutoConnect";
            frmAddVMwareConnectionCbAutoConnect.UseVisualStyleBackColor = true;
            frmAddVMwareConnectionCbAutoConnect.CheckedChanged += new EventHandler(frmAddVMwareConnCbRememberMe_CheckedChanged);
            componentResourceManager.ApplyResources(tbUserName, "tbUserName");
            tbUserName.Name = "tbUserName";
            componentResourceManager.ApplyResources(frmAddVMwareConnCbRememberMe, "frmAddVMwareConnCbRememberMe");
            frmAddVMwareConnCbRememberMe.Name = "frmAddVMwareConnCbRememberMe";
            frmAddVMwareConnCbRememberMe.UseVisualStyleBackColor = true;
            frmAddVMwareConnCbRememberMe.CheckedChanged += new EventHandler(frmAddVMwareConnCbRememberMe_CheckedChanged);
            base.AcceptButton = frmAddVMwareConnectionBtnOK;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = frmAddVMwareConnectionBtnCancel;
            base.Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            base.Name = "frmAddVMwareConnection";
            base.ShowIcon = false;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
