/*
 * Holds small data carriers. ConditionsItem pairs display text with a condition, ImportDataInfo
 * holds a file name with its import date, and ExecuteImportInfo matches an import file name once
 * in its constructor and derives every other property from that match. For names flagged by
 * m_bolIsIchiji, the fields come from numbered regex groups. For the other kind, file type and
 * insurance come from words the name contains, and only the month comes from group 1. All derived
 * properties read the shared m_match, so they are valid only after construction.
 */
namespace ScoreContactReport
{
    using System;
    using System.Linq;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// コンボボックス表示用アイテム
    /// </summary>
    public class ConditionsItem
    {
        /// <summary>
        /// TreeView表示用文字列
        /// </summary>
        public string Disp { get; private set; }

        /// <summary>
        /// コンボボックスの条件文字列
        /// </summary>
        public object Condition { get; private set; }

        /// <summary>
        /// 表示する文字列(上記2つが表示できない時用の代替文字列)
        /// </summary>
        public string AlternativeDisp { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionsItem" /> class.
        /// </summary>
        /// <param name="_strDisp">TreeView表示用文字列</param>
        /// <param name="_objCondition">コンボボックスの条件文字列</param>
        /// <param name="_strAlternativeDisp">代替表示文字列</param>
        public ConditionsItem(string _strDisp, object _objCondition, string _strAlternativeDisp = null)
        {
            this.Disp = _strDisp;
            this.Condition = _objCondition;
            this.AlternativeDisp = _strAlternativeDisp;
        }

        /// <summary>
        /// 文字列に変換
        /// </summary>
        /// <returns>代替文字列、なければDispで指定した文字列</returns>
        public override string ToString()
        {
            // A non-empty AlternativeDisp overrides Disp, so a list control that shows items
            // through ToString displays it instead. A null or empty value falls back to Disp.
            return !string.IsNullOrEmpty(this.AlternativeDisp) ? this.AlternativeDisp : this.Disp;
        }
    }

    /// <summary>
    /// インポート済みデータ情報
    /// </summary>
    public class ImportDataInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportDataInfo"/> class.
        /// </summary>
        /// <param name="_strFileName">ファイル名</param>
        /// <param name="_strImportDate">取込日</param>
        public ImportDataInfo(string _strFileName, string _strImportDate)
        {
            this.FileName = _strFileName;
            this.ImportDate = _strImportDate;
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// 取込日
        /// </summary>
        public string ImportDate { get; private set; }
    }

    /// <summary>
    /// データを取り込む情報
    /// </summary>
    public class ExecuteImportInfo
    {
        /// <summary>
        /// 取込ファイル名のマッチ結果
        /// </summary>
        private Match m_match;

        /// <summary>
        /// ファイルが1次レセか
        /// </summary>
        private bool m_bolIsIchiji = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecuteImportInfo"/> class.
        /// </summary>
        /// <param name="_strFilePath">取込ファイルパス</param>
        /// <param name="_bolIsIchiji">ファイルが1次レセか</param>
        public ExecuteImportInfo(string _strFilePath, bool _bolIsIchiji)
        {
            this.FilePath = _strFilePath;
            this.m_bolIsIchiji = _bolIsIchiji;

            // Only the file name, without its directory, is matched, using
            // Defs.REG_ZOGN_FILE_NAME or Defs.REG_ZOGN_FILE_NAME_NIJI according to the
            // flag. Every property below reads this single Match.
            this.m_match = this.m_bolIsIchiji ? Defs.REG_ZOGN_FILE_NAME.Match(this.FileName) : Defs.REG_ZOGN_FILE_NAME_NIJI.Match(this.FileName);
        }

        /// <summary>
        /// ZOGNファイルかどうか
        /// </summary>
        public bool IsZognFile
        {
            get
            {
                // Group 0 is the whole match, so seven groups means six captures. DispSinryoDate
                // relies on the same count for m_bolIsIchiji names.
                return this.m_match.Groups.Count == 7;
            }
        }

        /// <summary>
        /// 取込ファイルパス
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// 取込ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return Path.GetFileName(this.FilePath);
            }
        }

        /// <summary>
        /// 医療機関コード番号
        /// </summary>
        public string IryoKikanCode
        {
            get
            {
                // Only m_bolIsIchiji names carry this code, in group 5; other names return null.
                if (!this.m_bolIsIchiji)
                {
                    return null;
                }

                return this.m_match.Groups[5].Value;
            }
        }

        /// <summary>
        /// 取込ファイルタイプ
        /// </summary>
        public int FileType
        {
            get
            {
                // For m_bolIsIchiji names, group 1 (RI or RD) and group 2 ("1" or "2") give RI‑1 →
                // 1, RD‑1 → 2, RI‑2 → 3, RD‑2 → 4. Other names give the negatives of the same
                // scheme from contained words; for example, 医科 with 国保 gives −3. Anything else
                // returns 0.
                if (this.m_bolIsIchiji)
                {
                    if (this.m_match.Groups[1].Value == "RI")
                    {
                        if (this.m_match.Groups[2].Value == "1")
                        {
                            return Defs.INT_FILE_TYPE_SYAHO_IKA;
                        }
                        else if (this.m_match.Groups[2].Value == "2")
                        {
                            return Defs.INT_FILE_TYPE_KOKUHO_IKA;
                        }
                    }
                    else if (this.m_match.Groups[1].Value == "RD")
                    {
                        if (this.m_match.Groups[2].Value == "1")
                        {
                            return Defs.INT_FILE_TYPE_SYAHO_DPC;
                        }
                        else if (this.m_match.Groups[2].Value == "2")
                        {
                            return Defs.INT_FILE_TYPE_KOKUHO_DPC;
                        }
                    }
                }
                else
                {
                    // 医科 is tested before DPC and 社保 before 国保, so a name containing both words of
                    // a pair takes the first.
                    if (this.FileName.Contains("医科"))
                    {
                        if (this.FileName.Contains("社保"))
                        {
                            return -1;
                        }
                        else if (this.FileName.Contains("国保"))
                        {
                            return -3;
                        }
                    }
                    else if (this.FileName.Contains("DPC"))
                    {
                        if (this.FileName.Contains("社保"))
                        {
                            return -2;
                        }
                        else if (this.FileName.Contains("国保"))
                        {
                            return -4;
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// インポート対象日付の表示文字列
        /// </summary>
        public string ImportTargetDisp
        {
            get
            {
                try
                {
                    // Both parts must be non-empty. The result is HokenString, a middle dot, then
                    // SanteiString, for example the formatted month followed by 社保・DPC. An
                    // exception from month parsing is swallowed, and null is returned as when
                    // either part is empty.
                    if (this.HokenString != string.Empty && this.SanteiString != string.Empty)
                    {
                        return this.HokenString + "・" + this.SanteiString;
                    }
                }
                catch
                {
                }

                return null;
            }
        }

        /// <summary>
        /// 保険文字列
        /// </summary>
        public string HokenString
        {
            get
            {
                if (this.m_bolIsIchiji)
                {
                    // Group 2 selects 社保 for "1" or 国保 for "2", the same pairing FileType uses,
                    // with the month text placed first. If DispSinryoDate is null, the
                    // concatenation yields just the insurance word.
                    if (this.m_match.Groups[2].Value == "1")
                    {
                        return this.DispSinryoDate + "社保";
                    }
                    else if (this.m_match.Groups[2].Value == "2")
                    {
                        return this.DispSinryoDate + "国保";
                    }
                }
                else
                {
                    if (this.FileName.Contains("社保"))
                    {
                        return this.DispSinryoDate + "社保";
                    }
                    else if (this.FileName.Contains("国保"))
                    {
                        return this.DispSinryoDate + "国保";
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 算定文字列
        /// </summary>
        public string SanteiString
        {
            get
            {
                // Uses the same words as FileType: RI or RD in group 1 for m_bolIsIchiji names,
                // and contained 医科 or DPC otherwise.
                if (this.m_bolIsIchiji)
                {
                    if (this.m_match.Groups[1].Value == "RI")
                    {
                        return "医科";
                    }
                    else if (this.m_match.Groups[1].Value == "RD")
                    {
                        return "DPC";
                    }
                }
                else
                {
                    if (this.FileName.Contains("医科"))
                    {
                        return "医科";
                    }
                    else if (this.FileName.Contains("DPC"))
                    {
                        return "DPC";
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// ファイル名から表示用の診療年月を取得
        /// </summary>
        public string DispSinryoDate
        {
            get
            {
                if (this.m_bolIsIchiji)
                {
                    // Returns null rather than reading an uncaptured group. Group 6 holds the
                    // month value converted by Util.Gyymm2DateTimeString.
                    if (this.m_match.Groups.Count != 7)
                    {
                        return null;
                    }

                    return Util.Gyymm2DateTimeString(this.m_match.Groups[6].Value, "yyyy年M月");
                }
                else
                {
                    // This pattern must have exactly one capture. A five-character value goes
                    // through Util.Gyymm2DateTime, and any other length is parsed as yyyyMM.
                    if (this.m_match.Groups.Count != 2)
                    {
                        return null;
                    }

                    if (this.m_match.Groups[1].Value.Length != 5)
                    {
                        return Util.ParseDateTime(this.m_match.Groups[1].Value, "yyyyMM").ToString("yyyy年M月");
                    }

                    return Util.Gyymm2DateTime(this.m_match.Groups[1].Value).ToString("yyyy年M月");
                }
            }
        }

        /// <summary>
        /// 取込対象の診療年(西暦)
        /// </summary>
        public string DispSinryoYear
        {
            get
            {
                // Same branching as DispSinryoDate but without the group-count guard, so the
                // conversion helpers receive whatever the match holds.
                if (this.m_bolIsIchiji)
                {
                    return Util.Gyymm2DateTimeString(this.m_match.Groups[6].Value, "yyyy年");
                }
                else
                {
                    return (this.m_match.Groups[1].Value.Length == 5
                        ? Util.Gyymm2DateTime(this.m_match.Groups[1].Value).Year
                        : Util.ParseDateTime(this.m_match.Groups[1].Value, "yyyyMM").Year) + "年";
                }
            }
        }

        /// <summary>
        /// 取込対象の診療月
        /// </summary>
        public string DispSinryoMonth
        {
            get
            {
                // Same as DispSinryoYear, but returns only the month followed by 月.
                if (this.m_bolIsIchiji)
                {
                    return Util.Gyymm2DateTimeString(this.m_match.Groups[6].Value, "M月");
                }
                else
                {
                    return (this.m_match.Groups[1].Value.Length == 5
                        ? Util.Gyymm2DateTime(this.m_match.Groups[1].Value).Month
                        : Util.ParseDateTime(this.m_match.Groups[1].Value, "yyyyMM").Month) + "月";
                }
            }
        }
    }
}
