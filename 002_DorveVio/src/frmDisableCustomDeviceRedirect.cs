/*
 * Lists the model's PID/VID rules in a grid whose tick column is the only editable cell; rows
 * enter only through the Add button's checks and leave through Remove. The grid holds all edits
 * until OK, which copies every row, ticked or not, into a new list and hands it to the model, so
 * Cancel leaves the model's list untouched. Captions and notice texts come from the form's
 * resources by key.
 */
using DorveVio.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DorveVio
{
    /// <summary>
    /// Edits the USB devices, by PID and VID, kept from redirection; only ticked rows become
    /// rules. OK replaces the model's list with the rows; Cancel leaves it as it was.
    /// </summary>
    public class frmDisableCustomDeviceRedirect : Form
    {
        private IContainer components;

        private DataGridView dgvPidVid;

        private DataGridViewCheckBoxColumn frmDisableCustomColEnabled;

        private DataGridViewTextBoxColumn frmDisableCustomColPid;

        private DataGridViewTextBoxColumn frmDisableCustomColVid;

        private Button frmDisableCustomBtnRemove;

        private Label frmDisableCustomLbPid;

        private TextBox tbPid;

        private Label frmDisableCustomLbVid;

        private TextBox tbVid;

        private Button frmDisableCustomBtnAdd;

        private Button frmDisableCustomBtnOK;

        private Button frmDisableCustomBtnCancel;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmDisableCustomDeviceRedirect));

        private readonly DisableCustomRedirectModel model;

        /// <summary>
        /// Exactly four hexadecimal digits, either case: "1a2B" matches, "12G4" and "123" do not.
        /// </summary>
        private static readonly Regex HexId = new Regex("^[0-9A-Fa-f]{4}$");

        public frmDisableCustomDeviceRedirect(DisableCustomRedirectModel model)
        {
            InitializeComponent();
            this.model = model;
            TextInit();
            // Cell values go in column order (tick, PID, VID), which the handlers below read as
            // cells 0, 1 and 2.
            foreach (PidVidInfo info in model.PidVides)
            {
                dgvPidVid.Rows.Add(info.Enabled, info.Pid, info.Vid);
            }
        }

        public void TextInit()
        {
            Text = res.GetString("frmDisableCustomDeviceRedirect");
            frmDisableCustomColEnabled.HeaderText = res.GetString("frmDisableCustomColEnabled");
            frmDisableCustomColPid.HeaderText = res.GetString("frmDisableCustomColPid");
            frmDisableCustomColVid.HeaderText = res.GetString("frmDisableCustomColVid");
            frmDisableCustomBtnRemove.Text = res.GetString("frmDisableCustomBtnRemove");
            frmDisableCustomLbPid.Text = res.GetString("frmDisableCustomLbPid");
            frmDisableCustomLbVid.Text = res.GetString("frmDisableCustomLbVid");
            frmDisableCustomBtnAdd.Text = res.GetString("frmDisableCustomBtnAdd");
            frmDisableCustomBtnOK.Text = res.GetString("frmDisableCustomBtnOK");
            frmDisableCustomBtnCancel.Text = res.GetString("frmDisableCustomBtnCancel");
        }

        private void ShowNotice(string key)
        {
            MessageBox.Show(this, res.GetString(key), res.GetString("frmDisableCustomTextNotice"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Adds the PID/VID typed in as a ticked row; both must be four hexadecimal digits and
        /// the pair must not be in the list yet.
        /// </summary>
        private void frmDisableCustomBtnAdd_Click(object sender, EventArgs e)
        {
            // Trimmed so leading or trailing spaces do not fail the four-digit check.
            string pid = tbPid.Text.Trim();
            string vid = tbVid.Text.Trim();
            if (!HexId.IsMatch(pid) || !HexId.IsMatch(vid))
            {
                ShowNotice("frmDisableCustomTextInvalid");
                return;
            }
            foreach (DataGridViewRow row in dgvPidVid.Rows)
            {
                // Case is ignored, so "ABCD"/"1234" is refused when "abcd"/"1234" is listed; the
                // stored text keeps the case as typed.
                if (string.Equals(row.Cells[1].Value as string, pid, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(row.Cells[2].Value as string, vid, StringComparison.OrdinalIgnoreCase))
                {
                    ShowNotice("frmDisableCustomTextDuplicate");
                    return;
                }
            }
            dgvPidVid.Rows.Add(true, pid, vid);
            tbPid.Clear();
            tbVid.Clear();
            // Clearing and refocusing the PID box readies the next entry; on either refusal above,
            // the typed text is kept for correction.
            tbPid.Focus();
        }

        private void tbPidVid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Both text boxes share this handler, so Enter in either runs the same checks as
                // the Add button, and the key goes no further.
                e.Handled = true;
                e.SuppressKeyPress = true;
                frmDisableCustomBtnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// Removes the selected rows, or the current row when none is selected.
        /// </summary>
        private void frmDisableCustomBtnRemove_Click(object sender, EventArgs e)
        {
            // EndEdit commits any open cell edit before rows go away.
            dgvPidVid.EndEdit();
            // Selected rows are copied first, since removing rows while walking SelectedRows would
            // change the collection being walked.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvPidVid.SelectedRows)
            {
                rows.Add(row);
            }
            // With nothing selected, the current row is removed instead; an empty grid removes
            // nothing.
            if (rows.Count == 0 && dgvPidVid.CurrentRow != null)
            {
                rows.Add(dgvPidVid.CurrentRow);
            }
            foreach (DataGridViewRow row in rows)
            {
                dgvPidVid.Rows.Remove(row);
            }
        }

        /// <summary>
        /// A ticked or cleared box counts at once, not only when the cell is left.
        /// </summary>
        private void dgvPidVid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvPidVid.IsCurrentCellDirty)
            {
                // Committing on each change stores the new tick in the cell value at once, so OK
                // reads it even if focus never leaves the cell.
                dgvPidVid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void frmDisableCustomBtnOK_Click(object sender, EventArgs e)
        {
            dgvPidVid.EndEdit();
            List<PidVidInfo> list = new List<PidVidInfo>();
            foreach (DataGridViewRow row in dgvPidVid.Rows)
            {
                // A tick counts only if the cell holds the bool true; null or any other value
                // gives false. A missing PID or VID becomes an empty string.
                object enabled = row.Cells[0].Value;
                list.Add(new PidVidInfo
                {
                    Enabled = enabled is bool && (bool)enabled,
                    Pid = row.Cells[1].Value as string ?? string.Empty,
                    Vid = row.Cells[2].Value as string ?? string.Empty
                });
            }
            // The whole list is replaced, so a row removed here is gone from the model after OK.
            model.PidVides = list;
            DialogResult = DialogResult.OK;
        }

        private void frmDisableCustomBtnCancel_Click(object sender, EventArgs e)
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
        /// Turning off the grid's own add and delete rows keeps every row coming from the model or
        /// from Add. The read-only PID and VID columns keep those values as they were checked.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dgvPidVid = new DataGridView();
            frmDisableCustomColEnabled = new DataGridViewCheckBoxColumn();
            frmDisableCustomColPid = new DataGridViewTextBoxColumn();
            frmDisableCustomColVid = new DataGridViewTextBoxColumn();
            frmDisableCustomBtnRemove = new Button();
            frmDisableCustomLbPid = new Label();
            tbPid = new TextBox();
            frmDisableCustomLbVid = new Label();
            tbVid = new TextBox();
            frmDisableCustomBtnAdd = new Button();
            frmDisableCustomBtnOK = new Button();
            frmDisableCustomBtnCancel = new Button();
            ((ISupportInitialize)dgvPidVid).BeginInit();
            SuspendLayout();
            dgvPidVid.AllowUserToAddRows = false;
            dgvPidVid.AllowUserToDeleteRows = false;
            dgvPidVid.AllowUserToResizeRows = false;
            dgvPidVid.BackgroundColor = SystemColors.Window;
            dgvPidVid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPidVid.Columns.AddRange(new DataGridViewColumn[] { frmDisableCustomColEnabled, frmDisableCustomColPid, frmDisableCustomColVid });
            dgvPidVid.Location = new Point(12, 12);
            dgvPidVid.Name = "dgvPidVid";
            dgvPidVid.RowHeadersVisible = false;
            dgvPidVid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPidVid.Size = new Size(360, 200);
            dgvPidVid.TabIndex = 0;
            dgvPidVid.CurrentCellDirtyStateChanged += new EventHandler(dgvPidVid_CurrentCellDirtyStateChanged);
            frmDisableCustomColEnabled.Name = "frmDisableCustomColEnabled";
            frmDisableCustomColEnabled.Width = 80;
            frmDisableCustomColPid.Name = "frmDisableCustomColPid";
            frmDisableCustomColPid.ReadOnly = true;
            frmDisableCustomColPid.Width = 130;
            frmDisableCustomColVid.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            frmDisableCustomColVid.Name = "frmDisableCustomColVid";
            frmDisableCustomColVid.ReadOnly = true;
            frmDisableCustomBtnRemove.Location = new Point(384, 12);
            frmDisableCustomBtnRemove.Name = "frmDisableCustomBtnRemove";
            frmDisableCustomBtnRemove.Size = new Size(85, 26);
            frmDisableCustomBtnRemove.TabIndex = 1;
            frmDisableCustomBtnRemove.UseVisualStyleBackColor = true;
            frmDisableCustomBtnRemove.Click += new EventHandler(frmDisableCustomBtnRemove_Click);
            frmDisableCustomLbPid.Location = new Point(12, 226);
            frmDisableCustomLbPid.Name = "frmDisableCustomLbPid";
            frmDisableCustomLbPid.Size = new Size(40, 20);
            frmDisableCustomLbPid.TabIndex = 2;
            frmDisableCustomLbPid.TextAlign = ContentAlignment.MiddleLeft;
            tbPid.Location = new Point(54, 226);
            tbPid.MaxLength = 4;
            tbPid.Name = "tbPid";
            tbPid.Size = new Size(80, 20);
            tbPid.TabIndex = 3;
            tbPid.KeyDown += new KeyEventHandler(tbPidVid_KeyDown);
            frmDisableCustomLbVid.Location = new Point(150, 226);
            frmDisableCustomLbVid.Name = "frmDisableCustomLbVid";
            frmDisableCustomLbVid.Size = new Size(40, 20);
            frmDisableCustomLbVid.TabIndex = 4;
            frmDisableCustomLbVid.TextAlign = ContentAlignment.MiddleLeft;
            tbVid.Location = new Point(192, 226);
            tbVid.MaxLength = 4;
            tbVid.Name = "tbVid";
            tbVid.Size = new Size(80, 20);
            tbVid.TabIndex = 5;
            tbVid.KeyDown += new KeyEventHandler(tbPidVid_KeyDown);
            frmDisableCustomBtnAdd.Location = new Point(287, 223);
            frmDisableCustomBtnAdd.Name = "frmDisableCustomBtnAdd";
            frmDisableCustomBtnAdd.Size = new Size(85, 26);
            frmDisableCustomBtnAdd.TabIndex = 6;
            frmDisableCustomBtnAdd.UseVisualStyleBackColor = true;
            frmDisableCustomBtnAdd.Click += new EventHandler(frmDisableCustomBtnAdd_Click);
            frmDisableCustomBtnOK.Location = new Point(287, 266);
            frmDisableCustomBtnOK.Name = "frmDisableCustomBtnOK";
            frmDisableCustomBtnOK.Size = new Size(85, 26);
            frmDisableCustomBtnOK.TabIndex = 7;
            frmDisableCustomBtnOK.UseVisualStyleBackColor = true;
            frmDisableCustomBtnOK.Click += new EventHandler(frmDisableCustomBtnOK_Click);
            frmDisableCustomBtnCancel.DialogResult = DialogResult.Cancel;
            frmDisableCustomBtnCancel.Location = new Point(384, 266);
            frmDisableCustomBtnCancel.Name = "frmDisableCustomBtnCancel";
            frmDisableCustomBtnCancel.Size = new Size(85, 26);
            frmDisableCustomBtnCancel.TabIndex = 8;
            frmDisableCustomBtnCancel.UseVisualStyleBackColor = true;
            frmDisableCustomBtnCancel.Click += new EventHandler(frmDisableCustomBtnCancel_Click);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = frmDisableCustomBtnCancel;
            ClientSize = new Size(481, 304);
            Controls.Add(dgvPidVid);
            Controls.Add(frmDisableCustomBtnRemove);
            Controls.Add(frmDisableCustomLbPid);
            Controls.Add(tbPid);
            Controls.Add(frmDisableCustomLbVid);
            Controls.Add(tbVid);
            Controls.Add(frmDisableCustomBtnAdd);
            Controls.Add(frmDisableCustomBtnOK);
            Controls.Add(frmDisableCustomBtnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDisableCustomDeviceRedirect";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)dgvPidVid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
