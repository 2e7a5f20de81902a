/*
 * Shows and edits one terminal's USB redirection settings in a modal dialog. The constructor
 * copies the model's class flags and PID/VID list, and the two sub-dialogs edit only those copies;
 * ShowClasses and ShowPidVids redraw the list boxes from the copies after each edit. OK writes the
 * checkbox and copies back into the model, builds a rule string and sends it through ThinClient on
 * a background thread, with SetSending locking the controls until SendDone runs back on the UI
 * thread. Cancel discards the copies, so the model changes only through OK.
 */
using DorveVio.Model;
using DorveVio.ViewModel;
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
    /// One terminal's USB redirect rules, as read into the model: all redirection off, the
    /// disabled device classes and the disabled PID/VID pairs. The changes are kept on copies
    /// until OK, which writes them into the model and sends them to the terminal.
    /// </summary>
    public class frmDeviceMapping : Form
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        private CheckBox frmDeviceMappingCbDisableAll;

        private GroupBox frmDeviceMappingGbClass;

        private ListBox lbDisabledClasses;

        private Button frmDeviceMappingBtnClass;

        private GroupBox frmDeviceMappingGbCustom;

        private ListBox lbDisabledPidVid;

        private Button frmDeviceMappingBtnCustom;

        private Label frmDeviceMappingLbStatus;

        private Button frmDeviceMappingBtnOK;

        private Button frmDeviceMappingBtnCancel;

        /// <summary>
        /// Supplies localized strings, keyed by control names and by "frmDeviceMappingText..."
        /// keys.
        /// </summary>
        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmDeviceMapping));

        private readonly ThinClient thinClient;

        /// <summary>
        /// Owned by the caller and written only in the OK handler.
        /// </summary>
        private readonly DeviceMappingModel model;

        /// <summary>
        /// Working copy that the class sub-dialog edits, so that Cancel can drop its changes.
        /// </summary>
        private readonly DisableClassRedirectModel classModel;

        /// <summary>
        /// Working copy of the PID/VID list, for the same reason.
        /// </summary>
        private readonly DisableCustomRedirectModel customModel;

        /// <summary>
        /// True from the start of a send until SendDone, so that a second send cannot start.
        /// </summary>
        private bool sending;

        public frmDeviceMapping(ThinClient thinClient, DeviceMappingModel model)
        {
            // Must run first, because TextInit and the Show methods use the controls it creates.
            InitializeComponent();
            this.thinClient = thinClient;
            this.model = model;
            classModel = CopyOf(model.DisableClassRedirectModel);
            customModel = CopyOf(model.DisableCustomRedirectModel);
            TextInit();
            // The checkbox itself holds the working value, so this setting needs no copy.
            frmDeviceMappingCbDisableAll.Checked = this.model.DisableAllDevice;
            ShowClasses();
            ShowPidVids();
        }

        public void TextInit()
        {
            Text = res.GetString("frmDeviceMapping");
            frmDeviceMappingCbDisableAll.Text = res.GetString("frmDeviceMappingCbDisableAll");
            frmDeviceMappingGbClass.Text = res.GetString("frmDeviceMappingGbClass");
            frmDeviceMappingBtnClass.Text = res.GetString("frmDeviceMappingBtnClass");
            frmDeviceMappingGbCustom.Text = res.GetString("frmDeviceMappingGbCustom");
            frmDeviceMappingBtnCustom.Text = res.GetString("frmDeviceMappingBtnCustom");
            frmDeviceMappingBtnOK.Text = res.GetString("frmDeviceMappingBtnOK");
            frmDeviceMappingBtnCancel.Text = res.GetString("frmDeviceMappingBtnCancel");
            // The status label stays empty until a send starts.
            frmDeviceMappingLbStatus.Text = string.Empty;
        }

        private static DisableClassRedirectModel CopyOf(DisableClassRedirectModel source)
        {
            DisableClassRedirectModel copy = new DisableClassRedirectModel();
            CopyClasses(source, copy);
            return copy;
        }

        /// <summary>
        /// Copies in both directions: model to copy in the constructor, and copy to model on OK.
        /// The OK direction writes into the model's existing object rather than replacing it.
        /// </summary>
        private static void CopyClasses(DisableClassRedirectModel source, DisableClassRedirectModel target)
        {
            target.DisableAudio = source.DisableAudio;
            target.DisableInput = source.DisableInput;
            target.DisableScanner = source.DisableScanner;
            target.DisablePrinter = source.DisablePrinter;
            target.DisableStorage = source.DisableStorage;
            target.Disablevidio = source.Disablevidio;
            target.DisableSmartCard = source.DisableSmartCard;
            target.DisableOtherDevice = source.DisableOtherDevice;
        }

        private static DisableCustomRedirectModel CopyOf(DisableCustomRedirectModel source)
        {
            DisableCustomRedirectModel copy = new DisableCustomRedirectModel();
            copy.PidVides = CopyPidVids(source.PidVides);
            return copy;
        }

        /// <summary>
        /// Builds a new PidVidInfo for each entry, so edits to the copy never reach the model's
        /// entries. An empty source gives an empty list, and source must not be null.
        /// </summary>
        private static List<PidVidInfo> CopyPidVids(List<PidVidInfo> source)
        {
            List<PidVidInfo> copy = new List<PidVidInfo>();
            foreach (PidVidInfo info in source)
            {
                copy.Add(new PidVidInfo { Enabled = info.Enabled, Pid = info.Pid, Vid = info.Vid });
            }
            return copy;
        }

        /// <summary>
        /// Adds one localized line for each set flag, in a fixed order. For example, with audio and
        /// printer set, the list shows Audio then Printer. With no flag set, it shows a single
        /// "None" line.
        /// </summary>
        private void ShowClasses()
        {
            lbDisabledClasses.BeginUpdate();
            lbDisabledClasses.Items.Clear();
            if (classModel.DisableAudio) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextAudio"));
            if (classModel.DisableInput) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextInput"));
            if (classModel.DisableScanner) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextScanner"));
            if (classModel.DisablePrinter) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextPrinter"));
            if (classModel.DisableStorage) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextStorage"));
            if (classModel.Disablevidio) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextVideo"));
            if (classModel.DisableSmartCard) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextSmartCard"));
            if (classModel.DisableOtherDevice) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextOther"));
            if (lbDisabledClasses.Items.Count == 0) lbDisabledClasses.Items.Add(res.GetString("frmDeviceMappingTextNone"));
            lbDisabledClasses.EndUpdate();
        }

        private void ShowPidVids()
        {
            lbDisabledPidVid.BeginUpdate();
            lbDisabledPidVid.Items.Clear();
            foreach (PidVidInfo info in customModel.PidVides)
            {
                // For Pid 10 and Vid 20, this gives "PID 10  VID 20", with two spaces between the
                // parts. An entry that is not enabled also gets the localized "off" suffix.
                string text = "PID " + info.Pid + "  VID " + info.Vid;
                if (!info.Enabled)
                {
                    text += "  " + res.GetString("frmDeviceMappingTextOff");
                }
                lbDisabledPidVid.Items.Add(text);
            }
            if (lbDisabledPidVid.Items.Count == 0) lbDisabledPidVid.Items.Add(res.GetString("frmDeviceMappingTextNone"));
            lbDisabledPidVid.EndUpdate();
        }

        private void frmDeviceMappingBtnClass_Click(object sender, EventArgs e)
        {
            // The sub-dialog receives the copy, so anything it changes lands there. The list is
            // redrawn whatever result the sub-dialog returns.
            using (frmDisableClassDeviceRedirect dialog = new frmDisableClassDeviceRedirect(classModel))
            {
                dialog.ShowDialog(this);
            }
            ShowClasses();
        }

        private void frmDeviceMappingBtnCustom_Click(object sender, EventArgs e)
        {
            using (frmDisableCustomDeviceRedirect dialog = new frmDisableCustomDeviceRedirect(customModel))
            {
                dialog.ShowDialog(this);
            }
            ShowPidVids();
        }

        /// <summary>
        /// Cancel stays enabled, so the dialog can still be closed during a send.
        /// </summary>
        private void SetSending(bool value)
        {
            sending = value;
            frmDeviceMappingCbDisableAll.Enabled = !value;
            frmDeviceMappingBtnClass.Enabled = !value;
            frmDeviceMappingBtnCustom.Enabled = !value;
            frmDeviceMappingBtnOK.Enabled = !value;
            frmDeviceMappingLbStatus.Text = value ? res.GetString("frmDeviceMappingTextSending") : string.Empty;
            Cursor = value ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Writes the choices into the model and sends them on a worker thread: redirection on or
        /// off, then the rule lines. The dialog closes with OK when both were taken; otherwise it
        /// says so and stays open.
        /// </summary>
        private void frmDeviceMappingBtnOK_Click(object sender, EventArgs e)
        {
            // Also stops a repeat through Enter, because OK is the AcceptButton.
            if (sending)
            {
                return;
            }
            // The model is updated before the send, so it keeps the new values even if the send
            // fails.
            model.DisableAllDevice = frmDeviceMappingCbDisableAll.Checked;
            CopyClasses(classModel, model.DisableClassRedirectModel);
            model.DisableCustomRedirectModel.PidVides = CopyPidVids(customModel.PidVides);
            // Redirection is on exactly when "disable all" is unchecked.
            bool redirect = !model.DisableAllDevice;
            // The class rules come first and the PID/VID rules follow. Both parts are formatted by
            // the model methods.
            string rules = model.DisableClassRedirectModel.GetMappingInfomation() + model.DisableCustomRedirectModel.GetPidVidInformation();
            // The worker thread uses only these captured values, not the form's fields or
            // controls.
            ThinClient client = thinClient;
            SetSending(true);
            Thread thread = new Thread((ThreadStart)delegate
            {
                bool ok = false;
                try
                {
                    // Because && short-circuits, SetUsbInfo runs only if USBRedirect returns true.
                    // An exception is logged and leaves ok false.
                    ok = client.USBRedirect(redirect) && client.SetUsbInfo(rules);
                }
                catch (Exception ex)
                {
                    Util.log(ex.ToString());
                }
                try
                {
                    // The form can still close between this check and BeginInvoke; the catches
                    // below cover that case.
                    if (!IsDisposed)
                    {
                        BeginInvoke((Action)delegate
                        {
                            SendDone(ok);
                        });
                    }
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    // The dialog was closed while sending.
                }
            });
            // A background thread does not keep the process alive after the application exits.
            thread.IsBackground = true;
            thread.Start();
        }

        private void SendDone(bool ok)
        {
            // Guards the case where the form closed after the callback was queued.
            if (IsDisposed)
            {
                return;
            }
            SetSending(false);
            if (ok)
            {
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
                return;
            }
            // The dialog stays open with its controls enabled again, so the user can retry or
            // cancel.
            MessageBox.Show(this, res.GetString("frmDeviceMappingTextFail"), res.GetString("frmDeviceMappingTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void frmDeviceMappingBtnCancel_Click(object sender, EventArgs e)
        {
            // The working copies are dropped with the form, and the model keeps its old values.
            DialogResult = DialogResult.Cancel;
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
        /// Designer layout: both lists use SelectionMode.None, Enter triggers the OK handler, and
        /// Esc triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            frmDeviceMappingCbDisableAll = new CheckBox();
            frmDeviceMappingGbClass = new GroupBox();
            lbDisabledClasses = new ListBox();
            frmDeviceMappingBtnClass = new Button();
            frmDeviceMappingGbCustom = new GroupBox();
            lbDisabledPidVid = new ListBox();
            frmDeviceMappingBtnCustom = new Button();
            frmDeviceMappingLbStatus = new Label();
            frmDeviceMappingBtnOK = new Button();
            frmDeviceMappingBtnCancel = new Button();
            frmDeviceMappingGbClass.SuspendLayout();
            frmDeviceMappingGbCustom.SuspendLayout();
            SuspendLayout();
            frmDeviceMappingCbDisableAll.Location = new Point(16, 14);
            frmDeviceMappingCbDisableAll.Name = "frmDeviceMappingCbDisableAll";
            frmDeviceMappingCbDisableAll.Size = new Size(400, 22);
            frmDeviceMappingCbDisableAll.TabIndex = 0;
            frmDeviceMappingCbDisableAll.UseVisualStyleBackColor = true;
            frmDeviceMappingGbClass.Controls.Add(lbDisabledClasses);
            frmDeviceMappingGbClass.Controls.Add(frmDeviceMappingBtnClass);
            frmDeviceMappingGbClass.Location = new Point(12, 44);
            frmDeviceMappingGbClass.Name = "frmDeviceMappingGbClass";
            frmDeviceMappingGbClass.Size = new Size(416, 130);
            frmDeviceMappingGbClass.TabIndex = 1;
            frmDeviceMappingGbClass.TabStop = false;
            lbDisabledClasses.IntegralHeight = false;
            lbDisabledClasses.Location = new Point(12, 22);
            lbDisabledClasses.Name = "lbDisabledClasses";
            lbDisabledClasses.SelectionMode = SelectionMode.None;
            lbDisabledClasses.Size = new Size(290, 96);
            lbDisabledClasses.TabIndex = 0;
            frmDeviceMappingBtnClass.Location = new Point(312, 22);
            frmDeviceMappingBtnClass.Name = "frmDeviceMappingBtnClass";
            frmDeviceMappingBtnClass.Size = new Size(92, 26);
            frmDeviceMappingBtnClass.TabIndex = 1;
            frmDeviceMappingBtnClass.UseVisualStyleBackColor = true;
            frmDeviceMappingBtnClass.Click += new EventHandler(frmDeviceMappingBtnClass_Click);
            frmDeviceMappingGbCustom.Controls.Add(lbDisabledPidVid);
            frmDeviceMappingGbCustom.Controls.Add(frmDeviceMappingBtnCustom);
            frmDeviceMappingGbCustom.Location = new Point(12, 184);
            frmDeviceMappingGbCustom.Name = "frmDeviceMappingGbCustom";
            frmDeviceMappingGbCustom.Size = new Size(416, 130);
            frmDeviceMappingGbCustom.TabIndex = 2;
            frmDeviceMappingGbCustom.TabStop = false;
            lbDisabledPidVid.IntegralHeight = false;
            lbDisabledPidVid.Location = new Point(12, 22);
            lbDisabledPidVid.Name = "lbDisabledPidVid";
            lbDisabledPidVid.SelectionMode = SelectionMode.None;
            lbDisabledPidVid.Size = new Size(290, 96);
            lbDisabledPidVid.TabIndex = 0;
            frmDeviceMappingBtnCustom.Location = new Point(312, 22);
            frmDeviceMappingBtnCustom.Name = "frmDeviceMappingBtnCustom";
            frmDeviceMappingBtnCustom.Size = new Size(92, 26);
            frmDeviceMappingBtnCustom.TabIndex = 1;
            frmDeviceMappingBtnCustom.UseVisualStyleBackColor = true;
            frmDeviceMappingBtnCustom.Click += new EventHandler(frmDeviceMappingBtnCustom_Click);
            frmDeviceMappingLbStatus.Location = new Point(12, 330);
            frmDeviceMappingLbStatus.Name = "frmDeviceMappingLbStatus";
            frmDeviceMappingLbStatus.Size = new Size(220, 20);
            frmDeviceMappingLbStatus.TabIndex = 5;
            frmDeviceMappingLbStatus.TextAlign = ContentAlignment.MiddleLeft;
            frmDeviceMappingBtnOK.Location = new Point(246, 326);
            frmDeviceMappingBtnOK.Name = "frmDeviceMappingBtnOK";
            frmDeviceMappingBtnOK.Size = new Size(85, 26);
            frmDeviceMappingBtnOK.TabIndex = 3;
            frmDeviceMappingBtnOK.UseVisualStyleBackColor = true;
            frmDeviceMappingBtnOK.Click += new EventHandler(frmDeviceMappingBtnOK_Click);
            frmDeviceMappingBtnCancel.DialogResult = DialogResult.Cancel;
            frmDeviceMappingBtnCancel.Location = new Point(343, 326);
            frmDeviceMappingBtnCancel.Name = "frmDeviceMappingBtnCancel";
            frmDeviceMappingBtnCancel.Size = new Size(85, 26);
            frmDeviceMappingBtnCancel.TabIndex = 4;
            frmDeviceMappingBtnCancel.UseVisualStyleBackColor = true;
            frmDeviceMappingBtnCancel.Click += new EventHandler(frmDeviceMappingBtnCancel_Click);
            AcceptButton = frmDeviceMappingBtnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = frmDeviceMappingBtnCancel;
            ClientSize = new Size(440, 364);
            Controls.Add(frmDeviceMappingCbDisableAll);
            Controls.Add(frmDeviceMappingGbClass);
            Controls.Add(frmDeviceMappingGbCustom);
            Controls.Add(frmDeviceMappingLbStatus);
            Controls.Add(frmDeviceMappingBtnOK);
            Controls.Add(frmDeviceMappingBtnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDeviceMapping";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            frmDeviceMappingGbClass.ResumeLayout(false);
            frmDeviceMappingGbCustom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
