/*
 * Shows one message centred in a small top-most tool window kept out of the taskbar; the text is
 * set once by the constructor, and the window has no buttons or logic of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorveVio
{
    /// <summary>
    /// A small window with one message, run on its own thread while the caller works and closed
    /// by the caller through Invoke.
    /// </summary>
    public class frmWait : Form
    {
        private IContainer components;

        private Label frmWaitLbMessage;

        public frmWait(string message)
        {
            InitializeComponent();
            frmWaitLbMessage.Text = message;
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
            frmWaitLbMessage = new Label();
            SuspendLayout();
            frmWaitLbMessage.Dock = DockStyle.Fill;
            frmWaitLbMessage.Name = "frmWaitLbMessage";
            frmWaitLbMessage.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(260, 70);
            Controls.Add(frmWaitLbMessage);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmWait";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
