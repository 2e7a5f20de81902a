/*
 * Shows a modal window with a Cancel button and, once it is on screen, runs the given function on
 * a new thread. The worker posts its value back to the UI thread, which stores it and closes with
 * OK unless the user has already cancelled. The static ShowDialog wraps this, disposing the form
 * and handing the stored value out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TCApi;

namespace DorveVio
{
    /// <summary>
    /// Runs one call off the UI thread behind a modal "please wait" window. OK comes back with
    /// the call's result (null when it threw); Cancel when the user stops waiting.
    /// </summary>
    public class frmWaitLoading : Form
    {
        private IContainer components;

        private Label frmWaitLoadingLbProcess;

        private Button frmWaitLoadingBtnCancel;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmWaitLoading));

        private Func<object, object> func;

        private object arg;

        /// <summary>
        /// Written only on the UI thread, inside the posted callback; stays null after Cancel.
        /// </summary>
        private object result;

        public frmWaitLoading(Func<object, object> func, object arg)
        {
            InitializeComponent();
            this.func = func;
            this.arg = arg;
            TextInit();
        }

        public void TextInit()
        {
            frmWaitLoadingLbProcess.Text = res.GetString("frmWaitLoadingLbProcess");
            frmWaitLoadingBtnCancel.Text = res.GetString("frmWaitLoadingBtnCancel");
        }

        public static DialogResult ShowDialog(IWin32Window owner, Func<object, object> func, object arg, out object result)
        {
            using (frmWaitLoading frm = new frmWaitLoading(func, arg))
            {
                DialogResult dialogResult = frm.ShowDialog(owner);
                result = frm.result;
                return dialogResult;
            }
        }

        private void frmWaitLoading_Shown(object sender, EventArgs e)
        {
            // Starting in Shown means the window already has a handle for BeginInvoke to post to.
            new Thread(delegate ()
            {
                object value = null;
                try
                {
                    value = func(arg);
                }
                catch (Exception ex)
                {
                    // A thrown exception is logged and the value stays null, yet the dialog still
                    // closes with OK.
                    Util.log(ex.ToString());
                }
                BeginInvoke((Action)delegate
                {
                    // After Cancel the DialogResult is no longer None, so a late value is dropped.
                    if (DialogResult == DialogResult.None)
                    {
                        result = value;
                        DialogResult = DialogResult.OK;
                    }
                });
            }).Start();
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
            frmWaitLoadingLbProcess = new Label();
            frmWaitLoadingBtnCancel = new Button();
            SuspendLayout();
            frmWaitLoadingLbProcess.Location = new Point(12, 15);
            frmWaitLoadingLbProcess.Name = "frmWaitLoadingLbProcess";
            frmWaitLoadingLbProcess.Size = new Size(256, 23);
            frmWaitLoadingLbProcess.TextAlign = ContentAlignment.MiddleCenter;
            frmWaitLoadingBtnCancel.DialogResult = DialogResult.Cancel;
            frmWaitLoadingBtnCancel.Location = new Point(98, 48);
            frmWaitLoadingBtnCancel.Name = "frmWaitLoadingBtnCancel";
            frmWaitLoadingBtnCancel.Size = new Size(84, 26);
            frmWaitLoadingBtnCancel.UseVisualStyleBackColor = true;
            CancelButton = frmWaitLoadingBtnCancel;
            ClientSize = new Size(280, 86);
            Controls.Add(frmWaitLoadingLbProcess);
            Controls.Add(frmWaitLoadingBtnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWaitLoading";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += new EventHandler(frmWaitLoading_Shown);
            ResumeLayout(false);
        }
    }
}
