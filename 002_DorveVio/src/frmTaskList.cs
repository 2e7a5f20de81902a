/*
 * Fills a confirmation list from the main window passed in Tag: every checked check box anywhere
 * in its control tree, plus a count of ticked, visible rows in its task grid. The dialog only
 * reports; its buttons close it with OK or Cancel, and the caller acts on that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorveVio
{
    /// <summary>
    /// Confirms a batch task: lists the options ticked on the main window (its Tag) and the
    /// number of terminals selected in the task grid. OK runs the task.
    /// </summary>
    public class frmTaskList : Form
    {
        private IContainer components;

        private Label frmTaskListLbTasks;

        private ListBox lbTasks;

        private Label frmTaskListLbCount;

        private Button frmTaskListBtnOK;

        private Button frmTaskListBtnCancel;

        private ComponentResourceManager res = new ComponentResourceManager(typeof(frmTaskList));

        public frmTaskList()
        {
            InitializeComponent();
            TextInit();
        }

        public void TextInit()
        {
            Text = res.GetString("frmTaskList");
            frmTaskListLbTasks.Text = res.GetString("frmTaskListLbTasks");
            frmTaskListBtnOK.Text = res.GetString("frmTaskListBtnOK");
            frmTaskListBtnCancel.Text = res.GetString("frmTaskListBtnCancel");
        }

        private void frmTaskList_Load(object sender, EventArgs e)
        {
            // Tag must hold the main window before the dialog is shown, or this cast fails.
            JYfrmMain frmMain = (JYfrmMain)Tag;
            AddCheckedOptions(frmMain);
            int count = 0;
            foreach (DataGridViewRow row in frmMain.dgvTaskDisplay.Rows)
            {
                // Hidden rows are skipped; Convert.ToBoolean gives false for a null cell.
                if (row.Visible && Convert.ToBoolean(row.Cells[0].Value))
                {
                    count++;
                }
            }
            // The count fills the first placeholder of the resource format string.
            frmTaskListLbCount.Text = string.Format(res.GetString("frmTaskListLbCount"), count);
        }

        /// <summary>
        /// Walks the control tree depth-first, so boxes inside group boxes or panels are found too,
        /// in the order they appear in each Controls collection.
        /// </summary>
        private void AddCheckedOptions(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                CheckBox option = control as CheckBox;
                if (option != null && option.Checked)
                {
                    lbTasks.Items.Add(option.Text);
                }
                AddCheckedOptions(control);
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
            frmTaskListLbTasks = new Label();
            lbTasks = new ListBox();
            frmTaskListLbCount = new Label();
            frmTaskListBtnOK = new Button();
            frmTaskListBtnCancel = new Button();
            SuspendLayout();
            frmTaskListLbTasks.Location = new Point(12, 9);
            frmTaskListLbTasks.Name = "frmTaskListLbTasks";
            frmTaskListLbTasks.Size = new Size(300, 20);
            lbTasks.Location = new Point(12, 32);
            lbTasks.Name = "lbTasks";
            lbTasks.Size = new Size(300, 160);
            frmTaskListLbCount.Location = new Point(12, 200);
            frmTaskListLbCount.Name = "frmTaskListLbCount";
            frmTaskListLbCount.Size = new Size(300, 20);
            frmTaskListBtnOK.DialogResult = DialogResult.OK;
            frmTaskListBtnOK.Location = new Point(140, 228);
            frmTaskListBtnOK.Name = "frmTaskListBtnOK";
            frmTaskListBtnOK.Size = new Size(84, 26);
            frmTaskListBtnOK.UseVisualStyleBackColor = true;
            frmTaskListBtnCancel.DialogResult = DialogResult.Cancel;
            frmTaskListBtnCancel.Location = new Point(228, 228);
            frmTaskListBtnCancel.Name = "frmTaskListBtnCancel";
            frmTaskListBtnCancel.Size = new Size(84, 26);
            frmTaskListBtnCancel.UseVisualStyleBackColor = true;
            AcceptButton = frmTaskListBtnOK;
            CancelButton = frmTaskListBtnCancel;
            ClientSize = new Size(324, 264);
            Controls.Add(frmTaskListLbTasks);
            Controls.Add(lbTasks);
            Controls.Add(frmTaskListLbCount);
            Controls.Add(frmTaskListBtnOK);
            Controls.Add(frmTaskListBtnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTaskList";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmTaskList_Load);
            ResumeLayout(false);
        }
    }
}
