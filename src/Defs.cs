/*
 * Gathers the shared constants of the report tool: file-name and text patterns, column positions
 * for two CSV layouts, code values, result and grid column names, and the SQLite schema with every
 * query. The queries walk one chain of tables from import_file down to seikyu_naiyo_syosai. They
 * take extra filter text through String.Format slots such as {0}, and values through $-named
 * parameters. Each delete query finds its rows only by joining down from import_file, so children
 * must go first. One order that works is jiyu_syosai, seikyu_naiyo_syosai, hobetu_no,
 * sinryo_sikibetu_link, sinryo_sikibetu, kanja, zogenten_meisai, zogenten_renrakujo, import_file.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ScoreContactReport
{
    /// <summary>
    /// Every member is a const or static readonly field, so none can be reassigned, though the
    /// array and the pen still point at shared objects. In the aggregate queries the category comes
    /// from CAST(kasyo1 AS INTEGER) / 10 * 10. Integer division drops the last digit, so kasyo1
    /// '23' gives 20, while '05', or text that casts to 0, gives 0 and is dropped by sinryo_kubun
    /// != 0. The count and point summaries union in zero rows for 10, 20 … 90 and sum again, so
    /// each of those nine categories appears even when no data matches.
    /// </summary>
    public class Defs
    {
        #region STRING
        public const string STR_PROGRAM_NAME = "zalnemex";
        /// <summary>
        /// Signed 32-bit form of the HRESULT 0x80070020, which wraps Win32 error 32. It is negative
        /// because the top bit is set, so it compares directly with an exception's int HResult.
        /// </summary>
        public const int ERROR_SHARING_VIOLATION = -2147024864;
        /// <summary>
        /// A bare name with no folder part; used as a path on its own it resolves against the
        /// process's current directory.
        /// </summary>
        public const string STR_DB_FILENAME = "zogn.db";
        public const int INT_PERIOD_END = 1;
        public const int INT_PERIOD_RANGE = 36;
        public const int INT_IMPORT_FILE_COUNT_LIMIT = 48;
        /// <summary>
        /// The date list query returns only months that have import_file rows between $min and
        /// $max, and its {0} slot takes the sort direction, so this label is never one of its rows.
        /// </summary>
        public const string STR_SINRYO_NENGETU_ALL = "全期間";
        /// <summary>
        /// The department list query returns distinct code and name pairs from files in range,
        /// sorted by name, so one code stored with two different names shows up twice.
        /// </summary>
        public const string STR_SINRYOKA_ALL = "全診療科";
        public const string STR_SINRYOKA_UNSETTING = "(未設定)";
        /// <summary>
        /// The item list query returns distinct non-empty naiyo values only, so this label appears
        /// among its rows only if some stored naiyo has exactly this text.
        /// </summary>
        public const string STR_SATEI_NAIYO_ALL = "全査定項目";
        /// <summary>
        /// Ten HTML-style hex colours. The array reference is readonly but its elements are not, so
        /// any code can overwrite an entry for every later reader. Indexing past 9 throws, so a
        /// caller with more series must wrap: series 12 takes 12 % 10 = 2, which is "#7d4697".
        /// </summary>
        public static readonly string[] STR_GRAPH_COLOR_PALETTE = new string[] {
            "#087ec7", "#ef8974", "#7d4697", "#c09bdd", "#f8a63d",
            "#63bdb2", "#b3d835", "#c69c6d", "#736357", "#f68fb5" };

        /// <summary>
        /// Matches text that starts with one full-width capital from Ａ to Ｚ followed by a
        /// full-width colon; nothing after the colon is checked. STR_JIYU_NAIYO_A to D all match,
        /// while STR_JIYU_A to D, written with a half-width letter and colon, do not.
        /// </summary>
        public static readonly Regex REG_JIYU_CHECK = new Regex(@"^[Ａ-Ｚ]：.*");
        /// <summary>
        /// Splits a quantity written in full-width digits from the text that follows it: '１２錠'
        /// gives group 1 '１２' and group 2 '錠'. Half-width digits never count as the number, so
        /// '12錠' fails. '１２' alone fails because group 2 needs at least one character, and '１２錠３'
        /// fails because group 2 may not contain a full-width digit.
        /// </summary>
        public static readonly Regex REG_SURYO = new Regex(@"^([０-９]+)([^０-９]+)$");
        /// <summary>
        /// Case-insensitive, so 'rd', 'ZOGN' and '.CSV' also match. Several groups carry +, and a
        /// repeated group keeps only its last capture. Traced on RDzogn1001000000030610.csv: group
        /// 1 is 'RD', group 2 '1', group 3 '00', group 4 '1', group 5 '0000000' (exactly seven
        /// digits) and group 6 '30610'. Group 6 must end in one or more pairs from 01 to 12.
        /// </summary>
        public static readonly Regex REG_ZOGN_FILE_NAME = new Regex(@"^(RI|RD)+zogn([12])+([0-9]{2})(1)([0-9]{7})((?:[1-5]+)(?:[0-9]{2})(?:0[1-9]|1[0-2])+)+\.csv$", RegexOptions.IgnoreCase);
        // 二次査定ファイル名(例: 二次査定_医科_社保_202611.csv)。診療年月(yyyyMM または gyymm)のみを取り込む
        public static readonly Regex REG_ZOGN_FILE_NAME_NIJI = new Regex(@"^二次査定_(?:医科|DPC)_(?:社保|国保)_([0-9]{6}|[0-9]{5})\.csv$", RegexOptions.IgnoreCase);
        public const string CRLF = "\r\n";
        /// <summary>
        /// SystemPens.ControlDark hands back a shared pen tied to the system colour, so it must not
        /// be disposed or altered; setting its properties throws. Being static readonly, every
        /// reader gets that same object.
        /// </summary>
        public static readonly System.Drawing.Pen COLUMN_HEADER_BORDER_PEN = System.Drawing.SystemPens.ControlDark;
        #endregion

        #region 突合CSVの列位置
        /// <summary>
        /// Zero-based field indexes for one CSV layout. They run from 0 to 22 without a gap and
        /// then jump to 27, so fields 23 to 26 have no name here. A split row needs at least 28
        /// fields before SEQ_CSV_TENKEN_COMMENT can be read.
        /// </summary>
        public const int SEQ_CSV_TENKEN_KIND = 0;
        public const int SEQ_CSV_YM = 1;
        public const int SEQ_CSV_SUB_YM = 2;
        public const int SEQ_CSV_CODE = 3;
        public const int SEQ_CSV_SUB_CODE = 4;
        public const int SEQ_CSV_NAME = 5;
        public const int SEQ_CSV_TEN_FROM = 6;
        public const int SEQ_CSV_TEN_TO = 7;
        public const int SEQ_CSV_DIF_TEN = 8;
        public const int SEQ_CSV_DIF_MONEY = 9;
        public const int SEQ_CSV_REN_DATE = 10;
        public const int SEQ_CSV_REN_YM = 11;
        /// <summary>
        /// Three YM/TEN/MONEY groups follow at a stride of three: group n starts at 12 + 3 × (n −
        /// 1), so group 3 takes 18, 19 and 20.
        /// </summary>
        public const int SEQ_CSV_REN_YM1 = 12;
        public const int SEQ_CSV_REN_TEN1 = 13;
        public const int SEQ_CSV_REN_MONEY1 = 14;
        public const int SEQ_CSV_REN_YM2 = 15;
        public const int SEQ_CSV_REN_TEN2 = 16;
        public const int SEQ_CSV_REN_MONEY2 = 17;
        public const int SEQ_CSV_REN_YM3 = 18;
        public const int SEQ_CSV_REN_TEN3 = 19;
        public const int SEQ_CSV_REN_MONEY3 = 20;
        public const int SEQ_CSV_KAIZEN_NAIYO = 21;
        public const int SEQ_CSV_HOSEI_NAIYO = 22;
        public const int SEQ_CSV_TENKEN_COMMENT = 27;
        #endregion

        #region 種別
        /// <summary>
        /// The codes are strings, not ints, so they match a raw field only by exact text: '4'
        /// matches, while ' 4' or '04' does not.
        /// </summary>
        public const string STR_HEADER_RECORD = "1";     //ヘッダーレコード
        public const string STR_TITLE_RECORD = "2";      //名称レコード
        public const string STR_DATA_FIRST_RECORD = "3"; //データ先頭レコード
        public const string STR_DATA_RECORD = "4";       //データレコード
        public const string STR_TOTAL_RECORD = "5";      //合計事故レコード
        public const string STR_SUM_RECORD = "6";        //件数・点数合計レコード
        #endregion

        #region 共通部分
        public const string STR_DATA_TOTAL = "合計";
        #endregion

        #region CSV列番号
        /// <summary>
        /// Zero-based field indexes for a second CSV layout, separate from the SEQ_CSV_ set even
        /// though both start at 0. These run from 0 to 29 without a gap, so a row must split into
        /// at least 30 fields before INT_CSVCOL_SEIKYU_JOHO can be read.
        /// </summary>
        public const int INT_CSVCOL_RECORD_TYPE = 0;
        /// <summary>
        /// Indexes 2 to 16 name the same fields, in the same order, as the zogenten_meisai columns
        /// from recept_no to rojin_genmen_kubun, so a change to either side has to keep that
        /// pairing in step.
        /// </summary>
        public const int INT_CSVCOL_SINRYO_NENGETU = 1;
        public const int INT_CSVCOL_RECEPT_NO = 2;
        public const int INT_CSVCOL_UKETUKE_NO = 3;
        public const int INT_CSVCOL_SINRYOKA_CODE = 4;
        public const int INT_CSVCOL_TOKUBETU_SINSA_IINKAI = 5;
        public const int INT_CSVCOL_MEISAI_SYUBETU = 6;
        public const int INT_CSVCOL_HOKENJA_NO = 7;
        public const int INT_CSVCOL_ROJIN_SICHOSON_NO = 8;
        public const int INT_CSVCOL_KOUHI_FUTANJA_NO1 = 9;
        public const int INT_CSVCOL_KOUHI_FUTANJA_NO2 = 10;
        public const int INT_CSVCOL_KOUHI_FUTANJA_NO3 = 11;
        public const int INT_CSVCOL_KOUHI_FUTANJA_NO4 = 12;
        public const int INT_CSVCOL_KUBUN = 13;
        public const int INT_CSVCOL_KOGAKU_IRYOHI_FUTAN_KUBUN = 14;
        public const int INT_CSVCOL_SYOKUMU_JIYU = 15;
        public const int INT_CSVCOL_ROJIN_GENMEN_KUBUN = 16;
        public const int INT_CSVCOL_SIMEI = 17;
        public const int INT_CSVCOL_KARTE_NO = 18;
        /// <summary>
        /// KASYO1 shares its name with the sinryo_sikibetu column from which the aggregate queries
        /// derive their category by dropping the last digit.
        /// </summary>
        public const int INT_CSVCOL_KASYO1 = 19;
        public const int INT_CSVCOL_KASYO2 = 20;
        public const int INT_CSVCOL_HOBETU_NO = 21;
        /// <summary>
        /// ZOGEN_TENSU and JIYU share names with seikyu_naiyo_syosai columns. The aggregate queries
        /// test that jiyu column against the single letters 'A' to 'D', so a value stored in any
        /// other form is counted in none of the four buckets.
        /// </summary>
        public const int INT_CSVCOL_ZOGEN_TENSU = 22;
        public const int INT_CSVCOL_JIYU = 23;
        public const int INT_CSVCOL_FUTAN = 24;
        public const int INT_CSVCOL_SEIKYU_NAIYO = 25;
        public const int INT_CSVCOL_HOSEI_SATEIGO_FUTAN = 26;
        public const int INT_CSVCOL_HOSEI_SATEIGO_NAIYO = 27;
        /// <summary>
        /// KENSAKU_NO and SEIKYU_JOHO share names with the last two data columns of
        /// zogenten_meisai, ahead of its reserved columns.
        /// </summary>
        public const int INT_CSVCOL_KENSAKU_NO = 28;
        public const int INT_CSVCOL_SEIKYU_JOHO = 29;
        #endregion

        #region 増減点連絡書詳細
        /// <summary>
        /// These labels use a half-width letter and colon. The aggregate SQL compares
        /// seikyu_naiyo_syosai.jiyu with the bare letters 'A' to 'D', so neither these labels nor
        /// the longer texts below are what that column is tested against.
        /// </summary>
        public const string STR_JIYU_A = "A:不適用";
        public const string STR_JIYU_B = "B:過剰";
        public const string STR_JIYU_C = "C:重複";
        public const string STR_JIYU_D = "D:不必要";
        /// <summary>
        /// These texts begin with a full-width letter and a full-width colon, the shape
        /// REG_JIYU_CHECK accepts.
        /// </summary>
        public const string STR_JIYU_NAIYO_A = "Ａ：療養担当規則等に照らし、医学的に適応と認められないもの";
        public const string STR_JIYU_NAIYO_B = "Ｂ：療養担当規則等に照らし、医学的に過剰・重複と認められるもの";
        public const string STR_JIYU_NAIYO_C = "Ｃ：療養担当規則等に照らし、Ａ・Ｂ以外の医学的理由により適当と認められないもの";
        public const string STR_JIYU_NAIYO_D = "Ｄ：告示・通知の算定要件に合致していないと認められるもの";
        #endregion

        #region ファイル種別
        /// <summary>
        /// Values 1 to 4 go into the INTEGER column import_file.file_type. The delete fragments
        /// compare if.file_type with $file_type, so one value picks out one kind of file for a
        /// given month.
        /// </summary>
        public const int INT_FILE_TYPE_SYAHO_IKA = 1;
        public const int INT_FILE_TYPE_SYAHO_DPC = 2;
        public const int INT_FILE_TYPE_KOKUHO_IKA = 3;
        public const int INT_FILE_TYPE_KOKUHO_DPC = 4;
        #endregion

        #region 点検
        /// <summary>
        /// Stored in the INTEGER column seikyu_naiyo_syosai.tenken_flag and returned as is by the
        /// list query. That column allows NULL, and a NULL equals none of these four values.
        /// </summary>
        public const int INT_TENKEN_FLAG_NONE = 0; // 点検なし
        public const int INT_TENKEN_FLAG_TOTSUGO = 1;
        public const int INT_TENKEN_FLAG_JURAN = 2;
        public const int INT_TENKEN_FLAG_ORAN = 3;
        #endregion

        #region データベース列名
        /// <summary>
        /// These 24 names are exactly the result columns of STR_SQL_SATEI_JIYU_ICHIRAN except
        /// zogenten_meisai_id, and several of them are aliases. Renaming an alias in that query
        /// breaks any lookup made by these names.
        /// </summary>
        public const string STR_DBCOL_RANK = "rank";
        /// <summary>
        /// Alias of import_file.target_sinryo_date, not of zogenten_meisai.sinryo_date. The column
        /// is TEXT, so range tests such as $min &lt;= target_sinryo_date compare strings and give
        /// the right order only while every value has the same width, as with '202401' &lt;
        /// '202412'.
        /// </summary>
        public const string STR_DBCOL_SINRYO_DATE = "sinryo_date";
        public const string STR_DBCOL_FILE_TYPE = "file_type";
        /// <summary>
        /// The list query fills this with the literal '一次' on every row; it is not read from any
        /// table.
        /// </summary>
        public const string STR_DBCOL_ITIJI_NIJI = "itiji_niji";
        public const string STR_DBCOL_KUBUN = "kubun";
        public const string STR_DBCOL_SINRYOKA_NAME = "sinryoka_name";
        public const string STR_DBCOL_NAME = "name";
        public const string STR_DBCOL_KARTE_NO = "karte_no";
        public const string STR_DBCOL_RECEPT_NO = "recept_no";
        public const string STR_DBCOL_HOKENJA_NO = "hokenja_no";
        public const string STR_DBCOL_KOUHI_FUTANJA_NO1 = "kouhi_futanja_no1";
        public const string STR_DBCOL_KOUHI_FUTANJA_NO2 = "kouhi_futanja_no2";
        public const string STR_DBCOL_KOUHI_FUTANJA_NO3 = "kouhi_futanja_no3";
        public const string STR_DBCOL_KOUHI_FUTANJA_NO4 = "kouhi_futanja_no4";
        /// <summary>
        /// Returned as stored text; only the aggregate queries turn it into a category by dropping
        /// the last digit.
        /// </summary>
        public const string STR_DBCOL_KASYO1 = "kasyo1";
        public const string STR_DBCOL_JIYU = "jiyu";
        /// <summary>
        /// COALESCE turns a NULL zogen_tensu into 0 here, so the value is never NULL in the list
        /// result.
        /// </summary>
        public const string STR_DBCOL_ZOGEN_TENSU = "zogen_tensu";
        public const string STR_DBCOL_TENKEN_FLAG = "tenken_flag";
        /// <summary>
        /// Alias of seikyu_naiyo_syosai.naiyo; the name 'naiyo' in this list refers to a different
        /// column. The aggregate queries drop any row whose naiyo or hosei_naiyo contains '逓減'. NOT
        /// LIKE on NULL yields NULL, so a row whose hosei_naiyo is NULL is dropped there too.
        /// </summary>
        public const string STR_DBCOL_SATEI_KOUMOKU = "satei_koumoku";
        /// <summary>
        /// Alias of seikyu_naiyo_syosai.suryo, a REAL column, as is hosei_suryo below, so whole
        /// quantities come back as floating values such as 2.0.
        /// </summary>
        public const string STR_DBCOL_SATEIMAE_SURYO = "sateimae_suryo";
        public const string STR_DBCOL_HOSEI_SURYO = "hosei_suryo";
        /// <summary>
        /// Comes from jiyu_syosai.naiyo through a LEFT OUTER JOIN wrapped in COALESCE. A
        /// seikyu_naiyo_syosai row with no jiyu_syosai row still appears once with '', and one with
        /// three such rows appears three times, ordered by js.id.
        /// </summary>
        public const string STR_DBCOL_NAIYO = "naiyo";
        public const string STR_DBCOL_TANI = "tani";
        /// <summary>
        /// The list query returns '' for bunseki on every row; no table column holds it.
        /// </summary>
        public const string STR_DBCOL_BUNSEKI = "bunseki";
        #endregion

        #region データキャッシュ・画面コントロール列名
        #region エンティティ各項目
        /// <summary>
        /// Reuses the query alias 'rank' instead of a clm name. That alias comes from DENSE_RANK
        /// over the import file, renrakujo, meisai and patient ids, so every row of one meisai
        /// shares a number and the numbers have no gaps. Three rows of the first meisai all get 1,
        /// and the next meisai's rows get 2.
        /// </summary>
        public const string STR_DGVCOL_RANK = STR_DBCOL_RANK;
        public const string STR_DGVCOL_SINRYO_DATE = "clmSinryoDate";
        /// <summary>
        /// SANTEI, HOKEN, HONNIN_KAZOKU and NYUGAI have no STR_DBCOL_ partner, and no column of the
        /// list query carries these names.
        /// </summary>
        public const string STR_DGVCOL_SANTEI = "clmSantei";
        public const string STR_DGVCOL_HOKEN = "clmHoken";
        /// <summary>
        /// Grid names do not always follow the constant names: ITIJI_NIJI maps to clmNji,
        /// ZOGEN_TENSU to clmTensu and HOSEI_SURYO to clmSateigoSuryo. Search by constant, not by
        /// literal.
        /// </summary>
        public const string STR_DGVCOL_ITIJI_NIJI = "clmNji";
        public const string STR_DGVCOL_HONNIN_KAZOKU = "clmHonninKazoku";
        public const string STR_DGVCOL_NYUGAI = "clmNyugai";
        public const string STR_DGVCOL_SINRYOKA_NAME = "clmSinryokaName";
        public const string STR_DGVCOL_KANJA_NAME = "clmKanjaName";
        public const string STR_DGVCOL_KARTE_NO = "clmKarteNo";
        public const string STR_DGVCOL_RECEPT_NO = "clmReceptNo";
        public const string STR_DGVCOL_HOKENJA_NO = "clmHokenjaNo";
        public const string STR_DGVCOL_KOUHI_FUTANJA_NO1 = "clmKouhiFutanjaNo1";
        public const string STR_DGVCOL_KOUHI_FUTANJA_NO2 = "clmKouhiFutanjaNo2";
        public const string STR_DGVCOL_KOUHI_FUTANJA_NO3 = "clmKouhiFutanjaNo3";
        public const string STR_DGVCOL_KOUHI_FUTANJA_NO4 = "clmKouhiFutanjaNo4";
        public const string STR_DGVCOL_SINRYO_KUBUN = "clmSinryoKubun";
        public const string STR_DGVCOL_JIYU = "clmJiyu";
        public const string STR_DGVCOL_ZOGEN_TENSU = "clmTensu";
        public const string STR_DGVCOL_TENKEN = "clmTenken";
        public const string STR_DGVCOL_SATEI_KOUMOKU = "clmSateiKoumoku";
        public const string STR_DGVCOL_SATEIMAE_SURYO = "clmSateimaeSuryo";
        public const string STR_DGVCOL_HOSEI_SURYO = "clmSateigoSuryo";
        public const string STR_DGVCOL_TANI = "clmTani";
        public const string STR_DGVCOL_NAIYO = "clmNaiyo";
        public const string STR_DGVCOL_BUNSEKI = "clmBunseki";
        #endregion
        #endregion

        #region SQL
        /// <summary>
        /// Nine CREATE TABLE statements in one string, none with IF NOT EXISTS, so running it on a
        /// file that already has these tables fails at the first one. Rows link only through id
        /// columns: import_file, zogenten_renrakujo, zogenten_meisai, sinryo_sikibetu, then
        /// sinryo_sikibetu_link. The link carries both hobetu_no and seikyu_naiyo_syosai,
        /// jiyu_syosai hangs off seikyu_naiyo_syosai, and zogenten_meisai also points at kanja. No
        /// FOREIGN KEY or ON DELETE is declared, so removing a parent leaves its children unless
        /// the delete queries clear them first.
        /// </summary>
        public const string STR_SQL_CREATE_TABLE = @"CREATE TABLE [import_file] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[file_name] TEXT, --取込ファイル名
[import_date] TEXT, --取込日時
[satei_date] TEXT, --査定年月
[target_sinryo_date] TEXT, --取り込み先診療年月
[file_type] INTEGER --ファイル種別
);

CREATE TABLE [zogenten_renrakujo] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[import_file_id] INTEGER NOT NULL, --取込ファイルID
[sinryo_date] TEXT, --診療年月
[iryokikan_code] TEXT, --医療機関コード
[iryokikan_name] TEXT, --医療機関名称
[sinryoka_code] TEXT, --診療科コード
[sinryoka_name] TEXT, --診療科名称
[kikan_name] TEXT, --審査支払機関名
[reserved1] TEXT, --予約1
[reserved2] TEXT --予約2
);

CREATE TABLE [zogenten_meisai] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[zogenten_renrakujo_id] INTEGER NOT NULL, --増減点連絡所 ID
[sinryo_date] TEXT, --診療年月
[recept_no] TEXT, --レセプト番号
[uketuke_no] TEXT, --受付番号
[sinryoka_code] TEXT, --診療科コード
[tokubetu_sinsa_iinkai] TEXT, --特別審査委員会
[meisai_syubetu] TEXT, --明細種別
[hokenja_no] TEXT, --保険者番号
[rojin_sichoson_no] TEXT, --老人市町村番号
[kouhi_futanja_no1] TEXT, --第一公費負担者番号
[kouhi_futanja_no2] TEXT, --第二公費負担者番号
[kouhi_futanja_no3] TEXT, --第三公費負担者番号
[kouhi_futanja_no4] TEXT, --第四公費負担者番号
[kubun] TEXT, --区分
[kogaku_iryohi_futan_kubun] TEXT, --高額療養費負担区分
[syokumu_jiyu] TEXT, --職務上の事由
[rojin_genmen_kubun] TEXT, --老人減免区分
[kanja_id] INTEGER NOT NULL, --患者ID
[kensaku_no] TEXT, --検索番号
[seikyu_joho] TEXT, --請求情報
[reserved1] TEXT, --予約1
[reserved2] TEXT --予約2
);

CREATE TABLE [kanja] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[name] TEXT, --氏名
[karte_no] TEXT --カルテ番号等
);

CREATE TABLE [sinryo_sikibetu] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[zogenten_meisai_id] INTEGER NOT NULL, --増減点明細ID
[kasyo1] TEXT, --箇所１
[reserved1] TEXT, --予約1
[reserved2] TEXT --予約2
);

CREATE TABLE [sinryo_sikibetu_link] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[sinryo_sikibetu_id] INTEGER NOT NULL --診療識別ID
);

CREATE TABLE [hobetu_no] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT,
[sinryo_sikibetu_link_id] INTEGER NOT NULL,
[hobetu_no] TEXT, --法別番号
[reserved1] TEXT,
[reserved2] TEXT
);

CREATE TABLE [seikyu_naiyo_syosai] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[sinryo_sikibetu_link_id] INTEGER NOT NULL, --リンクテーブルID
[zogen_tensu] INTEGER, --増減点数
[jiyu] TEXT, --事由
[tenken_flag] INTEGER, --点検フラグ
[futan_seikyu] TEXT, --負担（請求内容）
[naiyo] TEXT, --請求内容
[suryo] REAL, --数量
[tensu] INTEGER, --点数
[tensu_kake] INTEGER, --点数の数
[hosei_futan] TEXT, --負担（補正・査定後内容）
[hosei_naiyo] TEXT, --補正・査定後内容
[hosei_suryo] REAL, --補正・査定後数量
[hosei_tensu] INTEGER, --補正・査定後点数
[hosei_tensu_kake] INTEGER, --補正・査定後点数の数
[tani] TEXT, --数量の単位
[reserved1] TEXT, --予約1
[reserved2] TEXT --予約2
);

CREATE TABLE [jiyu_syosai] (
[id] INTEGER PRIMARY KEY AUTOINCREMENT, --ID
[seikyu_naiyo_syosai_id] INTEGER NOT NULL, --請求内容詳細ID
[priority] INTEGER, --表示順
[naiyo] TEXT, --内容
[reserved1] TEXT, --予約1
[reserved2] TEXT --予約2
);";
        /// <summary>
        /// 診療年月取得クエリ
        /// </summary>
        public const string STR_SQL_SINRYO_DATE_LIST =
            @"
SELECT DISTINCT
  target_sinryo_date
FROM
  import_file
WHERE
  $min <= target_sinryo_date
  AND target_sinryo_date <= $max
ORDER BY
  target_sinryo_date {0}
";
        /// <summary>
        /// 診療科コード取得クエリ
        /// </summary>
        public const string STR_SQL_SINRYOKA_CODE_LIST =
            @"
SELECT DISTINCT
  sinryoka_code,
  sinryoka_name
FROM
  zogenten_renrakujo zr INNER JOIN
    import_file if ON zr.import_file_id = if.id
WHERE
  $min <= if.target_sinryo_date
  AND if.target_sinryo_date <= $max
ORDER BY
  sinryoka_name ASC
";
        /// <summary>
        /// 査定内容取得クエリ
        /// </summary>
        public const string STR_SQL_SATEI_NAIYO_LIST =
            @"
SELECT DISTINCT
  naiyo
FROM
  seikyu_naiyo_syosai
WHERE
  naiyo != ''
ORDER BY
  naiyo ASC
";
        /// <summary>
        /// 取込済み診療年月取得クエリ
        /// </summary>
        public const string STR_SQL_IMPORTED_SINRYO_DATE_LIST =
            @"
SELECT
  file_type,
  target_sinryo_date,
  file_name,
  import_date
FROM
  import_file
WHERE
  $min <= target_sinryo_date
  AND target_sinryo_date <= $max
ORDER BY
  target_sinryo_date DESC";
        /// <summary>
        /// 件数による集計クエリ
        /// </summary>
        public const string STR_SQL_SYUKEI_KENSU =
            @"
SELECT
  sinryo_kubun,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN 1 END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN 1 END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN 1 END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN 1 END), 0) AS jiyu_d
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    ss.sinryo_kubun -- 診療区分
  UNION 
  SELECT 10 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 20 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 30 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 40 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 50 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 60 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 70 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 80 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 90 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
) tbl
GROUP BY
  sinryo_kubun
";
        /// <summary>
        /// 点数による集計クエリ
        /// </summary>
        public const string STR_SQL_SYUKEI_TENSU =
            @"
SELECT
  sinryo_kubun,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN sns.zogen_tensu END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN sns.zogen_tensu END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN sns.zogen_tensu END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN sns.zogen_tensu END), 0) AS jiyu_d
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    ss.sinryo_kubun -- 診療区分
  UNION 
  SELECT 10 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 20 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 30 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 40 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 50 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 60 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 70 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 80 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
  UNION 
  SELECT 90 AS sinryo_kubun, 0 AS jiyu_a, 0 AS jiyu_b, 0 AS jiyu_c, 0 AS jiyu_d
) tbl
GROUP BY
  sinryo_kubun
";
        /// <summary>
        /// 請求内容別集計クエリ
        /// </summary>
        public const string STR_SQL_RANKING =
            @"
SELECT
  ROW_NUMBER() OVER(ORDER BY {1}) AS ranking,
  sinryo_kubun,
  naiyo,
  kensu,
  zogen_tensu
FROM (
  SELECT
    sinryo_kubun,
    naiyo,
    SUM(kensu) AS kensu,
    SUM(zogen_tensu) AS zogen_tensu
  FROM (
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      COALESCE(COUNT(1), 0) AS kensu,
      0 AS zogen_tensu
    FROM
      import_file if
        INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
        INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
        INNER JOIN kanja k ON zm.kanja_id = k.id
        INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
        INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
        INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
    WHERE
      ss.sinryo_kubun != 0
      AND sns.naiyo != ''
      AND sns.jiyu != ''
      AND sns.naiyo NOT LIKE '%逓減%'
      AND sns.hosei_naiyo NOT LIKE '%逓減%'
      {0}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  
    UNION
  
    SELECT
      ss.sinryo_kubun,
      sns.naiyo,
      0 AS kensu,
      COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
    FROM
      import_file if
        INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
        INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
        INNER JOIN kanja k ON zm.kanja_id = k.id
        INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
        INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
        INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
    WHERE
      ss.sinryo_kubun != 0
      AND sns.naiyo NOT LIKE '%逓減%'
      AND sns.hosei_naiyo NOT LIKE '%逓減%'
      {0}
    GROUP BY
      ss.sinryo_kubun,
      sns.naiyo
  ) tbl
  GROUP BY
    sinryo_kubun,
    naiyo
  ) tbl
ORDER BY
  {1}
";
        /// <summary>
        /// ランキング取得クエリ（件数用）
        /// </summary>
        public const string STR_SQL_RANKING_KENSU =
            @"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryo_kubun,
  naiyo,
  kensu
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(COUNT(1), 0) AS kensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    ss.sinryo_kubun, -- 診療区分
    sns.naiyo        -- 請求内容
  ORDER BY
    kensu DESC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
LIMIT 50
";
        /// <summary>
        /// ランキング取得クエリ（点数用）
        /// </summary>
        public const string STR_SQL_RANKING_TENSU =
            @"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryo_kubun,
  naiyo,
  zogen_tensu
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    ss.sinryo_kubun, -- 診療区分
    sns.naiyo        -- 請求内容
  ORDER BY
    zogen_tensu ASC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
LIMIT 50
";
        /// <summary>
        /// 診療科別ランキング取得クエリ（件数用）
        /// </summary>
        public const string STR_SQL_RANKING_KENSU_SINRYOKABETU =
            @"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryoka_code,
  sinryoka_name,
  sinryo_kubun,
  naiyo,
  kensu
FROM (
  SELECT
    zr.sinryoka_code,
    zr.sinryoka_name,
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(COUNT(1), 0) AS kensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    zr.sinryoka_code,
    zr.sinryoka_name,
    ss.sinryo_kubun, -- 診療区分
    sns.naiyo        -- 請求内容
  ORDER BY
    kensu DESC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
";
        /// <summary>
        /// 診療科別ランキング取得クエリ（点数用）
        /// </summary>
        public const string STR_SQL_RANKING_TENSU_SINRYOKABETU =
            @"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryoka_code,
  sinryoka_name,
  sinryo_kubun,
  naiyo,
  zogen_tensu
FROM (
  SELECT
    zr.sinryoka_code,
    zr.sinryoka_name,
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    AND sns.naiyo = $naiyo
    --{0}
  GROUP BY
    zr.sinryoka_code,
    zr.sinryoka_name,
    ss.sinryo_kubun, -- 診療区分
    sns.naiyo        -- 請求内容
  ORDER BY
    zogen_tensu ASC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
";
        /// <summary>
        /// 査定事由一覧取得クエリ
        /// </summary>
        public const string STR_SQL_SATEI_JIYU_ICHIRAN =
            @"
SELECT
  DENSE_RANK() OVER(ORDER BY if.id, zr.id, zm.id, k.id) AS rank,
  if.target_sinryo_date AS sinryo_date,
  zm.id AS zogenten_meisai_id,
  if.file_type,
  zr.sinryoka_name,
  k.name,
  k.karte_no,
  zm.recept_no,
  zm.hokenja_no,
  zm.kouhi_futanja_no1,
  zm.kouhi_futanja_no2,
  zm.kouhi_futanja_no3,
  zm.kouhi_futanja_no4,
  ss.kasyo1, -- 診療区分
  sns.jiyu,
  COALESCE(sns.zogen_tensu, 0) AS zogen_tensu,
  sns.tenken_flag,
  sns.naiyo AS satei_koumoku,
  sns.suryo AS sateimae_suryo,
  sns.hosei_suryo AS hosei_suryo,
  sns.tani,
  COALESCE(js.naiyo, '') AS naiyo,
  '' AS bunseki,
  '一次' AS itiji_niji,
  zm.kubun
FROM
  import_file if
    INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
    INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
    INNER JOIN kanja k ON zm.kanja_id = k.id
    INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
    INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
    INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
    LEFT OUTER JOIN jiyu_syosai js ON sns.id = js.seikyu_naiyo_syosai_id
  {0}
ORDER BY
  if.id ASC,
  zr.id ASC,
  zm.id ASC,
  k.id ASC,
  ss.id ASC,
  ssl.id ASC,
  sns.id ASC,
  js.id ASC
";
        /// <summary>
        /// 査定点数合計取得クエリ
        /// </summary>
        public const string STR_SQL_SATEI_TENSU_GOKEI =
            @"
  SELECT
    COALESCE(SUM(sns.zogen_tensu), 0) AS zogen_tensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
 ";
        /// <summary>
        /// トレンドグラフ用データ取得トランザクションクエリ
        /// </summary>
        public const string STR_SQL_TREND_GRAPH =
            @"
SELECT
  target_sinryo_date,
  SUM(jiyu_a) AS jiyu_a,
  SUM(jiyu_b) AS jiyu_b,
  SUM(jiyu_c) AS jiyu_c,
  SUM(jiyu_d) AS jiyu_d,
  SUM(jiyu_a + jiyu_b + jiyu_c + jiyu_d) AS total
FROM (
  SELECT
    if.target_sinryo_date,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'A' THEN 1 END), 0) AS jiyu_a,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'B' THEN 1 END), 0) AS jiyu_b,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'C' THEN 1 END), 0) AS jiyu_c,
    COALESCE(SUM(CASE WHEN sns.jiyu = 'D' THEN 1 END), 0) AS jiyu_d
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    if.target_sinryo_date
    {1}
) tbl
GROUP BY
  target_sinryo_date
ORDER BY
  target_sinryo_date ASC
";
        /// <summary>
        /// トレンドグラフ用データ取得トランザクションクエリ
        /// </summary>
        public const string STR_SQL_TREND_UTIWAKE =
            @"
SELECT
  ROW_NUMBER() OVER() AS ranking,
  sinryo_kubun,
  naiyo,
  kensu
FROM (
  SELECT
    ss.sinryo_kubun, -- 診療区分,
    sns.naiyo,       -- 請求内容
    COALESCE(COUNT(1), 0) AS kensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    sns.naiyo        -- 請求内容
  ORDER BY
    kensu DESC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
LIMIT 50
";
        /// <summary>
        /// トレンドグラフ用データ取得（上位１０件取得部分）
        /// </summary>
        public const string STR_SQL_TOP10_TREND =
            @"
SELECT
  naiyo,
  {0}
  {1} AS total
FROM (
  SELECT
    sns.naiyo,
    {2}
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {3}
  GROUP BY
    sns.naiyo
{4}
) tbl
ORDER BY
  total DESC
";
        /// <summary>
        /// KOIトレンドグラフ用データ取得トランザクションクエリ
        /// </summary>
        public const string STR_SQL_KOI_TREND_GRAPH =
            @"
SELECT
  target_sinryo_date,
  SUM(kensu) AS kensu
FROM (
  SELECT
    if.target_sinryo_date,
    COUNT(1) AS kensu
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {0}
  GROUP BY
    if.target_sinryo_date
  {1}
) tbl
GROUP BY
  target_sinryo_date
ORDER BY
  target_sinryo_date ASC
";
        /// <summary>
        /// KOI診療科別トレンドグラフ用データ取得トランザクションクエリ
        /// </summary>
        public const string STR_SQL_SINRYOKABETU_KOI_TREND_GRAPH =
            @"
SELECT
  sinryoka_name,
  {0}
FROM
  (
  SELECT
    zr.sinryoka_name,
    {1}
  FROM
    import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN (SELECT id, zogenten_meisai_id, CAST(kasyo1 AS INTEGER) / 10 * 10 AS sinryo_kubun FROM sinryo_sikibetu) ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
  WHERE
    ss.sinryo_kubun != 0
    AND sns.naiyo != ''
    AND sns.jiyu != ''
    AND sns.naiyo NOT LIKE '%逓減%'
    AND sns.hosei_naiyo NOT LIKE '%逓減%'
    {2}
  GROUP BY
    zr.sinryoka_name,
    sns.naiyo
) tbl
ORDER BY
  sinryoka_name ASC";
        /// <summary>
        /// 診療年月範囲取り込み件数カウントトランザクションクエリ
        /// </summary>
        public const string STR_COUNT_TARGET_SINRYO_DATE =
            @"
SELECT
  COUNT(case when $target_sinryo_date1 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date2 THEN 1 END) as zen_nen,
  COUNT(case when $target_sinryo_date3 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date4 THEN 1 END) as zenzen_nen
FROM
  import_file
";
        /// <summary>
        /// 自動削除用クエリ（診療事由詳細）
        /// </summary>
        public const string STR_SQL_DELETE_JIYU_SYOSAI =
            @"
DELETE FROM
  jiyu_syosai
WHERE
  id IN (
    SELECT
      js.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN hobetu_no hn ON ssl.id = hn.sinryo_sikibetu_link_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
      LEFT OUTER JOIN jiyu_syosai js ON sns.id = js.seikyu_naiyo_syosai_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（請求内容詳細）
        /// </summary>
        public const string STR_SQL_DELETE_SEIKYU_NAIYO_SYOSAI =
            @"
DELETE FROM
  seikyu_naiyo_syosai
WHERE
  id IN (
    SELECT
      sns.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN hobetu_no hn ON ssl.id = hn.sinryo_sikibetu_link_id
      INNER JOIN seikyu_naiyo_syosai sns ON ssl.id = sns.sinryo_sikibetu_link_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（法別番号）
        /// </summary>
        public const string STR_SQL_DELETE_HOBETU_NO =
            @"
DELETE FROM
  hobetu_no
WHERE
  id IN (
    SELECT
      hn.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
      INNER JOIN hobetu_no hn ON ssl.id = hn.sinryo_sikibetu_link_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（診療リンク）
        /// </summary>
        public const string STR_SQL_DELETE_SINRYO_SIKIBETU_LINK =
            @"
DELETE FROM
  sinryo_sikibetu_link
WHERE
  id IN (
    SELECT
      ssl.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
      INNER JOIN sinryo_sikibetu_link ssl ON ss.id = ssl.sinryo_sikibetu_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（診療識別）
        /// </summary>
        public const string STR_SQL_DELETE_SINRYO_SIKIBETU =
            @"
DELETE FROM
  sinryo_sikibetu
WHERE
  id IN (
    SELECT
      ss.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
      INNER JOIN sinryo_sikibetu ss ON zm.id = ss.zogenten_meisai_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（患者）
        /// </summary>
        public const string STR_SQL_DELETE_KANJA =
            @"
DELETE FROM
  kanja
WHERE
  id IN ( -- 「指定の診療年月、医科/DPC」に存在する患者
    SELECT
      k.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
    WHERE
      {0}
  ) AND
  id NOT IN ( -- 「指定の診療年月、医科/DPC」以外には存在しない患者
    SELECT
      k.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
      INNER JOIN kanja k ON zm.kanja_id = k.id
    WHERE
      {1}
  )
";
        /// <summary>
        /// 自動削除用クエリ（増減点明細）
        /// </summary>
        public const string STR_SQL_DELETE_ZOGENTEN_MEISAI =
            @"
DELETE FROM
  zogenten_meisai
WHERE
  id IN (
    SELECT
      zm.id 
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
      INNER JOIN zogenten_meisai zm ON zr.id = zm.zogenten_renrakujo_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（増減点連絡書）
        /// </summary>
        public const string STR_SQL_DELETE_ZOGENTEN_RENRAKUJO =
            @"
DELETE FROM
  zogenten_renrakujo
WHERE
  id IN (
    SELECT
      zr.id
    FROM 
      import_file if
      INNER JOIN zogenten_renrakujo zr ON if.id = zr.import_file_id
    WHERE
      {0}
  )
";
        /// <summary>
        /// 自動削除用クエリ（取込ファイル情報）
        /// </summary>
        public const string STR_SQL_DELETE_IMPORT_FILE =
            @"
DELETE FROM
  import_file
WHERE
  {0}
";
        /// <summary>
        /// SQL WHERE文構成部品（診療年月範囲）
        /// </summary>
        public const string STR_SQL_WHERE_TARGET_SINRYO_DATE = "$target_sinryo_date1 <= if.target_sinryo_date AND if.target_sinryo_date <= $target_sinryo_date2";
        /// <summary>
        /// SQL WHERE文構成部品（指定の診療年月以前かつ医科/DPCのデータが存在する）
        /// </summary>
        public const string STR_SQL_WHERE_AUTO_DELETE_EXIST = "if.target_sinryo_date < $target_sinryo_date";
        /// <summary>
        /// SQL WHERE文構成部品（指定の診療年月以降のデータが存在しない）
        /// </summary>
        public const string STR_SQL_WHERE_AUTO_DELETE_NOT_EXIST = "if.target_sinryo_date >= $target_sinryo_date";
        /// <summary>
        /// SQL WHERE文構成部品（指定の診療年月かつ医科/DPCのデータが存在する）
        /// </summary>
        public const string STR_SQL_WHERE_IMPORT_FILE_FORM_DELETE_EXIST = "if.target_sinryo_date = $target_sinryo_date AND if.file_type = $file_type";
        /// <summary>
        /// SQL WHERE文構成部品（指定の診療年月以外または医科/DPCのデータが存在する）
        /// </summary>
        public const string STR_SQL_WHERE_IMPORT_FILE_FORM_DELETE_NOT_EXIST = "if.target_sinryo_date != $target_sinryo_date OR if.file_type != $file_type";
        #endregion
    }
}
