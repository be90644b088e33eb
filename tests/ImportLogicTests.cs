/*
 * Each test writes sample CSV files and passes them to the import form, by drop and import click,
 * or calls ImportLogic and Util.GetDDFileErrorInfo_Niji directly. It then checks the form's grids,
 * its log text and the rows left in the database file that Defs.STR_DB_FILENAME names. The two
 * helpers open a new DBAccess for each query, so every check reads what was written to that file
 * and not what the form holds. The exact row counts asserted hold only if each test starts from
 * empty tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScoreContactReport.Tests
{
    /// <summary>
    /// 二次査定ファイルの取込・削除(ImportLogic と Util.GetDDFileErrorInfo_Niji)を取込画面を通して確かめる
    /// </summary>
    public class ImportLogicTests : TestEnv
    {
        /// <summary>
        /// Returns the first column of the first row cast to long, so the query must give an Int64
        /// value, as these COUNT(*) queries are expected to. An empty result throws on Rows[0].
        /// </summary>
        private static long Scalar(string _strSql)
        {
            using (var db = new DBAccess(Defs.STR_DB_FILENAME))
            {
                return (long)db.GetData(_strSql).Tables[0].Rows[0][0];
            }
        }

        /// <summary>
        /// Runs a monthly summary query for one month and returns the row of one sinryo_kubun.
        /// Single throws when the query gives none or several such rows. A _prms dictionary passed
        /// in gets the two month parameters added in place.
        /// </summary>
        private static DataRow SyukeiRow(string _strSql, DateTime _dtMonth, int _intSinryoKubun, string _strExtraWhere = "", Dictionary<string, object> _prms = null)
        {
            var prms = _prms ?? new Dictionary<string, object>();
            // Both bounds get the same yyyy/MM text, so the range covers exactly that one month.
            prms["$target_sinryo_date1"] = _dtMonth.ToString("yyyy/MM");
            prms["$target_sinryo_date2"] = _dtMonth.ToString("yyyy/MM");
            using (var db = new DBAccess(Defs.STR_DB_FILENAME))
            {
                // The target-month condition, followed by _strExtraWhere, fills the {0} slot of
                // _strSql, so an extra clause has to begin with its own AND, as the caller's does.
                return db.GetData(string.Format(_strSql, "AND " + Defs.STR_SQL_WHERE_TARGET_SINRYO_DATE + _strExtraWhere), prms)
                    .Tables[0].Rows.Cast<DataRow>().Single(_r => Convert.ToInt32(_r["sinryo_kubun"]) == _intSinryoKubun);
            }
        }

        /// <summary>
        /// Imports two files of one month through the form. The 社保 file has an 入院 row and an 外来
        /// row, the 国保 file one 外来 row, and the test checks the grid, the stored tables and the
        /// main window's summary queries.
        /// </summary>
        [Fact]
        public void Import_TwoTypesOfOneMonth_FillsTheTablesTheMainWindowReads()
        {
            DateTime dt = Samples.Month(2);
            string strSyaho = Samples.WriteCsv(Samples.FileName("医科", "社保", dt),
                Samples.Row("21", -30, "A", "ロキソニン錠６０ｍｇ", "入院"),
                Samples.Row("60", -100, "D", "ＣＲＰ", "外来", _strHoseiNaiyo: "Ｄ：算定要件を満たさない"));
            string strKokuho = Samples.WriteCsv(Samples.FileName("医科", "国保", dt),
                Samples.Row("21", -10, "A", "ムコスタ錠", "外来", _strName: "佐藤花子", _strKarteNo: "0002"));

            using (var form = Samples.OpenImportForm())
            {
                Samples.Drop(form, strSyaho, strKokuho);
                Samples.ClickImport(form);

                Assert.True(form.IsImported);
                // A file that imports successfully leaves the pending list, so after both succeed
                // the list is empty.
                Assert.Equal(0, form.GetImportFilesDataGridView().Rows.Count);
                // 2か月前は行1。社保医科は列4、国保医科は列6、社保DPCは列3
                DataGridViewRow dr = form.GetDataGridView().Rows[1];
                Assert.Equal(Path.GetFileName(strSyaho), ((ImportDataInfo)dr.Cells[4].Tag).FileName);
                Assert.Equal(Path.GetFileName(strKokuho), ((ImportDataInfo)dr.Cells[6].Tag).FileName);
                // A cell's Tag stays null where no file of that type was imported for the month.
                Assert.Null(dr.Cells[3].Tag);
                Assert.Contains("ファイルを取り込みました。ファイル名[" + Path.GetFileName(strKokuho) + "]", Samples.ImportLogText(form));
                form.Close();
            }

            using (var db = new DBAccess(Defs.STR_DB_FILENAME))
            {
                var files = db.GetData("SELECT file_type, target_sinryo_date, file_name FROM import_file ORDER BY id").Tables[0].Rows.Cast<DataRow>()
                    .Select(_r => string.Join("|", _r.ItemArray)).ToArray();
                // ORDER BY id lists the rows as inserted, and the test expects the 社保 file,
                // dropped first, to be stored first.
                Assert.Equal(new[] { "-1|" + dt.ToString("yyyy/MM") + "|" + Path.GetFileName(strSyaho), "-3|" + dt.ToString("yyyy/MM") + "|" + Path.GetFileName(strKokuho) }, files);
                Assert.Equal("Ｄ：算定要件を満たさない", db.GetData("SELECT naiyo FROM jiyu_syosai").Tables[0].Rows[0][0]);
            }

            // 主画面の集計(診療区分 = 箇所１の十の位、事由別の点数合計)
            DataRow r20 = SyukeiRow(Defs.STR_SQL_SYUKEI_TENSU, dt, 20);
            // Both "21" rows fall in kubun 20 with reason A: -30 from 社保 plus -10 from 国保 gives
            // -40, so the sum spans both insurers.
            Assert.Equal(-40L, Convert.ToInt64(r20["jiyu_a"]));
            Assert.Equal(-100L, Convert.ToInt64(SyukeiRow(Defs.STR_SQL_SYUKEI_TENSU, dt, 60)["jiyu_d"]));
            // 入院だけの件数
            var prms = new Dictionary<string, object> { { "$nyugai", "入" } };
            // Of the two kubun-20 rows only the 社保 one is 入院, so the LIKE with 入 on zm.kubun
            // counts 1.
            Assert.Equal(1L, Convert.ToInt64(SyukeiRow(Defs.STR_SQL_SYUKEI_KENSU, dt, 20, " AND zm.kubun LIKE '%' || $nyugai || '%'", prms)["total"]));
        }

        /// <summary>
        /// Three files of one month: one valid, one whose second data row has a point value that is
        /// not an integer, and one whose only row is too short.
        /// </summary>
        [Fact]
        public void Import_MalformedRow_FailsOnlyThatFileAndNamesFileAndRow()
        {
            DateTime dt = Samples.Month(1);
            string strGood = Samples.WriteCsv(Samples.FileName("DPC", "社保", dt), Samples.Row("21", -5, "B", "ガスター錠"));
            // Field 23 of the second data row is replaced by text that does not parse as an
            // integer.
            string strBadTensu = Samples.WriteCsv(Samples.FileName("医科", "社保", dt),
                Samples.Row("21", -5, "B", "ガスター錠"),
                Samples.Row("21", -5, "B", "ガスター錠").Select((_s, _i) => _i == 23 ? "５点" : _s).ToArray());
            // Take(28) cuts the row to 28 fields, so the column-count check rejects this file.
            string strBadColumns = Samples.WriteCsv(Samples.FileName("医科", "国保", dt), Samples.Row("21", -5, "B", "ガスター錠").Take(28).ToArray());

            string strLog = Samples.Import(strGood, strBadTensu, strBadColumns);

            Assert.Contains("3行目の増減点数（金額）[５点]が整数ではありません。ファイル名[" + Path.GetFileName(strBadTensu) + "]", strLog);
            Assert.Contains("2行目の列数が28です。", strLog);
            // 失敗したファイルは1行目の分も残らない
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM import_file"));
            // Each single row is the valid file's only data row.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM seikyu_naiyo_syosai"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM zogenten_meisai"));
            // The failure is also written to this log file, which is read back as Shift_JIS.
            Assert.Contains(Path.GetFileName(strBadTensu), File.ReadAllText("zalnemex.log", System.Text.Encoding.GetEncoding("Shift_JIS")));
        }

        /// <summary>
        /// Two files with the same name in folders a and b, and so the same month and type, are
        /// dropped together.
        /// </summary>
        [Fact]
        public void Import_SameMonthAndTypeTwice_ImportsTheFirstAndKeepsTheSecondListed()
        {
            DateTime dt = Samples.Month(3);
            string strFirst = Samples.WriteCsv(Path.Combine("a", Samples.FileName("医科", "社保", dt)), Samples.Row("31", -20, "C", "生食"));
            string strSecond = Samples.WriteCsv(Path.Combine("b", Samples.FileName("医科", "社保", dt)), Samples.Row("31", -20, "C", "生食"));

            using (var form = Samples.OpenImportForm())
            {
                Samples.Drop(form, strFirst, strSecond);
                Samples.ClickImport(form);

                DataGridView dgvFiles = form.GetImportFilesDataGridView();
                // Only the second file stays listed, under its full path, and the error check on
                // it now asks for the month to be deleted first.
                Assert.Equal(strSecond, ((ExecuteImportInfo)dgvFiles.Rows.Cast<DataGridViewRow>().Single().Tag).FilePath);
                Assert.Contains("削除してから", Util.GetDDFileErrorInfo_Niji((ExecuteImportInfo)dgvFiles.Rows[0].Tag, form.GetDataGridView()));
                Assert.Contains("取り込み済みです", Samples.ImportLogText(form));
                form.Close();
            }
            // Only the first file reached import_file.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM import_file"));
        }

        /// <summary>
        /// Each rejected path fails exactly the check its assertion names, and the good file passes
        /// every check, giving null.
        /// </summary>
        [Fact]
        public void GetDDFileErrorInfo_Niji_RefusesWrongNameMonthOutsideTheGridAndNonTemplateFile()
        {
            // The name is valid but the content is not the CSV template, so only the template
            // check can reject it.
            string strNotTemplate = Path.GetFullPath(Samples.FileName("DPC", "国保", Samples.Month(1)));
            File.WriteAllText(strNotTemplate, "a,b,c\r\n1,2,3\r\n");
            // Month(37) is rejected as outside the period while Month(36) passes, so the
            // importable period ends between these two.
            string strOld = Samples.WriteCsv(Samples.FileName("DPC", "国保", Samples.Month(37)), Samples.Row("21", -1, "A", "X"));
            string strWrongName = Samples.WriteCsv("二次査定_医科_労災_202401.csv", Samples.Row("21", -1, "A", "X"));
            string strGood = Samples.WriteCsv(Samples.FileName("DPC", "国保", Samples.Month(36)), Samples.Row("21", -1, "A", "X"));

            using (var form = Samples.OpenImportForm())
            {
                DataGridView dgv = form.GetDataGridView();
                Func<string, string> check = _p => Util.GetDDFileErrorInfo_Niji(new ExecuteImportInfo(_p, false), dgv);
                Assert.Contains("ファイル名が二次査定ファイルの形式ではありません", check(strWrongName));
                // 種別は大文字の DPC だけ
                Assert.Contains("ファイル名が二次査定ファイルの形式ではありません", check(strGood.Replace("DPC", "dpc")));
                // Month 13 is not a valid month. This file is never written, so the test expects
                // the month to be checked before the file is read.
                Assert.Contains("診療年月が正しくありません", check(Path.GetFullPath("二次査定_医科_社保_202613.csv")));
                Assert.Contains("取り込める期間", check(strOld));
                Assert.Contains("テンプレートの形式", check(strNotTemplate));
                Assert.Null(check(strGood));
                form.Close();
            }
        }

        /// <summary>
        /// Imports a 社保医科 file and a 国保DPC file for one month and a 社保医科 file for the next, then
        /// deletes the first month through ImportLogic.
        /// </summary>
        [Fact]
        public void ExecuteDelete_RemovesThatMonthOfAllTypesAndKeepsOtherMonths()
        {
            DateTime dt1 = Samples.Month(1);
            DateTime dt2 = Samples.Month(2);
            // 同じ患者が両月にいる
            Samples.Import(
                Samples.WriteCsv(Samples.FileName("医科", "社保", dt1), Samples.Row("21", -5, "A", "薬Ａ", _strHoseiNaiyo: "Ａ：適応外")),
                Samples.WriteCsv(Samples.FileName("DPC", "国保", dt1), Samples.Row("40", -7, "B", "処置Ｂ", _strName: "佐藤花子", _strKarteNo: "0002")),
                Samples.WriteCsv(Samples.FileName("医科", "社保", dt2), Samples.Row("21", -3, "A", "薬Ａ")));

            using (var form = Samples.OpenImportForm())
            {
                var logic = new ImportLogic(form, false);
                // The answer is queued before ExecuteDelete, so the confirmation that call shows
                // is answered Yes.
                Samples.AnswerNextMessageBox(DialogResult.Yes);
                // Index 0 is dt1's grid row, as the assertions that follow show: row 0 is cleared
                // and dt2's row 1 keeps its file.
                logic.ExecuteDelete(0);

                Assert.True(logic.IsImported);
                // Skip(3) starts at the first file-type column, so every type of that month must
                // be cleared.
                Assert.All(form.GetDataGridView().Rows[0].Cells.Cast<DataGridViewCell>().Skip(3), _c => Assert.Null(_c.Tag));
                Assert.NotNull(form.GetDataGridView().Rows[1].Cells[4].Tag);
                form.Close();
            }

            using (var db = new DBAccess(Defs.STR_DB_FILENAME))
            {
                Assert.Equal(dt2.ToString("yyyy/MM"), db.GetData("SELECT target_sinryo_date FROM import_file").Tables[0].Rows.Cast<DataRow>().Single()[0]);
            }
            // Each table keeps only the dt2 file's single row. kanja drops from two rows to one:
            // the patient present in both months stays for dt2, and karte number 0002, seen only
            // in dt1, goes.
            foreach (string strTable in new[] { "zogenten_renrakujo", "zogenten_meisai", "kanja", "sinryo_sikibetu", "sinryo_sikibetu_link", "hobetu_no", "seikyu_naiyo_syosai" })
            {
                Assert.True(1L == Scalar("SELECT COUNT(*) FROM " + strTable), strTable);
            }
            // The only naiyo text came with the deleted month's row, so none remains.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM jiyu_syosai"));
        }
    }
}
