/*
 * Shows one check box per USB device class, each loaded from the matching flag on the shared model
 * when the dialog is built. The model is written back only by the OK handler, all eight flags at
 * once, so closing with Cancel or Esc leaves it as it was. Captions come from the form's
 * resources, looked up by each control's name.
 */
using DorveVio.ViewModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorveVio
{
    /// <summary>
    /// Picks the USB device classes kept from redirection. OK writes the choice into the model;
    /// Cancel leaves it as it was.
    /// </summary>
    public class frmDisableClassDeviceRedirect : Form
    {
        private IContainer components;

        private GroupBox frmDisableClassGbClasses;

        private CheckBox frmDisableClassCbAudio;

        private CheckBox frmDisableClassCbInput;

        private CheckBox frmDisableClassCbScanner;

        private CheckBox frmDisableClassCbPrinter;

        private CheckBox frmDisableClassCbStorage;

        private CheckBox frmDisableClassCbVideo;

        private CheckBox frmDisableClassCbSmartCard;

        private CheckBox frmDisableClassCbOther;

        private Button frmDisableClassBtnOK;

        private Button frmDisableClassBtnCancel;

        /// <summary>
        /// Resource lookups are keyed by control name, so renaming a control in InitializeComponent
        /// also needs a matching resource entry.
        /// </summary>
        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmDisableClassDeviceRedirect));

        private readonly DisableClassRedirectModel model;

        public frmDisableClassDeviceRedirect(DisableClassRedirectModel model)
        {
            // InitializeComponent must run first: it creates the controls that TextInit and the
            // Checked assignments below use.
            InitializeComponent();
            this.model = model;
            TextInit();
            frmDisableClassCbAudio.Checked = this.model.DisableAudio;
            frmDisableClassCbInput.Checked = this.model.DisableInput;
            frmDisableClassCbScanner.Checked = this.model.DisableScanner;
            frmDisableClassCbPrinter.Checked = this.model.DisablePrinter;
            frmDisableClassCbStorage.Checked = this.model.DisableStorage;
            // The video box maps to Disablevidio, the model's name for that flag.
            frmDisableClassCbVideo.Checked = this.model.Disablevidio;
            frmDisableClassCbSmartCard.Checked = this.model.DisableSmartCard;
            frmDisableClassCbOther.Checked = this.model.DisableOtherDevice;
        }

        public void TextInit()
        {
            Text = res.GetString("frmDisableClassDeviceRedirect");
            frmDisableClassGbClasses.Text = res.GetString("frmDisableClassGbClasses");
            frmDisableClassCbAudio.Text = res.GetString("frmDisableClassCbAudio");
            frmDisableClassCbInput.Text = res.GetString("frmDisableClassCbInput");
            frmDisableClassCbScanner.Text = res.GetString("frmDisableClassCbScanner");
            frmDisableClassCbPrinter.Text = res.GetString("frmDisableClassCbPrinter");
            frmDisableClassCbStorage.Text = res.GetString("frmDisableClassCbStorage");
            frmDisableClassCbVideo.Text = res.GetString("frmDisableClassCbVideo");
            frmDisableClassCbSmartCard.Text = res.GetString("frmDisableClassCbSmartCard");
            frmDisableClassCbOther.Text = res.GetString("frmDisableClassCbOther");
            frmDisableClassBtnOK.Text = res.GetString("frmDisableClassBtnOK");
            frmDisableClassBtnCancel.Text = res.GetString("frmDisableClassBtnCancel");
        }

        private void frmDisableClassBtnOK_Click(object sender, EventArgs e)
        {
            model.DisableAudio = frmDisableClassCbAudio.Checked;
            model.DisableInput = frmDisableClassCbInput.Checked;
            model.DisableScanner = frmDisableClassCbScanner.Checked;
            model.DisablePrinter = frmDisableClassCbPrinter.Checked;
            model.DisableStorage = frmDisableClassCbStorage.Checked;
            model.Disablevidio = frmDisableClassCbVideo.Checked;
            model.DisableSmartCard = frmDisableClassCbSmartCard.Checked;
            model.DisableOtherDevice = frmDisableClassCbOther.Checked;
            // Setting DialogResult closes the modal dialog; the model is already written by then.
            DialogResult = DialogResult.OK;
        }

        private void frmDisableClassBtnCancel_Click(object sender, EventArgs e)
        {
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
        /// Lays the eight boxes in two columns of four by index: column i / 4, row i % 4. For i = 5
        /// (video) that gives x = 16 + 170 = 186 and y = 24 + 30 = 54, the second row of the right
        /// column. The Cancel button also carries DialogResult.Cancel and is the CancelButton, so
        /// Esc closes the form without touching the model.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            frmDisableClassGbClasses = new GroupBox();
            frmDisableClassCbAudio = new CheckBox();
            frmDisableClassCbInput = new CheckBox();
            frmDisableClassCbScanner = new CheckBox();
            frmDisableClassCbPrinter = new CheckBox();
            frmDisableClassCbStorage = new CheckBox();
            frmDisableClassCbVideo = new CheckBox();
            frmDisableClassCbSmartCard = new CheckBox();
            frmDisableClassCbOther = new CheckBox();
            frmDisableClassBtnOK = new Button();
            frmDisableClassBtnCancel = new Button();
            frmDisableClassGbClasses.SuspendLayout();
            SuspendLayout();
            CheckBox[] boxes = { frmDisableClassCbAudio, frmDisableClassCbInput, frmDisableClassCbScanner, frmDisableClassCbPrinter, frmDisableClassCbStorage, frmDisableClassCbVideo, frmDisableClassCbSmartCard, frmDisableClassCbOther };
            string[] names = { "frmDisableClassCbAudio", "frmDisableClassCbInput", "frmDisableClassCbScanner", "frmDisableClassCbPrinter", "frmDisableClassCbStorage", "frmDisableClassCbVideo", "frmDisableClassCbSmartCard", "frmDisableClassCbOther" };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Two columns of four.
                boxes[i].Location = new Point(16 + (i / 4) * 170, 24 + (i % 4) * 30);
                boxes[i].Name = names[i];
                boxes[i].Size = new Size(160, 22);
                boxes[i].TabIndex = i;
                boxes[i].UseVisualStyleBackColor = true;
                frmDisableClassGbClasses.Controls.Add(boxes[i]);
            }
            frmDisableClassGbClasses.Location = new Point(12, 12);
            frmDisableClassGbClasses.Name = "frmDisableClassGbClasses";
            frmDisableClassGbClasses.Size = new Size(360, 148);
            frmDisableClassGbClasses.TabIndex = 0;
            frmDisableClassGbClasses.TabStop = false;
            frmDisableClassBtnOK.Location = new Point(190, 172);
            frmDisableClassBtnOK.Name = "frmDisableClassBtnOK";
            frmDisableClassBtnOK.Size = new Size(85, 26);
            frmDisableClassBtnOK.TabIndex = 1;
            frmDisableClassBtnOK.UseVisualStyleBackColor = true;
            frmDisableClassBtnOK.Click += new EventHandler(frmDisableClassBtnOK_Click);
            frmDisableClassBtnCancel.DialogResult = DialogResult.Cancel;
            frmDisableClassBtnCancel.Location = new Point(287, 172);
            frmDisableClassBtnCancel.Name = "frmDisableClassBtnCancel";
            frmDisableClassBtnCancel.Size = new Size(85, 26);
            frmDisableClassBtnCancel.TabIndex = 2;
            frmDisableClassBtnCancel.UseVisualStyleBackColor = true;
            frmDisableClassBtnCancel.Click += new EventHandler(frmDisableClassBtnCancel_Click);
            AcceptButton = frmDisableClassBtnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = frmDisableClassBtnCancel;
            ClientSize = new Size(384, 210);
            Controls.Add(frmDisableClassGbClasses);
            Controls.Add(frmDisableClassBtnOK);
            Controls.Add(frmDisableClassBtnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDisableClassDeviceRedirect";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            frmDisableClassGbClasses.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
