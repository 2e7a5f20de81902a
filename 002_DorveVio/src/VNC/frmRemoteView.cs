/*
 * Shows a remote terminal's screen, view only, in a scrolling window. When the form is shown, a
 * background thread creates the RfbClient, connects with a timeout, asks for a password through a
 * modal prompt run on the UI thread, and then runs the client. Each framebuffer update reported on
 * that thread is merged into one pending dirty rectangle under a lock. The UI thread then copies
 * that rectangle into a local bitmap, so at most one repaint is queued at a time. Closing the form
 * sets a flag the worker checks and closes the client, and the bitmap is released on close and on
 * dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using Vnc;

namespace VNC
{
    /// <summary>
    /// View-only remote view of a terminal's screen over VNC (port 5900).
    /// </summary>
    public class frmRemoteView : Form
    {
        public const int VncPort = 5900;

        /// <summary>
        /// Passed to Connect as the connection timeout, in milliseconds.
        /// </summary>
        private const int ConnectTimeoutMs = 5000;

        private readonly string ip;

        private readonly string terminalName;

        /// <summary>
        /// Guards dirty and updatePending: the worker thread writes them, and the UI thread reads
        /// and resets them.
        /// </summary>
        private readonly object dirtyLock = new object();

        /// <summary>
        /// Assigned on the worker thread and read by FormClosing on the UI thread to close the
        /// connection.
        /// </summary>
        private RfbClient client;

        /// <summary>
        /// Local copy of the remote framebuffer, displayed by pbScreen. StartView creates it once
        /// the remote size is known; it is null before then and after close.
        /// </summary>
        private Bitmap screen;

        /// <summary>
        /// Union of the regions changed since the last ApplyUpdate; Empty means nothing is pending.
        /// </summary>
        private Rectangle dirty = Rectangle.Empty;

        /// <summary>
        /// True from the moment a repaint is queued until ApplyUpdate takes the region; meanwhile
        /// further updates only widen dirty.
        /// </summary>
        private bool updatePending;

        /// <summary>
        /// Volatile because the UI thread sets it and the worker thread polls it.
        /// </summary>
        private volatile bool closing;

        private IContainer components;

        private Panel pnlView;

        private PictureBox pbScreen;

        private Label frmRemoteViewLbStatus;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmRemoteView));

        /// <summary>
        /// TextInit formats ip and terminalName, so both are stored before it runs.
        /// </summary>
        public frmRemoteView(string ip, string name)
        {
            InitializeComponent();
            this.ip = ip;
            terminalName = name;
            TextInit();
        }

        public void TextInit()
        {
            // The resource strings are format patterns: the title takes the terminal name and IP,
            // and the status label takes the IP and port.
            Text = string.Format(res.GetString("frmRemoteView"), terminalName, ip);
            frmRemoteViewLbStatus.Text = string.Format(res.GetString("frmRemoteViewLbStatus"), ip, VncPort);
        }

        private void frmRemoteView_Shown(object sender, EventArgs e)
        {
            // Started on Shown so that the window handle already exists for the BeginInvoke and
            // Invoke calls the worker makes. As a background thread, it does not keep the process
            // alive.
            Thread worker = new Thread(ConnectAndRun);
            worker.IsBackground = true;
            worker.Name = "VNC " + ip;
            worker.Start();
        }

        private void frmRemoteView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the client is closed, so the worker, seeing the flag, shows no error box
            // for the connection it loses.
            closing = true;
            // Copied to a local because the worker assigns client concurrently. It is null if the
            // worker has not run yet; ConnectAndRun then sees closing and closes its own client.
            RfbClient c = client;
            if (c != null)
            {
                c.Close();
            }
        }

        private void frmRemoteView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The image is detached before the bitmap is disposed, so the PictureBox never paints
            // a disposed bitmap.
            pbScreen.Image = null;
            if (screen != null)
            {
                screen.Dispose();
                screen = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread: connects, authenticates, then keeps the screen up to date
        /// until the form closes.
        /// </summary>
        private void ConnectAndRun()
        {
            RfbClient c = new RfbClient();
            // Published before the closing check: a close that comes after this line finds the
            // client and closes it, and one that comes before is caught by the check.
            client = c;
            if (closing)
            {
                c.Close();
                return;
            }
            try
            {
                c.Connect(ip, VncPort, ConnectTimeoutMs);
                c.Authenticate(AskPassword);
                // StartView is queued before updates are subscribed. BeginInvoke calls run in
                // order, so the bitmap exists before any queued ApplyUpdate.
                UI(StartView);
                c.FramebufferUpdated += Client_FramebufferUpdated;
                c.Run();
            }
            catch (OperationCanceledException)
            {
                // A cancelled prompt closes the form without a message, unlike other failures.
                UI(Close);
            }
            catch (Exception ex)
            {
                // A failure caused by the form closing the client is not reported.
                if (!closing)
                {
                    UI(() =>
                    {
                        MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Close();
                    });
                }
            }
            finally
            {
                // Runs on every exit path, including when FormClosing has already closed the
                // client.
                c.Close();
            }
        }

        /// <summary>
        /// Called on the worker thread when the server wants VNC Authentication. Null (the prompt
        /// cancelled) ends the remote view.
        /// </summary>
        private string AskPassword()
        {
            string password = null;
            if (closing)
            {
                return null;
            }
            // Invoke, not BeginInvoke, so the worker waits for the answer. The captured password
            // is written on the UI thread and read after Invoke returns.
            Invoke((MethodInvoker)delegate
            {
                using (frmVncPassword dlg = new frmVncPassword(string.Format(res.GetString("frmVncPasswordLbPrompt"), terminalName, ip)))
                {
                    // Any result other than OK leaves password null; OK with an empty box returns
                    // an empty string.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        password = dlg.Password;
                    }
                }
            });
            return password;
        }

        private void StartView()
        {
            // Math.Max keeps the bitmap at least 1x1, because a Bitmap cannot have a zero size; a
            // reported 0x0 screen gives 1x1.
            screen = new Bitmap(Math.Max(client.Width, 1), Math.Max(client.Height, 1), PixelFormat.Format32bppRgb);
            pbScreen.Size = screen.Size;
            pbScreen.Image = screen;
            frmRemoteViewLbStatus.Visible = false;
            pbScreen.Visible = true;

            // The window is fitted to the remote screen, within the working area.
            Rectangle area = Screen.FromControl(this).WorkingArea;
            // The difference between Size and ClientSize is the border and caption.
            Size extra = Size - ClientSize;
            // Room for the panel's scroll bars is added. For example, a 1024-wide screen with 16
            // px of border and a 17 px scroll bar asks for 1057 px, capped at the working area
            // width.
            int w = Math.Min(screen.Width + extra.Width + SystemInformation.VerticalScrollBarWidth, area.Width);
            int h = Math.Min(screen.Height + extra.Height + SystemInformation.HorizontalScrollBarHeight, area.Height);
            // The window grows or shrinks about its current centre, and Math.Max keeps the
            // top-left corner inside the working area; with Left 300, Width 816 and w 1057, X is
            // 300 - 120 = 180.
            Bounds = new Rectangle(Math.Max(area.X, Left - (w - Width) / 2), Math.Max(area.Y, Top - (h - Height) / 2), w, h);
        }

        /// <summary>
        /// Runs on the worker thread: remembers the changed region. One repaint is queued at a
        /// time.
        /// </summary>
        private void Client_FramebufferUpdated(Rectangle region)
        {
            lock (dirtyLock)
            {
                // For example, (0,0,10,10) merged with (20,20,5,5) gives (0,0,25,25).
                dirty = dirty.IsEmpty ? region : Rectangle.Union(dirty, region);
                if (updatePending)
                {
                    return;
                }
                // Only the call that sets the flag queues ApplyUpdate. The BeginInvoke is outside
                // the lock, so the worker does not hold the lock while posting.
                updatePending = true;
            }
            UI(ApplyUpdate);
        }

        private void ApplyUpdate()
        {
            Rectangle region;
            lock (dirtyLock)
            {
                // Taking the region and clearing the flag together means an update arriving
                // afterwards queues a fresh repaint instead of being lost.
                region = dirty;
                dirty = Rectangle.Empty;
                updatePending = false;
            }
            // An update that runs after close finds no bitmap or the flag set and is dropped.
            if (screen == null || closing)
            {
                return;
            }
            // Only the changed rectangle is copied and invalidated, not the whole screen.
            client.CopyTo(screen, region);
            pbScreen.Invalidate(region);
        }

        /// <summary>
        /// Runs an action on the UI thread unless the form is gone.
        /// </summary>
        private void UI(Action action)
        {
            try
            {
                // BeginInvoke needs a window handle. The check can still race with the form
                // closing, which the catch covers.
                if (!IsDisposed && IsHandleCreated)
                {
                    // Queued, not waited for, so the worker never blocks on the UI thread here.
                    BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
                // The form closed meanwhile.
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // FormClosed may already have released and nulled the bitmap; the null check skips
                // it then.
                if (screen != null)
                {
                    screen.Dispose();
                    screen = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pbScreen starts hidden at 1x1 inside an auto-scrolling panel. StartView sizes and shows
        /// it, so a remote screen larger than the window scrolls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlView = new Panel();
            pbScreen = new PictureBox();
            frmRemoteViewLbStatus = new Label();
            pnlView.SuspendLayout();
            ((ISupportInitialize)pbScreen).BeginInit();
            SuspendLayout();
            pnlView.AutoScroll = true;
            pnlView.BackColor = Color.FromArgb(64, 64, 64);
            pnlView.Controls.Add(pbScreen);
            pnlView.Controls.Add(frmRemoteViewLbStatus);
            pnlView.Dock = DockStyle.Fill;
            pnlView.Location = new Point(0, 0);
            pnlView.Name = "pnlView";
            pnlView.Size = new Size(800, 600);
            pnlView.TabIndex = 0;
            pbScreen.Location = new Point(0, 0);
            pbScreen.Name = "pbScreen";
            pbScreen.Size = new Size(1, 1);
            pbScreen.SizeMode = PictureBoxSizeMode.Normal;
            pbScreen.TabIndex = 0;
            pbScreen.TabStop = false;
            pbScreen.Visible = false;
            frmRemoteViewLbStatus.AutoSize = true;
            frmRemoteViewLbStatus.ForeColor = Color.White;
            frmRemoteViewLbStatus.Location = new Point(12, 12);
            frmRemoteViewLbStatus.Name = "frmRemoteViewLbStatus";
            frmRemoteViewLbStatus.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(800, 600);
            base.Controls.Add(pnlView);
            base.MinimizeBox = false;
            base.Name = "frmRemoteView";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Shown += new EventHandler(frmRemoteView_Shown);
            base.FormClosing += new FormClosingEventHandler(frmRemoteView_FormClosing);
            base.FormClosed += new FormClosedEventHandler(frmRemoteView_FormClosed);
            pnlView.ResumeLayout(false);
            pnlView.PerformLayout();
            ((ISupportInitialize)pbScreen).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// The small modal prompt for the VNC password. Its texts are in frmRemoteView's resources.
    /// </summary>
    public class frmVncPassword : Form
    {
        private IContainer components;

        private Label frmVncPasswordLbPrompt;

        private TextBox tbPassword;

        private Button frmVncPasswordBtnOK;

        private Button frmVncPasswordBtnCancel;

        /// <summary>
        /// Reads frmRemoteView's resources, so this dialog's strings must exist there.
        /// </summary>
        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmRemoteView));

        public frmVncPassword(string prompt)
        {
            InitializeComponent();
            TextInit();
            // Set after TextInit, so the caller's prompt is the text that shows.
            frmVncPasswordLbPrompt.Text = prompt;
        }

        public void TextInit()
        {
            Text = res.GetString("frmVncPassword");
            frmVncPasswordBtnOK.Text = res.GetString("frmVncPasswordBtnOK");
            frmVncPasswordBtnCancel.Text = res.GetString("frmVncPasswordBtnCancel");
        }

        public string Password
        {
            // Returns the text as typed, which is empty if nothing was entered.
            get { return tbPassword.Text; }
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
            components = new Container();
            frmVncPasswordLbPrompt = new Label();
            tbPassword = new TextBox();
            frmVncPasswordBtnOK = new Button();
            frmVncPasswordBtnCancel = new Button();
            SuspendLayout();
            frmVncPasswordLbPrompt.AutoSize = true;
            frmVncPasswordLbPrompt.Location = new Point(12, 15);
            frmVncPasswordLbPrompt.Name = "frmVncPasswordLbPrompt";
            frmVncPasswordLbPrompt.TabIndex = 0;
            tbPassword.Location = new Point(15, 38);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new Size(290, 21);
            tbPassword.TabIndex = 1;
            tbPassword.UseSystemPasswordChar = true;
            frmVncPasswordBtnOK.DialogResult = DialogResult.OK;
            frmVncPasswordBtnOK.Location = new Point(149, 72);
            frmVncPasswordBtnOK.Name = "frmVncPasswordBtnOK";
            frmVncPasswordBtnOK.Size = new Size(75, 25);
            frmVncPasswordBtnOK.TabIndex = 2;
            frmVncPasswordBtnOK.UseVisualStyleBackColor = true;
            frmVncPasswordBtnCancel.DialogResult = DialogResult.Cancel;
            frmVncPasswordBtnCancel.Location = new Point(230, 72);
            frmVncPasswordBtnCancel.Name = "frmVncPasswordBtnCancel";
            frmVncPasswordBtnCancel.Size = new Size(75, 25);
            frmVncPasswordBtnCancel.TabIndex = 3;
            frmVncPasswordBtnCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = frmVncPasswordBtnOK;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = frmVncPasswordBtnCancel;
            base.ClientSize = new Size(320, 110);
            base.Controls.Add(frmVncPasswordLbPrompt);
            base.Controls.Add(tbPassword);
            base.Controls.Add(frmVncPasswordBtnOK);
            base.Controls.Add(frmVncPasswordBtnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmVncPassword";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
