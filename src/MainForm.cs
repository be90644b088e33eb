/*
 * Drives the main report window. Radio buttons pick one of four views (rboSyukei, rboRanking,
 * rboSateiJiyuIchiran, rboTrend). ConditionsChanged lays out the panels and rebuilds dgvData's
 * columns for that view, and LoadDbData then fills in the data. Cell text is pulled on demand by
 * dgvData_CellValueNeeded from the DataTable kept in dgvData.Tag. The shared flag m_bolIsUpdating
 * is held while combos and layout are rebuilt, so change handlers skip reloading, and LoadDbData
 * runs once after it is cleared. Hovering the trend graph moves one marker, pie graphs get a
 * delayed tooltip, and comparisons open at most one SubForm.
 */
using Microsoft.VisualBasic;
using ScottPlot.Plottable;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Media;
using System.Windows.Forms;


namespace ScoreContactReport {
    public partial class MainForm : Form, IPieGraphTooltip {

        /// <summary>
        /// 表示をクリアして条件に応じて表示を設定
        /// </summary>
        /// <remarks>条件が変更された際には必ず実施</remarks>
        private void ConditionsChanged() {
            // Every branch below rebuilds the layout from scratch, so this clearing must come
            // first. Otherwise the previous view's columns would stay, and their cells would look
            // up fields that the new DataTable does not have.
            try {

                //表示をクリア
                this.lblBlankTrendGraph.Visible = false;
                this.lblBlankGraph.Visible = false;
                // Columns are removed one at a time from the front until none remain. On the first
                // call there are none, and the loop does nothing.
                while(dgvData.Columns.Count > 0) {
                    this.dgvData.Columns.RemoveAt(0);
                }


                // 集計
                if(this.rboSyukei.Checked) {
                    // The summary view shows the main conditions and the point-total panel, and
                    // among the graphs only pltGraph.
                    this.pnlMainConditions.Visible = true;
                    this.pnlRankingConditions.Visible = false;
                    this.pnlAssessmentContentsConditions.Visible = false;
                    this.pnlHyoji.Visible = true;
                    this.pnlTensuGokei.Visible = true;
                    this.pnlSinryoKubun_TrendGraph.Visible = false;
                    this.pnlData.Visible = true;
                    this.chkShowHanrei.Visible = false;
                    this.pltGraph.Visible = true;
                    this.pltTrendGraph.Visible = false;
                    this.lblGraphDescription.Visible = false;
                    this.btnTop10Trend.Visible = false;
                    this.btnZennenDogetuHikaku.Visible = false;
                    this.btnZenzennenDogetuHikaku.Visible = false;
                    this.pnlSinryokaCode.Top = 60;
                    this.pnlData.Top = 150;
                    this.pltGraph.Top = 150;
                    this.pltGraph.Width = 770;
                    // The graph is pinned 17 px from the right edge, and the grid fills the space
                    // left of it with a 20 px gap. For example, with ClientSize.Width 1600 the
                    // graph's Left is 1600 - 770 - 17 = 813, and pnlData.Width is 813 - 20 -
                    // pnlData.Left.
                    this.pltGraph.Left = this.ClientSize.Width - this.pltGraph.Width - 17;
                    this.pnlData.Width = this.pltGraph.Left - 20 - this.pnlData.Left;
                    this.pnlData.Height = 490;
                    this.pltGraph.Height = 490;
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 102, Name = "clmSinryoKubun", HeaderText = "区分", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    // dgvData_CellValueNeeded reads the A to D columns and the total by position
                    // (dr[e.ColumnIndex]). Their order here must therefore match the summary
                    // DataTable, with fields 1 to 5 holding A, B, C, D and the total.
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuA", HeaderText = "A査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuB", HeaderText = "B査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuC", HeaderText = "C査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuD", HeaderText = "D査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmTotal", HeaderText = "合計", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    // Returning here means the remaining branches are not evaluated.
                    return;
                }


                // ランキング
                if(this.rboRanking.Checked) {
                    // The ranking view adds the ranking condition panel. That pushes
                    // pnlSinryokaCode down to 130 and the grid and graph to 220, and the graph
                    // narrows to 528 px.
                    this.pnlMainConditions.Visible = true;
                    this.pnlRankingConditions.Visible = true;
                    this.pnlAssessmentContentsConditions.Visible = false;
                    this.pnlHyoji.Visible = true;
                    this.pnlTensuGokei.Visible = false;
                    this.pnlData.Visible = true;
                    this.chkShowHanrei.Visible = false;
                    this.pnlSinryoKubun_TrendGraph.Visible = false;
                    this.pltGraph.Visible = true;
                    this.pltTrendGraph.Visible = false;
                    this.lblGraphDescription.Visible = true;
                    this.btnTop10Trend.Visible = false;
                    this.btnZennenDogetuHikaku.Visible = false;
                    this.btnZenzennenDogetuHikaku.Visible = false;
                    this.pnlSinryokaCode.Top = 130;
                    this.pnlData.Top = 220;
                    this.pltGraph.Top = 220;
                    this.pltGraph.Width = 528;
                    this.pltGraph.Left = this.ClientSize.Width - this.pltGraph.Width - 17;
                    this.pnlData.Width = this.pltGraph.Left - 20 - this.pnlData.Left;
                    this.pnlData.Height = 490;
                    this.pltGraph.Height = 490;
                    // The caption label is overlaid 2 px inside the graph's top-left corner.
                    this.lblGraphDescription.Left = this.pltGraph.Left + 2;
                    this.lblGraphDescription.Top = this.pltGraph.Top + 2;
                    // Unlike the summary columns, clmNo, clmSeikyuKomokuMei and clmKensu are
                    // looked up by field name (ranking, naiyo, kensu).
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 70, Name = "clmNo", HeaderText = "順位", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 102, Name = "clmSinryoKubun", HeaderText = "区分", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 443, Name = "clmSeikyuKomokuMei", HeaderText = "請求項目名", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 82, Name = "clmKensu", HeaderText = "件数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 95, Name = "clmTensu", HeaderText = "点数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    // The graph caption follows whether the ranking is by count or by points. If
                    // neither radio is checked, the previous caption text is kept.
                    if(this.rboKensu.Checked) {
                        this.lblGraphDescription.Text = "件数の上位10件";
                        return;
                    }
                    if(this.rboTensu.Checked) {
                        this.lblGraphDescription.Text = "点数の上位10件";
                        return;
                    }
                    return;

                // 査定事由一覧
                } else if(this.rboSateiJiyuIchiran.Checked) {
                    // The assessment-reason list has no graph. pnlData is stretched across and
                    // down instead of sharing its width with pltGraph.
                    this.pnlMainConditions.Visible = false;
                    this.pnlRankingConditions.Visible = false;
                    this.pnlAssessmentContentsConditions.Visible = true;
                    this.pnlHyoji.Visible = false;
                    this.pnlTensuGokei.Visible = false;
                    this.pnlSinryoKubun_TrendGraph.Visible = false;
                    this.pnlData.Visible = true;
                    this.chkShowHanrei.Visible = false;
                    this.pltGraph.Visible = false;
                    this.pltTrendGraph.Visible = false;
                    this.lblGraphDescription.Visible = false;
                    this.btnTop10Trend.Visible = false;
                    this.btnZennenDogetuHikaku.Visible = false;
                    this.btnZenzennenDogetuHikaku.Visible = false;
                    this.pnlSinryokaCode.Top = 130;
                    this.pnlData.Top = 220;
                    this.pltGraph.Top = 220;
                    // The height runs from 20 px below pnlSinryokaCode to 20 px above the client
                    // bottom. For example, a client height of 900 and a pnlSinryokaCode.Bottom of
                    // 200 give 880 - 220 = 660.
                    this.pnlData.Height = (this.ClientSize.Height - 20) - (this.pnlSinryokaCode.Bottom + 20);
                    
                    // The item choices are reloaded from the database each time this view is
                    // entered. The fixed all-items entry comes first, followed by the distinct
                    // non-empty naiyo values in ascending order.
                    this.cmbAssessmentItems.Items.Clear();
                    this.cmbAssessmentItems.Items.Add("全査定項目");
                    using(DBAccess access = new DBAccess(Defs.STR_DB_FILENAME)) {
                        foreach(DataRow dr in access.GetData($@"
SELECT DISTINCT
  naiyo
FROM
  seikyu_naiyo_syosai
WHERE
  naiyo != ''
ORDER BY
  naiyo ASC
", null).Tables[0].Rows) {
                            this.cmbAssessmentItems.Items.Add(dr[0].ToString());
                        }
                    }
                    // The view always starts on the all-items entry with an empty patient name.
                    // Callers hold m_bolIsUpdating, so handlers that check it do not reload for
                    // these two changes.
                    this.cmbAssessmentItems.SelectedIndex = 0;
                    this.txtKanjaName.Text = "";
                    // The width spans from 20 px right of pnlLeft to 20 px inside the client
                    // rectangle's right edge.
                    this.pnlData.Width = this.ClientRectangle.Right - 20 - (this.pnlLeft.Right + 20);
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 120, Name = "clmSinryoDate", HeaderText = "診療年月", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmSantei", HeaderText = "算定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmHoken", HeaderText = "保険", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmNyugai", HeaderText = "入外", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 180, Name = "clmSinryokaName", HeaderText = "診療科名称", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 240, Name = "clmKanjaName", HeaderText = "患者名", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 190, Name = "clmKarteNo", HeaderText = "カルテ番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 170, Name = "clmReceptNo", HeaderText = "レセプト番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmHokenjaNo", HeaderText = "保険者番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 240, Name = "clmKouhiFutanjaNo1", HeaderText = "第一公費負担者番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 240, Name = "clmKouhiFutanjaNo2", HeaderText = "第二公費負担者番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 240, Name = "clmKouhiFutanjaNo3", HeaderText = "第三公費負担者番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 240, Name = "clmKouhiFutanjaNo4", HeaderText = "第四公費負担者番号", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    // This view also has clmSinryoKubun, but CellValueNeeded reads it from kasyo1
                    // here and from sinryo_kubun in the other views.
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSinryoKubun", HeaderText = "診区", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmJiyu", HeaderText = "事由", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTensu", HeaderText = "点数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTenken", HeaderText = "点検", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateiKoumoku", HeaderText = "査定項目", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateimaeSuryo", HeaderText = "査定前 数量", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateigoSuryo", HeaderText = "査定後 数量", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTani", HeaderText = "単位", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    // The wrap style is set on the cell template, so every cell of clmNaiyo wraps
                    // its text.
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmNaiyo", HeaderText = "内容", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() { Style = new DataGridViewCellStyle { WrapMode = DataGridViewTriState.True } } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmBunseki", HeaderText = "分析", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    // clmNji and clmHonninKazoku use a full-width space as the header, so their
                    // headers look blank.
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmNji", HeaderText = "　", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmHonninKazoku", HeaderText = "　", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    return;

                // 診療区分別推移
                } else if(this.rboTrend.Checked) {
                    // The trend view hides the grid and shows pltTrendGraph. pltGraph is still
                    // sized and placed on the right, because the trend graph's width is derived
                    // from pltGraph.Left below.
                    this.pnlMainConditions.Visible = true;
                    this.pnlRankingConditions.Visible = false;
                    this.pnlAssessmentContentsConditions.Visible = false;
                    this.pnlHyoji.Visible = false;
                    this.pnlTensuGokei.Visible = false;
                    this.pnlSinryoKubun_TrendGraph.Visible = true;
                    this.pnlData.Visible = false;
                    this.pltTrendGraph.Visible = true;
                    this.chkShowHanrei.Visible = true;
                    // This keeps the checkbox drawn above the plot control it overlaps.
                    this.chkShowHanrei.BringToFront();
                    this.btnZennenDogetuHikaku.Visible = true;
                    this.btnZenzennenDogetuHikaku.Visible = true;

                    this.pltGraph.Width = 600;
                    this.pltGraph.Left = this.ClientSize.Width - this.pltGraph.Width - 17;
                    this.pnlData.Width = this.pltGraph.Left - 20 - this.pnlData.Left;
                    this.pnlData.Height = 490;
                    this.pltGraph.Height = 490;

                    this.pnlSinryokaCode.Top = 60;
                    this.pltTrendGraph.Top = 150;
                    this.pltGraph.Top = 150;
                    // The legend checkbox and the comparison buttons are positioned relative to
                    // pltTrendGraph's top-left corner. btnTop10Trend sits 24 px under
                    // lblGraphDescription.
                    this.chkShowHanrei.Left = this.pltTrendGraph.Left + 10;
                    this.chkShowHanrei.Top = this.pltTrendGraph.Top + 13;
                    this.btnZennenDogetuHikaku.Top = this.pltTrendGraph.Top + 5;
                    this.btnZenzennenDogetuHikaku.Top = this.pltTrendGraph.Top + 5;
                    this.lblGraphDescription.Left = this.pltGraph.Left + 2;
                    this.lblGraphDescription.Top = this.pltGraph.Top + 2;
                    this.btnTop10Trend.Left = this.lblGraphDescription.Left;
                    this.btnTop10Trend.Top = this.lblGraphDescription.Top + 24;
                    // pltTrendGraph spans from its own Left to 20 px short of pltGraph, so
                    // pltGraph must already be placed. For example, pltGraph.Left 983 and
                    // pltTrendGraph.Left 300 give a width of 663.
                    this.pltTrendGraph.Width = this.pltGraph.Left - 20 - this.pltTrendGraph.Left;
                    this.pltTrendGraph.Height = 490;
                    this.lblGraphDescription.Text = "";
                    // Whether the comparison buttons are enabled depends on the months currently
                    // selected in the date combos.
                    this.EnableZennenDogetuHikakuButton();
                    return;
                }
            } catch(Exception ex) {
                // Failures here are logged but not shown to the user.
                Log.OutLog(LogType.Error, this.GetConditionFunc(), $"データ表示条件の変更中にエラーが発生しました。\r\n{ex.Message}", ex);
            }
        }


        /// <summary>
        /// Enables each comparison button only if import_file has at least one row inside the
        /// selected From..To range. One button checks the range shifted back one year, the other
        /// two years.
        /// </summary>
        private void EnableZennenDogetuHikakuButton() {
            try {
                // With no imported months the date combos are empty. Both buttons are disabled and
                // the method returns before DateTime.Parse could be given empty text.
                if(m_dtSinryoDate == null || m_dtSinryoDate.Rows.Count == 0) {
                    this.btnZennenDogetuHikaku.Enabled = false;
                    this.btnZenzennenDogetuHikaku.Enabled = false;
                    return;
                }
                using(DBAccess access = new DBAccess(Defs.STR_DB_FILENAME)) {
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    // The combo text is in yyyy/MM form and parses as the first day of that month.
                    // Shifting by whole years keeps the month.
                    var start = DateTime.Parse(this.cmbSinryoDateFrom.Text);
                    var end = DateTime.Parse(this.cmbSinryoDateTo.Text);

                    // The bounds are formatted back to yyyy/MM, so the SQL compares them as text
                    // with target_sinryo_date. Zero-padded months make text order match time
                    // order.
                    param.Add("$target_sinryo_date1", start.AddYears(-1).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date2", end.AddYears(-1).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date3", start.AddYears(-2).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date4", end.AddYears(-2).ToString("yyyy/MM"));

                    // One row returns both counts. COUNT skips the NULL that the CASE yields
                    // outside the range, so each column counts only rows inside its own range.
                    var dt = access.GetData($@"
SELECT
  COUNT(case when $target_sinryo_date1 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date2 THEN 1 END) as zen_nen,
  COUNT(case when $target_sinryo_date3 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date4 THEN 1 END) as zenzen_nen
FROM
  import_file
", param).Tables[0];

                    // The counts are unboxed as long, so the provider must return them as Int64. A
                    // count of zero disables the button.
                    this.btnZennenDogetuHikaku.Enabled = (long)dt.Rows[0][0] != 0L;
                    this.btnZenzennenDogetuHikaku.Enabled = (long)dt.Rows[0][1] != 0L;
                }
            } catch(Exception ex) {
                Log.OutLog(LogType.Error, this.GetConditionFunc(), $"診療年月情報の取得中にエラーが発生しました。\r\n{ex.Message}", ex);
            }
        }


        /// <summary>
        /// 診療年月の一覧(データのある月)
        /// </summary>
        private DataTable m_dtSinryoDate = null;

        /// <summary>
        /// サブ画面(同時に1つだけ開く)
        /// </summary>
        private SubForm m_subForm = null;

        /// <summary>
        /// 推移グラフのLineのリスト(A～D査定)
        /// </summary>
        private List<ScatterPlot> m_lstSignalPlots = new List<ScatterPlot>();

        /// <summary>
        /// カーソルを合わせた時のマーカー
        /// </summary>
        private ScatterPlot m_marker = null;

        /// <summary>
        /// カーソルを合わせた時のマーカー上のテキスト
        /// </summary>
        private ScottPlot.Plottable.Text m_markerText = null;

        /// <summary>
        /// 直前のLineインデックス
        /// </summary>
        private int m_intPrevLineIdx = -1;

        /// <summary>
        /// 直前のPointインデックス
        /// </summary>
        private int m_intPrevPtIdx = -1;

        /// <summary>
        /// クリックしたLineインデックス
        /// </summary>
        private int m_intClickLineIdx = -1;

        /// <summary>
        /// クリックしたPointインデックス
        /// </summary>
        private int m_intClickPtIdx = -1;

        /// <summary>
        /// 直前のツールチップ表示位置
        /// </summary>
        private System.Drawing.Point m_ptPrevTooltipPos = System.Drawing.Point.Empty;

        /// <summary>
        /// ツールチップ表示用スレッド
        /// </summary>
        private System.Threading.Thread m_threadShowTooltip = null;

        /// <summary>
        /// 画面の初期化中・表示条件の切り替え中は条件変更イベントを抑止するフラグ
        /// </summary>
        private bool m_bolIsUpdating = false;

        /// <summary>
        /// Creates the controls and locks both plots, so hover and click hit-testing work against
        /// axes that the user cannot move.
        /// </summary>
        public MainForm() {
            InitializeComponent();

            // フォーカスが外れたらツールチップを消す
            this.Deactivate += cancelTooltip;

            // ズーム・パン操作を無効にする。
            pltGraph.RightClicked -= pltGraph.DefaultRightClickEvent;
            // The default right-click menu, wheel zoom, zoom, pan and double-click benchmark are
            // all turned off. This keeps the axes exactly as each view renders them.
            pltGraph.Configuration.ScrollWheelZoom = false;
            pltGraph.Configuration.Zoom = false;
            pltGraph.Configuration.Pan = false;
            pltGraph.Configuration.DoubleClickBenchmark = false;

            // The trend graph gets the same settings, because its nearest-point search uses the
            // current axis scale.
            pltTrendGraph.RightClicked -= pltTrendGraph.DefaultRightClickEvent;
            pltTrendGraph.Configuration.ScrollWheelZoom = false;
            pltTrendGraph.Configuration.Zoom = false;
            pltTrendGraph.Configuration.Pan = false;
            pltTrendGraph.Configuration.DoubleClickBenchmark = false;
        }

        /// <summary>
        /// 画面load時処理
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e) {
            try {
                // The flag stays true while the combos are filled and the layout is built, so
                // their change events do not each trigger a reload.
                m_bolIsUpdating = true;
                // LoadConditionsItems must run before ConditionsChanged, because the trend layout
                // reads m_dtSinryoDate and the date combo text.
                LoadConditionsItems();
                ConditionsChanged();
            } catch(Exception ex) {
                Log.OutLog(LogType.Error, ZalnemexFunc.General, $"画面の表示中にエラーが発生しました。\r\n{ex.Message}", ex);
                MessageBox.Show(this, $"画面の表示中にエラーが発生しました。\r\n{ex.Message}", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // The flag is cleared in finally, so a failure does not leave every later change
                // handler disabled.
                m_bolIsUpdating = false;
            }
            // LoadDbData runs once, after the flag is cleared, even when building the conditions
            // failed.
            LoadDbData();
        }

        /// <summary>
        /// 診療年月と診療科の選択肢を取込済みデータから作る
        /// </summary>
        private void LoadConditionsItems() {
            using(DBAccess access = new DBAccess(Defs.STR_DB_FILENAME)) {
                // The months with data are kept in m_dtSinryoDate. EnableZennenDogetuHikakuButton
                // later uses its row count to tell whether any data exists.
                m_dtSinryoDate = Util.GetTargetSinryoNengetu(access).Tables[0];
            }
            this.cmbSinryoDateFrom.Items.Clear();
            this.cmbSinryoDateTo.Items.Clear();
            foreach(DataRow dr in m_dtSinryoDate.Rows) {
                // Each month goes into both combos, with the month string serving as both the
                // display text and the condition value that Top10Trend reads.
                this.cmbSinryoDateFrom.Items.Add(new ConditionsItem((string)dr[0], (string)dr[0]));
                this.cmbSinryoDateTo.Items.Add(new ConditionsItem((string)dr[0], (string)dr[0]));
            }
            // 新しい月から並ぶので、開始は最も古い月、終了は最も新しい月
            this.cmbSinryoDateFrom.SelectedIndex = this.cmbSinryoDateFrom.Items.Count - 1;
            // With zero months both combos get SelectedIndex -1 (for From, Count - 1 is -1), which
            // clears the selection rather than throwing.
            this.cmbSinryoDateTo.SelectedIndex = this.cmbSinryoDateTo.Items.Count != 0 ? 0 : -1;

            this.cmbSinryokaCode.Items.Clear();
            // The first entry stands for all departments and carries a null condition. Selecting
            // index 0 makes it the default.
            this.cmbSinryokaCode.Items.Add(new ConditionsItem(Defs.STR_SINRYOKA_ALL, null));
            this.cmbSinryokaCode.Items.AddRange(GetSinryokaItems().ToArray());
            this.cmbSinryokaCode.SelectedIndex = 0;

            // 月が変わるので、クリックした推移の内訳は解除
            m_intClickLineIdx = -1;
            // Both click indices go back to -1, the value that marks nothing clicked.
            m_intClickPtIdx = -1;
        }

        /// <summary>
        /// 診療科の選択肢(取込済みの診療科。名称のない診療科は(未設定))
        /// </summary>
        public List<ConditionsItem> GetSinryokaItems() {
            // Builds one ConditionsItem per row of Defs.STR_SQL_SINRYOKA_CODE_LIST, with the
            // department code as the condition value.
            List<ConditionsItem> lstItems = new List<ConditionsItem>();
            using(DBAccess access = new DBAccess(Defs.STR_DB_FILENAME)) {
                Dictionary<string, object> param = new Dictionary<string, object>();
                // The query window is the 36 months ending with last month. $max is one month
                // before today and $min is 35 months before that, both as yyyy/MM.
                param.Add("$min", DateTime.Now.Date.AddMonths(-1 - 35).ToString("yyyy/MM"));
                param.Add("$max", DateTime.Now.Date.AddMonths(-1).ToString("yyyy/MM"));
                foreach(DataRow dr in access.GetData(Defs.STR_SQL_SINRYOKA_CODE_LIST, param).Tables[0].Rows) {
                    string strName = dr["sinryoka_name"].ToString();
                    // An empty name is shown as Defs.STR_SINRYOKA_UNSETTING, while the raw
                    // sinryoka_code is still kept as the condition.
                    lstItems.Add(new ConditionsItem(strName == "" ? Defs.STR_SINRYOKA_UNSETTING : strName, dr["sinryoka_code"]));
                }
            }
            return lstItems;
        }

        /// <summary>
        /// 表示中の機能(エラーログ用)
        /// </summary>
        private ZalnemexFunc GetConditionFunc() {
            // The checks run in the order ranking, assessment list, trend. Anything else,
            // including no checked radio, is reported as the summary function.
            if(this.rboRanking.Checked) {
                return ZalnemexFunc.Ranking;
            }
            if(this.rboSateiJiyuIchiran.Checked) {
                return ZalnemexFunc.SateiJiyuIchiran;
            }
            if(this.rboTrend.Checked) {
                return ZalnemexFunc.TrendGraph;
            }
            return ZalnemexFunc.Syukei;
        }

        /// <summary>
        /// 集計・ランキング・査定事由一覧・推移、件数・点数の切り替え時処理
        /// </summary>
        private void rboView_CheckedChanged(object sender, EventArgs e) {
            // A radio group raises CheckedChanged both for the button being cleared and for the
            // one being set, and only the newly checked one continues. Nothing runs while another
            // update holds m_bolIsUpdating.
            if(m_bolIsUpdating || !((RadioButton)sender).Checked) {
                return;
            }
            // Any tooltip from the previous view is hidden before the layout it belongs to is torn
            // down.
            cancelTooltip(sender, e);
            try {
                m_bolIsUpdating = true;
                ConditionsChanged();
            } finally {
                m_bolIsUpdating = false;
            }
            // Data is reloaded only after the flag is released, so exactly one LoadDbData follows
            // a view switch.
            LoadDbData();
        }

        /// <summary>
        /// 保険・入外・事由・診療区分の変更時処理
        /// </summary>
        private void rboConditions_CheckedChanged(object sender, EventArgs e) {
            // Uses the same guard as rboView_CheckedChanged, but keeps the layout and only reloads
            // the data.
            if(m_bolIsUpdating || !((RadioButton)sender).Checked) {
                return;
            }
            LoadDbData();
        }

        /// <summary>
        /// 診療年月の変更時処理
        /// </summary>
        private void cmbSinryoDate_SelectedIndexChanged(object sender, EventArgs e) {
            // This is skipped while LoadConditionsItems refills the combos, which would otherwise
            // reload once per selection change.
            if(m_bolIsUpdating) {
                return;
            }
            // 推移の月が変わるので、クリックした内訳は解除
            m_intClickLineIdx = -1;
            // A clicked point belongs to the old month axis, so it no longer applies.
            m_intClickPtIdx = -1;
            // The comparison buttons depend on the selected range, so their enabled state is
            // recalculated only in the view where they are shown.
            if(this.rboTrend.Checked) {
                EnableZennenDogetuHikakuButton();
            }
            LoadDbData();
        }

        /// <summary>
        /// 診療科・査定項目の変更時処理
        /// </summary>
        private void cmbConditions_SelectedIndexChanged(object sender, EventArgs e) {
            if(m_bolIsUpdating) {
                return;
            }
            LoadDbData();
        }

        /// <summary>
        /// 患者名の変更時処理
        /// </summary>
        private void txtKanjaName_TextChanged(object sender, EventArgs e) {
            // Every edit to the patient name reloads the data, unless the view is being reset.
            if(m_bolIsUpdating) {
                return;
            }
            LoadDbData();
        }

        /// <summary>
        /// 一覧セルの値取得(dgvData.Tag の DataTable から、表示中の列に合わせて)
        /// </summary>
        private void dgvData_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            try {
                // dgvData.Tag must hold the current view's DataTable, with rows in display order.
                // Any failure, such as a missing Tag, field or bad cast, is swallowed and leaves
                // the cell empty.
                DataRow dr = ((DataTable)this.dgvData.Tag).Rows[e.RowIndex];
                // Dispatch is by column name, so a shared name such as clmSinryoKubun or clmTensu
                // can take its value from a different source in each view.
                switch(this.dgvData.Columns[e.ColumnIndex].Name) {
                    // 集計
                    case "clmJiyuA":
                    case "clmJiyuB":
                    case "clmJiyuC":
                    case "clmJiyuD":
                    case "clmTotal":
                        // 点数は査定点数(減点)を正の値で表示
                        e.Value = this.rboTensu.Checked ? -(long)dr[e.ColumnIndex] : (long)dr[e.ColumnIndex];
                        break;
                    // ランキング
                    case "clmNo":
                        e.Value = dr["ranking"];
                        break;
                    case "clmSeikyuKomokuMei":
                        e.Value = dr["naiyo"];
                        break;
                    case "clmKensu":
                        e.Value = dr["kensu"];
                        break;
                    // ランキング・査定事由一覧
                    case "clmTensu":
                        // zogen_tensu holds a reduction as a negative number, so negating it shows
                        // it as positive: -120 becomes 120.
                        e.Value = -(long)dr["zogen_tensu"];
                        break;
                    // 集計・ランキング・査定事由一覧
                    case "clmSinryoKubun":
                        // The assessment list takes the category from kasyo1 and the other views
                        // from sinryo_kubun. Both go through the same Util.GetSinryoKubunString
                        // conversion.
                        e.Value = Util.GetSinryoKubunString(dr[this.rboSateiJiyuIchiran.Checked ? "kasyo1" : "sinryo_kubun"].ToString());
                        break;
                    // 査定事由一覧
                    case "clmSinryoDate":
                        e.Value = dr["sinryo_date"];
                        break;
                    case "clmSantei":
                        // file_type arrives as a boxed long and is narrowed to int for the Util
                        // lookups.
                        e.Value = Util.GetSanteiString((int)(long)dr["file_type"]);
                        break;
                    case "clmHoken":
                        e.Value = Util.GetHokenString((int)(long)dr["file_type"]);
                        break;
                    case "clmNyugai":
                        e.Value = Util.GetNyugaiString(dr["kubun"].ToString());
                        break;
                    case "clmSinryokaName":
                        e.Value = dr["sinryoka_name"];
                        break;
                    case "clmKanjaName":
                        e.Value = dr["name"];
                        break;
                    case "clmKarteNo":
                        e.Value = dr["karte_no"];
                        break;
                    case "clmReceptNo":
                        e.Value = dr["recept_no"];
                        break;
                    case "clmHokenjaNo":
                        e.Value = dr["hokenja_no"];
                        break;
                    case "clmKouhiFutanjaNo1":
                        e.Value = dr["kouhi_futanja_no1"];
                        break;
                    case "clmKouhiFutanjaNo2":
                        e.Value = dr["kouhi_futanja_no2"];
                        break;
                    case "clmKouhiFutanjaNo3":
                        e.Value = dr["kouhi_futanja_no3"];
                        break;
                    case "clmKouhiFutanjaNo4":
                        e.Value = dr["kouhi_futanja_no4"];
                        break;
                    case "clmJiyu":
                        e.Value = Util.GetJiyuString(dr["jiyu"].ToString());
                        break;
                    case "clmTenken":
                        // tenken_flag may be DBNull. Only a long is converted, and anything else
                        // shows as an empty string.
                        e.Value = dr["tenken_flag"] is long ? Util.GetTenkenString((int)(long)dr["tenken_flag"]) : "";
                        break;
                    case "clmSateiKoumoku":
                        e.Value = dr["satei_koumoku"];
                        break;
                    case "clmSateimaeSuryo":
                        e.Value = dr["sateimae_suryo"];
                        break;
                    case "clmSateigoSuryo":
                        e.Value = dr["hosei_suryo"];
                        break;
                    case "clmTani":
                        e.Value = dr["tani"];
                        break;
                    case "clmNaiyo":
                        // An empty naiyo is passed to Util.GetJiyuNaiyoString as null rather than
                        // as an empty string.
                        e.Value = Util.GetJiyuNaiyoString(dr["jiyu"].ToString(), dr["naiyo"].ToString() == "" ? null : dr["naiyo"].ToString());
                        break;
                    case "clmBunseki":
                        e.Value = dr["bunseki"];
                        break;
                    case "clmNji":
                        // A negative file_type shows as 二次, and zero or positive as 一次.
                        e.Value = (long)dr["file_type"] < 0 ? "二次" : "一次";
                        break;
                }
            } catch {
            }
        }

        /// <summary>
        /// 一覧のダブルクリック時処理(ランキングの診療科別内訳)
        /// </summary>
        private void dgvData_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // RowIndex -1 is the header row, so double-clicks on headers are ignored.
            if(e.RowIndex != -1) {
                SinryokaUtiwake(null);
            }
        }

        /// <summary>
        /// 「ファイル取込」押下時処理
        /// </summary>
        private void btnImportFile_Click(object sender, EventArgs e) {
            try {
                // The dialog is disposed before the reload. If nothing was imported, the current
                // view is left untouched.
                using(ImportNijiFileForm frm = new ImportNijiFileForm()) {
                    frm.ShowDialog(this);
                    if(!frm.IsImported) {
                        return;
                    }
                }
                // 取込・削除された月と診療科で選択肢と表示を作り直す
                try {
                    // Imports or deletions can change which months and departments exist. The
                    // choices and layout are rebuilt under m_bolIsUpdating, and the data is then
                    // reloaded once.
                    m_bolIsUpdating = true;
                    LoadConditionsItems();
                    ConditionsChanged();
                } finally {
                    m_bolIsUpdating = false;
                }
                LoadDbData();
            } catch(Exception ex) {
                Log.OutLog(LogType.Error, ZalnemexFunc.ImportFile_Niji, $"ファイル取込画面の表示中にエラーが発生しました。\r\n{ex.Message}", ex);
                MessageBox.Show(this, $"ファイル取込画面の表示中にエラーが発生しました。\r\n{ex.Message}", "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「操作ログ」押下時処理
        /// </summary>
        private void btnShowLog_Click(object sender, EventArgs e) {
            // Opened modally, so the main window waits until the log window closes.
            using(LogForm frm = new LogForm()) {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// pltGraph マウス移動時処理
        /// </summary>
        private void pltGraph_MouseMove(object sender, MouseEventArgs e) {
            // 円グラフ(ランキングの上位10件、推移の内訳)のポイントの情報をツールチップで表示する
            ShowPiGraphTooltip(this.pltGraph, e.Location, this.rboRanking.Checked || this.rboTrend.Checked);
        }

        /// <summary>
        /// pltGraph マウスオーバーを外した時処理
        /// </summary>
        private void pltGraph_MouseLeave(object sender, EventArgs e) => cancelTooltip(sender, e);

        /// <summary>
        /// pltTrendGraph マウス移動時処理
        /// </summary>
        private void pltTrendGraph_MouseMove(object sender, MouseEventArgs e) {
            // Finds the data point nearest the mouse across all lines and moves the single marker
            // and its value label there. The winning line and point indices are kept for
            // pltTrendGraph_MouseDown.
            try {
                // マーカー座標を算出し、アンカーを追加する
                if(m_marker != null) {
                    double nearestX, nearestY;
                    (nearestX, nearestY) = this.pltTrendGraph.GetMouseCoordinates();
                    // The ratio of x to y pixels per unit lets GetPointNearest weigh horizontal
                    // and vertical distance as they appear on screen, not in raw axis units.
                    double pixelRatio = this.pltTrendGraph.Plot.XAxis.Dims.PxPerUnit / this.pltTrendGraph.Plot.YAxis.Dims.PxPerUnit;
                    int nearestPointIdx = -1;
                    double nearestPointX = -1;
                    double nearestPointY = -1;
                    double dMinDist = double.MaxValue;

                    for(int j = 0; j < m_lstSignalPlots.Count; j++) {
                        double currentPointX, currentPointY;
                        int currentPointIdx;
                        (currentPointX, currentPointY, currentPointIdx) = m_lstSignalPlots[j].GetPointNearest(nearestX, nearestY, pixelRatio);
                        // Each line's candidate is compared by Util.GetDistance to the mouse
                        // position in plot units. The smallest wins, and because the comparison is
                        // strict, a tie keeps the earlier line.
                        double currentDist = Util.GetDistance(currentPointX, currentPointY, nearestX, nearestY);

                        if(currentDist < dMinDist) {
                            dMinDist = currentDist;
                            nearestPointX = currentPointX;
                            nearestPointY = currentPointY;
                            nearestPointIdx = currentPointIdx;
                            // m_intPrevLineIdx changes whenever a line takes the lead, so after
                            // the loop it names the line of the final minimum.
                            m_intPrevLineIdx = j;
                        }
                    }

                    // With no lines, the marker and the point index are left as they were.
                    if(m_lstSignalPlots.Count != 0) {
                        // The plot redraws only when the nearest point changes, so moving within
                        // one point's reach does not re-render.
                        if(m_intPrevPtIdx != nearestPointIdx || m_marker.Xs[0] != nearestPointX || m_marker.Ys[0] != nearestPointY) {
                            m_intPrevPtIdx = nearestPointIdx;
                            m_marker.Xs[0] = nearestPointX;
                            m_marker.Ys[0] = nearestPointY;
                            // The label shows the point's y value and is placed on the point
                            // itself.
                            m_markerText.Label = nearestPointY.ToString();
                            m_markerText.X = nearestPointX;
                            m_markerText.Y = nearestPointY;
                            m_markerText.IsVisible = true;
                            m_marker.IsVisible = true;
                            this.pltTrendGraph.Render(false, false);
                        }
                    }
                }
            } catch(Exception x) {
                Console.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// pltTrendGraph マウスダウン時処理(ポイントの内訳を表示)
        /// </summary>
        private void pltTrendGraph_MouseDown(object sender, MouseEventArgs e) {
            try {
                // MouseLeave resets the point index to -1, so a click reaches LoadUtiwakeDbData
                // only after a MouseMove has picked a point.
                if(m_intPrevLineIdx != -1 && m_intPrevPtIdx != -1) {
                    LoadUtiwakeDbData(m_intPrevLineIdx, m_intPrevPtIdx);
                }
            } catch(Exception ex) {
                string strMessage = "データベース情報を取得中にエラーが発生しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.TrendGraph, strMessage, ex);
                MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// pltTrendGraph マウスオーバーを外した時処理
        /// </summary>
        private void pltTrendGraph_MouseLeave(object sender, EventArgs e) {
            try {
                if(m_marker != null) {
                    // Hiding the marker and forgetting the point make the next hover count as a
                    // change, so the plot redraws.
                    m_marker.IsVisible = false;
                    m_markerText.IsVisible = false;
                    m_intPrevPtIdx = -1;
                    this.pltTrendGraph.Render(false, false);
                }
            } catch(Exception x) {
                Console.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// 凡例表示チェック変更時処理
        /// </summary>
        private void chkShowHanrei_CheckedChanged(object sender, EventArgs e) {
            try {
                if(this.chkShowHanrei.Checked) {
                    // Requires m_lstSignalPlots to hold at least four lines in A, B, C, D order.
                    // With fewer, the index throws and the empty catch skips the refresh.
                    m_lstSignalPlots[0].Label = "A査定";
                    m_lstSignalPlots[1].Label = "B査定";
                    m_lstSignalPlots[2].Label = "C査定";
                    m_lstSignalPlots[3].Label = "D査定";
                } else {
                    m_lstSignalPlots[0].Label = null;
                    m_lstSignalPlots[1].Label = null;
                    m_lstSignalPlots[2].Label = null;
                    m_lstSignalPlots[3].Label = null;
                }
                this.pltTrendGraph.Refresh(false, false);
            } catch {
            }
        }

        /// <summary>
        /// 「上位10件のトレンド」押下時処理(クリックした内訳の事由で開く)
        /// </summary>
        private void btnTop10Trend_Click(object sender, EventArgs e) {
            try {
                // The clicked line index 0 to 3 picks the reason letter A to D; for example, index
                // 2 gives "C". Any failure is logged and shown by the catch.
                Top10Trend("ABCD".Substring(m_intClickLineIdx, 1));
            } catch(Exception ex) {
                string strMessage = "上位10件のトレンド画面の表示に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.SubForm, strMessage, ex);
                MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「前年同月比較」「前々年同月比較」押下時処理
        /// </summary>
        private void btnDogetuHikaku_Click(object sender, EventArgs e) {
            try {
                // Both comparison buttons share this handler. The previous-year button shifts the
                // range by 1 year, and any other sender by 2.
                DogetuHikaku(sender == this.btnZennenDogetuHikaku ? 1 : 2);
            } catch(Exception ex) {
                string strMessage = $"{((Button)sender).Text}画面の表示に失敗しました。\r\n" + ex.Message;
                Log.OutLog(LogType.Error, ZalnemexFunc.SubForm, strMessage, ex);
                MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 事由の査定件数の上位10件の請求内容を、表示中の条件の月ごとに集計してサブ画面に表示する(サブ画面の事由切り替え時も)
        /// </summary>
        private void Top10Trend(string _strJiyu) {
            // 表示中の診療年月の範囲にある、データのある月
            string strFrom = (string)((ConditionsItem)this.cmbSinryoDateFrom.SelectedItem).Condition;
            // The combos' condition values are yyyy/MM strings. Nothing selected would make
            // SelectedItem null and the cast would throw.
            string strTo = (string)((ConditionsItem)this.cmbSinryoDateTo.SelectedItem).Condition;
            // Months are filtered by ordinal text comparison, inclusive at both ends. This matches
            // time order because the strings are zero-padded yyyy/MM.
            List<string> lstSinryoDate = Util.GetTargetSinryoDate(false).FindAll(str => string.CompareOrdinal(strFrom, str) <= 0 && string.CompareOrdinal(str, strTo) <= 0);

            // The base parameters and WHERE clauses come from the current conditions, and the
            // chosen reason letter is then added as $jiyu.
            var dicParams = CreateSqlParams();
            dicParams["$jiyu"] = _strJiyu;
            var conditions = GetSqlConditions();
            // With this clause added, conditions is never empty, so the " AND " prefix below is
            // always followed by a clause.
            conditions.Add("sns.jiyu = $jiyu");

            // 月ごとの件数の列(列名は yyyy/MM)と合計
            string strColumns = "";
            string strTotal = "0";
            string strMonths = "";
            // Each month gets its own parameter, count expression and output alias. With two
            // months, the columns become "month0 AS <first>" and "month1 AS <second>", the total
            // "0 + month0 + month1", plus two COUNT(CASE ...) terms. With zero months the total
            // stays "0".
            for(int i = 0; i < lstSinryoDate.Count; i++) {
                dicParams.Add($"$month{i}", lstSinryoDate[i]);
                strColumns += $"  month{i} AS \"{lstSinryoDate[i]}\",\n";
                strTotal += $" + month{i}";
                strMonths += $",\n    COUNT(CASE WHEN if.target_sinryo_date = $month{i} THEN 1 END) AS month{i}";
            }
            // The arguments fill the format slots of Defs.STR_SQL_TOP10_TREND in order: output
            // columns, total, aggregates, extra conditions and ordering. Ordering by kensu and
            // then naiyo keeps the ten rows stable when counts tie.
            string strSql = string.Format(Defs.STR_SQL_TOP10_TREND,
                strColumns,
                strTotal,
                "COUNT(1) AS kensu" + strMonths,
                " AND " + string.Join(" AND ", conditions),
                "  ORDER BY\n    kensu DESC,\n    sns.naiyo ASC\n  LIMIT 10");

            // Top10Trend itself is passed as the reload action, so the sub-window can rebuild the
            // query for another reason letter.
            ShowSubForm("上位10件のトレンド", Top10Trend, SubFormGraphType.上位10件トレンド, strSql, dicParams);
        }

        /// <summary>
        /// 表示中の推移を1年前・2年前の同じ月で集計してサブ画面に表示する
        /// </summary>
        private void DogetuHikaku(int _intYears) {
            // Both ends of the selected range move back by the same number of years, so the range
            // keeps its length in months.
            DateTime dtFrom = DateTime.Parse(this.cmbSinryoDateFrom.Text).AddYears(-_intYears);
            DateTime dtTo = DateTime.Parse(this.cmbSinryoDateTo.Text).AddYears(-_intYears);
            var dicParams = CreateSqlParams();
            dicParams["$target_sinryo_date1"] = dtFrom.ToString("yyyy/MM");
            dicParams["$target_sinryo_date2"] = dtTo.ToString("yyyy/MM");
            // The two date parameters are set or replaced after CreateSqlParams, and
            // CreateSelectSql builds the query for the shifted range.
            string strSql = CreateSelectSql(dtFrom, dtTo);

            // The reload action ignores its string argument and reruns the same comparison from
            // the months selected at the time of the reload.
            ShowSubForm($"{(_intYears == 1 ? "前年同月比較" : "前々年同月比較")}（{dtFrom.ToString("yyyy/MM")}～{dtTo.ToString("yyyy/MM")}）",
                _ => DogetuHikaku(_intYears),
                _intYears == 1 ? SubFormGraphType.前年同月比較 : SubFormGraphType.前々年同月比較,
                strSql, dicParams);
        }

        /// <summary>
        /// 推移のサブ画面を開く(開いていれば表示を替えて前面に出す)
        /// </summary>
        private void ShowSubForm(string _strTitle, Action<string> _actReload, SubFormGraphType _type, string _strSql, Dictionary<string, object> _dic) {
            // Only one sub-window exists at a time. The first call creates it, and later calls
            // reuse it through LoadDbData and bring it to the front.
            if(m_subForm == null) {
                m_subForm = new SubForm(_strTitle, _actReload, _type, _strSql, _dic, Util.GetTargetSinryoDate(false), true, null);
                m_subForm.MouseEnter += cancelTooltip;
                // Closing clears the field, so the next request creates a fresh window, and brings
                // MainForm back to the front.
                m_subForm.FormClosed += (ss, ee) => {
                    m_subForm = null;
                    this.BringToFront();
                };

                // As an owned form it stays in front of MainForm and closes along with it.
                m_subForm.Owner = this;
                m_subForm.Show();
            } else {
                m_subForm.LoadDbData(_strTitle, _actReload, _type, _strSql, _dic, Util.GetTargetSinryoDate(false), true);
                m_subForm.BringToFront();
            }
        }

        /// <summary>
        /// 円グラフのツールチップを表示する
        /// </summary>
        /// <param name="_plt">グラフオブジェクト</param>
        /// <param name="_ptLocation">マウス座標</param>
        /// <param name="_bolProcessable">円グラフ用に使わない場合：False, 使用する:true</param>
        private void ShowPiGraphTooltip(ScottPlot.FormsPlot _plt, System.Drawing.Point _ptLocation, bool _bolProcessable) {
            try {
                if(_bolProcessable) {
                    // The mouse point is relative to the plot control. Converting through screen
                    // coordinates gives MainForm client coordinates, where lblTooltip lives, and
                    // the point is then moved one pixel right and down.
                    System.Drawing.Point pt = this.PointToClient(_plt.PointToScreen(_ptLocation));
                    pt.Offset(1, 1);

                    // An index of -1 means the mouse is not over a slice, and the tooltip is
                    // hidden.
                    int nIndex = Util.GetPieGraphValueIndex(_plt, _ptLocation);
                    if(nIndex != -1) {
                        // The pie must be the plot's first plottable, and _plt.Tag a list of slice
                        // names in the same order as the pie's values.
                        PiePlot myPie = (PiePlot)_plt.Plot.GetPlottables()[0];
                        if(this.rboKensu.Checked || this.rboTrend.Checked) {
                            this.lblTooltip.Text = $"{((List<string>)_plt.Tag)[nIndex]}\n({myPie.Values[nIndex]}件)";
                        } else {
                            // In points mode the slice values are negative, so they are negated
                            // for display; a value of -80 shows as 80点.
                            this.lblTooltip.Text = $"{((List<string>)_plt.Tag)[nIndex]}\n({-myPie.Values[nIndex]}点)";
                        }

                        // Keeps the label inside the form: if it would cross the right edge, it is
                        // placed 20 px short of it. With width 1600, a label 200 wide and pt.X
                        // 1500, pt.X becomes 1380. The bottom edge is handled the same way.
                        if(pt.X + this.lblTooltip.Width > this.ClientRectangle.Width) {
                            pt.X = this.ClientRectangle.Width - (this.lblTooltip.Width + 20);
                        }
                        if(pt.Y + this.lblTooltip.Height > this.ClientRectangle.Height) {
                            pt.Y = this.ClientRectangle.Height - (this.lblTooltip.Height + 20);
                        }
                        // A new thread starts only when the position changes. The old one is
                        // cancelled first, and the new position is recorded, so only the latest
                        // request can show the label.
                        if(m_ptPrevTooltipPos != pt) {
                            cancelTooltip(_plt, EventArgs.Empty);
                            m_threadShowTooltip = new System.Threading.Thread(Util.ShowPieGraphTooltipThread);
                            m_threadShowTooltip.Start(new object[] { this, pt, 700 });
                            m_ptPrevTooltipPos = pt;
                        }
                    } else {
                        cancelTooltip(_plt, EventArgs.Empty);
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// 円グラフのツールチップを表示する
        /// </summary>
        /// <param name="_pt">フォーム上の表示位置座標</param>
        public void ShowPieGraphTooltip(System.Drawing.Point _pt) {
            // Shows the label only if the requested point still equals m_ptPrevTooltipPos, so a
            // request made for an earlier mouse position is dropped.
            Action actTooltip = new Action(() => {
                try {
                    if(m_ptPrevTooltipPos == _pt) {
                        this.lblTooltip.Location = _pt;
                        this.lblTooltip.BringToFront();
                        this.lblTooltip.Show();
                    }
                } catch {
                }
            });
            // Controls must be touched on the UI thread, so calls from another thread are
            // marshalled with Invoke, while UI-thread calls run directly.
            if(this.InvokeRequired) {
                Invoke(actTooltip);
            } else {
                actTooltip();
            }
        }

        /// <summary>
        /// ツールチップの表示をキャンセル
        /// </summary>
        private void cancelTooltip(object sender, EventArgs e) {
            try {
                // Hides the label and stops any pending show, swallowing any errors. It is wired
                // to Deactivate and the sub-window's MouseEnter, and it also runs on pltGraph
                // leave and before each new tooltip.
                this.lblTooltip.Hide();
                if(m_threadShowTooltip != null) {
                    m_threadShowTooltip.Abort();
                    // Clearing the field keeps a later cancel from aborting the same thread again.
                    m_threadShowTooltip = null;
                }
            } catch {
            }
        }
    }
}
