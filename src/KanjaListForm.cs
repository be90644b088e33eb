/*
 * Shows adjusted-claim rows from a DataTable in a virtual-mode grid. SetDataSource stores the
 * table and sets only the row count, and the grid then pulls each cell through CellValueNeeded,
 * where GetSateiJiyuIchiran maps a column position to a table field. CellFormatting and
 * CellPainting share one test to blank repeated values and hide the line between rows of the same
 * group, and Scroll repaints the grid so the new top row shows its values again. Ctrl+C and the
 * context menu both copy the selection through CopyClipboard, which turns the blanking off while
 * copying. Hovering a cell hands the form, a position and a delay to
 * Util.ShowPieGraphTooltipThread on a new thread, and ShowPieGraphTooltip shows the label only if
 * that position is still the last one stored.
 */
namespace ScoreContactReport
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ScoreContactReport.controls;
    using System.Threading;
    using System.ComponentModel;

    /// <summary>
    /// 患者一覧フォーム
    /// </summary>
    public partial class KanjaListForm : Form, IPieGraphTooltip
    {
        /// <summary>
        /// 最終ツールチップ表示位置
        /// </summary>
        private System.Drawing.Point m_ptPrevTooltipPos = System.Drawing.Point.Empty;

        /// <summary>
        /// 診療年月のカラム
        /// </summary>
        private DataGridViewTextBoxColumn clmSinryoDate;

        /// <summary>
        /// 取込年月のカラム
        /// </summary>
        private DataGridViewTextBoxColumn clmTorikomiDate;

        /// <summary>
        /// 取込済みを表示しているか
        /// </summary>
        private bool m_bolIsTorikomiZuki;

        /// <summary>
        /// 一覧データソース
        /// </summary>
        private DataTable m_dtData;

        /// <summary>
        /// フォーマットの無効化フラグ
        /// </summary>
        private bool m_bolDisableFormat;

        /// <summary>
        /// ツールチップ表示用スレッド
        /// </summary>
        private Thread m_threadShowTooltip;

        /// <summary>
        /// Initializes a new instance of the <see cref="KanjaListForm"/> class.
        /// </summary>
        /// <param name="_bolIsTorikomiZuki">取込済みを表示するか</param>
        public KanjaListForm(bool _bolIsTorikomiZuki)
        {
            // Kept for GetSateiJiyuIchiran, which must feed columns 0 and 1 in the same order as
            // the two date columns inserted below.
            this.m_bolIsTorikomiZuki = _bolIsTorikomiZuki;

            // The designer columns are created here, and the two date columns are inserted ahead
            // of them afterwards, so each designer column ends up two positions to the right of
            // its designer index.
            this.InitializeComponent();

            this.clmSinryoDate = new DataGridViewTextBoxColumn();

            this.clmSinryoDate.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight };
            this.clmSinryoDate.HeaderText = "診療年月";
            this.clmSinryoDate.Name = "clmSinryoDate";
            this.clmSinryoDate.ReadOnly = true;
            this.clmSinryoDate.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.clmSinryoDate.Width = 120;
            this.clmSinryoDate.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.clmTorikomiDate = new DataGridViewTextBoxColumn();

            this.clmTorikomiDate.DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight };
            this.clmTorikomiDate.HeaderText = "取込年月";
            // Both date columns carry the Name clmSinryoDate, and that is the name SetDataSource
            // uses to look up a column to relabel.
            this.clmTorikomiDate.Name = "clmSinryoDate";
            this.clmTorikomiDate.ReadOnly = true;
            this.clmTorikomiDate.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.clmTorikomiDate.Width = 120;
            this.clmTorikomiDate.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The month the search was run on goes in column 0. When _bolIsTorikomiZuki is true,
            // the import-month column leads and the service-month column follows; otherwise the
            // order is reversed.
            this.dgvData.Columns.Insert(0, _bolIsTorikomiZuki ? this.clmTorikomiDate : clmSinryoDate);
            this.dgvData.Columns.Insert(1, _bolIsTorikomiZuki ? this.clmSinryoDate : clmTorikomiDate);
        }

        /// <summary>
        /// 一覧セルの値取得
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Virtual mode keeps no values in the grid, so every displayed or copied cell
                // comes from here. An exception, for example when Owner is not a MainForm, is
                // swallowed and leaves e.Value unset.
                e.Value = this.GetSateiJiyuIchiran(this.m_dtData, e.RowIndex, e.ColumnIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 一覧セルの表示書式変更
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Row 0 has no previous row to compare with. While CopyClipboard runs, this flag
                // is set so the copied text keeps every value.
                if (this.m_bolDisableFormat || e.RowIndex == 0)
                {
                    return;
                }

                // ヘッダーに被る行はそのまま表示
                if (this.dgvData.FirstDisplayedScrollingRowIndex == e.RowIndex)
                {
                    // The first visible row always shows its value, even when it repeats the row
                    // above, so a group cut off by the scroll edge still shows its labels.
                    e.Value = this.dgvData[e.ColumnIndex, e.RowIndex].Value;
                    e.FormattingApplied = true;

                    return;
                }

                // 同じ値が表示されている場合は表示を省略
                if (e.ColumnIndex <= this.clmHokenjaNo.DisplayIndex
                    && (string)this.m_dtData.Rows[e.RowIndex][this.clmKarteNo.DisplayIndex]
                    == (string)this.m_dtData.Rows[e.RowIndex - 1][this.clmKarteNo.DisplayIndex]
                    && Util.IsSameCellValue(this.dgvData, e.ColumnIndex, e.RowIndex))
                {
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 一覧セルのペイント
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // ヘッダーの下を線にする
                e.AdvancedBorderStyle.Bottom = e.RowIndex == -1
                    ? DataGridViewAdvancedCellBorderStyle.Single
                    : DataGridViewAdvancedCellBorderStyle.None;

                // 同じ値が表示されている場合は横線を非表示
                if (e.RowIndex > 0
                    && e.ColumnIndex <= this.clmHokenjaNo.DisplayIndex
                    && (string)this.m_dtData.Rows[e.RowIndex][this.clmKarteNo.DisplayIndex]
                    == (string)this.m_dtData.Rows[e.RowIndex - 1][this.clmKarteNo.DisplayIndex]
                    && Util.IsSameCellValue(this.dgvData, e.ColumnIndex, e.RowIndex))
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                }
                else
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 一覧のスクロール時のイベント処理
        /// </summary>
        /// <param name="sender">スクロール対象のコントロール</param>
        /// <param name="e">ScrollEventArgs</param>
        private void dgvData_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Formatting depends on FirstDisplayedScrollingRowIndex, so after a scroll the
                // whole grid is repainted. This brings back the new top row's values and blanks
                // the rows below it again.
                this.dgvData.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// キーダウン時のイベント
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // クリップボードコピー
                if (e.Control && e.KeyCode == Keys.C)
                {
                    // Marking the key handled keeps the grid from also running its own copy
                    // handling for Ctrl+C.
                    this.CopyClipboard();

                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Failures from CopyClipboard, such as the clipboard being held by another
                // process, are logged and shown to the user instead of propagating.
                string strMessage = "クリップボードにコピーできませんでした。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.KanjaIchiran, strMessage, ex);

                MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
        }

        /// <summary>
        /// データのマウスダウン時
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // 右クリックした場合はコンテキストメニューの対象セルを右クリックしたセルに変更
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = this.dgvData.HitTest(e.X, e.Y);

                    // Only an unselected cell in a data row changes the selection, so
                    // right-clicking inside an existing multi-cell selection keeps it for the
                    // copy.
                    if (hitTestInfo.RowIndex != -1 && !this.dgvData[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].Selected)
                    {
                        // 現在の選択状態をクリア
                        foreach (DataGridViewCell cell in this.dgvData.SelectedCells)
                        {
                            cell.Selected = false;
                        }

                        this.dgvData[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex].Selected = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// コンテキストメニューのオープン時処理
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void cmnDataMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu opens only when the grid has rows and the pointer, converted from
                // screen to grid coordinates, is over a data row; otherwise Cancel stays true.
                bool bolIsCancel = true;

                if (this.dgvData.Rows.Count != 0)
                {
                    System.Drawing.Point pt = this.dgvData.PointToClient(Cursor.Position);
                    DataGridView.HitTestInfo hitTestInfo = this.dgvData.HitTest(pt.X, pt.Y);
                    bolIsCancel = hitTestInfo.RowIndex == -1;
                }

                e.Cancel = bolIsCancel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// クリップボードコピーメニューのクリック時処理
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void cmnCopyCsvClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                this.CopyClipboard();

                MessageBox.Show(this, "クリップボードにコピーしました。", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string strMessage = "クリップボードにコピーできませんでした。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.KanjaIchiran, strMessage, ex);

                MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
        }

        /// <summary>
        /// 一覧のセルマウスムーブ時処理
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // データ行
                if (e.RowIndex != -1)
                {
                    // ツールチップ位置を設定
                    System.Drawing.Point pt = this.PointToClient(Cursor.Position);
                    // The point is in form client coordinates because lblTooltip is a child of the
                    // form, not of the grid. It is nudged one pixel right and down from the
                    // pointer.
                    pt.Offset(1, 1);

                    // 表示位置が前回と変わっていたらツールチップ表示スレッドを作成
                    // MouseHoverだとツーチップが自動で表示され、マウスを動かすと非表示になっても
                    // 再表示されないので手動で制御
                    this.lblTooltip.Text = this.dgvData[e.ColumnIndex, e.RowIndex].Value.ToString();

                    // Clamps the label inside the form with a 20-pixel margin. For example, with
                    // client width 984, label width 271 and pt.X 801: 801 + 271 = 1072 > 984, so X
                    // becomes 984 − 291 = 693.
                    if (pt.X + this.lblTooltip.Width > this.ClientRectangle.Width)
                    {
                        pt.X = this.ClientRectangle.Width - (this.lblTooltip.Width + 20);
                    }

                    if (pt.Y + this.lblTooltip.Height > this.ClientRectangle.Height)
                    {
                        pt.Y = this.ClientRectangle.Height - (this.lblTooltip.Height + 20);
                    }

                    // A new thread starts only when the clamped position differs from the last
                    // one, so repeated move events at the same point don't restart the 700 ms
                    // wait. Any running thread is aborted and the label hidden first.
                    if (this.m_ptPrevTooltipPos != pt)
                    {
                        if (this.m_threadShowTooltip != null)
                        {
                            this.lblTooltip.Hide();
                            this.m_threadShowTooltip.Abort();
                            this.m_threadShowTooltip = null;
                        }

                        this.m_threadShowTooltip = new Thread(Util.ShowPieGraphTooltipThread);

                        // オーナー、表示位置、待機ms
                        this.m_threadShowTooltip.Start(new object[] { this, pt, 700 });

                        // Stored so ShowPieGraphTooltip can tell, when the wait ends, whether this
                        // is still the latest position.
                        this.m_ptPrevTooltipPos = pt;
                    }
                }
                else
                {
                    // Moving over the header row cancels the tooltip.
                    this.cancelTooltip(sender, EventArgs.Empty);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 一覧のセルマウスリーブ時処理
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void dgvData_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.cancelTooltip(sender, EventArgs.Empty);
        }


        /// <summary>
        /// データソースを設定
        /// </summary>
        /// <param name="_dt">データ</param>
        /// <param name="_bolIsTorikomiZuki">取込日で検索したか</param>
        public void SetDataSource(DataTable _dt, bool _bolIsTorikomiZuki)
        {
            // Relabels the column found under the name clmSinryoDate according to which date the
            // search used.
            this.dgvData.Columns["clmSinryoDate"].HeaderText = _bolIsTorikomiZuki ? "取込年月" : "診療年月";

            // Rows are not copied: the grid holds only RowCount, and CellValueNeeded reads
            // m_dtData on demand. Changing the table's rows without calling this again leaves
            // RowCount and the table out of step.
            Util.BeginControlUpdate(this.dgvData);

            this.m_dtData = _dt;

            this.dgvData.RowCount = this.m_dtData.Rows.Count;

            Util.EndControlUpdate(this.dgvData);
        }

        /// <summary>
        /// 査定事由一覧行の取得
        /// </summary>
        /// <param name="_dt">データ</param>
        /// <param name="_intRowIdx">行</param>
        /// <param name="_intColIdx">列</param>
        /// <param name="_strSinryoDateFormat">診療日の書式</param>
        /// <returns>査定事由一覧の列の値</returns>
        private object GetSateiJiyuIchiran(DataTable _dt, int _intRowIdx, int _intColIdx, string _strSinryoDateFormat = "yyyy/MM")
        {
            int intCnt = 0;

            // intCnt++ numbers the branches 0, 1, 2 and so on, so branch n serves grid column n.
            // This order must match the columns built by the constructor and designer: two date
            // columns, then 算定 through 内容, 14 in all. Any other index yields an empty string.
            if (_intColIdx == intCnt++)
            {
                // Dates are stored as text, parsed with DateTime.Parse and shown as yyyy/MM.
                // Columns 0 and 1 swap their fields by the same flag the constructor used to order
                // the date columns.
                return DateTime.Parse((string)_dt.Rows[_intRowIdx][this.m_bolIsTorikomiZuki ? "target_sinryo_date" : "sinryo_date"]).ToString(_strSinryoDateFormat);
            }
            else if (_intColIdx == intCnt++)
            {
                return DateTime.Parse((string)_dt.Rows[_intRowIdx][this.m_bolIsTorikomiZuki ? "sinryo_date" : "target_sinryo_date"]).ToString(_strSinryoDateFormat);
            }
            else if (_intColIdx == intCnt++)
            {
                // file_type is read as a long, the type System.Data.SQLite returns for integer
                // columns, then narrowed to int. The same value feeds both the 算定 and 保険 columns.
                return Util.GetSanteiString((int)(long)_dt.Rows[_intRowIdx]["file_type"]);
            }
            else if (_intColIdx == intCnt++)
            {
                return Util.GetHokenString((int)(long)_dt.Rows[_intRowIdx]["file_type"]);
            }
            else if (_intColIdx == intCnt++)
            {
                return Util.GetNyugaiString((string)_dt.Rows[_intRowIdx]["kubun"]);
            }
            else if (_intColIdx == intCnt++)
            {
                // 振り分けに使われたキー以外を表示する場合は変換後を表示(ソース表示設定はそのまま)
                return Util.GetAfterSinryokaName((string)_dt.Rows[_intRowIdx]["sinryoka_name"], ((MainForm)this.Owner).GetSinryokaItems());

            }
            else if (_intColIdx == intCnt++)
            {
                return (string)_dt.Rows[_intRowIdx]["name"];
            }
            else if (_intColIdx == intCnt++)
            {
                return (string)_dt.Rows[_intRowIdx]["karte_no"];
            }
            else if (_intColIdx == intCnt++)
            {
                return (string)_dt.Rows[_intRowIdx]["recept_no"];
            }
            else if (_intColIdx == intCnt++)
            {
                return (string)_dt.Rows[_intRowIdx]["hokenja_no"];
            }
            else if (_intColIdx == intCnt++)
            {
                return Util.GetSinryoKubunString((string)_dt.Rows[_intRowIdx]["kasyo1"]);
            }
            else if (_intColIdx == intCnt++)
            {
                // A DBNull jiyu is passed on as null, as is naiyo_syosai below. Other fields are
                // cast directly and throw on DBNull, which leaves the cell without a value.
                return Util.GetJiyuString(_dt.Rows[_intRowIdx]["jiyu"] != DBNull.Value ? (string)_dt.Rows[_intRowIdx]["jiyu"] : null);
            }
            else if (_intColIdx == intCnt++)
            {
                // zogen_tensu is unboxed as long and narrowed to int, in the same way as
                // file_type.
                return Util.GetSateiKoumokumei(_dt.Rows[_intRowIdx]["jiyu"] != DBNull.Value ? (string)_dt.Rows[_intRowIdx]["jiyu"] : null, (int)(long)_dt.Rows[_intRowIdx]["zogen_tensu"], (string)_dt.Rows[_intRowIdx]["naiyo"], (string)_dt.Rows[_intRowIdx]["hosei_naiyo"]);
            }
            else if (_intColIdx == intCnt++)
            {
                return Util.GetJiyuNaiyoString(_dt.Rows[_intRowIdx]["jiyu"] != DBNull.Value ? (string)_dt.Rows[_intRowIdx]["jiyu"] : null, _dt.Rows[_intRowIdx]["naiyo_syosai"] != DBNull.Value ? (string)_dt.Rows[_intRowIdx]["naiyo_syosai"] : null);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// クリップボードにコピー
        /// </summary>
        private void CopyClipboard()
        {
            try
            {
                // Formatting is switched off so blanked repeat cells are copied with their real
                // values. The finally block restores the flag even if SetDataObject throws, and
                // the exception still reaches the caller, which reports it.
                this.m_bolDisableFormat = true;
                this.dgvData.SuspendLayout();

                Clipboard.SetDataObject(this.dgvData.GetClipboardContent());
            }
            finally
            {
                this.m_bolDisableFormat = false;

                try
                {
                    this.dgvData.ResumeLayout();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ツールチップの表示をキャンセル
        /// </summary>
        /// <param name="sender">イベントの発行元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void cancelTooltip(object sender, EventArgs e)
        {
            try
            {
                // Hides the label, then aborts any waiting thread so a pending display cannot show
                // it again. Clearing the field lets dgvData_CellMouseMove start fresh.
                this.lblTooltip.Hide();

                // ツールチップの表示スレッドを中止して非表示
                if (this.m_threadShowTooltip != null)
                {
                    this.m_threadShowTooltip.Abort();
                    this.m_threadShowTooltip = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 円グラフのツールチップを明示的に表示
        /// </summary>
        /// <param name="_pt">表示座標</param>
        public void ShowPieGraphTooltip(System.Drawing.Point _pt)
        {
            Action act = new Action(() =>
                {
                    try
                    {
                        // Shows the label only if no newer position has been stored since this one
                        // was scheduled, so a request from an older thread is ignored.
                        if (this.m_ptPrevTooltipPos == _pt)
                        {
                            this.lblTooltip.Location = _pt;
                            this.lblTooltip.BringToFront();
                            this.lblTooltip.Show();
                        }
                    }
                    catch
                    {
                    }
                });

            // 別スレッドからの呼び出しはInvoke
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the action has run on the UI thread.
                this.Invoke(act);
            }
            else
            {
                act();
            }
        }
    }
}
