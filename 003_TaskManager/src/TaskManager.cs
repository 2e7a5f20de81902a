/*
 * Moves grid data to and from CSV files chosen through Windows Forms file dialogs. The export
 * writes the visible rows of a DataGridView from its third column on, and quotes any value that
 * holds a comma or a quote. The import reads such a file back and keeps two fields of each row as
 * TcModelImport objects. Both sides use Encoding.GetEncoding(0), so a file is read in the same
 * code page it was written in. Errors are shown to the user in a message box, and errors reaching
 * an outer handler are also passed to Util.log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TCApi;

namespace TaskManager
{
    public class ThinClientTask
    {
        public void TaskManager()
        {
            
        }

        /// <summary>
        /// Returns after a notice when the grid has no rows, and writes nothing if the user cancels
        /// the dialog. Hidden rows are skipped, so a filtered grid exports only what is shown.
        /// </summary>
        public static void ExportTCData(DataGridView dgv)
        {
            try
            {
                if (dgv.Rows.Count == 0)
                {
                    MessageBox.Show("No data available!", "Notification",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "CSV files (*.csv)|*.csv";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.CreatePrompt = true;
                dialog.FileName = null;
                dialog.Title = "Save path of the file to be exported";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Stream myStream = dialog.OpenFile();
                    // GetEncoding(0) is the system's default code page, so non-ASCII text reads
                    // back correctly only where export and import run under the same default.
                    StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));
                    string str = "";
                    try
                    {
                        // Columns 0 and 1 are left out of both the header and the rows, so field k
                        // of the file holds grid column k + 2.
                        for (int j = 2; j < dgv.ColumnCount; j++)
                        {
                            str += dgv.Columns[j].HeaderText + ",";
                        }
                        // Drops the trailing comma that the loop leaves after the last header.
                        str = str.Remove(str.Length - 1);
                        sw.WriteLine(str);
                        str = "";
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            if (dgv.Rows[i].Visible)
                            {
                                str = "";
                                for (int j = 2; j < dgv.Columns.Count; j++)
                                {
                                    if (j > 0)
                                    {
                                        // A null cell becomes an empty field, which keeps the
                                        // later fields in their columns.
                                        if (dgv.Rows[i].Cells[j].Value == null)
                                        {
                                            str += ",";
                                        }
                                        else
                                        {
                                            // A value holding a comma or a quote is quoted, its quotes doubled,
                                            // so that the import reads it as one field.
                                            string value = dgv.Rows[i].Cells[j].Value.ToString().Trim();
                                            str += (value.Contains(",") || value.Contains("\"") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value) + ",";
                                        }
                                    }
                                }
                                sw.WriteLine(str.Remove(str.Length - 1));
                            }
                        }
                        sw.Close();
                        myStream.Close();
                        MessageBox.Show("Data has been exported to：" + dialog.FileName, "Exporting Completed",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        // Closes the writer on failure so the chosen file is not held open;
                        // whatever was written before the error stays in the file.
                        sw.Close();
                        MessageBox.Show(ex.Message, "Exporting Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch(Exception ex)
            {
                Util.log(ex.ToString());
                MessageBox.Show(ex.Message, "Exporting Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// result stays null when the user cancels, when the file has fewer than two lines, or when
        /// anything throws. Otherwise it holds one entry per data row that has at least seven
        /// fields, and those fields may be empty.
        /// </summary>
        public static void GetImportTcData(out TcModelImport[] result)
        {
            try
            {
                result = null;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "CSV files (*.csv)|*.csv";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.Title = "Open path of the file to import";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    List<TcModelImport> tdm = new List<TcModelImport>();
                    // Read in the code page the export writes.
                    string[] str = System.IO.File.ReadAllLines(dialog.FileName, System.Text.Encoding.GetEncoding(0));
                    if (str.Length >= 2)
                    {
                        // Starts at 1 because the first line is the header.
                        for (int i = 1; i < str.Length; i++)
                        {
                            // A comma inside a quoted field does not split it, and the quotes the
                            // export added are taken off again.
                            var ss = Regex.Matches(str[i] + ",", "(\"(?:[^\"]|\"\")*\"|[^,]*),").Cast<Match>()
                                .Select(m => Regex.Replace(m.Groups[1].Value, "^\"(.*)\"$", f => f.Groups[1].Value.Replace("\"\"", "\""))).ToArray();
                            // The comma appended before matching makes every field end in one, so
                            // a,"b,c",d yields the fields a, b,c and d.
                            if (ss.Length >= 7)
                            {
                                // Given the export's column offset, field 1 is grid column 3 and
                                // field 3 is grid column 5. The other parsed fields count only
                                // toward the length check.
                                tdm.Add(new TcModelImport()
                                {
                                    TCMac = ss[3],
                                    TcName = ss[1],
                                });
                            }
                        }
                        result = tdm.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                result = null;
                Util.log(ex.ToString());
                MessageBox.Show(ex.Message, "Exporting Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

    }

    /// <summary>
    /// Holds the two values the import keeps from each CSV row, as plain strings exactly as parsed.
    /// </summary>
    public class TcModelImport
    {
        public string TcName { get; set; }
        public string TCMac { get; set; }
    }

}
