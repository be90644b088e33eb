/*
 * Sets up WinForms rendering, creates the database through DBAccess when Defs.STR_DB_FILENAME does
 * not exist, then runs MainForm until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ScoreContactReport
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // 初回起動時はデータベースを作成する
            if (!File.Exists(Defs.STR_DB_FILENAME))
            {
                DBAccess.CreateDatabase(Defs.STR_DB_FILENAME);
            }
            Application.Run(new MainForm());
        }
    }
}
