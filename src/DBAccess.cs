/*
 * Wraps one SQLite connection and an optional transaction for a report database, and loads its
 * nine tables of imported review data. CreateDatabase builds the schema, and the Insert methods
 * add rows parent-first: each one returns the new row's id, which the caller passes into the next
 * child insert. Every statement goes through BuildSqlCommand, which checks the connection, binds
 * the parameters, runs a callback and rolls back the open transaction if anything throws. Close
 * and Dispose commit any pending transaction before closing the connection, so work is saved
 * unless an error has already rolled it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace ScoreContactReport
{
	/// <summary>
	/// 最強の請求アシスト オリジナルレポートツールで必要なデータベース 操作
	/// </summary>
	public class DBAccess : IDisposable
	{
		#region メンバ

		/// <summary>ファイルパス</summary>
		private string m_strFilePath;
		/// <summary>コネクション</summary>
		private SQLiteConnection m_con = null;
		/// <summary>トランザクション</summary>
		private SQLiteTransaction m_transaction = null;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public DBAccess()
		{
		}

		/// <summary>
		/// インスタンス生成時にDBファイルを接続するコンストラクタ
		/// </summary>
		/// <param name="_strFilePath">SQLiteデータベースファイルパス</param>
		public DBAccess(string _strFilePath)
		{
			// Opens without a transaction, so each later statement commits on its own as soon as
			// it runs.
			Open(_strFilePath);
		}

		/// <summary>
		/// インスタンス生成時にDBファイルを接続するコンストラクタ
		/// </summary>
		/// <param name="_strFilePath">SQLiteデータベースファイルパス</param>
		/// <param name="_bolTransaction">自動的にトランザクションを開始するか</param>
		public DBAccess(string _strFilePath, bool _bolTransaction)
		{
			// With true, every statement until Commit, Rollback or Close runs inside one
			// transaction.
			Open(_strFilePath,_bolTransaction);
		}

		#endregion

		#region 公開プロパティ
		/// <summary>
		/// ファイルが開かれているか
		/// </summary>
		public bool IsOpened
		{
			get
			{
				// True only when a connection object exists and is still in the Open state; a
				// closed or never-opened instance reports false.
				return (m_con != null && m_con.State == ConnectionState.Open);
			}
		}

		#endregion

		#region 公開メソッド

		/// <summary>
		/// データベースファイルを作成する
		/// </summary>
		/// <param name="_strFilePath">データベースファイルのパス</param>
		public static void CreateDatabase(string _strFilePath)
		{
			// Deletes any existing file so the CREATE TABLE statements below start from an empty
			// file and cannot fail on tables that already exist.
			if (System.IO.File.Exists(_strFilePath))
			{
				System.IO.File.Delete(_strFilePath);
			}

			// Opens without a transaction; the using block disposes the instance, which closes the
			// connection once the schema is written.
			using (var access = new DBAccess(_strFilePath))
			{
				// All nine CREATE TABLE statements go in one command text, run by a single
				// ExecuteNonQuery. The parent-id columns are plain INTEGER NOT NULL with no
				// FOREIGN KEY clause, so links stay correct only if callers pass ids returned by
				// the Insert methods. sinryo_sikibetu_link sits between sinryo_sikibetu and the
				// hobetu_no and seikyu_naiyo_syosai rows.
				access.ExecuteQuery(@"CREATE TABLE [import_file] (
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
);");
			}
		}

		/// <summary>
		/// Disposeパターンを適用したClose
		/// </summary>
		public void Dispose()
		{
			// Leaving a using block therefore commits any open transaction rather than rolling it
			// back.
			Close();
		}

		/// <summary>
		/// 接続
		/// </summary>
		public bool Open(string _strFilePath, bool _bolTransaction)
		{
			// Closes first, so reopening the same instance commits and drops the previous
			// connection before replacing it.
			Close();

			m_con = new SQLiteConnection(String.Format("Data Source={0};Version=3;", _strFilePath));
			// A file that cannot be opened throws here, before m_strFilePath is updated.
			m_con.Open();

			if (_bolTransaction)
			{
				// Must come after the connection is opened, because BeginTransaction throws when
				// IsOpened is false.
				BeginTransaction();
			}

			m_strFilePath = _strFilePath;

			// Always returns true; a failure reaches the caller only as an exception.
			return true;
		}

		public bool Open(string _strFilePath)
		{
			return Open(_strFilePath, false);
		}


		/// <summary>
		/// 切断する
		/// </summary>
		public void Close()
		{
			if (IsOpened)
			{
				try {
					// Commits any pending transaction before closing; Commit does nothing when no
					// transaction is active.
					Commit();
				}finally{
					// The finally block closes the connection and clears both fields even when
					// Commit throws, and the commit exception still reaches the caller.
					m_con.Close();
					m_transaction = null;
					m_con = null;
				}
			}
		}

		/// <summary>
		/// トランザクション開始
		/// </summary>
		public void BeginTransaction()
		{
			if (IsOpened)
			{
				// SQLite transactions belong to the connection, so commands made in
				// BuildSqlCommand run inside this one without being assigned to it.
				m_transaction = m_con.BeginTransaction();
			}
			else
			{
				throw new ZalnemexException("データベースがオープンされていません。", null);
			}
		}

		/// <summary>
		/// コミット
		/// </summary>
		public void Commit()
		{
			// The Connection check skips a transaction that has already ended, such as one rolled
			// back by BuildSqlCommand.
			if (IsOpened && m_transaction != null && m_transaction.Connection != null)
			{
				m_transaction.Commit();
			}
			// Clears the field in every case, so a later Commit or Close does nothing.
			m_transaction = null;
		}

		/// <summary>
		/// ロールバック
		/// </summary>
		public void Rollback()
		{
			if (IsOpened && m_transaction != null && m_transaction.Connection != null)
			{
				try
				{
					// Errors raised by the rollback are swallowed, and the field is still cleared
					// afterwards.
					m_transaction.Rollback();
				}catch
				{
				}
			}
			m_transaction = null;
		}

		/// <summary>
		/// SQL実行
		/// </summary>
		/// <param name="_strSql">SQL</param>
		/// <param name="_params">パラメータ</param>
		/// <returns>影響を受けた行数</returns>
		public int ExecuteQuery(string _strSql, Dictionary<string, object> _params = null)
		{
			// The callback returns nothing, so the affected-row count is captured through this
			// local.
			int _intRet = 0;
			this.BuildSqlCommand(_strSql, _params, (SQLiteCommand _cmd) =>
			{
				using (var _dataAdapter = new SQLiteDataAdapter(_cmd))
				{
					// The count returned here is what the Insert methods test against zero.
					_intRet = _cmd.ExecuteNonQuery();
				}
			}
			);
			return _intRet;
		}

		/// <summary>
		/// データベースから情報取得
		/// </summary>
		/// <param name="_strSql">SQL</param>
		/// <param name="_params">パラメータ</param>
		/// <returns>検索結果の情報がDataSetに格納されて返却</returns>
		public DataSet GetData(string _strSql, Dictionary<string, object> _params = null)
		{
			// Fill adds one DataTable per result set. Callers read Tables[0], which exists even
			// when no rows match.
			var _ds = new DataSet();

			this.BuildSqlCommand(_strSql, _params, (SQLiteCommand _cmd) =>
			{
				using (var _adapter = new SQLiteDataAdapter(_cmd))
				{
					_adapter.Fill(_ds);
				}
			}
			);
			return _ds;
		}
		/// <summary>
		/// ファイル名の一致するデータが存在するか
		/// </summary>
		public bool IsLoadedFile(string _strFileName)
		{
			// Parameter names keep the $ prefix so they match the placeholders in the SQL text.
			var prm = new Dictionary<string, object>();
			prm.Add("$file_name", _strFileName);
			var tbl = GetData("SELECT 1 FROM import_file WHERE file_name = $file_name;", prm);

			// True only when exactly one row matches: a name imported twice gives two rows and
			// returns false, just as an unknown name does.
			return (tbl.Tables[0].Rows.Count == 1);
		}

		/// <summary>
		/// 取り込みファイル情報の登録
		/// </summary>
		public int Insert_import_file(string file_name, string import_date, string satei_date, string target_sinryo_date, int file_type)
		{
			// Each Insert method follows the same steps: bind one parameter per column, insert,
			// throw if no row was added, then return the new id.
			var prms = new Dictionary<string, object>();
			prms.Add("$file_name", file_name);
			prms.Add("$import_date", import_date);
			prms.Add("$satei_date", satei_date);
			prms.Add("$target_sinryo_date", target_sinryo_date);
			prms.Add("$file_type", file_type);

			int nRet = ExecuteQuery(@"INSERT INTO import_file (file_name, import_date, satei_date, target_sinryo_date, file_type) 
				VALUES($file_name, $import_date, $satei_date, $target_sinryo_date, $file_type);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// The returned id becomes the import_file_id passed to Insert_zogenten_renrakujo.
			return GetLatestInsertId("import_file");
		}


		/// <summary>
		/// 患者情報の登録
		/// </summary>
		public int Insert_kanja(string name, string karte_no)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$karte_no", karte_no);
			prms.Add("$name", name);
			//既存情報が無いか
			var dsExist = GetData("SELECT id FROM kanja WHERE karte_no=$karte_no AND name=$name;", prms);
			if (dsExist.Tables[0].Rows.Count == 1)
			{
				// An id read from a SQLite INTEGER column arrives as a 64-bit value, so it is
				// unboxed as long before conversion.
				return Convert.ToInt32((long)dsExist.Tables[0].Rows[0][0]);
			}

			// Reached when no row matches, or when more than one does; either way a new patient
			// row is added.
			int nRet = ExecuteQuery(@"INSERT INTO kanja (name, karte_no) 
				VALUES($name, $karte_no);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			return GetLatestInsertId("kanja");
		}

		/// <summary>
		/// 増減点連絡所情報の登録
		/// </summary>
		public int Insert_zogenten_renrakujo(int import_file_id, string sinryo_date, string iryokikan_code, string iryokikan_name, string sinryoka_code, string sinryoka_name, string kikan_name, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			// import_file_id should be an id returned by Insert_import_file; nothing in the
			// database checks it.
			prms.Add("$import_file_id", import_file_id);
			prms.Add("$sinryo_date", sinryo_date);
			prms.Add("$iryokikan_code", iryokikan_code);
			prms.Add("$iryokikan_name", iryokikan_name);
			prms.Add("$sinryoka_code", sinryoka_code);
			prms.Add("$sinryoka_name", sinryoka_name);
			prms.Add("$kikan_name", kikan_name);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);

			int nRet = ExecuteQuery(@"INSERT INTO zogenten_renrakujo (import_file_id, sinryo_date, iryokikan_code, iryokikan_name, sinryoka_code, sinryoka_name, kikan_name, reserved1, reserved2) 
				VALUES($import_file_id, $sinryo_date, $iryokikan_code, $iryokikan_name, $sinryoka_code, $sinryoka_name, $kikan_name, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// The returned id is the zogenten_renrakujo_id for the Insert_zogenten_meisai rows
			// that belong to this contact slip.
			return GetLatestInsertId("zogenten_renrakujo");
		}

		/// <summary>
		/// 増減点明細情報の登録
		/// </summary>
		public int Insert_zogenten_meisai(int zogenten_renrakujo_id, string sinryo_date, string recept_no, string uketuke_no, string sinryoka_code, string tokubetu_sinsa_iinkai, string meisai_syubetu,string hokenja_no, string rojin_sichoson_no, string kouhi_futanja_no1, string kouhi_futanja_no2, string kouhi_futanja_no3, string kouhi_futanja_no4, string kubun, string kogaku_iryohi_futan_kubun, string syokumu_jiyu, string rojin_genmen_kubun, int kanja_id, string kensaku_no, string seikyu_joho, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$zogenten_renrakujo_id", zogenten_renrakujo_id);
			prms.Add("$sinryo_date", sinryo_date);
			prms.Add("$recept_no", recept_no);
			prms.Add("$uketuke_no", uketuke_no);
			prms.Add("$sinryoka_code", sinryoka_code);
			prms.Add("$tokubetu_sinsa_iinkai", tokubetu_sinsa_iinkai);
			prms.Add("$meisai_syubetu", meisai_syubetu);
			prms.Add("$hokenja_no", hokenja_no);
			prms.Add("$rojin_sichoson_no", rojin_sichoson_no);
			prms.Add("$kouhi_futanja_no1", kouhi_futanja_no1);
			prms.Add("$kouhi_futanja_no2", kouhi_futanja_no2);
			prms.Add("$kouhi_futanja_no3", kouhi_futanja_no3);
			prms.Add("$kouhi_futanja_no4", kouhi_futanja_no4);
			prms.Add("$kubun", kubun);
			prms.Add("$kogaku_iryohi_futan_kubun", kogaku_iryohi_futan_kubun);
			prms.Add("$syokumu_jiyu", syokumu_jiyu);
			prms.Add("$rojin_genmen_kubun", rojin_genmen_kubun);
			// kanja_id is normally the id returned by Insert_kanja for the same patient.
			prms.Add("$kanja_id", kanja_id);
			prms.Add("$kensaku_no", kensaku_no);
			prms.Add("$seikyu_joho", seikyu_joho);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);

			int nRet = ExecuteQuery(@"INSERT INTO zogenten_meisai (zogenten_renrakujo_id, sinryo_date, recept_no, uketuke_no, sinryoka_code, tokubetu_sinsa_iinkai, meisai_syubetu, hokenja_no, rojin_sichoson_no, kouhi_futanja_no1, kouhi_futanja_no2, kouhi_futanja_no3, kouhi_futanja_no4, kubun, kogaku_iryohi_futan_kubun, syokumu_jiyu, rojin_genmen_kubun, kanja_id, kensaku_no, seikyu_joho, reserved1, reserved2) 
				VALUES($zogenten_renrakujo_id, $sinryo_date, $recept_no, $uketuke_no, $sinryoka_code, $tokubetu_sinsa_iinkai, $meisai_syubetu, $hokenja_no, $rojin_sichoson_no, $kouhi_futanja_no1, $kouhi_futanja_no2, $kouhi_futanja_no3, $kouhi_futanja_no4, $kubun, $kogaku_iryohi_futan_kubun, $syokumu_jiyu, $rojin_genmen_kubun, $kanja_id, $kensaku_no, $seikyu_joho, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// The returned id links the Insert_sinryo_sikibetu rows to this detail row.
			return GetLatestInsertId("zogenten_meisai");
		}

		/// <summary>
		/// 診療識別情報の登録
		/// </summary>
		public int Insert_sinryo_sikibetu( int zogenten_meisai_id, string kasyo1, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$zogenten_meisai_id", zogenten_meisai_id);
			prms.Add("$kasyo1", kasyo1);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);

			int nRet = ExecuteQuery(@"INSERT INTO sinryo_sikibetu (zogenten_meisai_id, kasyo1, reserved1, reserved2) 
				VALUES($zogenten_meisai_id, $kasyo1, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// Callers pass this id to Insert_sinryo_sikibetu_link.
			return GetLatestInsertId("sinryo_sikibetu");
		}

		public int Insert_sinryo_sikibetu_link(int sinryo_sikibetu_id)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$sinryo_sikibetu_id", sinryo_sikibetu_id);

			int nRet = ExecuteQuery(@"INSERT INTO sinryo_sikibetu_link (sinryo_sikibetu_id) 
				VALUES($sinryo_sikibetu_id);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// This link id is the parent for both Insert_hobetu_no and Insert_seikyu_naiyo_syosai.
			return GetLatestInsertId("sinryo_sikibetu_link");
		}

		public int Insert_hobetu_no(int sinryo_sikibetu_link_id, string hobetu_no, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$sinryo_sikibetu_link_id", sinryo_sikibetu_link_id);
			prms.Add("$hobetu_no", hobetu_no);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);

			int nRet = ExecuteQuery(@"INSERT INTO hobetu_no (sinryo_sikibetu_link_id, hobetu_no, reserved1, reserved2) 
				VALUES($sinryo_sikibetu_link_id, $hobetu_no, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// Returns 0 rather than the new row's id, so callers cannot reference the inserted
			// hobetu_no row.
			return 0;
		}

		public int Insert_seikyu_naiyo_syosai(int sinryo_sikibetu_link_id, int zogen_tensu, string jiyu, int? tenken_flag, string futan_seikyu, string naiyo, double suryo, int? tensu, int? tensu_kake, string hosei_futan, string hosei_naiyo, double hosei_suryo, int? hosei_tensu, int? hosei_tensu_kake, string tani, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$sinryo_sikibetu_link_id", sinryo_sikibetu_link_id);
			prms.Add("$zogen_tensu", zogen_tensu);
			prms.Add("$jiyu", jiyu);
			// Nullable values such as tenken_flag and the tensu fields are passed as int? objects,
			// while suryo and hosei_suryo are always bound as numbers.
			prms.Add("$tenken_flag", tenken_flag);
			prms.Add("$futan_seikyu", futan_seikyu);
			prms.Add("$naiyo", naiyo);
			prms.Add("$suryo", suryo);
			prms.Add("$tensu", tensu);
			prms.Add("$tensu_kake", tensu_kake);
			prms.Add("$hosei_futan", hosei_futan);
			prms.Add("$hosei_naiyo", hosei_naiyo);
			prms.Add("$hosei_suryo", hosei_suryo);
			prms.Add("$hosei_tensu", hosei_tensu);
			prms.Add("$hosei_tensu_kake", hosei_tensu_kake);
			prms.Add("$tani", tani);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);


			int nRet = ExecuteQuery(@"INSERT INTO seikyu_naiyo_syosai (sinryo_sikibetu_link_id, zogen_tensu, jiyu, tenken_flag, futan_seikyu, naiyo, suryo, tensu, tensu_kake, hosei_futan, hosei_naiyo, hosei_suryo, hosei_tensu, hosei_tensu_kake, tani, reserved1, reserved2) 
				VALUES($sinryo_sikibetu_link_id, $zogen_tensu, $jiyu, $tenken_flag, $futan_seikyu, $naiyo, $suryo, $tensu, $tensu_kake, $hosei_futan, $hosei_naiyo, $hosei_suryo, $hosei_tensu, $hosei_tensu_kake, $tani, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// The returned id becomes the seikyu_naiyo_syosai_id for Insert_jiyu_syosai.
			return GetLatestInsertId("seikyu_naiyo_syosai");
		}

		public int Insert_jiyu_syosai(int seikyu_naiyo_syosai_id, int priority, string naiyo, string reserved1 = null, string reserved2 = null)
		{
			var prms = new Dictionary<string, object>();
			prms.Add("$seikyu_naiyo_syosai_id", seikyu_naiyo_syosai_id);
			prms.Add("$priority", priority);
			prms.Add("$naiyo", naiyo);
			prms.Add("$reserved1", reserved1);
			prms.Add("$reserved2", reserved2);

			int nRet = ExecuteQuery(@"INSERT INTO jiyu_syosai (seikyu_naiyo_syosai_id, priority, naiyo, reserved1, reserved2) 
				VALUES($seikyu_naiyo_syosai_id, $priority, $naiyo, $reserved1, $reserved2);", prms);
			if (nRet == 0)
			{
				throw new ZalnemexException("データの追加に失敗しました。", null);
			}

			// Returns 0, as Insert_hobetu_no does; jiyu_syosai rows are leaves with no children.
			return 0;
		}

		#endregion

		/// <summary>
		/// SQLコマンド生成
		/// </summary>
		/// <param name="_strSql">SQL</param>
		/// <param name="_params">パラメータ</param>
		/// <param name="_act">実行メソッド</param>
		private void BuildSqlCommand(string _strSql, Dictionary<string, object> _params, Action<SQLiteCommand> _act)
		{
			try
			{
				// The check sits inside the try, so a closed connection also passes through the
				// catch below before the exception reaches the caller.
				if (!this.IsOpened)
				{
					throw new SQLiteException(SQLiteErrorCode.Internal, "データベースファイルがオープンされていません。");
				}

				// The command is disposed after the callback returns, so the callback must finish
				// reading or executing before then.
				using (SQLiteCommand _cmd = this.m_con.CreateCommand())
				{
					_cmd.CommandText = _strSql;
					if (_params != null)
					{
						foreach (var _param in _params)
						{
							// Each key is used as the parameter name as given, including its $
							// prefix, so it must match the placeholder in the SQL text.
							_cmd.Parameters.AddWithValue(_param.Key, _param.Value);
						}
					}

					_act(_cmd);
				}
			}
			catch (Exception e)
			{
				// Any failure in building or running a statement rolls back the whole open
				// transaction and discards every earlier statement in it. m_transaction keeps its
				// reference, which is why Commit and Rollback also check its Connection.
				if (m_transaction != null)
				{
					m_transaction.Rollback();
				}
				throw e;
			}
		}


		/// <summary>
		/// Returns the highest id in the table. It relies on AUTOINCREMENT ids only growing, so the
		/// row just inserted has the largest id: the first insert into an empty import_file gets id
		/// 1, and this query returns 1.
		/// </summary>
		private int GetLatestInsertId(string _strTable)
		{
			var prms = new Dictionary<string, object>();
			// The table name is joined into the SQL text because identifiers cannot be bound as
			// parameters; callers pass only fixed table names.
			var tbl = GetData("SELECT id FROM " + _strTable + " ORDER BY id DESC LIMIT 1;", prms);

			// Rows[0] exists because the calling insert has just added a row. Convert.ToInt32
			// throws OverflowException for ids above int.MaxValue.
			return Convert.ToInt32((long)tbl.Tables[0].Rows[0][0]);
		}


	}
}
