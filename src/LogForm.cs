/*
 * Window that lists zalnemex.log newest first in a virtual-mode ListView. On load the whole file is
 * parsed into memory, and the list then asks for each visible row through RetrieveVirtualItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using System.IO;
using System.Text;

namespace ScoreContactReport
{
    /// <summary>
    /// 操作ログを参照するための画面
    /// </summary>
    public partial class LogForm : Form
    {
        /// <summary>
        /// Parsed rows, newest first, each holding the five CSV fields written by Log.OutLog.
        /// </summary>
        List<string[]> lstLogs = new List<string[]>();

        public LogForm()
        {
            InitializeComponent();

        }

        private void LogForm_Load(object sender, EventArgs e)
        {
            try {
                // FileMode.Open throws when no log exists yet; the catch then leaves the list at
                // zero rows.
                using (FileStream fs = new FileStream(@".\zalnemex.log", FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    using (TextFieldParser parser = new TextFieldParser(fs, Encoding.GetEncoding("SHIFT_JIS"), true)) {
                        parser.Delimiters = new string[] { "," };
                        parser.HasFieldsEnclosedInQuotes = true;
                        while (!parser.EndOfData) {
                            // Inserting at index 0 reverses the file order, so the latest record
                            // becomes row 0. A malformed line is skipped.
                            try {
                                lstLogs.Insert(0, parser.ReadFields());
                            } catch (MalformedLineException) {
                            }
                        }
                        lvLogs.VirtualListSize = lstLogs.Count;
                    }
                }

            } catch {

            }
        }

        private void lvLogs_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try {
                // Only the first four fields are shown; the detail field has no column.
                e.Item = new ListViewItem(new string[] { lstLogs[e.ItemIndex][0], lstLogs[e.ItemIndex][1], lstLogs[e.ItemIndex][2], lstLogs[e.ItemIndex][3] });
            } catch {
                // A row with fewer than four fields shows the fields it has.
                e.Item = new ListViewItem(lstLogs[e.ItemIndex]);
            }
        }
    }
}
