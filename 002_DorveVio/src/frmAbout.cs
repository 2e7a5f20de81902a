/*
 * Shows a fixed-size dialog with the product name and the version from Util.ProductVersion. All
 * texts come from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TCApi;

namespace DorveVio
{
    /// <summary>
    /// The product name and version.
    /// </summary>
    public class frmAbout : Form
    {
        private IContainer components;

        private Label frmAboutLbProduct;

        private Label frmAboutLbVersion;

        private Button frmAboutBtnOK;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmAbout));

        public frmAbout()
        {
            InitializeComponent();
            TextInit();
        }

        public void TextInit()
        {
            Text = res.GetString("frmAbout");
            frmAboutLbProduct.Text = res.GetString("frmAboutLbProduct");
            // Stays empty if reading the version throws. The error is logged and the dialog still
            // opens, with an empty string filling the format.
            string version = string.Empty;
            try
            {
                version = Util.ProductVersion;
            }
            catch (Exception ex)
            {
                Util.log(ex.ToString());
            }
            frmAboutLbVersion.Text = string.Format(res.GetString("frmAboutLbVersion"), version);
            frmAboutBtnOK.Text = res.GetString("frmAboutBtnOK");
        }

        private void frmAboutBtnOK_Click(object sender, EventArgs e)
        {
            // Closes the modal form with OK.
            DialogResult = DialogResult.OK;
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
        /// OK is both AcceptButton and CancelButton, so Enter and Esc both close the dialog with
        /// OK.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            frmAboutLbProduct = new Label();
            frmAboutLbVersion = new Label();
            frmAboutBtnOK = new Button();
            SuspendLayout();
            frmAboutLbProduct.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Bold);
            frmAboutLbProduct.Location = new Point(12, 20);
            frmAboutLbProduct.Name = "frmAboutLbProduct";
            frmAboutLbProduct.Size = new Size(376, 30);
            frmAboutLbProduct.TabIndex = 0;
            frmAboutLbProduct.TextAlign = ContentAlignment.MiddleCenter;
            frmAboutLbVersion.Location = new Point(12, 58);
            frmAboutLbVersion.Name = "frmAboutLbVersion";
            frmAboutLbVersion.Size = new Size(376, 40);
            frmAboutLbVersion.TabIndex = 1;
            frmAboutLbVersion.TextAlign = ContentAlignment.MiddleCenter;
            frmAboutBtnOK.DialogResult = DialogResult.OK;
            frmAboutBtnOK.Location = new Point(158, 108);
            frmAboutBtnOK.Name = "frmAboutBtnOK";
            frmAboutBtnOK.Size = new Size(85, 26);
            frmAboutBtnOK.TabIndex = 2;
            frmAboutBtnOK.UseVisualStyleBackColor = true;
            frmAboutBtnOK.Click += new EventHandler(frmAboutBtnOK_Click);
            AcceptButton = frmAboutBtnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = frmAboutBtnOK;
            ClientSize = new Size(400, 146);
            Controls.Add(frmAboutLbProduct);
            Controls.Add(frmAboutLbVersion);
            Controls.Add(frmAboutBtnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
