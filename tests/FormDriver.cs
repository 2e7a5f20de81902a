using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TerminalStub;
using Xunit;

// The forms share statics (the online count, the manager, the certificate path, app.data), so
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorveVio.Tests
{
    /// <summary>
    /// Runs the main window on its own UI thread, as Program.Main does, beside terminals of the
    /// stand-in, and works it the way a user does: clicks, ticks, types and answers dialogs.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        public readonly JYfrmMain Form;
        public readonly List<Terminal> Terminals = new List<Terminal>();
        private readonly Thread _ui;

        static FormDriver()
        {
            // xunit's AppDomain under Mono has no separator at the end of its base directory;
            // the program's paths (BaseDirectory + "timezoneids.json") expect one, as in a real
            // start.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
            {
                setup.ApplicationBase += "/";
            }
        }

        /// <summary>
        /// Starts terminals on the given addresses and opens the main window with app.data
        /// holding the range first/last.
        /// </summary>
        public FormDriver(string first, string last, params string[] terminals)
        {
            foreach (string address in terminals)
            {
                Terminal terminal = new Terminal(address);
                terminal.Start();
                Terminals.Add(terminal);
            }
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "app.data", first + "/" + last);
            JYfrmMain form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            _ui = new Thread(delegate ()
            {
                form = new JYfrmMain();
                form.Shown += delegate { shown.Set(); };
                Application.Run(form);
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            Assert.True(shown.WaitOne(30000), "the main window did not open");
            Form = form;
        }

        /// <summary>
        /// A control or other field of owner (the main window by default) by its name.
        /// </summary>
        public T Get<T>(string name, object owner = null)
        {
            owner = owner ?? Form;
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Assert.True(field != null, name + " not found");
            return (T)field.GetValue(owner);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        /// <summary>
        /// Clicks without waiting, since the click may open a modal dialog; a button on a tab
        /// page is clicked on that page.
        /// </summary>
        public void Click(string name, object owner = null)
        {
            object control = Get<object>(name, owner);
            Form.BeginInvoke((Action)delegate
            {
                if (control is ToolStripItem)
                {
                    ((ToolStripItem)control).PerformClick();
                    return;
                }
                for (Control parent = ((Control)control).Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is TabPage)
                    {
                        ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
                    }
                }
                ((Button)control).PerformClick();
            });
        }

        public void Check(params string[] names)
        {
            Do(delegate
            {
                foreach (string name in names)
                {
                    Get<CheckBox>(name).Checked = true;
                }
            });
        }

        public static void WaitUntil(Func<bool> condition, int milliseconds, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Waits for an open window whose type name contains typeName, e.g. "MessageBox".
        /// </summary>
        public Form WaitForForm(string typeName, int milliseconds = 15000)
        {
            Form found = null;
            WaitUntil(delegate
            {
                found = Read(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains(typeName) && f.Visible));
                return found != null;
            }, milliseconds, typeName);
            return found;
        }

        /// <summary>
        /// Waits for a message box and closes it, giving its text (Mono draws the message, so it
        /// is read from the box's msgbox_text).
        /// </summary>
        public string AnswerMessageBox(DialogResult answer = DialogResult.OK)
        {
            Form box = WaitForForm("MessageBox");
            string text = Read(() => Get<string>("msgbox_text", box));
            box.BeginInvoke((Action)delegate
            {
                box.DialogResult = answer;
                box.Close();
            });
            WaitUntil(() => !Read(() => box.Visible), 10000, "the message box to close");
            return text;
        }

        /// <summary>
        /// Types path into the open or save dialog and confirms it (and Mono's question, OK or
        /// Cancel, whether to create the file).
        /// </summary>
        public void AnswerFileDialog(string path)
        {
            Form dialog = WaitForForm("DialogForm");
            dialog.Invoke((Action)delegate
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            });
            dialog.BeginInvoke((Action)delegate
            {
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            WaitUntil(delegate
            {
                if (Read(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name.Contains("MessageBox") && f.Visible && Get<MessageBoxButtons>("msgbox_buttons", f) == MessageBoxButtons.OKCancel)))
                {
                    AnswerMessageBox(DialogResult.OK);
                }
                return !Read(() => dialog.Visible);
            }, 10000, "the file dialog to close");
        }

        public void WaitClosed(Form dialog)
        {
            WaitUntil(() => Read(() => dialog.IsDisposed || !dialog.Visible), 10000, dialog.Name + " to close");
        }

        /// <summary>
        /// Right-clicks the main grid's row of the terminal at address, made the current row
        /// first: the row menu opens.
        /// </summary>
        public void RightClickRow(string address)
        {
            MethodInfo mouseDown = typeof(JYfrmMain).GetMethod("dgvMainDisplay_CellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            Do(delegate
            {
                DataGridView grid = Form.dgvMainDisplay;
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => address.Equals(r.Cells[3].Value));
                grid.CurrentCell = row.Cells[2];
                mouseDown.Invoke(Form, new object[] { grid, new DataGridViewCellMouseEventArgs(2, row.Index, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
            });
        }

        /// <summary>
        /// Clicks the scan button and waits until the given number of terminals is listed.
        /// </summary>
        public void Scan(int expected)
        {
            Click("frmMainTcMgrTSBtnScanThinclient");
            WaitUntil(() => Read(() => Form.dgvTaskDisplay.Rows.Count) == expected, 20000, expected + " terminals");
        }

        /// <summary>
        /// Ticks the task grid's row of the terminal at address.
        /// </summary>
        public void Select(string address)
        {
            Do(delegate
            {
                foreach (DataGridViewRow row in Form.dgvTaskDisplay.Rows)
                {
                    if (address.Equals(row.Cells[4].Value))
                    {
                        row.Cells[0].Value = true;
                    }
                }
            });
        }

        public string Cell(DataGridView grid, string address, int column, int addressColumn = 4)
        {
            return Read(delegate
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (address.Equals(row.Cells[addressColumn].Value))
                    {
                        return Convert.ToString(row.Cells[column].Value);
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// Runs the batch task: the task list dialog is confirmed with OK. Gives the options it
        /// listed.
        /// </summary>
        public string[] RunTask()
        {
            Click("btnDoTask");
            Form list = WaitForForm("frmTaskList");
            string[] tasks = Read(() => Get<ListBox>("lbTasks", list).Items.Cast<string>().ToArray());
            list.BeginInvoke((Action)delegate { list.DialogResult = DialogResult.OK; });
            return tasks;
        }

        public void Dispose()
        {
            try
            {
                Form.Invoke((Action)delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open != Form)
                        {
                            open.Dispose();
                        }
                    }
                    Form.Close();
                });
            }
            catch (Exception)
            {
            }
            _ui.Join(10000);
            foreach (Terminal terminal in Terminals)
            {
                terminal.Stop();
            }
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "app.data");
        }
    }
}
