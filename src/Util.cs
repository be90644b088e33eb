/*
 * Gathers static helpers used across the forms. They cover license checks that decode the key
 * stored in settings through a native library, conversion between era-coded year-month strings and
 * DateTime, and sorting claim-check CSV rows by which columns are filled. They also hold
 * code-to-label lookups, text and unit parsing, pie graph hit-testing, and Win32 calls that pause
 * control redraw or copy the foreground window to a bitmap. The class keeps no mutable state:
 * every license helper reloads settings and decodes again on each call, and the month list queries
 * the database each time it is asked.
 */
using ScoreContactReport.controls;
using Microsoft.VisualBasic;
using ScottPlot.Plottable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ScoreContactReport
{
    public class Util
    {
        /// <summary>
        /// Message sent by BeginControlUpdate and EndControlUpdate; wParam 0 stops redrawing and 1
        /// resumes it.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;
        private static int SRCCOPY = 0x00CC0020; /* dest = source */
        private static int CAPTUREBLT = 0x40000000; /* Include layered windows */

        /// <summary>
        /// Both license entry points live in the same native library and report success as 0.
        /// Output strings are written into StringBuilder buffers whose capacity is passed as the
        /// matching length argument, and the parameter notes give the minimum lengths for those
        /// buffers.
        /// </summary>
        [DllImport(@".\dll\lic.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint EncodeLicenseKey(
            string ptszIryoKikanCode,     // in : IN医療機関コード(半角数字7桁)
            string ptszExpirationDate,      // in : IN有効期限(yyyy/mm/dd)	
            StringBuilder ptszLicenseKey,               // out: OUTライセンスキー(Nullで無い時)
            int nLicenseKeyLen              // in : INライセンスキー長(260以上)
            );

        /// <summary>ライセンスキーデコード関数(ホスト側イメージ)</summary>
        /// <returns>エラーコード。正常時0を返す。</returns>
        [DllImport(@".\dll\lic.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern uint DecodeLicenseKey(
             string ptszLicenseKey,         // in : INライセンスキー
             StringBuilder ptsdzIryoKikanCode,             // out: OUT医療機関コード(半角数字7桁)(Nullで無い時)
             int nIryoKikanCodeLen,          // in : IN医療機関コード長(20以上)
             StringBuilder ptszExpirationDate,             // out: OUTの有効期限(yyyy/mm/dd)(Nullで無い時)
             int nExpirationDateLen          // in : INの有効期限長(20以上)
            );

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("gdi32.dll")]
        private static extern int BitBlt(IntPtr hDestDC, int x, int y, int nWidth, int nHeight,
            IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

        [DllImport("user32.dll")]
        private static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int left, top, right, bottom; }

        [DllImport("user32.dll")]
        private static extern int GetWindowRect(IntPtr hwnd, ref RECT lpRect);

        /// <summary>
        /// ライセンスキーから医療機関コードを取得
        /// </summary>
        /// <param name="_strLicenseKey"> ライセンスキー </param>
        /// <returns> 医療機関コードの文字列. 取得できなければnull </returns> 
        public static string License2IryoKikanCode(string _strLicenseKey)
        {
            // Capacities 260 and 20 match the minimum lengths noted on DecodeLicenseKey; only the
            // code buffer is used here, but the expiry buffer must still be supplied.
            var sbIryoKikanCode = new StringBuilder(260);
            var sbExpDate = new StringBuilder(20);
            // Hyphens are stripped first, so a key entered in grouped form decodes the same as one
            // without separators; any nonzero result from the library becomes null rather than an
            // exception.
            if (Util.DecodeLicenseKey(_strLicenseKey.Replace("-", ""), sbIryoKikanCode, sbIryoKikanCode.Capacity, sbExpDate, sbExpDate.Capacity) != 0)
            {
                return null;
            }
            return sbIryoKikanCode.ToString();
        }

        /// <summary>
        /// 医療機関コードの取得
        /// </summary>
        /// <returns> 医療機関コードの文字列. 取得できなければnull </returns> 
        public static string GetIryoKikanCode()
        {
            // Reads the stored key through SettingsManager.Load() on every call, so a newly saved
            // key takes effect at once.
            var key = SettingsManager.Load().Key;
            return License2IryoKikanCode(key);
        }


        /// <summary>
        /// ライセンスキーから有効期限を取得
        /// </summary>
        /// <param name="_strLicenseKey"> ライセンスキー </param>
        /// <returns> 有効期限. 取得できなければnull </returns> 
        public static DateTime? License2ExpirationDate(string _strLicenseKey)
        {
            var sbIryoKikanCode = new StringBuilder(260);
            var sbExpDate = new StringBuilder(20);
            if (Util.DecodeLicenseKey(_strLicenseKey.Replace("-", ""), sbIryoKikanCode, sbIryoKikanCode.Capacity, sbExpDate, sbExpDate.Capacity) != 0)
            {
                return null;
            }
            // The decoded text is parsed with the current culture into a midnight DateTime; text
            // that does not parse throws FormatException instead of returning null.
            return DateTime.Parse(sbExpDate.ToString());
        }

        /// <summary>
        /// ライセンスの有効期限を取得
        /// </summary>
        /// <returns> 有効期限. 取得できなければnull </returns> 
        public static DateTime? GetExpirationDate()
        {
            var key = SettingsManager.Load().Key;
            return License2ExpirationDate(key);
        }

        /// <summary>
        /// ライセンスのチェック
        /// </summary>
        /// <returns> エラーメッセージ. エラーがなければnull </returns> 
        public static string ValidateLicenseKey()
        {
            return Util.ValidateLicenseKey(SettingsManager.Load().Key);
        }


        /// <summary>
        /// ライセンスのチェック
        /// </summary>
        /// <param name="_strLicenseKey"> ライセンスキー </param>
        /// <returns> エラーメッセージ. エラーがなければnull </returns> 
        public static string ValidateLicenseKey(string _strLicenseKey)
        {
            // The checks run in order (missing key, undecodable key, then expiry) and the first
            // failure's message is returned.
            if (String.IsNullOrEmpty(_strLicenseKey))
            {
                return "ライセンスキーを登録してください。";
            }

            // 有効期限のチェック
            var d = License2ExpirationDate(_strLicenseKey);
            // A null here covers both a nonzero decoder result and an empty decode of the key.
            if (!d.HasValue)
            {
                return "ライセンスキーが正しくありません。\n正しいライセンスキーを登録してください。";
            }
            // Both sides are midnight values, so a key stays valid through its whole expiry day:
            // with expiry on day D, a today equal to D passes and D+1 returns the expired message.
            DateTime today = DateTime.Now.Date;
            if (today > d)
            {
                return "ライセンスキーの有効期限を過ぎています。\n新しいライセンスキーを登録してください。";
            }

            return null;
        }

        /// <summary>
        /// システムに登録されている医療機関コードと同じか。
        /// </summary>
        /// <param name="_strIryoKikanCode"> 検査対象の医療機関コード </param>
        /// <returns> システムに登録されている医療機関コードと同じならtrue. </returns> 
        public static bool IsMatchIryoKikanCode(string _strIryoKikanCode)
        {
            return _strIryoKikanCode == GetIryoKikanCode();
        }

        /// <summary>
        /// Lists distinct months from import_file that fall in a 36-month window ending last month.
        /// If today is in month M, strMax is M-1 and strMin is M-1-35 = M-36, both inclusive. The
        /// bounds are zero-padded yyyy/MM strings, so the text comparison in SQL orders them by
        /// time, and stored target_sinryo_date values must use the same format to be filtered
        /// correctly. Newest first is the default order.
        /// </summary>
        public static DataSet GetTargetSinryoNengetu(DBAccess _db, bool _bolDesc = true)
        {
            DateTime dt = DateTime.Now;
            dt = dt.Date;
            dt = dt.AddMonths(-1);
            dt = dt.AddMonths(-35);
            var strMin = dt.ToString("yyyy/MM");
            dt = DateTime.Now;
            dt = dt.Date;
            dt = dt.AddMonths(-1);
            var strMax = dt.ToString("yyyy/MM");
            // $min and $max go in as named parameters; only the ASC/DESC keyword is spliced into
            // the SQL text.
            var mm = new Dictionary<string, object>();
            mm.Add("$min", strMin);
            mm.Add("$max", strMax);
            return _db.GetData($@"
SELECT DISTINCT
  target_sinryo_date
FROM
  import_file
WHERE
  $min <= target_sinryo_date
  AND target_sinryo_date <= $max
ORDER BY
  target_sinryo_date {(_bolDesc ? "DESC" : "ASC") }
", mm);
        }

        public static List<string> GetTargetSinryoDate(bool _bolDesc = true)
        {
            // Opens its own connection on zogn.db and disposes it before returning. The first
            // column of each row in the first table is cast to string, so a non-text value there
            // throws InvalidCastException.
            using (var db = new DBAccess(Defs.STR_DB_FILENAME))
            {
                var l = new List<string>();
                foreach (DataRow row in GetTargetSinryoNengetu(db, _bolDesc).Tables[0].Rows)
                {
                    l.Add((string)row[0]);
                }
                return l;
            }
        }

        /// <summary>
        /// Expects an era digit (1 明治 through 5 令和), a two-digit era year and a two-digit month.
        /// For example, 4 + 25 + 03 builds 平成25年03月, which is then parsed with the Japanese
        /// calendar to the first day of that month.
        /// </summary>
        public static DateTime Gyymm2DateTime(string _strSrc)
        {
            var ci = new CultureInfo("ja-JP", true);
            ci.DateTimeFormat.Calendar = new JapaneseCalendar();
            string str = "";
            // Any other leading character leaves str empty, so ParseExact throws FormatException;
            // input shorter than five characters throws from Substring first.
            switch (_strSrc[0])
            {
                case '1': str = $"明治{_strSrc.Substring(1, 2)}年{_strSrc.Substring(3, 2)}月"; break;
                case '2': str = $"大正{_strSrc.Substring(1, 2)}年{_strSrc.Substring(3, 2)}月"; break;
                case '3': str = $"昭和{_strSrc.Substring(1, 2)}年{_strSrc.Substring(3, 2)}月"; break;
                case '4': str = $"平成{_strSrc.Substring(1, 2)}年{_strSrc.Substring(3, 2)}月"; break;
                case '5': str = $"令和{_strSrc.Substring(1, 2)}年{_strSrc.Substring(3, 2)}月"; break;
            }
            // The ja-JP culture with JapaneseCalendar lets gg match the era name and yy the year
            // within that era; the day defaults to 1.
            DateTime dt = DateTime.ParseExact(str, "ggyy年MM月", ci);
            return dt;
        }

        /// <summary>
        /// 書式どおりの日付文字列(例: yyyyMM)を DateTime に変換する。書式が違えば FormatException
        /// </summary>
        public static DateTime ParseDateTime(string _strSrc, string _strFormat)
        {
            return DateTime.ParseExact(_strSrc, _strFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Both wrappers go through Gyymm2DateTime, so they throw on the same inputs.
        /// </summary>
        public static string Gyymm2yyyymmWithSlash(string _strSrc) => Gyymm2DateTimeString(_strSrc, "yyyy/MM");
        public static string Gyymm2yyyymm(string _strSrc) => Gyymm2DateTimeString(_strSrc, "yyyyMM");

        public static string Gyymm2DateTimeString(string _strSrc, string _strFormat)
        {
            return Gyymm2DateTime(_strSrc).ToString(_strFormat);
        }


        /// <summary>
        /// Inverse of Gyymm2DateTime: it formats the era name, two-digit era year and month, then
        /// replaces the era name with its digit, giving the same five-character shape that
        /// Gyymm2DateTime reads.
        /// </summary>
        public static string DateTime2Gyymm(DateTime _dt)
        {
            var ci = new CultureInfo("ja-JP", true);
            ci.DateTimeFormat.Calendar = new JapaneseCalendar();
            return _dt.ToString("ggyyMM", ci).Replace("明治", "1").Replace("大正", "2").Replace("昭和", "3").Replace("平成", "4").Replace("令和", "5");
        }

        /// <summary>
        /// 診療日付比較。対象が 年/月 のみなので 日を無理やり 1 にして比較する
        /// </summary>
        /// <param name="_dt1"></param>
        /// <param name="_dt2"></param>
        /// <returns> 1: dt1 > dt2 , 0: dt1 == dt2 , -1: dt1 < dt2 </returns>
        public static int CompareSinryoDate(DateTime _dt1, DateTime _dt2)
        {
            // Dropping the day makes any two dates in the same month compare as 0, which suits
            // data tracked only by year and month.
            DateTime d1 = new DateTime(_dt1.Year, _dt1.Month, 1);
            DateTime d2 = new DateTime(_dt2.Year, _dt2.Month, 1);
            return d1.CompareTo(d2);
        }

        /// <summary>
        /// セルが前行と同じ値かどうか。
        /// </summary>
        public static bool IsSameCellValue(DataGridView _dgv, int column, int row)
        {
            // 指定行が 0行目なら false
            if (row == -1 || row == 0)
            {
                // Row -1 (the index used for header cells) and the first row have no row above
                // them, so they never match.
                return false;
            }

            // 指定マスと指定マスの一つ上のマスを取得
            DataGridViewCell cell = _dgv[column, row];
            DataGridViewCell cellUp = _dgv[column, row - 1];

            // A null on either side never matches, even when both are null. Values are compared
            // through ToString, so an int 1 and a string "1" count as equal.
            if (cell.Value == null || cellUp.Value == null)
            {
                return false;
            }
            // 指定マスと指定マスの一つ上のマスを比較。同じ値なら true
            if (cell.Value.ToString() == cellUp.Value.ToString())
            {
                return true;
            }
            // 値が異なる場合は false
            return false;
        }



        //前回突合　自由記載の場合　true
        public static bool IsJiyuSyosaiRow(string[] _row)
        {
            // A row counts as a free-text entry only when the check-kind column is "4", the
            // comment column is filled, and every other listed column, including literal indexes
            // 23 to 26, 28 and 29, is null or empty. Indexes up to 29 are read directly, so a row
            // with fewer than 30 fields throws IndexOutOfRangeException.
            return
                _row[Defs.SEQ_CSV_TENKEN_KIND] == "4" &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_YM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_SUB_YM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_CODE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_SUB_CODE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_NAME]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TEN_FROM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TEN_TO]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_DIF_TEN]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_DIF_MONEY]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_DATE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM]) &&

                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM3]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN3]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY3]) &&

                string.IsNullOrEmpty(_row[23]) &&
                string.IsNullOrEmpty(_row[24]) &&
                string.IsNullOrEmpty(_row[25]) &&
                string.IsNullOrEmpty(_row[26]) &&
                !string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TENKEN_COMMENT]) && //これ
                string.IsNullOrEmpty(_row[28]) &&
                string.IsNullOrEmpty(_row[29]);
        }
        public static bool IsJiyuData(string hosei_naiyo)
        {
            // A null or empty value returns false before the pattern in Defs.REG_JIYU_CHECK is
            // tried.
            return
                !string.IsNullOrEmpty(hosei_naiyo)
                && Defs.REG_JIYU_CHECK.IsMatch(hosei_naiyo);
        }

        /// <summary>
        /// 二次査定ファイルを取り込めるか、取込状況グリッド(ImportNijiFileForm の dgvData)と照らしてチェックする
        /// </summary>
        /// <returns>取り込めない理由のメッセージ。取り込める場合はnull</returns>
        public static string GetDDFileErrorInfo_Niji(ExecuteImportInfo _inf, DataGridView _dgvData)
        {
            // 種別は大文字小文字を区別して名前から取るので、FileType も見る
            if (!Defs.REG_ZOGN_FILE_NAME_NIJI.IsMatch(_inf.FileName) || _inf.FileType == 0)
            {
                return "ファイル名が二次査定ファイルの形式ではありません。" + Defs.CRLF + "ファイル名は「二次査定_医科またはDPC_社保または国保_診療年月(yyyyMM).csv」としてください。";
            }

            DataGridViewCell cell;
            try
            {
                cell = ImportLogic.GetStatusCell(_inf, _dgvData);
            }
            catch
            {
                // 年月として読めない(13月など)
                return "ファイル名の診療年月が正しくありません。";
            }

            if (cell == null)
            {
                return "診療年月が取り込める期間(先月から36か月前まで)ではありません。";
            }
            if (cell.Tag != null)
            {
                return "同じ診療年月・種別のデータが取り込み済みです。" + Defs.CRLF + "取り込み直す場合は、取り込み済みデータを削除してから取り込んでください。";
            }

            try
            {
                using (var parser = ImportLogic.CreateParser(_inf.FilePath))
                {
                    if (string.Join(",", parser.ReadFields() ?? new string[0]) == ImportLogic.STR_NIJI_TEMPLATE_HEADER)
                    {
                        return null;
                    }
                }
            }
            catch { }

            return "二次査定入力用テンプレートの形式(Shift_JISのCSV、1行目がテンプレートのヘッダー)で読めないファイルです。";
        }

        public static bool IsHobetuAndTensuRow(string[] _row)
        {
            // The reverse of IsJiyuSyosaiRow: here the improvement and correction columns must
            // both be filled, while the comment column and all the other listed ones must be
            // empty. The check-kind column is not tested, and the row again needs at least 30
            // fields.
            return
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_YM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_SUB_YM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_CODE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_SUB_CODE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_NAME]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TEN_FROM]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TEN_TO]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_DIF_TEN]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_DIF_MONEY]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_DATE]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM]) &&

                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY1]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY2]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_YM3]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_TEN3]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_REN_MONEY3]) &&

                !string.IsNullOrEmpty(_row[Defs.SEQ_CSV_KAIZEN_NAIYO]) && //これ
                !string.IsNullOrEmpty(_row[Defs.SEQ_CSV_HOSEI_NAIYO]) && //これ

                string.IsNullOrEmpty(_row[23]) &&
                string.IsNullOrEmpty(_row[24]) &&
                string.IsNullOrEmpty(_row[25]) &&
                string.IsNullOrEmpty(_row[26]) &&
                string.IsNullOrEmpty(_row[Defs.SEQ_CSV_TENKEN_COMMENT]) &&
                string.IsNullOrEmpty(_row[28]) &&
                string.IsNullOrEmpty(_row[29]);
        }

        public static int IndexOfTensu(string[] _src)
        {
            // Only full-width digits on both sides of × match, and the whole element must match:
            // １２×３ is found, but 12×３ or １２×３回 is not. The first matching index is returned, or -1
            // when none matches; a null element makes IsMatch throw.
            var regTenRow = new Regex(@"^[０-９]+×[０-９]+$");
            for (int i = 0; i < _src.Length; i++)
            {
                if (regTenRow.IsMatch(_src[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// パイグラフ用 文字列の切り詰め. 5文字目で切る。
        /// </summary>
        /// <param name="_src">切り詰める文字列</param>
        /// <returns>切り詰めた文字列</returns>
        public static string TrimPieGraphString(string _src)
        {
            // Passes 5 to TrimString, so the result is never longer than five characters, counting
            // the ellipsis.
            return Util.TrimString(_src, 5);
        }

        /// <summary>
        /// 文字列の切り詰め
        /// </summary>
        /// <param name="_src">切り詰める文字列</param>
        /// <returns>切り詰めた文字列</returns>
        public static string TrimString(string _src, int _intLen)
        {
            // Null, empty and strings of at most _intLen characters come back unchanged. Longer
            // ones keep _intLen - 1 characters plus an ellipsis, so "ABCDEFG" with 5 becomes
            // "ABCD…", still five characters long; an _intLen of 0 with non-empty input makes
            // Substring throw.
            if (string.IsNullOrEmpty(_src) || _src.Length <= _intLen)
            {
                return _src;
            }
            return _src.Substring(0, _intLen - 1) + "…";
        }

        /// <summary>
        /// pt 単位の値を px 単位に変換
        /// </summary>
        /// <param name="_pt"> pt 単位の値 </param>
        /// <returns> px 単位の値 </returns>
        public static float Pt2Px(float _pt)
        {
            // Converts at 96 px per 72 pt and rounds up to two decimals: 12 pt gives exactly 16,
            // while 10 pt gives 13.333…, which becomes 1334 / 100 = 13.34.
            return (float)Math.Ceiling(_pt / 72.0 * 96 * 100) / 100;
        }

        /// <summary>
        /// 全角を半角に変換
        /// </summary>
        /// <param name="_strSrc">変換する文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ConvertNarrow(string _strSrc)
        {
            if (_strSrc == null)
            {
                return null;
            }
            // StrConv with VbStrConv.Narrow turns full-width characters into half-width ones; a
            // null input is returned as null before reaching it.
            return Strings.StrConv(_strSrc, VbStrConv.Narrow, 0);
        }

        public static double ParseWide(string _src)
        {
            // A null input passes through ConvertNarrow as null, and double.Parse then throws
            // ArgumentNullException; text that is not a number throws FormatException.
            return double.Parse(Util.ConvertNarrow(_src));
        }

        /// <summary>
        /// The code comes from the first two characters (RI or RD) and the seventh (1 or 2): kubun
        /// 1 gives 1 or 2 and kubun 2 gives 3 or 4, with RI taking the odd number. GetSanteiString
        /// reads 1/3 as 医科 and 2/4 as DPC, and GetHokenString reads 1/2 as 社保 and 3/4 as 国保. Names
        /// shorter than seven characters throw from Substring, and any other combination throws
        /// ZalnemexException carrying the file name.
        /// </summary>
        public static int GetFileType(string _strFileName)
        {
            var kubun = _strFileName.Substring(6, 1);
            var hr = _strFileName.Substring(0, 2);
            if (kubun == "1" && hr == "RI") return Defs.INT_FILE_TYPE_SYAHO_IKA;
            if (kubun == "1" && hr == "RD") return Defs.INT_FILE_TYPE_SYAHO_DPC;
            if (kubun == "2" && hr == "RI") return Defs.INT_FILE_TYPE_KOKUHO_IKA;
            if (kubun == "2" && hr == "RD") return Defs.INT_FILE_TYPE_KOKUHO_DPC;

            throw new ZalnemexException(
                "ファイル名から種別(医科/DPC)を取得できませんでした。\r\nファイル名を確認してください。", null)
                .AddData("ファイル名", _strFileName);
        }

        public static string GetSanteiString(int _src)
        {
            switch (Math.Abs(_src)) // 二次査定の種別は同じ番号の負の値
            {
                case Defs.INT_FILE_TYPE_SYAHO_IKA:
                case Defs.INT_FILE_TYPE_KOKUHO_IKA: return "医科";
                case Defs.INT_FILE_TYPE_SYAHO_DPC:
                case Defs.INT_FILE_TYPE_KOKUHO_DPC: return "DPC";
                default: return "";
            }
        }

        public static string GetHokenString(int _src)
        {
            switch (Math.Abs(_src))
            {
                case Defs.INT_FILE_TYPE_SYAHO_IKA:
                case Defs.INT_FILE_TYPE_SYAHO_DPC: return "社保";
                case Defs.INT_FILE_TYPE_KOKUHO_IKA:
                case Defs.INT_FILE_TYPE_KOKUHO_DPC: return "国保";
                default: return "";
            }
        }

        /// <summary>
        /// 入 is tested before 外, so text containing both returns 入院; text with neither, or empty
        /// text, returns an empty string.
        /// </summary>
        public static string GetNyugaiString(string _src)
        {
            if (string.IsNullOrEmpty(_src))
            {
                return "";
            }
            else if (_src.Contains("入"))
            {
                return "入院";
            }
            else if (_src.Contains("外"))
            {
                return "外来";
            }
            return "";
        }

        /// <summary>
        /// Only the first character is read, so "40" and "4" both give 処置; empty or unknown input
        /// gives an empty string.
        /// </summary>
        public static string GetSinryoKubunString(string _src)
        {
            if (string.IsNullOrEmpty(_src))
            {
                return "";
            }
            switch (_src[0])
            {
                case '1': return "診察";
                case '2': return "投薬";
                case '3': return "注射";
                case '4': return "処置";
                case '5': return "手術";
                case '6': return "検査";
                case '7': return "画像";
                case '8': return "その他";
                case '9': return "入院";
                default: return "";
            }
        }

        /// <summary>
        /// Also reads only the first character: any code starting with 4, 5 or 6 returns true,
        /// which matches 処置, 手術 and 検査 in GetSinryoKubunString.
        /// </summary>
        public static bool IsSinryoKubun_40_60(string _src)
        {
            if (string.IsNullOrEmpty(_src))
            {
                return false;
            }
            switch (_src[0])
            {
                case '4':
                case '5':
                case '6':
                    return true;
                default: return false;
            }
        }

        /// <summary>
        /// Tries the units in array order, each time removing that unit from the text, narrowing it
        /// and attempting a parse; the first success returns the number with that unit. With 管 then
        /// 瓶, "２瓶" fails once 管 is removed and succeeds as (2, 瓶) on the second try. A bare "３"
        /// already parses on the first try and comes back as (3, 管). Empty input or no successful
        /// parse gives (null, null).
        /// </summary>
        public static (double?, string) GetSuryoUnit(string _src, string[] _strSuryoUnits)
        {
            if (!string.IsNullOrEmpty(_src))
            {
                for (int i = 0; i < _strSuryoUnits.Length; i++)
                {
                    if (double.TryParse(Util.ConvertNarrow(_src.Replace(_strSuryoUnits[i], "")), out double dbl))
                    {
                        return (dbl, _strSuryoUnits[i]);
                    }
                }
            }
            return (null, null);
        }



        /// <summary>
        /// 主画面の診療科リストでの表記を、設定の診療科マスタ(Before→After)で変換する。
        /// SubForm の円グラフと同じく変換は連鎖する
        /// </summary>
        public static string GetAfterSinryokaName(string _strSinryokaName, List<ConditionsItem> _lstSinryokaItems)
        {
            string strName = string.IsNullOrEmpty(_strSinryokaName) ? Defs.STR_SINRYOKA_UNSETTING : _strSinryokaName;
            ConditionsItem listed = _lstSinryokaItems.FirstOrDefault(item => item.Disp == strName);
            if (listed != null)
            {
                strName = listed.ToString();
            }
            foreach (SinryokaMasterItem item in SettingsManager.Load().SinryokaMaster)
            {
                if (strName == item.Before)
                {
                    strName = item.After;
                }
            }
            return strName;
        }

        /// <summary>
        /// 1行の査定項目名。査定(事由か増減点)のある行は請求内容、請求内容のない行は補正・査定後内容
        /// </summary>
        public static string GetSateiKoumokumei(string _strJiyu, int _intZogenTensu, string _strNaiyo, string _strHoseiNaiyo)
        {
            if (string.IsNullOrEmpty(_strJiyu) && _intZogenTensu == 0)
            {
                return "";
            }
            return !string.IsNullOrEmpty(_strNaiyo) ? _strNaiyo : _strHoseiNaiyo;
        }

        public static string GetTenkenString(int _src)
        {
            switch (_src)
            {
                case Defs.INT_TENKEN_FLAG_TOTSUGO: return "突合点検";
                case Defs.INT_TENKEN_FLAG_JURAN: return "縦覧点検";
                case Defs.INT_TENKEN_FLAG_ORAN: return "横覧点検";
                default: return "";
            }
        }

        public static string GetJiyuString(string _strJiyu)
        {
            switch (_strJiyu)
            {
                case "A": return "A:不適用";
                case "B": return "B:過剰";
                case "C": return "C:重複";
                case "D": return "D:不必要";
                default: return "";
            }
        }

        /// <summary>
        /// Codes A to D return the full reason text, with _strNaiyo added on a new line when it is
        /// not null; any other code returns _strNaiyo alone, or an empty string for null.
        /// </summary>
        public static string GetJiyuNaiyoString(string _strJiyu, string _strNaiyo)
        {
            switch (_strJiyu)
            {
                case "A": return "Ａ：療養担当規則等に照らし、医学的に適応と認められないもの" + (_strNaiyo != null ? "\n" + _strNaiyo : "");
                case "B": return "Ｂ：療養担当規則等に照らし、医学的に過剰・重複と認められるもの" + (_strNaiyo != null ? "\n" + _strNaiyo : "");
                case "C": return "Ｃ：療養担当規則等に照らし、Ａ・Ｂ以外の医学的理由により適当と認められないもの" + (_strNaiyo != null ? "\n" + _strNaiyo : "");
                case "D": return "Ｄ：告示・通知の算定要件に合致していないと認められるもの" + (_strNaiyo != null ? "\n" + _strNaiyo : "");
                default:
                    {
                        return _strNaiyo == null ? "" : _strNaiyo;
                    }
            }
        }

        /// <summary>
        /// WM_SETREDRAW with 0 stops the control from repainting until EndControlUpdate is called,
        /// so each call must be paired or the control stays frozen. Reading control.Handle creates
        /// the handle if it does not exist yet.
        /// </summary>
        public static void BeginControlUpdate(Control control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        public static void EndControlUpdate(Control control)
        {
            // Create a C "true" boolean as an IntPtr
            IntPtr wparam = new IntPtr(1);
            SendMessage(control.Handle, WM_SETREDRAW, wparam, IntPtr.Zero);

            // Turning redraw back on does not repaint what changed while it was off, so the
            // control is invalidated and laid out again here.
            control.Invalidate();
            control.PerformLayout();
        }

        /// <summary>
        /// 2点の座標から角度[°]を求める
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public static double GetDegree(double x, double y, double x2, double y2)
        {
            // In screen coordinates y grows downward, so the result runs from -180 to 180, with
            // positive angles turning clockwise from the +x direction.
            return Math.Atan2((y2 - y), (x2 - x)) * 180 / Math.PI;
        }

        /// <summary>
        /// 2点の座標から距離を求める
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <returns></returns>
        public static double GetDistance(double x, double y, double x2, double y2)
        {
            return Math.Sqrt((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y));
        }

        /// <summary>
        /// Maps a mouse point on the plot control to the index of the pie slice under it. It
        /// returns -1 when there is no plottable, when the first one is not a PiePlot, or when the
        /// point lies outside the pie. The center is the middle of the control and the radius is
        /// half of the shorter side less 54 pixels, in integer arithmetic.
        /// </summary>
        public static int GetPieGraphValueIndex(ScottPlot.FormsPlot plt, Point _pt)
        {
            IPlottable[] plots = plt.Plot.GetPlottables();
            if (plots.Length == 0)
            {
                return -1;
            }
            var plot = plots[0];
            if (!(plot is PiePlot))
            {
                return -1;
            }

            var pie = (PiePlot)plot;

            Point pt_center = new Point(plt.Width / 2, plt.Height / 2);

            // グラフの長さは短い方の辺
            var r = (Math.Min(plt.Width, plt.Height) - 54) / 2;
            if (GetDistance(pt_center.X, pt_center.Y, _pt.X, _pt.Y) > r)
            {
                return -1;
            }

            // Adding 450 and taking modulo 360 shifts the angle by 90°, so 0 is straight up and
            // the angle grows clockwise: a point directly above gives -90 + 450 = 360, which
            // becomes 0, and one to the right gives 450, which becomes 90.
            var deg = (GetDegree(pt_center.X, pt_center.Y, _pt.X, _pt.Y) + 450) % 360;
            var size = pie.Values.Sum();
            var sumDeg = 0.0;
            // Each slice spans 360 / total × value degrees, added up in order, and the first slice
            // whose running end reaches the angle wins. Values [1, 3] give slice 0 up to 90° and
            // slice 1 up to 360°, so a point at 90° hits slice 0 because the bound is inclusive. A
            // total of 0 makes every bound NaN, so nothing matches.
            for (int i = 0; i < pie.Values.Length; i++)
            {
                sumDeg += 360 / size * pie.Values[i];
                if (deg <= sumDeg)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Takes one object, as a thread start does: an object[] of { IPieGraphTooltip, Point, int
        /// delay in milliseconds }. It sleeps for the delay and then shows the tooltip at the
        /// point. A wrongly shaped array, or any exception from the call, is swallowed.
        /// </summary>
        public static void ShowPieGraphTooltipThread(object _obj)
        {
            try
            {
                var pie = (IPieGraphTooltip)((object[])_obj)[0];
                var mp = (Point)((object[])_obj)[1];
                Thread.Sleep((int)((object[])_obj)[2]);
                pie.ShowPieGraphTooltip(mp);
            }
            catch { }
        }

        public static string EncloseDoubleQuotes(string _str)
        {
            // CSV-style quoting: every " inside is doubled and the whole value is wrapped in
            // quotes, so a"b becomes "a""b"; a null input throws.
            return $"\"{(_str.IndexOf('"') != -1 ? _str.Replace("\"", "\"\"") : _str)}\"";
        }

        /// <summary>
        /// Copies the foreground window, including its frame, because the source is the window DC
        /// from GetWindowDC. With no rectangle, the bitmap takes the full window size from
        /// GetWindowRect. With a rectangle, its size is used and Left/Top are offsets from the
        /// window's top-left corner, not screen coordinates.
        /// </summary>
        public static Bitmap CaptureActiveWindow(Rectangle? _rect = null)
        {
            IntPtr hWnd = GetForegroundWindow();
            IntPtr hdcSrc = GetWindowDC(hWnd);
            RECT windowRect = new RECT();
            GetWindowRect(hWnd, ref windowRect);

            Bitmap bmp = _rect.HasValue
                ? new Bitmap(_rect.Value.Width, _rect.Value.Height)
                : new Bitmap(windowRect.right - windowRect.left, windowRect.bottom - windowRect.top);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The bitmap's HDC is filled by BitBlt with SRCCOPY and released before the
                // Graphics goes away; the window DC is released separately after the block.
                IntPtr hdcDest = g.GetHdc();
                if (_rect.HasValue)
                {
                    BitBlt(hdcDest, 0, 0, bmp.Width, bmp.Height, hdcSrc,
                        _rect.Value.Left, _rect.Value.Top, SRCCOPY);
                }
                else
                {
                    BitBlt(hdcDest, 0, 0, bmp.Width, bmp.Height, hdcSrc, 0, 0, SRCCOPY);
                }

                g.ReleaseHdc(hdcDest);
                g.Dispose();
            }
            ReleaseDC(hWnd, hdcSrc);
            return bmp;
        }

    }
}
