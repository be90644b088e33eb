using Microsoft.VisualBasic;
using ScottPlot.Drawing.Colormaps;
using ScottPlot.Plottable;
using ScoreContactReport.Extentions;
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
            try {

                //表示をクリア
                this.lblBlankTrendGraph.Visible = false;
                this.lblBlankGraph.Visible = false;
                while(dgvData.Columns.Count > 0) {
                    this.dgvData.Columns.RemoveAt(0);
                }


                // 集計
                if(this.rboSyukei.Checked) {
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
                    this.pltGraph.Left = this.ClientSize.Width - this.pltGraph.Width - 17;
                    this.pnlData.Width = this.pltGraph.Left - 20 - this.pnlData.Left;
                    this.pnlData.Height = 490;
                    this.pltGraph.Height = 490;
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 102, Name = "clmSinryoKubun", HeaderText = "区分", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuA", HeaderText = "A査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuB", HeaderText = "B査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuC", HeaderText = "C査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmJiyuD", HeaderText = "D査定", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 93, Name = "clmTotal", HeaderText = "合計", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    return;
                }


                // ランキング
                if(this.rboRanking.Checked) {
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
                    this.lblGraphDescription.Left = this.pltGraph.Left + 2;
                    this.lblGraphDescription.Top = this.pltGraph.Top + 2;
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 70, Name = "clmNo", HeaderText = "順位", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 102, Name = "clmSinryoKubun", HeaderText = "区分", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 443, Name = "clmSeikyuKomokuMei", HeaderText = "請求項目名", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 82, Name = "clmKensu", HeaderText = "件数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 95, Name = "clmTensu", HeaderText = "点数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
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
                    this.pnlData.Height = (this.ClientSize.Height - 20) - (this.pnlSinryokaCode.Bottom + 20);
                    
                    this.cmbAssessmentItems.Items.Clear();
                    this.cmbAssessmentItems.Items.Add("全査定項目");
                    using(DBAccess access = new DBAccess("zogn.db")) {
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
                    this.cmbAssessmentItems.SelectedIndex = 0;
                    this.txtKanjaName.Text = "";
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
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSinryoKubun", HeaderText = "診区", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmJiyu", HeaderText = "事由", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTensu", HeaderText = "点数", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell(), DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTenken", HeaderText = "点検", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateiKoumoku", HeaderText = "査定項目", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateimaeSuryo", HeaderText = "査定前 数量", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmSateigoSuryo", HeaderText = "査定後 数量", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmTani", HeaderText = "単位", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmNaiyo", HeaderText = "内容", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() { Style = new DataGridViewCellStyle { WrapMode = DataGridViewTriState.True } } });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 150, Name = "clmBunseki", HeaderText = "分析", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmNji", HeaderText = "　", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    this.dgvData.Columns.Add(new DataGridViewColumn { Width = 80, Name = "clmHonninKazoku", HeaderText = "　", SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, CellTemplate = new DataGridViewTextBoxCell() });
                    return;

                // 診療区分別推移
                } else if(this.rboTrend.Checked) {
                    this.pnlMainConditions.Visible = true;
                    this.pnlHyoji.Visible = false;
                    this.pnlTensuGokei.Visible = false;
                    this.pnlSinryoKubun_TrendGraph.Visible = true;
                    this.pnlData.Visible = false;
                    this.pltTrendGraph.Visible = true;
                    this.chkShowHanrei.Visible = true;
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
                    this.chkShowHanrei.Left = this.pltTrendGraph.Left + 10;
                    this.chkShowHanrei.Top = this.pltTrendGraph.Top + 13;
                    this.btnZennenDogetuHikaku.Top = this.pltTrendGraph.Top + 5;
                    this.btnZenzennenDogetuHikaku.Top = this.pltTrendGraph.Top + 5;
                    this.lblGraphDescription.Left = this.pltGraph.Left + 2;
                    this.lblGraphDescription.Top = this.pltGraph.Top + 2;
                    this.btnTop10Trend.Left = this.lblGraphDescription.Left;
                    this.btnTop10Trend.Top = this.lblGraphDescription.Top + 24;
                    this.pltTrendGraph.Width = this.pltGraph.Left - 20 - this.pltTrendGraph.Left;
                    this.pltTrendGraph.Height = 490;
                    this.lblGraphDescription.Text = "";
                    this.EnableZennenDogetuHikakuButton();
                    return;
                }
            } catch(Exception ex) {
                Log.OutLog(LogType.Error, this.GetConditionFunc(), $"データ表示条件の変更中にエラーが発生しました。\r\n{ex.Message}", ex);
            }
        }


        private void EnableZennenDogetuHikakuButton() {
            try {
                if(m_dtSinryoDate == null || m_dtSinryoDate.Rows.Count == 0) {
                    this.btnZennenDogetuHikaku.Enabled = false;
                    this.btnZenzennenDogetuHikaku.Enabled = false;
                    return;
                }
                using(DBAccess access = new DBAccess("zogn.db")) {
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    var start = DateTime.Parse(this.cmbSinryoDateFrom.Text);
                    var end = DateTime.Parse(this.cmbSinryoDateTo.Text);

                    param.Add("$target_sinryo_date1", start.AddYears(-1).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date2", end.AddYears(-1).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date3", start.AddYears(-2).ToString("yyyy/MM"));
                    param.Add("$target_sinryo_date4", end.AddYears(-2).ToString("yyyy/MM"));

                    var dt = access.GetData($@"
SELECT
  COUNT(case when $target_sinryo_date1 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date2 THEN 1 END) as zen_nen,
  COUNT(case when $target_sinryo_date3 <= target_sinryo_date AND target_sinryo_date <= $target_sinryo_date4 THEN 1 END) as zenzen_nen
FROM
  import_file
", param).Tables[0];

                    this.btnZennenDogetuHikaku.Enabled = (long)dt.Rows[0][0] != 0L;
                    this.btnZenzennenDogetuHikaku.Enabled = (long)dt.Rows[0][1] != 0L;
                }
            } catch(Exception ex) {
                Log.OutLog(LogType.Error, this.GetConditionFunc(), $"診療年月情報の取得中にエラーが発生しました。\r\n{ex.Message}", ex);
            }
        }
    }
}
