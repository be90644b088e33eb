/*
 * Appends operation and error records to zalnemex.log in the working directory as Shift_JIS CSV lines
 * of time stamp, log type, function, message and detail. It also maps the LogType and ZalnemexFunc
 * enums to the Japanese names used in those columns. The exception overload builds the detail text
 * from the whole exception chain through GetDetailString. Every failure is swallowed so logging
 * never interrupts the caller, and LogForm reads the same file back.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace ScoreContactReport
{
    /// <summary>
    /// ログ出力クラス
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// ログ分類名を取得
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static string GetName(this LogType _type)
        {
            string[] strName = { "情報", "警告", "エラー", "デバッグ" };
            // Indexes by the enum's numeric value, so this array must follow LogType's member
            // order; a value outside 0 to 3 throws.
            return strName[(int)_type];
        }


        /// <summary>
        /// ログ対象機能名を取得
        /// </summary>
        /// <param name="_func"></param>
        /// <returns></returns>
        public static string GetName(this ZalnemexFunc _func)
        {
            string[] strFuncs = { "全般", "集計", "ランキング", "査定事由一覧", "トレンドグラフ", "ファイル取込",
                "設定", "CSVファイル保存", "表とグラフを保存(コピー)", "表とグラフを保存(ファイル)","サブ画面","診療科マスタ","ログ"};
            // The order must follow ZalnemexFunc's members; the thirteen names cover values 0 to 12.
            return strFuncs[(int)_func];
        }




        /// <summary>
        /// ログ内容を出力します
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_func"></param>
        /// <param name="_strLog"></param>
        /// <param name="_strDetail"></param>
        public static void OutLog(LogType _type, ZalnemexFunc _func, string _strLog, string _strDetail = "")
        {
            try {
                if (_type == LogType.Debug) {  // デバッグログは無視する
                    return;
                }
                // OpenOrCreate plus the seek to the end appends to an existing log or starts a new
                // one; FileShare.Read lets LogForm read meanwhile, but a second writer fails to
                // open and its record is dropped by the catch.
                using (FileStream fs = new FileStream(@".\zalnemex.log", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read)) {
                    fs.Seek(0, SeekOrigin.End);
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("Shift_JIS"))) {
                        //  うまくCSVファイルとして出力ができないので苦し紛れに書くが。。
                        sw.WriteLine(string.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"",
                            DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), _type.GetName(), _func.GetName(), _strLog.Replace("\"", "\"\""), _strDetail.Replace("\"", "\"\"")));
                    }
                }
            } catch {
                // ログ出力時にエラーが発生しても対応しない
            }

        }
        /// <summary>
        /// エラー用
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_func"></param>
        /// <param name="_strLog"></param>
        /// <param name="_err"></param>
        public static void OutLog(LogType _type, ZalnemexFunc _func, string _strLog, Exception _err)
        {
            try {
                OutLog(_type, _func, _strLog, _err.GetDetailString());
            } catch {
                // ログ出力時にエラーが発生しても対応しない
            }
        }


    }
}
