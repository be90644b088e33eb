/*
 * Drives the secondary-review import screen. Load reads import_file rows with negative file types
 * for the last 36 months and builds one status row per month, with a check image per insurer type.
 * Dropped files are checked and listed in dgvImportFiles for ImportLogic to import. ImportLogic
 * receives this form when it is built and holds the execution state; the form asks it for
 * IsImported and IsExecuting and passes it import and delete requests. The status grid fakes
 * merged year cells and two-level headers with formatting and painting tied to fixed column
 * indices, so the column order in AddColumns is relied on by every handler. Hover tooltips on both
 * grids share one label, one remembered position and one background thread that calls back into
 * ShowPieGraphTooltip.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

namespace ScoreContactReport
{
    public partial class ImportNijiFileForm : Form, IPieGraphTooltip, IImportForm
    {
        /// <summary>
        /// Created in the constructor with this form, then replaced by a new instance before every
        /// status-row delete, so IsImported, IsExecuting and ExecuteImport always go to the
        /// instance created last.
        /// </summary>
        private ImportLogic m_logic;
        /// <summary>
        /// Cursor-based position for which the latest tooltip thread was started;
        /// ShowPieGraphTooltip compares its argument with this, so a thread started for an older
        /// position shows nothing.
        /// </summary>
        private Point m_ptPrevTooltipPos = Point.Empty;
        /// <summary>
        /// At most one pending tooltip thread; it is aborted and cleared whenever a new position
        /// starts another or the tooltip is hidden.
        /// </summary>
        private Thread m_threadShowTooltip = null;

        #region プロパティ

        /// <summary>
        /// Reads through to the current m_logic, so after a delete it reports the state of the
        /// instance created for that delete, not the one from the constructor.
        /// </summary>
        public bool IsImported
        {
            get
            {
                return m_logic.IsImported;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Order matters: the designer only declares the status-grid column fields, so AddColumns
        /// must run here before Load adds seven-cell rows that depend on its column order.
        /// </summary>
        public ImportNijiFileForm()
        {
            InitializeComponent();

            // Hides any shown or pending tooltip when the form loses activation, so the label does
            // not stay up after the user switches away.
            Deactivate += hideTooltipForce;

            // ロジックを取得
            m_logic = new ImportLogic(this, false);
            // 列追加
            AddColumns();
            // DataGridView情報メッセージ画像セルテンプレート設定
            clmInfo.CellTemplate = new controls.DataGridViewImageCellEx();

            // メッセージ表示
            lblDDArea.Text = string.Format("取り込みたいファイルを\r\nドラッグ＆ドロップしてください\r\n（最大{0}ファイル）", Defs.INT_IMPORT_FILE_COUNT_LIMIT);
        }

        #endregion

        #region イベントハンドラ

        #region ImportNijiFileForm_Load()

        /// <summary>
        /// Any exception, including a failed query, is logged and shown; the form stays open with
        /// whatever rows were added before the failure.
        /// </summary>
        private void ImportNijiFileForm_Load(object sender, EventArgs e)
        {
            try
            {
                // 取込済二次ファイル情報を36ヶ月分、診療年月の降順で取得
                DataSet ds = null;
                // The connection is closed before the grid is built; the DataSet keeps the fetched
                // rows for the lookups below.
                using (var dba = new DBAccess(Defs.STR_DB_FILENAME))
                {
                    // The lower bound is 36 months back and the upper bound is last month,
                    // matching the 36 rows built below; the current month is never shown. Rows run
                    // from one month ago to 36 months ago, and AddMonths(-1 - 35) is that 36th
                    // month.
                    DateTime dtFR = DateTime.Now.Date.AddMonths(-1 - 35);
                    var prms = new Dictionary<string, object>();
                    // Bounds are passed as zero-padded yyyy/MM text, so the SQL comparisons are
                    // string comparisons that follow calendar order only while target_sinryo_date
                    // is stored in that same fixed-width form.
                    prms.Add("$min", dtFR.ToString("yyyy/MM"));
                    prms.Add("$max", DateTime.Now.Date.AddMonths(-1).ToString("yyyy/MM"));
                    // Only negative file_type values are fetched; the lookups below map -2, -1, -4
                    // and -3 to the 社保ＤＰＣ, 社保医科, 国保ＤＰＣ and 国保医科 columns.
                    ds = dba.GetData(@"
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
  AND file_type < 0
ORDER BY
  target_sinryo_date DESC", prms);
                }

                // Starts at last month and steps back one month per row, so row 0 is the newest
                // month and row 35 the oldest.
                DateTime dtRootDate = DateTime.Now.Date.AddMonths(-1);

                for (int i = 0; i < Defs.INT_PERIOD_RANGE; i++)
                {
                    // Same yyyy/MM form as the query bounds; IsImportedDate matches
                    // target_sinryo_date against it by exact string equality.
                    string strDateOnly = dtRootDate.ToString("yyyy/MM");

                    // The row's Tag holds the month as a DateTime, alongside the formatted year
                    // and month text in the first two cells.
                    DataGridViewRow dr = new DataGridViewRow()
                    {
                        Height = 30,
                        Tag = dtRootDate
                    };

                    // Seven cells in column order: year, month, delete button, then the four
                    // status cells. The status columns are not in file_type order, which is why
                    // each lookup names its code explicitly.
                    dr.Cells.AddRange(
                        new DataGridViewTextBoxCell() { Value = dtRootDate.ToString("yyyy年") },    // 年
                        new DataGridViewTextBoxCell() { Value = dtRootDate.ToString("M月") },       // 月
                        new DataGridViewButtonCell() // 削除ボタン
                        {
                            Value = "×",
                            Style = new DataGridViewCellStyle()
                            {
                                Alignment = DataGridViewContentAlignment.MiddleCenter
                            }
                        },
                        CreateImportInfoCell(IsImportedDate(ds, strDateOnly, -2)),   // 社保ＤＰＣ
                        CreateImportInfoCell(IsImportedDate(ds, strDateOnly, -1)),   // 社保医科
                        CreateImportInfoCell(IsImportedDate(ds, strDateOnly, -4)),   // 国保ＤＰＣ
                        CreateImportInfoCell(IsImportedDate(ds, strDateOnly, -3))    // 国保医科
                    );

                    dgvData.Rows.Add(dr);
                    dtRootDate = dtRootDate.AddMonths(-1);
                }
            }
            catch (Exception _ex)
            {
                string strErrMsg = "ファイル取込画面の表示中にエラーが発生しました。" + Defs.CRLF + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ImportNijiFileForm_FormClosing()

        /// <summary>
        /// Refuses to close, whether by the close button or the title bar, while ImportLogic
        /// reports a run in progress; if the check itself throws, the exception is swallowed and
        /// the form closes.
        /// </summary>
        private void ImportNijiFileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_logic.IsExecuting)
                {
                    MessageBox.Show(this,
                        "処理中のため、取込画面を閉じることはできません。",
                        "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
            catch { }
        }

        #endregion

        #region hideTooltipForce()

        /// <summary>
        /// ツールチップを強制非表示にする
        /// </summary>
        private void hideTooltipForce(object sender, EventArgs e)
        {
            try
            {
                HideTooltip();
            }
            catch { }
        }

        #endregion

        #region btnDownloadTemplate_Click()

        /// <summary>
        /// Writes only the header row of a 29-column CSV for users to fill in by hand. Failures in
        /// the dialog, the write or the Explorer launch are logged and reported.
        /// </summary>
        private void btnDownloadTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // OverwritePrompt has already asked the user before an existing file is deleted
                // below; the dialog is disposed when the using block ends.
                using (var dlg = new SaveFileDialog())
                {
                    dlg.FileName = "二次査定入力用テンプレート.csv";
                    dlg.Filter = "CSV ファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                    dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dlg.OverwritePrompt = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // 既に結果出力ファイルがある場合は削除しておく
                        if (File.Exists(dlg.FileName))
                        {
                            File.Delete(dlg.FileName);
                        }

                        // Shift-JISで出力する
                        using (FileStream fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                        using (StreamWriter writer = new StreamWriter(fs, Encoding.GetEncoding("Shift-JIS")))
                        {
                            // This header fixes the column order users fill in; no data rows are
                            // written.
                            writer.WriteLine("診療年月,診療科コード,診療科名称,レセプト番号,受付番号,特別審査委員会,明細種別,保険者番号,老人市町村番号,第一公費負担者番号,第二公費負担者番号,第三公費負担者番号,第四公費負担者番号,区分（入院/外来）,高額療養費負担区分,職務上の事由,老人減免区分,検索番号,請求情報,氏名,カルテ番号等,箇所１,法別番号,増減点数（金額）,事由,負担（請求内容）,請求内容,負担（補正・査定後内容）,補正・査定後内容");
                        }

                        // By this point the writer and stream are closed, so the file is complete
                        // before it is logged and shown in Explorer.
                        Log.OutLog(LogType.Info, ZalnemexFunc.ImportFile_Niji, string.Format("二次査定入力用テンプレートをダウンロードしました。" + Defs.CRLF + "ファイルパス[{0}]", dlg.FileName), "");
                        MessageBox.Show(this, "二次査定入力用テンプレートをダウンロードしました。", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // 指定したファイルを選択した状態でエクスプローラーを開く
                        Process.Start("explorer.exe", string.Format("/select,\"{0}\"", dlg.FileName));
                    }
                }
            }
            catch (Exception _ex)
            {
                string strErrMsg = "二次査定入力用テンプレートをダウンロードできませんでした。" + Defs.CRLF + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region btnShowManual_Click()

        /// <summary>
        /// Opens the PDF next to the entry assembly with its default handler. A missing file or
        /// handler raises an exception here, which is logged under ZalnemexFunc.General rather than the
        /// import function.
        /// </summary>
        private void btnShowManual_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "myus二次査定取込用マニュアル.pdf"));
            }
            catch (Exception _ex)
            {
                string strErrMsg = "二次査定取込用マニュアルを表示できませんでした。" + Defs.CRLF + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.General, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region btnClose_Click()

        /// <summary>
        /// Close still raises FormClosing, so it is refused while an import is running.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        #endregion

        #region dgvData_CellContentClick()

        private void dgvData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 2 is clmDeleteData, the third column added by AddColumns; clicks on any
                // other column do nothing.
                if (e.ColumnIndex == 2)
                {
                    // 削除処理
                    m_logic = new ImportLogic(this, false);
                    // Only the row index is passed; row 0 is last month and each later row is one
                    // month earlier, as Load built them.
                    m_logic.ExecuteDelete(e.RowIndex);
                }
            }
            catch (Exception _ex)
            {
                var strErrMsg = "取り込み済データの削除に失敗しました。\n" + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region dgvData_Paint()

        /// <summary>
        /// Draws header decorations over the default painting: a separator under the column
        /// headers, the vertical 削除 label for column 2, and the 社保 and 国保 bands across column pairs
        /// 3–4 and 5–6 in the upper half that dgvData_CellPainting leaves empty. Exceptions are
        /// swallowed so a failed draw does not break the grid.
        /// </summary>
        private void dgvData_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // 列ヘッダーと行ヘッダーとの間の区切り線を引く
                Rectangle r = dgvData.GetRowDisplayRectangle(dgvData.FirstDisplayedScrollingRowIndex, true);
                // The line sits at the column-header height and spans the width of the first
                // visible row.
                e.Graphics.DrawLine(Defs.COLUMN_HEADER_BORDER_PEN, new Point(r.Left, dgvData.TopLeftHeaderCell.Size.Height),
                    new Point(r.Right - 2, dgvData.TopLeftHeaderCell.Size.Height));

                for (int i = 0; i < dgvData.ColumnCount; i++)
                {
                    // Column 2 has an empty HeaderText, so its header text comes only from this
                    // drawing.
                    if (i == 2)
                    {
                        // 削除列の列ヘッダテキスト描画
                        Rectangle rcellHeader = dgvData.GetCellDisplayRectangle(i, -1, true);
                        rcellHeader.X -= 2;

                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        // DirectionVertical stacks the two characters top to bottom inside the
                        // narrow 40-pixel column.
                        sf.FormatFlags = StringFormatFlags.DirectionVertical;

                        using (Brush br = new SolidBrush(dgvData.ColumnHeadersDefaultCellStyle.ForeColor))
                        {
                            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                            e.Graphics.DrawString("削除", dgvData.ColumnHeadersDefaultCellStyle.Font, br, rcellHeader, sf);
                        }
                    }
                    else if (i == 3 || i == 5)
                    {
                        // 科目のヘッダー背景とテキストを描画
                        Rectangle rcellHeaderBack = dgvData.GetCellDisplayRectangle(i, -1, true);
                        // The band covers the upper half of this column and the next, inset one
                        // pixel. With 70-pixel columns and a 96-pixel header it is 70*2-2 = 138
                        // wide and 96/2-2 = 46 tall, so columns 3 and 4, and columns 5 and 6, must
                        // keep equal widths.
                        rcellHeaderBack.X += 1;
                        rcellHeaderBack.Y += 1;
                        rcellHeaderBack.Width = rcellHeaderBack.Width * 2 - 2;
                        rcellHeaderBack.Height = rcellHeaderBack.Height / 2 - 2;

                        using (Brush br = new SolidBrush(dgvData.ColumnHeadersDefaultCellStyle.BackColor))
                        {
                            // Filling with the header back colour covers the border between the
                            // two columns so the pair reads as one header; the line below it
                            // separates the band from the DPC and 医科 captions.
                            e.Graphics.FillRectangle(br, rcellHeaderBack);
                            e.Graphics.DrawLine(Defs.COLUMN_HEADER_BORDER_PEN, new Point(rcellHeaderBack.Left - 1, rcellHeaderBack.Bottom),
                                new Point(rcellHeaderBack.Right - 1, rcellHeaderBack.Bottom));
                        }

                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;

                        using (Brush br = new SolidBrush(dgvData.ColumnHeadersDefaultCellStyle.ForeColor))
                        {
                            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                            e.Graphics.DrawString(i == 3 ? "社保" : "国保", dgvData.ColumnHeadersDefaultCellStyle.Font, br, rcellHeaderBack, sf);
                        }
                    }
                }
            }
            catch { }
        }

        #endregion

        #region dgvData_CellPainting()

        private void dgvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Only the last column gets an explicit right border, which closes the grid's
                // right edge.
                if (e.ColumnIndex == dgvData.ColumnCount - 1)
                {
                    e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                }

                // Every cell drops its bottom edge and keeps a top edge. Year cells (column 0)
                // below row 0 for which Util.IsSameCellValue reports a match lose the top edge
                // too, so consecutive months of one year look like one merged cell.
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                e.AdvancedBorderStyle.Top = (e.RowIndex != 0 && e.ColumnIndex == 0 && Util.IsSameCellValue(dgvData, e.ColumnIndex, e.RowIndex)) ?
                    DataGridViewAdvancedCellBorderStyle.None : DataGridViewAdvancedCellBorderStyle.Single;
            }
            catch { }

            // 列ヘッダーの下半分にテキストを描画
            try
            {
                // Header cells of columns 2 to 5 draw their caption only in the lower half and
                // leave the upper half for the bands and vertical text from dgvData_Paint. Column
                // 6 keeps default painting; the header style's BottomCenter alignment already puts
                // its caption low.
                if (e.RowIndex == -1 && 2 <= e.ColumnIndex && e.ColumnIndex <= 5)
                {
                    e.PaintBackground(e.CellBounds, false);

                    // With the 96-pixel header, content is drawn in a 48-pixel strip that starts
                    // 48 pixels below the cell's top.
                    Rectangle r = e.CellBounds;
                    r.Y += (e.CellBounds.Height / 2);
                    r.Height = e.CellBounds.Height / 2;
                    e.PaintContent(r);

                    // Marks the cell as painted so the default painter does not redraw the caption
                    // over the full cell.
                    e.Handled = true;
                }
            }
            catch { }
        }

        #endregion

        #region dgvData_CellFormatting()

        /// <summary>
        /// Blanks repeated year text so each year appears once, while row 0 and whichever row is at
        /// the top of the view always keep their year.
        /// </summary>
        private void dgvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex == 0)
                {
                    return;
                }

                // The top visible row shows its value even when it repeats the row above, so a
                // scrolled view never starts with a blank year.
                if (dgvData.FirstDisplayedScrollingRowIndex == e.RowIndex)
                {
                    e.Value = dgvData[e.ColumnIndex, e.RowIndex].Value;
                    e.FormattingApplied = true;
                }
                else if (e.ColumnIndex == 0 && Util.IsSameCellValue(dgvData, e.ColumnIndex, e.RowIndex))
                {
                    e.Value = "";
                    e.FormattingApplied = true;
                }
            }
            catch { }
        }

        #endregion

        #region dgvData_CellMouseMove()

        private void dgvData_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only status cells (column 3 and later) on data rows raise a tooltip; anywhere
                // else PopupTooltip hides it. The cell Tag comes from CreateImportInfoCell and is
                // null for a month not yet imported, which produces no message.
                PopupTooltip(e.RowIndex != -1 && e.ColumnIndex >= 3, () =>
                {
                    var obj = (ImportDataInfo)dgvData[e.ColumnIndex, e.RowIndex].Tag;

                    if (obj == null)
                    {
                        return null;
                    }
                    else
                    {
                        return string.Format("取り込み日時: {0}\nファイル名: {1}", obj.ImportDate, obj.FileName);
                    }
                });
            }
            catch { }
        }

        #endregion

        #region dgvData_CellMouseLeave()

        /// <summary>
        /// Leaving a cell hides the label and aborts any pending thread; entering the next cell
        /// raises CellMouseMove again.
        /// </summary>
        private void dgvData_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            HideTooltip();
        }

        #endregion

        #region dgvData_Scroll()

        private void dgvData_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // The blanking in dgvData_CellFormatting depends on
                // FirstDisplayedScrollingRowIndex, so column 0 is repainted on every scroll to
                // restore the year on the new top row.
                dgvData.InvalidateColumn(0);
            }
            catch { }
        }
        #endregion

        #region lblDDArea_DragEnter()

        /// <summary>
        /// Accepts the drag as Copy as soon as one dropped path is an existing file. Other data,
        /// paths that are not existing files, or an error while reading the data all give None.
        /// </summary>
        private void lblDDArea_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] aryFilePath = (string[])e.Data.GetData(DataFormats.FileDrop);

                    foreach (var strFile in aryFilePath)
                    {
                        if (File.Exists(strFile))
                        {
                            e.Effect = DragDropEffects.Copy;
                            return;
                        }
                    }
                }
                e.Effect = DragDropEffects.None;
            }
            catch
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #region lblDDArea_DragDrop()

        private void lblDDArea_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Paths already listed are dropped by a case-insensitive comparison with each
                // row's ExecuteImportInfo.FilePath, so a file dropped again is not added twice.
                string[] files = ((string[])e.Data.GetData(DataFormats.FileDrop))
                    .Where(_strFile =>
                    {
                        // ファイルの場合は、ファイルリストにまだ無いこと
                        if (File.Exists(_strFile))
                        {
                            for (int i = 0; i < dgvImportFiles.Rows.Count; i++)
                            {
                                if (((ExecuteImportInfo)dgvImportFiles.Rows[i].Tag).FilePath.ToLower() == _strFile.ToLower())
                                {
                                    return false;
                                }
                            }
                        }

                        return true;
                    }).ToArray();

                // ファイル最大数チェック
                if (files.Length + dgvImportFiles.RowCount > Defs.INT_IMPORT_FILE_COUNT_LIMIT)
                {
                    // The limit counts rows already listed plus the new paths left after
                    // filtering. With 40 rows listed, dropping 9 new files gives 49, so the whole
                    // drop is rejected and nothing is added.
                    MessageBox.Show(this, string.Format("同時に取り込み可能なファイル数は{0}個までです。\r\n取り込みファイルリストからファイルを削除し、再度ファイルをドロップしてくてください。", Defs.INT_IMPORT_FILE_COUNT_LIMIT), "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                foreach (string fp in files)
                {
                    // Every remaining path is listed even if it has a problem. The message from
                    // Util.GetDDFileErrorInfo_Niji, checked against the current status grid, only
                    // decides the warning icon and a log entry; null means no warning.
                    var inf = new ExecuteImportInfo(fp, false);
                    var msg = Util.GetDDFileErrorInfo_Niji(inf, dgvData);

                    #region 取り込みリストにファイルを追加する

                    // Tag keeps the ExecuteImportInfo; the duplicate check above and the hover
                    // tooltip both read it back from the row.
                    DataGridViewRow dr = new DataGridViewRow()
                    {
                        Height = 40,
                        Tag = inf
                    };

                    // The four cells match clmFileName, clmFileType, clmDeleteFile and clmInfo; a
                    // 1×1 bitmap fills the image cell when there is no warning, leaving it
                    // visually empty.
                    dr.Cells.AddRange(
                        new DataGridViewTextBoxCell() { Value = inf.FileName },     // ファイル名
                        new DataGridViewTextBoxCell() { Value = (inf.ImportTargetDisp != null ? inf.ImportTargetDisp : "－") },  // 種別
                        new DataGridViewButtonCell() { Value = "×" },           // 削除ボタン
                        new DataGridViewImageCell() { Value = (msg != null ? Properties.Resources.warn : new Bitmap(1, 1)) }  // 警告メッセージ
                    );
                    dgvImportFiles.Rows.Add(dr);

                    #endregion

                    // ドロップされた時点でエラーの場合はログにも出力
                    if (msg != null)
                    {
                        Log.OutLog(LogType.Warning, ZalnemexFunc.ImportFile_Niji, string.Format("ドロップしたファイルは取り込み可能なファイルではありません。" + Defs.CRLF + "{0}" + Defs.CRLF + "ファイル名[{1}]", msg, inf.FileName), "");
                    }
                }
            }
            catch (Exception _ex)
            {
                var strErrMsg = "取り込みファイルの登録に失敗しました。\n" + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region lblDDArea_Paint()

        /// <summary>
        /// Draws a dashed 3-pixel frame inside the label; the right and bottom lines sit at Width-2
        /// and Height-2 so the thick pen stays within the visible area.
        /// </summary>
        private void lblDDArea_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.Black, 3f))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                e.Graphics.DrawLine(pen, 1, 1, lblDDArea.Width, 1);
                e.Graphics.DrawLine(pen, lblDDArea.Width - 2, 1, lblDDArea.Width - 2, lblDDArea.Height);
                e.Graphics.DrawLine(pen, lblDDArea.Width - 2, lblDDArea.Height - 2, 1, lblDDArea.Height - 2);
                e.Graphics.DrawLine(pen, 1, lblDDArea.Height, 1, 1);
            }
        }

        #endregion

        #region dgvImportFiles_CellContentClick()

        private void dgvImportFiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 2 is clmDeleteFile; removing the row only takes the file off the import
                // list and leaves the file on disk untouched.
                if (e.ColumnIndex == 2)
                {
                    dgvImportFiles.Rows.RemoveAt(e.RowIndex);

                    // ここまでで選択セルを解除しておかないと、削除した次のセルを削除しようとしてしまう。
                    dgvImportFiles.CurrentCell = null;
                }
            }
            catch (Exception _ex)
            {
                var strErrMsg = "取り込みファイルの登録削除に失敗しました。\n" + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region dgvImportFiles_CellMouseMove()

        private void dgvImportFiles_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only the info column (3) raises a tooltip. The message is recomputed against
                // dgvData on every move rather than stored at drop time, so it reflects imports or
                // deletes made since the drop; a null result shows nothing.
                PopupTooltip(e.RowIndex != -1 && e.ColumnIndex == 3, () =>
                {
                    return Util.GetDDFileErrorInfo_Niji((ExecuteImportInfo)dgvImportFiles.Rows[e.RowIndex].Tag, dgvData);
                });
            }
            catch { }
        }

        #endregion

        #region dgvImportFiles_CellMouseLeave()

        private void dgvImportFiles_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            HideTooltip();
        }

        #endregion

        #region dgvImportFiles_Paint()

        /// <summary>
        /// The delete column's header text is empty, so 削除 is drawn over it at 12pt, in the same
        /// font face and colour as dgvData's headers but smaller.
        /// </summary>
        private void dgvImportFiles_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // 削除の列ヘッダーテキスト描画
                Rectangle rcellHeader = dgvImportFiles.GetCellDisplayRectangle(2, -1, true);

                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                using (Brush br = new SolidBrush(dgvData.ColumnHeadersDefaultCellStyle.ForeColor))
                {
                    using (Font fontHD = new Font(dgvData.ColumnHeadersDefaultCellStyle.Font.Name, 12f))
                    {
                        e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                        e.Graphics.DrawString("削除", fontHD, br, rcellHeader, sf);
                    }
                }
            }
            catch { }
        }

        #endregion

        #region btnImport_Click()

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // m_logic was built with this form, so it can reach the IImportForm members below
                // (ImportLog, GetDataGridView, GetImportFilesDataGridView). Exceptions thrown from
                // the call itself are logged and shown here.
                m_logic.ExecuteImport();
            }
            catch (Exception _ex)
            {
                var strErrMsg = "ファイルの取り込みに失敗しました。\n" + _ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, strErrMsg, _ex);
                MessageBox.Show(this, strErrMsg, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        // ↑　イベントハンドラ
        // --------------------
        // ↓　コールバック関数

        #region EnableControls()

        public void EnableControls(bool _bolEnable)
        {
            // NOP
        }

        #endregion

        #region ImportLog()

        /// <summary>
        /// May be called from a worker thread. Line breaks inside the message are removed so every
        /// entry is one timestamped line; the caret then moves to the end and the box scrolls to
        /// it.
        /// </summary>
        public void ImportLog(string _str)
        {
            Action actImportLog = () =>
            {
                try
                {
                    // Reassigns the whole Text on each entry, so each append costs more as the log
                    // grows.
                    txtImportLog.Text
                        += string.Format("{0} ", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")) + _str.Replace(Defs.CRLF, "") + Defs.CRLF;
                    txtImportLog.Select(txtImportLog.Text.Length, 0);
                    txtImportLog.ScrollToCaret();
                }
                catch { }
            };

            if (InvokeRequired)
            {
                // Invoke runs the append on the UI thread and blocks the caller until it finishes,
                // so log lines appear in call order.
                this.Invoke(actImportLog);
            }
            else
            {
                actImportLog();
            }
        }

        #endregion

        #region GetDataGridView()

        /// <summary>
        /// Hands the status grid to outside callers; its rows and columns follow the layout Load
        /// and AddColumns build.
        /// </summary>
        public DataGridView GetDataGridView()
        {
            return dgvData;
        }

        #endregion

        #region GetImportFilesDataGridView()

        /// <summary>
        /// Hands out the drop list, whose row Tags are ExecuteImportInfo objects.
        /// </summary>
        public DataGridView GetImportFilesDataGridView()
        {
            return dgvImportFiles;
        }

        #endregion

        // ↑　コールバック関数
        // --------------------
        // ↓　プライベート関数

        #region AddColumns()

        /// <summary>
        /// DataGridView列追加
        /// </summary>
        private void AddColumns()
        {
            // Columns are created here because the designer only declares these fields. The
            // AddRange order fixes indices 0 to 6, which every handler uses by number.
            clmYear = new DataGridViewTextBoxColumn();
            clmMonth = new DataGridViewTextBoxColumn();
            clmDeleteData = new controls.DataGridViewDisableButtonColumn();
            clmSyahoDpc = new DataGridViewTextBoxColumn();
            clmSyahoIka = new DataGridViewTextBoxColumn();
            clmKokuhoDpc = new DataGridViewTextBoxColumn();
            clmKokuhoIka = new DataGridViewTextBoxColumn();
            dgvData.Columns.AddRange(new DataGridViewColumn[] {
                this.clmYear,
                this.clmMonth,
                this.clmDeleteData,
                this.clmSyahoDpc,
                this.clmSyahoIka,
                this.clmKokuhoDpc,
                this.clmKokuhoIka});

            // 年
            clmYear.Frozen = true;
            clmYear.HeaderText = "年";
            clmYear.Name = "clmYear";
            clmYear.ReadOnly = true;
            clmYear.Resizable = DataGridViewTriState.False;
            clmYear.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmYear.HeaderCell.Style = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmYear.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmYear.Width = 100;

            // 月
            clmMonth.Frozen = true;
            clmMonth.HeaderText = "月";
            clmMonth.Name = "clmMonth";
            clmMonth.ReadOnly = true;
            clmMonth.Resizable = DataGridViewTriState.False;
            clmMonth.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmMonth.HeaderCell.Style = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmMonth.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmMonth.Width = 70;

            // 削除
            clmDeleteData.Frozen = true;
            // Empty caption: dgvData_Paint draws the vertical 削除 text in its place.
            clmDeleteData.HeaderText = "";
            clmDeleteData.Name = "clmDeleteData";
            clmDeleteData.Resizable = DataGridViewTriState.False;
            clmDeleteData.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmDeleteData.HeaderCell.Style = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmDeleteData.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleRight
            };
            clmDeleteData.Width = 40;

            // 社保ＤＰＣ
            clmSyahoDpc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // Status columns 3 to 6 are each 70 pixels wide. dgvData_Paint doubles the widths of
            // columns 3 and 5 for the 社保 and 国保 bands, so each pair must stay equal.
            clmSyahoDpc.Frozen = true;
            // The DPC and 医科 captions repeat for both insurers; only the painted band above tells
            // them apart.
            clmSyahoDpc.HeaderText = "DPC";
            clmSyahoDpc.Name = "clmSyahoDpc";
            clmSyahoDpc.ReadOnly = true;
            clmSyahoDpc.Resizable = DataGridViewTriState.False;
            clmSyahoDpc.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmSyahoDpc.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
            };
            clmSyahoDpc.Width = 70;

            // 社保医科
            clmSyahoIka.Frozen = true;
            clmSyahoIka.HeaderText = "医科";
            clmSyahoIka.Name = "clmSyahoIka";
            clmSyahoIka.ReadOnly = true;
            clmSyahoIka.Resizable = DataGridViewTriState.False;
            clmSyahoIka.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmSyahoIka.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
            };
            clmSyahoIka.Width = 70;

            // 国保ＤＰＣ
            clmKokuhoDpc.Frozen = true;
            clmKokuhoDpc.HeaderText = "DPC";
            clmKokuhoDpc.Name = "clmKokuhoDpc";
            clmKokuhoDpc.ReadOnly = true;
            clmKokuhoDpc.Resizable = DataGridViewTriState.False;
            clmKokuhoDpc.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmKokuhoDpc.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
            };
            clmKokuhoDpc.Width = 70;

            // 国保医科
            clmKokuhoIka.Frozen = true;
            clmKokuhoIka.HeaderText = "医科";
            clmKokuhoIka.Name = "clmKokuhoIka";
            clmKokuhoIka.ReadOnly = true;
            clmKokuhoIka.Resizable = DataGridViewTriState.False;
            clmKokuhoIka.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmKokuhoIka.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
            };
            clmKokuhoIka.Width = 70;
        }

        #endregion

        #region CreateImportInfoCell

        private DataGridViewCell CreateImportInfoCell(ImportDataInfo _idf)
        {
            // Tag carries the lookup result for the hover tooltip; the image is the check resource
            // when imported and the blank resource otherwise.
            return new DataGridViewImageCell()
            {
                Tag = _idf,
                Value = (_idf != null ? Properties.Resources.check : Properties.Resources.blank)
            };
        }

        #endregion

        #region IsImportedDate()

        /// <summary>
        /// 取込ファイル情報から、日付とファイル種別を検索
        /// </summary>
        /// <returns>ヒットした場合は取込情報 ヒットしない場合はnull</returns>
        private ImportDataInfo IsImportedDate(DataSet _ds, string _strDate, int _intType)
        {
            // Linear scan over the fetched rows, called four times per month row. If one type and
            // month appear more than once, the first row in the descending date order wins.
            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                // System.Data.SQLite returns INTEGER columns as boxed long values, so the value is
                // unboxed as long before narrowing; unboxing straight to int would throw. The
                // string cast needs target_sinryo_date to be text.
                if ((int)(long)dr[0] == _intType &&
                    (string)dr[1] == _strDate)
                {
                    // Passes file_name, then import_date, to ImportDataInfo.
                    return new ImportDataInfo((string)dr[2], (string)dr[3]);
                }
            }

            return null;
        }

        #endregion

        #region ShowPieGraphTooltip()

        /// <summary>
        /// ツールチップ表示（別スレッドから呼ばれた場合はInvokeで切り替える）
        /// </summary>
        public void ShowPieGraphTooltip(Point _pt)
        {
            // Called with the position that PopupTooltip gave its thread. The label shows only if
            // that point still equals m_ptPrevTooltipPos, so a thread that outlives a move to a
            // new position does nothing.
            Action act = () =>
            {
                try
                {
                    if (m_ptPrevTooltipPos == _pt)
                    {
                        // 位置が変わっていない場合のみ表示
                        lblTooltip.Location = _pt;
                        lblTooltip.BringToFront();
                        lblTooltip.Show();
                    }
                }
                catch { }
            };

            // Switches to the UI thread with Invoke when called from the tooltip thread.
            if (InvokeRequired)
            {
                Invoke(act);
            }
            else
            {
                act();
            }
        }

        #endregion

        #region PopupTooltip()

        /// <summary>
        /// Shows or schedules a tooltip when _bolCondition holds and _getMsg returns text; if the
        /// condition fails, it hides the label and aborts any pending thread. A null message leaves
        /// the current state unchanged.
        /// </summary>
        private void PopupTooltip(bool _bolCondition, Func<string> _getMsg)
        {
            if (_bolCondition)
            {
                // One pixel below and right of the cursor, in form client coordinates.
                Point pt = this.PointToClient(Cursor.Position);
                pt.Offset(1, 1);
                string strMsg = _getMsg();

                if (strMsg != null)
                {
                    // lblTooltip is AutoSize, so its Width and Height already fit this text for
                    // the edge checks below.
                    lblTooltip.Text = strMsg;

                    // ツールチップが画面の右端からはみ出さないようにする
                    if (pt.X + lblTooltip.Width > this.ClientRectangle.Width)
                    {
                        // Example: with the 1371-pixel client width, a 300-pixel label at X 1200
                        // would overflow, so X becomes 1371 - 320 = 1051, leaving a 20-pixel
                        // margin.
                        pt.X = this.ClientRectangle.Width - (lblTooltip.Width + 20);
                    }

                    // ツールチップが画面の下端からはみ出さないようにする
                    if (pt.Y + lblTooltip.Height > this.ClientRectangle.Height)
                    {
                        pt.Y = this.ClientRectangle.Height - (lblTooltip.Height + 20);
                    }

                    // 前回表示ツールチップと違う位置の場合はタスク起動
                    if (m_ptPrevTooltipPos != pt)
                    {
                        // An older thread is aborted and the label hidden before a new one starts,
                        // so at most one thread is ever pending.
                        if (m_threadShowTooltip != null)
                        {
                            lblTooltip.Hide();
                            m_threadShowTooltip.Abort();
                            m_threadShowTooltip = null;
                        }

                        m_threadShowTooltip = new Thread(Util.ShowPieGraphTooltipThread);
                        // The thread receives the form, the adjusted point and 700, packed into
                        // one object array.
                        m_threadShowTooltip.Start(new object[] { this, pt, 700 });
                        m_ptPrevTooltipPos = pt;
                    }
                }
            }
            else
            {
                // Condition failed: hide now and cancel any thread that would show the label
                // later.
                lblTooltip.Hide();
                if (m_threadShowTooltip != null)
                {
                    m_threadShowTooltip.Abort();
                    m_threadShowTooltip = null;
                }
            }
        }

        #endregion

        #region HideTooltip()

        /// <summary>
        /// ツールチップ非表示
        /// </summary>
        private void HideTooltip()
        {
            // Can be called any number of times; with no pending thread it only hides the label.
            try
            {
                // ツールチップ非表示
                lblTooltip.Hide();

                if (m_threadShowTooltip == null)
                {
                    return;
                }

                // 表示待ちのスレッドがあれば破棄
                m_threadShowTooltip.Abort();
                m_threadShowTooltip = null;
            }
            catch { }
        }

        #endregion
    }
}
