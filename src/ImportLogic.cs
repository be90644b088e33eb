/*
 * Import and delete logic behind the import screen (IImportForm). ExecuteImport reads every file
 * listed in the screen's drop list that Util.GetDDFileErrorInfo_Niji accepts: the 29-column
 * Shift_JIS template written by ImportNijiFileForm.btnDownloadTemplate_Click, header row first,
 * one 査定 item per data row. Each file is one transaction; each row becomes one chain
 * zogenten_renrakujo → zogenten_meisai (with kanja) → sinryo_sikibetu → sinryo_sikibetu_link →
 * hobetu_no and seikyu_naiyo_syosai (plus jiyu_syosai when 補正・査定後内容 is a 事由 text such as
 * "Ａ：…"), under one import_file row whose target_sinryo_date is the
 * file's month as yyyy/MM and whose file_type is the file's negative FileType. The work runs on
 * a worker thread while a WaitingForm is shown; its cancel button is checked between rows.
 * ExecuteDelete removes one month of 二次 data of all four types with Defs' delete statements.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ScoreContactReport
{
    /// <summary>
    /// 二次査定ファイルの取込・取込済みデータの削除
    /// </summary>
    public class ImportLogic
    {
        /// <summary>
        /// 二次査定入力用テンプレートのヘッダー行(ImportNijiFileForm.btnDownloadTemplate_Click が書くもの)
        /// </summary>
        public const string STR_NIJI_TEMPLATE_HEADER = "診療年月,診療科コード,診療科名称,レセプト番号,受付番号,特別審査委員会,明細種別,保険者番号,老人市町村番号,第一公費負担者番号,第二公費負担者番号,第三公費負担者番号,第四公費負担者番号,区分（入院/外来）,高額療養費負担区分,職務上の事由,老人減免区分,検索番号,請求情報,氏名,カルテ番号等,箇所１,法別番号,増減点数（金額）,事由,負担（請求内容）,請求内容,負担（補正・査定後内容）,補正・査定後内容";

        /// <summary>
        /// 取込状況グリッドの種別列。-FileType で引く(-1:社保医科→4, -2:社保DPC→3, -3:国保医科→6, -4:国保DPC→5)
        /// </summary>
        private static readonly int[] INT_STATUS_COLUMNS = { -1, 4, 3, 6, 5 };

        /// <summary>
        /// 呼び出し元の取込画面
        /// </summary>
        private IImportForm m_form;

        /// <summary>
        /// 取込・削除でデータが変わったか
        /// </summary>
        public bool IsImported { get; private set; }

        /// <summary>
        /// 取込・削除の実行中か
        /// </summary>
        public bool IsExecuting { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_form">取込画面</param>
        /// <param name="_bolIsIchiji">一次(ZOGN)ファイルの取込か。この版の画面は二次(false)だけを取り込む</param>
        public ImportLogic(IImportForm _form, bool _bolIsIchiji)
        {
            m_form = _form;
        }

        #region ExecuteImport()

        /// <summary>
        /// 取込ファイルリストのファイルを順に取り込む。待機画面を表示している間に別スレッドで処理する
        /// </summary>
        public void ExecuteImport()
        {
            // Snapshot of each drop-list row's Tag, taken on the UI thread before the worker
            // starts. ImportFile removes rows from the grid as files succeed, and the snapshot
            // keeps the loop's indices stable while that happens.
            var lstInf = m_form.GetImportFilesDataGridView().Rows.Cast<DataGridViewRow>().Select(_dr => (ExecuteImportInfo)_dr.Tag).ToList();
            if (lstInf.Count == 0)
            {
                m_form.ImportLog("取り込むファイルがありません。");
                return;
            }

            // IsExecuting and the disabled controls are both undone in the finally below, even if
            // the waiting dialog throws.
            IsExecuting = true;
            m_form.EnableControls(false);
            try
            {
                using (var frmWait = new WaitingForm("ファイル取込"))
                {
                    // WaitingForm はキャンセルボタンを隠して作られるので、表示前に出す
                    frmWait.Controls["btnCancel"].Visible = true;

                    // 待機画面が表示されてから取り込みを始め、終わったら待機画面を閉じる
                    frmWait.Shown += (_sender, _e) => new Thread(() =>
                    {
                        try
                        {
                            // The cancel flag is checked before each file is started. A cancel
                            // during a file is handled inside ImportFile, and this condition then
                            // keeps the next file from starting.
                            for (int i = 0; i < lstInf.Count && !frmWait.IsCanceled; i++)
                            {
                                // Invoke is synchronous, so the captured i cannot change before
                                // the message is built. For example, with 3 files the second pass
                                // shows (2/3).
                                frmWait.Invoke((Action)(() => frmWait.SetMessage(string.Format("ファイルを取り込んでいます。({0}/{1})\r\nしばらくお待ちください。", i + 1, lstInf.Count))));
                                // ImportFile catches and logs its own failures, so one bad file
                                // does not stop the remaining files.
                                ImportFile(lstInf[i], frmWait);
                            }
                        }
                        finally
                        {
                            // Closing in finally ends ShowDialog even if the loop throws. Without
                            // it, the UI would stay blocked behind the modal dialog. Close must
                            // run on the UI thread, hence Invoke.
                            frmWait.Invoke((Action)frmWait.Close);
                        }
                    }).Start();

                    // ShowDialog runs a modal message loop, and that loop is what services the
                    // worker's Invoke calls until the dialog is closed.
                    frmWait.ShowDialog((IWin32Window)m_form);
                }
            }
            finally
            {
                m_form.EnableControls(true);
                IsExecuting = false;
            }
        }

        #endregion

        #region ExecuteDelete()

        /// <summary>
        /// 取込状況グリッドの行(0:先月、n:その n か月前)の二次データを4種別とも削除する
        /// </summary>
        public void ExecuteDelete(int _intRowIndex)
        {
            // The row's Tag holds the DateTime month that is used to build the yyyy/MM filter.
            DataGridViewRow dr = m_form.GetDataGridView().Rows[_intRowIndex];
            DateTime dtMonth = (DateTime)dr.Tag;

            // 取込済みの種別がなければ何もしない
            if (dr.Cells.Cast<DataGridViewCell>().Skip(3).All(_cell => _cell.Tag == null))
            {
                // Status cells start at column 3, and a non-null Tag marks an imported type. When
                // every one is null, nothing is asked and nothing is deleted.
                return;
            }

            if (MessageBox.Show((IWin32Window)m_form, string.Format("{0:yyyy年M月}の取込済みデータを削除します。" + Defs.CRLF + "よろしいですか？", dtMonth),
                "zalnemex", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            IsExecuting = true;
            try
            {
                // All four types are deleted in one transaction, so a month is either fully
                // removed or left unchanged.
                using (var dba = new DBAccess(Defs.STR_DB_FILENAME, true))
                {
                    try
                    {
                        // These are the same negative FileType values that INT_STATUS_COLUMNS is
                        // indexed by.
                        foreach (int intFileType in new[] { -1, -2, -3, -4 })
                        {
                            // A fresh dictionary is built per type because Add throws on a
                            // duplicate key.
                            var prms = new Dictionary<string, object>();
                            prms.Add("$target_sinryo_date", dtMonth.ToString("yyyy/MM"));
                            prms.Add("$file_type", intFileType);

                            // 子テーブルから順に削除(親をたどって対象を探すため)
                            foreach (string strSql in new[] {
                                Defs.STR_SQL_DELETE_JIYU_SYOSAI,
                                Defs.STR_SQL_DELETE_SEIKYU_NAIYO_SYOSAI,
                                Defs.STR_SQL_DELETE_HOBETU_NO,
                                Defs.STR_SQL_DELETE_SINRYO_SIKIBETU_LINK,
                                Defs.STR_SQL_DELETE_SINRYO_SIKIBETU,
                                Defs.STR_SQL_DELETE_KANJA,
                                Defs.STR_SQL_DELETE_ZOGENTEN_MEISAI,
                                Defs.STR_SQL_DELETE_ZOGENTEN_RENRAKUJO })
                            {
                                // Each delete template receives the two WHERE fragments through
                                // string.Format. The month and type are bound separately through
                                // prms.
                                dba.ExecuteQuery(string.Format(strSql, Defs.STR_SQL_WHERE_IMPORT_FILE_FORM_DELETE_EXIST, Defs.STR_SQL_WHERE_IMPORT_FILE_FORM_DELETE_NOT_EXIST), prms);
                            }

                            // import_file は別名 if なしで削除する
                            dba.ExecuteQuery(string.Format(Defs.STR_SQL_DELETE_IMPORT_FILE, Defs.STR_SQL_WHERE_IMPORT_FILE_FORM_DELETE_EXIST.Replace("if.", "")), prms);
                        }
                        // The commit runs only after all 9 statements for each of the 4 types, 36
                        // in total, have succeeded.
                        dba.Commit();
                    }
                    catch
                    {
                        // After rollback the exception propagates. The grid cells are not cleared
                        // and IsImported stays unchanged, but the outer finally still resets
                        // IsExecuting.
                        dba.Rollback();
                        throw;
                    }
                }

                // The cells are cleared only after the commit, so the grid never shows a month as
                // empty while its rows still exist.
                foreach (DataGridViewCell cell in dr.Cells.Cast<DataGridViewCell>().Skip(3))
                {
                    cell.Value = Properties.Resources.blank;
                    cell.Tag = null;
                }
                // This tells the caller that stored data changed and dependent views need
                // reloading.
                IsImported = true;

                string strMsg = string.Format("{0:yyyy年M月}の取込済みデータを削除しました。", dtMonth);
                m_form.ImportLog(strMsg);
                Log.OutLog(LogType.Info, ZalnemexFunc.ImportFile_Niji, strMsg, "");
            }
            finally
            {
                IsExecuting = false;
            }
        }

        #endregion

        #region GetStatusCell()

        /// <summary>
        /// ファイルの診療年月・種別にあたる取込状況グリッドのセル
        /// </summary>
        /// <returns>診療年月がグリッドの36か月にない場合はnull</returns>
        public static DataGridViewCell GetStatusCell(ExecuteImportInfo _inf, DataGridView _dgvData)
        {
            // Load が作る年・月セルの文字列(yyyy年, M月)と同じ書式で比べる
            string strYear = _inf.DispSinryoYear;
            // This is compared with the year and month text in cells 0 and 1 of each status row.
            string strMonth = _inf.DispSinryoMonth;
            foreach (DataGridViewRow dr in _dgvData.Rows)
            {
                if ((string)dr.Cells[0].Value == strYear && (string)dr.Cells[1].Value == strMonth)
                {
                    // The cell is picked by negating FileType. For example, FileType -2 gives
                    // index 2, which is column 3. Only -1 to -4 map to a status column.
                    return dr.Cells[INT_STATUS_COLUMNS[-_inf.FileType]];
                }
            }
            // Null means no row of the grid has this year and month.
            return null;
        }

        #endregion

        #region CreateParser()

        /// <summary>
        /// 二次査定CSV(Shift_JIS、カンマ区切り)の読み取り
        /// </summary>
        public static TextFieldParser CreateParser(string _strFilePath)
        {
            // With quoted fields enabled, a value such as "A,B" stays one field instead of
            // splitting the row.
            return new TextFieldParser(_strFilePath, Encoding.GetEncoding("Shift_JIS"))
            {
                TextFieldType = FieldType.Delimited,
                Delimiters = new[] { "," },
                HasFieldsEnclosedInQuotes = true
            };
        }

        #endregion

        #region ImportFile()

        /// <summary>
        /// 1ファイルを1トランザクションで取り込み、結果を取込画面のログと zalnemex.log に出す(ワーカースレッドで実行)
        /// </summary>
        private void ImportFile(ExecuteImportInfo _inf, WaitingForm _frmWait)
        {
            // This grid belongs to the UI thread, so every read or change of it below goes through
            // Invoke.
            DataGridView dgvData = m_form.GetDataGridView();
            try
            {
                // 直前に取り込んだファイルと同じ診療年月・種別もここで弾く
                string strErr = (string)dgvData.Invoke((Func<string>)(() => Util.GetDDFileErrorInfo_Niji(_inf, dgvData)));
                // A non-null message rejects the file before any database work, and the rejection
                // is logged as a warning.
                if (strErr != null)
                {
                    OutLog(LogType.Warning, string.Format("ファイルを取り込めませんでした。" + Defs.CRLF + "{0}" + Defs.CRLF + "ファイル名[{1}]", strErr, _inf.FileName), "");
                    return;
                }

                var cell = (DataGridViewCell)dgvData.Invoke((Func<DataGridViewCell>)(() => GetStatusCell(_inf, dgvData)));
                // target_sinryo_date comes from the grid row's DateTime Tag, formatted yyyy/MM,
                // not from the file's text.
                string strTargetSinryoDate = ((DateTime)cell.OwningRow.Tag).ToString("yyyy/MM");
                // The same timestamp string is stored in import_file and placed on the status
                // cell's Tag.
                string strImportDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                using (var dba = new DBAccess(Defs.STR_DB_FILENAME, true))
                {
                    try
                    {
                        // The import_file row is inserted first, because its id is the parent of
                        // every renrakujo row this file creates.
                        int intImportFileId = dba.Insert_import_file(_inf.FileName, strImportDate, null, strTargetSinryoDate, _inf.FileType);

                        using (var parser = CreateParser(_inf.FilePath))
                        {
                            // ヘッダー行
                            parser.ReadFields();

                            while (!parser.EndOfData)
                            {
                                // Throwing here rolls back every row already inserted from this
                                // file.
                                if (_frmWait.IsCanceled)
                                {
                                    throw new CancelImportException();
                                }

                                int intRowNo = (int)parser.LineNumber;
                                string[] f = parser.ReadFields();

                                // Excel が残す空の行は飛ばす
                                if (f.All(string.IsNullOrEmpty))
                                {
                                    continue;
                                }
                                // Any other column count aborts the whole file and rolls back all
                                // of its rows.
                                if (f.Length != 29)
                                {
                                    throw new ImportFileException(_inf.FileName, intRowNo, string.Format("{0}行目の列数が{1}です。テンプレートの29列で入力してください。", intRowNo, f.Length));
                                }
                                // Column 23 is 増減点数. A value such as "-30" parses, while "12.5" or
                                // an empty field rejects the file.
                                if (!int.TryParse(f[23], out int intZogenTensu))
                                {
                                    throw new ImportFileException(_inf.FileName, intRowNo, string.Format("{0}行目の増減点数（金額）[{1}]が整数ではありません。", intRowNo, f[23]));
                                }

                                // Each data row gets its own renrakujo row. Columns 1 and 2 are
                                // the department code and name.
                                int intRenrakujoId = dba.Insert_zogenten_renrakujo(intImportFileId, strTargetSinryoDate, null, null, f[1], f[2], null);
                                // A kanja row is created per data row from 氏名 and カルテ番号等.
                                int intKanjaId = dba.Insert_kanja(f[19], f[20]);
                                int intMeisaiId = dba.Insert_zogenten_meisai(intRenrakujoId, f[0], f[3], f[4], f[1], f[5], f[6], f[7], f[8],
                                    f[9], f[10], f[11], f[12], f[13], f[14], f[15], f[16], intKanjaId, f[17], f[18]);
                                // The 箇所１ text becomes a sinryo_sikibetu row, and the link row
                                // built on it is the parent of the hobetu_no and syosai inserts.
                                int intLinkId = dba.Insert_sinryo_sikibetu_link(dba.Insert_sinryo_sikibetu(intMeisaiId, f[21]));
                                dba.Insert_hobetu_no(intLinkId, f[22]);
                                // The stored values are the parsed point change, 事由 (24), 負担 and
                                // 請求内容 (25, 26), and the 補正・査定後 pair (27, 28).
                                int intSyosaiId = dba.Insert_seikyu_naiyo_syosai(intLinkId, intZogenTensu, f[24], Defs.INT_TENKEN_FLAG_NONE,
                                    f[25], f[26], 0, null, null, f[27], f[28], 0, null, null, null);

                                // 補正・査定後内容が事由の文(Ａ：…)なら事由詳細にも入れる
                                if (Util.IsJiyuData(f[28]))
                                {
                                    dba.Insert_jiyu_syosai(intSyosaiId, 1, f[28]);
                                }
                            }
                        }
                        // A single commit per file means a failure on any row leaves none of that
                        // file's rows behind.
                        dba.Commit();
                    }
                    catch
                    {
                        dba.Rollback();
                        throw;
                    }
                }

                // 取り込んだファイルはリストから外し、取込状況に反映する
                dgvData.Invoke((Action)(() =>
                {
                    // The grid is updated only after the commit succeeds, and Invoke moves that
                    // work onto the UI thread.
                    cell.Value = Properties.Resources.check;
                    cell.Tag = new ImportDataInfo(_inf.FileName, strImportDate);
                    DataGridView dgvFiles = m_form.GetImportFilesDataGridView();
                    // The drop-list row is found by reference to this same info object.
                    dgvFiles.Rows.Remove(dgvFiles.Rows.Cast<DataGridViewRow>().First(_dr => _dr.Tag == _inf));
                }));
                IsImported = true;
                OutLog(LogType.Info, string.Format("ファイルを取り込みました。" + Defs.CRLF + "ファイル名[{0}]", _inf.FileName), "");
            }
            catch (CancelImportException)
            {
                // By the time this runs, the inner catch has already rolled the transaction back,
                // so a cancelled file leaves no rows.
                OutLog(LogType.Info, string.Format("ファイルの取り込みをキャンセルしました。" + Defs.CRLF + "ファイル名[{0}]", _inf.FileName), "");
            }
            catch (Exception _ex)
            {
                // Any other error, including validation exceptions, is logged as an error together
                // with the exception's detail text.
                OutLog(LogType.Error, string.Format("ファイルを取り込めませんでした。" + Defs.CRLF + "{0}" + Defs.CRLF + "ファイル名[{1}]", _ex.Message, _inf.FileName), _ex.GetDetailString());
            }
        }

        #endregion

        #region OutLog()

        /// <summary>
        /// 取込画面のログと zalnemex.log に出力
        /// </summary>
        private void OutLog(LogType _type, string _strMsg, string _strDetail)
        {
            // Every message goes both to the screen's log and to Log.OutLog under ImportFile_Niji.
            m_form.ImportLog(_strMsg);
            Log.OutLog(_type, ZalnemexFunc.ImportFile_Niji, _strMsg, _strDetail);
        }

        #endregion
    }
}
