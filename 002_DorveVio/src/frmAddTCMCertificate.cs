/*
 * Shows a dialog that takes a certificate name, checks that it is non-empty and made only of ASCII
 * letters and digits, and then either renames a row in the owner's certificate grid or asks the
 * owner to add a new entry under the application's key folder. Both paths cast Owner to JYfrmMain,
 * so the dialog must be shown with such an owner. The edit path also needs the row passed to the
 * second constructor. DialogResult becomes OK only when no exception reaches the click handler
 * and, for a new entry, the owner reports success.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TCApi;

namespace DorveVio
{
    public class frmAddTCMCertificate : Form
    {
        public bool flag_edit;

        public DataGridViewRow editRow;

        private IContainer components;

        private Panel panel1;

        private Button frmAddTCMCertificateOK;

        private Label frmAddTCMCertificatelbCerName;

        private Button frmAddTCMCertificatebtnCancel;

        private OpenFileDialog ofdLoadCertificate;

        public TextBox tbCerName;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmAddTCMCertificate));

        public frmAddTCMCertificate()
        {
            InitializeComponent();
            Text = res.GetString("frmAddTCMCertificate");
            TextInit();
            UIAdjust();
        }

        /// <summary>
        /// Edit mode keeps the passed row as editRow and uses a fixed title literal instead of a
        /// resource string. If state is not a DataGridViewRow, editRow is null, and the lookup in
        /// EditCertificate then throws and is logged there.
        /// </summary>
        public frmAddTCMCertificate(object state)
        {
            InitializeComponent();
            editRow = (state as DataGridViewRow);
            flag_edit = true;
            Text = "编辑证书";
            TextInit();
            UIAdjust();
        }

        public void TextInit()
        {
            frmAddTCMCertificatelbCerName.Text = res.GetString("frmAddTCMCertificatelbCerName");
            frmAddTCMCertificateOK.Text = res.GetString("frmAddTCMCertificateOK");
            frmAddTCMCertificatebtnCancel.Text = res.GetString("frmAddTCMCertificatebtnCancel");
        }

        /// <summary>
        /// Outside the zh-CN UI culture, the form is widened by 10 pixels, the name box moves 30
        /// pixels right, and both buttons move 9 pixels right. For example, a box at X=100 ends at
        /// X=130. Each call shifts the controls again.
        /// </summary>
        public void UIAdjust()
        {
            if (Thread.CurrentThread.CurrentUICulture.ToString() != "zh-CN")
            {
                base.Size = new System.Drawing.Size(base.Size.Width + 10, base.Size.Height);
                tbCerName.Location = new System.Drawing.Point(tbCerName.Location.X + 30, tbCerName.Location.Y);
                frmAddTCMCertificateOK.Location = new System.Drawing.Point(frmAddTCMCertificateOK.Location.X + 9, frmAddTCMCertificateOK.Location.Y);
                frmAddTCMCertificatebtnCancel.Location = new System.Drawing.Point(frmAddTCMCertificatebtnCancel.Location.X + 9, frmAddTCMCertificatebtnCancel.Location.Y);
            }
        }

        private void btnLoadCertificate_Click(object sender, EventArgs e)
        {
        }

        private void frmAddTCMCertificateOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbCerName.Text == string.Empty)
                {
                    MessageBox.Show(res.GetString("frmAddTCMCertificateText1"), res.GetString("frmAddTCMCertificateText2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only ASCII letters and digits pass, so "ab 1" is refused. Because spaces fail
                // here, the later Trim calls never change an accepted name.
                if (!Regex.IsMatch(tbCerName.Text, "^[A-Za-z0-9]+$"))
                {
                    MessageBox.Show(res.GetString("frmAddTCMCertificateText4"), res.GetString("frmAddTCMCertificateText2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // EditCertificate logs its own exceptions, so the edit path always goes on to
                // DialogResult OK. Only the add path can keep the dialog open.
                if (flag_edit)
                {
                    EditCertificate();
                }
                else
                {
                    if (!CreateNewCertificate())
                    {
                        MessageBox.Show(res.GetString("frmAddTCMCertificateText3"), res.GetString("frmAddTCMCertificateText2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the exception rethrown by CreateNewCertificate. It is logged
                // and the dialog stays open with no result set.
                Util.log(ex.ToString());
                return;
            }
            base.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void frmAddTCMCertificate_Load(object sender, EventArgs e)
        {
        }

        public void EditCertificate()
        {
            try
            {
                JYfrmMain jYfrmMain = (JYfrmMain)base.Owner;
                // Compares cell 1 of each grid row with cell 1 of editRow through Equals, and
                // writes the trimmed name into the first match only.
                foreach (DataGridViewRow dataGridViewRow in jYfrmMain.dgvCertificateList.Rows)
                {
                    if (dataGridViewRow.Cells[1].Equals(editRow.Cells[1]))
                    {
                        dataGridViewRow.Cells[1].Value = tbCerName.Text.Trim();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
        }

        public bool CreateNewCertificate()
        {
            try
            {
                JYfrmMain jYfrmMain = (JYfrmMain)base.Owner;
                // The folder path is the application base directory plus "\key\" plus the name;
                // for example, name abc ends in \key\abc. The owner's AddItemTodgvCertificateList
                // decides the returned success.
                string sCertDir = AppDomain.CurrentDomain.BaseDirectory + "\\key\\" + tbCerName.Text.Trim();
                return jYfrmMain.AddItemTodgvCertificateList(tbCerName.Text.Trim(), sCertDir);
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
                // The exception is logged here and rethrown, so the click handler logs it a second
                // time and leaves the dialog open.
                throw;
            }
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
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmAddTCMCertificate));
            panel1 = new Panel();
            frmAddTCMCertificatebtnCancel = new Button();
            frmAddTCMCertificateOK = new Button();
            tbCerName = new TextBox();
            frmAddTCMCertificatelbCerName = new Label();
            ofdLoadCertificate = new OpenFileDialog();
            panel1.SuspendLayout();
            SuspendLayout();
            panel1.BackColor = System.Drawing.SystemColors.Window;
            panel1.Controls.Add(frmAddTCMCertificatebtnCancel);
            panel1.Controls.Add(frmAddTCMCertificateOK);
            panel1.Controls.Add(tbCerName);
            panel1.Controls.Add(frmAddTCMCertificatelbCerName);
            componentResourceManager.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            frmAddTCMCertificatebtnCancel.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(frmAddTCMCertificatebtnCancel, "frmAddTCMCertificatebtnCancel");
            frmAddTCMCertificatebtnCancel.Name = "frmAddTCMCertificatebtnCancel";
            frmAddTCMCertificatebtnCancel.UseVisualStyleBackColor = true;
            frmAddTCMCertificatebtnCancel.Click += new EventHandler(btnCancel_Click);
            componentResourceManager.ApplyResources(frmAddTCMCertificateOK, "frmAddTCMCertificateOK");
            frmAddTCMCertificateOK.Name = "frmAddTCMCertificateOK";
            frmAddTCMCertificateOK.UseVisualStyleBackColor = true;
            frmAddTCMCertificateOK.Click += new EventHandler(frmAddTCMCertificateOK_Click);
            componentResourceManager.ApplyResources(tbCerName, "tbCerName");
            tbCerName.Name = "tbCerName";
            componentResourceManager.ApplyResources(frmAddTCMCertificatelbCerName, "frmAddTCMCertificatelbCerName");
            frmAddTCMCertificatelbCerName.Name = "frmAddTCMCertificatelbCerName";
            ofdLoadCertificate.FileName = "openFileDialog1";
            base.AcceptButton = frmAddTCMCertificateOK;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = frmAddTCMCertificatebtnCancel;
            base.Controls.Add(panel1);
            base.Name = "frmAddTCMCertificate";
            base.ShowIcon = false;
            base.Load += new EventHandler(frmAddTCMCertificate_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
