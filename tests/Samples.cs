/*
 * Writes sample second-assessment CSV files and pushes them through the real import screen, so the
 * database is filled the same way a user would fill it. Row builds one 29-value template line, and
 * WriteCsv adds the template header and saves the file. Import then chains OpenImportForm, Drop,
 * ClickImport and ImportLogText before closing the screen. Month and FileName produce the month
 * stamp that the import screen reads from each file name. AnswerNextMessageBox stands apart: it
 * replies to a message box that would otherwise block a test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ScoreContactReport.Tests
{
    /// <summary>
    /// 二次査定CSV(テンプレート29列)の見本を書き、取込画面(ImportNijiFileForm)を通して zogn.db に取り込む。
    /// 他のテストもデータ準備に使うので、シグネチャは変えないこと。
    /// </summary>
    public static class Samples
    {
        /// <summary>
        /// n か月前の月初。1 が先月で、取込画面の状況グリッドの行 n-1 にあたる(取込できるのは 1～36)
        /// </summary>
        public static DateTime Month(int _intMonthsAgo)
        {
            // The day is reset to 1 after AddMonths, so a day clamped into a shorter month has no
            // effect. Month(1) is the first of last month whatever today is, and Month(12) is the
            // first of this month a year ago.
            DateTime dt = DateTime.Now.Date.AddMonths(-_intMonthsAgo);
            return new DateTime(dt.Year, dt.Month, 1);
        }

        /// <summary>
        /// 取込画面が受け付けるファイル名。例: FileName("医科", "社保", Month(1)) → 二次査定_医科_社保_yyyyMM.csv
        /// </summary>
        public static string FileName(string _strSantei, string _strHoken, DateTime _dtMonth)
        {
            // The yyyyMM format always gives six digits, with the month zero-padded.
            return string.Format("二次査定_{0}_{1}_{2:yyyyMM}.csv", _strSantei, _strHoken, _dtMonth);
        }

        /// <summary>
        /// テンプレートの1データ行(29列)。主画面が読む列だけを引数にし、残りは固定値。
        /// 箇所１の十の位が診療区分、増減点数は書いたまま(減点は負)、事由は A～D。
        /// </summary>
        public static string[] Row(string _strKasyo1, int _intZogenTensu, string _strJiyu, string _strNaiyo,
            string _strKubun = "外来", string _strSinryokaCode = "01", string _strSinryokaName = "内科",
            string _strName = "山田太郎", string _strKarteNo = "0001", string _strHoseiNaiyo = "")
        {
            // Exactly 29 values, in the header's column order. The points go out as signed integer
            // text.
            return new string[] {
                "",                 // 診療年月
                _strSinryokaCode,   // 診療科コード
                _strSinryokaName,   // 診療科名称
                "1",                // レセプト番号
                "100",              // 受付番号
                "",                 // 特別審査委員会
                "",                 // 明細種別
                "06130012",         // 保険者番号
                "", "", "", "", "", // 老人市町村番号, 第一～第四公費負担者番号
                _strKubun,          // 区分（入院/外来）
                "", "", "",         // 高額療養費負担区分, 職務上の事由, 老人減免区分
                "",                 // 検索番号
                "",                 // 請求情報
                _strName,           // 氏名
                _strKarteNo,        // カルテ番号等
                _strKasyo1,         // 箇所１
                "",                 // 法別番号
                _intZogenTensu.ToString(), // 増減点数（金額）
                _strJiyu,           // 事由
                "",                 // 負担（請求内容）
                _strNaiyo,          // 請求内容
                "",                 // 負担（補正・査定後内容）
                _strHoseiNaiyo      // 補正・査定後内容
            };
        }

        /// <summary>
        /// テンプレートのヘッダー行と、与えた行をそのまま(カンマ区切り、Shift_JIS)書く。パスを返す。
        /// </summary>
        public static string WriteCsv(string _strPath, params string[][] _dataRows)
        {
            var sb = new StringBuilder();
            // Lines end in CRLF and values are joined without quoting, so a value containing a
            // comma would add columns.
            sb.Append(ImportLogic.STR_NIJI_TEMPLATE_HEADER + "\r\n");
            foreach (var row in _dataRows)
            {
                sb.Append(string.Join(",", row) + "\r\n");
            }
            // A relative path resolves under the current work folder. The returned full path is
            // the form that Drop passes on.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_strPath)));
            File.WriteAllText(_strPath, sb.ToString(), Encoding.GetEncoding("Shift_JIS"));
            return Path.GetFullPath(_strPath);
        }

        /// <summary>
        /// 取込画面を開いて表示する(Load が状況グリッドを作る)。使い終わったら Close/Dispose すること。
        /// </summary>
        public static ImportNijiFileForm OpenImportForm()
        {
            var form = new ImportNijiFileForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// ファイルをドロップ領域に落としたのと同じ処理(画面の DragDrop ハンドラ)を呼ぶ。
        /// </summary>
        public static void Drop(ImportNijiFileForm _form, params string[] _paths)
        {
            // Builds FileDrop data from absolute paths. Key state, position and effects are fixed
            // values because the handler is invoked directly with a null sender.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, _paths.Select(Path.GetFullPath).ToArray()),
                0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(ImportNijiFileForm).GetMethod("lblDDArea_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_form, new object[] { null, e });
        }

        /// <summary>
        /// 取込ボタンを押す(待機画面が閉じて取込が終わってから戻る)。
        /// </summary>
        public static void ClickImport(ImportNijiFileForm _form)
        {
            ((Button)_form.Controls.Find("btnImport", true)[0]).PerformClick();
        }

        /// <summary>
        /// 画面の取込ログ欄の内容
        /// </summary>
        public static string ImportLogText(ImportNijiFileForm _form)
        {
            // The search covers nested controls. Indexing [0] throws if no control has that name.
            return _form.Controls.Find("txtImportLog", true)[0].Text;
        }

        /// <summary>
        /// 取込画面を開き、ファイルを落として取込ボタンを押し、閉じる。取込ログ欄の内容を返す。
        /// </summary>
        public static string Import(params string[] _paths)
        {
            using (var form = OpenImportForm())
            {
                // The log text is read before Close, while the screen still exists; the using
                // block then disposes it.
                Drop(form, _paths);
                ClickImport(form);
                string strLog = ImportLogText(form);
                form.Close();
                return strLog;
            }
        }

        /// <summary>
        /// 次に開く MessageBox に _result で答えるタイマーを仕掛ける(Mono では MessageBox も
        /// Application.OpenForms の Form)。MessageBox.Show の前に呼ぶ。
        /// </summary>
        public static void AnswerNextMessageBox(DialogResult _result)
        {
            // A Windows Forms timer ticks through the UI message loop, which keeps running inside
            // a modal box. Polling every 100 ms finds the box by type name. The timer then stops
            // and disposes itself, and setting DialogResult closes the box.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (_s, _e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(_f => _f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    box.DialogResult = _result;
                }
            };
            timer.Start();
        }
    }
}
