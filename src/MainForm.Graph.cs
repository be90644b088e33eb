/*
 * Loads report data from a database file and draws it as charts in this form. LoadDbData fills the
 * grid's backing table and, outside rboTrend mode, the points total. It then calls DrawGraph
 * unless rboSateiJiyuIchiran is checked, and in trend mode replays LoadUtiwakeDbData with the last
 * clicked line and point. DrawGraph chooses stacked bars (rboSyukei), a top-10 pie (rboRanking) or
 * A–D trend lines (rboTrend), taking count or points columns according to rboKensu or rboTensu. A
 * clicked trend point feeds a breakdown query whose rows DrawTrendUtiwakeGraph draws as a pie.
 * SinryokaUtiwakeProc shows the selected ranking row's department breakdown in one reused SubForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ScottPlot;
using ScottPlot.Plottable;

namespace ScoreContactReport
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Rebuilds pltGraph, and in trend mode pltTrendGraph, from _dt. Column 0 holds the category or
    /// date, and the later columns are read as boxed long values. A different type throws
    /// InvalidCastException, which the catch below logs and shows.
    /// </summary>
    private void DrawGraph(DataTable _dt)
    {
      try
      {
        // Tag is set again only when a ranking pie is drawn, so after bar or trend drawings it
        // stays null.
        lblTooltip.Visible = false;
        pltGraph.Tag = null;

        // Paired with EndControlUpdate in the finally block, which also runs on the early return
        // below.
        Util.BeginControlUpdate(pltGraph);
        pltGraph.Reset();
        pltGraph.Plot.Palette = new ScottPlot.Drawing.Palette(Defs.STR_GRAPH_COLOR_PALETTE, "Custom");
        pltGraph.Plot.XAxis.TickLabelStyle(fontName:"メイリオ", fontSize:Util.Pt2Px(18));
        pltGraph.Plot.YAxis.TickLabelStyle(fontName: "メイリオ", fontSize: Util.Pt2Px(18));


        // With no date rows, the blank labels take the plots' place and size. _dt is never read on
        // this path, so LoadDbData can pass null here.
        if (m_dtSinryoDate == null || m_dtSinryoDate.Rows.Count == 0)
        {
          if (rboTrend.Checked)
          {
            pltTrendGraph.Visible = false;
            lblBlankTrendGraph.Visible = true;
            lblBlankTrendGraph.Location = pltTrendGraph.Location;
            lblBlankTrendGraph.Size = pltTrendGraph.Size;

            chkShowHanrei.Visible = false;
            btnZennenDogetuHikaku.Visible = false;
            btnZenzennenDogetuHikaku.Visible = false;
          }
          else
          {
            lblBlankTrendGraph.Visible = false;
          }
          pltGraph.Visible = false;
          lblBlankGraph.Visible = true;
          lblBlankGraph.Location = pltGraph.Location;
          lblBlankGraph.Size = pltGraph.Size;
          return;
        }

        if (!rboTrend.Checked)
        {
          if (rboSyukei.Checked)
          {
            pltGraph.Visible = true;
            lblBlankGraph.Visible = false;

            // Tick i is the label of row i's column 0, so bar index i matches row i.
            pltGraph.Plot.XTicks(_dt.AsEnumerable().Select(row => Util.GetSinryoKubunString(row[0].ToString())).ToArray());
            double[] adbl査定D = new double[_dt.Rows.Count];
            double[] adbl査定C = new double[_dt.Rows.Count];
            double[] adbl査定B = new double[_dt.Rows.Count];
            double[] adbl査定A = new double[_dt.Rows.Count];
            // Values are stacked by running sums. Row counts A=3, B=2, C=1, D=4 give heights A=3,
            // B=5, C=6, D=10. If neither rboKensu nor rboTensu is checked, all heights stay 0.
            for (int i = 0; i < _dt.Rows.Count; ++i)
            {
              if (rboKensu.Checked)
              {
                adbl査定A[i] = (long)_dt.Rows[i][1];
                adbl査定B[i] = (long)_dt.Rows[i][2] + adbl査定A[i];
                adbl査定C[i] = (long)_dt.Rows[i][3] + adbl査定B[i];
                adbl査定D[i] = (long)_dt.Rows[i][4] + adbl査定C[i];
              }
              else if (rboTensu.Checked)
              {
                // The points mode flips each column's sign before summing, in the same way
                // lblTensuGokei negates the points total in LoadDbData.
                adbl査定A[i] = -(long)_dt.Rows[i][1];
                adbl査定B[i] = -(long)_dt.Rows[i][2] + adbl査定A[i];
                adbl査定C[i] = -(long)_dt.Rows[i][3] + adbl査定B[i];
                adbl査定D[i] = -(long)_dt.Rows[i][4] + adbl査定C[i];
              }
            }

            // The tallest cumulative series is added first and the shortest last, so each shorter
            // bar is drawn over the taller one and the result reads as one stacked bar. Only the D
            // bar, the full total, prints its value above the bar.
            var bpD = pltGraph.Plot.AddBar(values: adbl査定D);
            var bpC = pltGraph.Plot.AddBar(values: adbl査定C);
            var bpB = pltGraph.Plot.AddBar(values: adbl査定B);
            var bpA = pltGraph.Plot.AddBar(values: adbl査定A);
            bpD.ShowValuesAboveBars = true;
            bpD.Font.Size = Util.Pt2Px(14);

            bpA.Label = "A査定";
            bpB.Label = "B査定";
            bpC.Label = "C査定";
            bpD.Label = "D査定";

            pltGraph.Plot.SetAxisLimits(yMin: 0);
            pltGraph.Plot.Legend(true, Alignment.UpperRight).FontSize = Util.Pt2Px(12);
          }
          else if (rboRanking.Checked)
          {
            // Only the first 10 rows are used. The caller's row order decides which categories
            // appear.
            List<double> values = new List<double>(Math.Min(_dt.Rows.Count, 10));
            List<string> labels = new List<string>(Math.Min(_dt.Rows.Count, 10));
            for (int i = 0; i < Math.Min(_dt.Rows.Count, 10); ++i)
            {
              if (rboKensu.Checked)
              {
                values.Add((long)_dt.Rows[i][3]);
              }
              else if (rboTensu.Checked)
              {
                values.Add((long)_dt.Rows[i][4]);
              }
              labels.Add((string)_dt.Rows[i][2]);
            }

            // With zero rows, no pie is added and the blank label covers the plot.
            if (values.Count != 0)
            {
              pltGraph.Visible = true;
              lblBlankGraph.Visible = false;

              var pie = pltGraph.Plot.AddPie(values.ToArray());
              pie.SliceFont.Size = Util.Pt2Px(12);
              pie.SliceFont.Color = System.Drawing.Color.Black;
              pie.ShowLabels = true;
              // Percentages are shares of the sum. Values 30 and 10 give 75% and 25%. Points
              // values are shown sign-flipped with the unit 点, and counts with 件.
              double dblMax = values.Sum();
              pie.SliceLabels = Enumerable.Range(0, values.Count)
                                  .Select(i => string.Format("{0}\n{1:###.#}%({2}{3})", Util.TrimPieGraphString(labels[i]), values[i] / dblMax * 100, rboKensu.Checked ? values[i] : -values[i], rboKensu.Checked ? "件" : "点"))
                                  .ToArray()
                                  ;
              // The full labels are kept in slice order, while the slice text uses trimmed labels.
              pltGraph.Tag = labels;
            }
            else
            {
              lblBlankGraph.Location = pltGraph.Location;
              lblBlankGraph.Size = pltGraph.Size;
              pltGraph.Visible = false;
              lblBlankGraph.Visible = true;
            }
          }
        }
        else //推移
        {
          // Begun only in trend mode; the finally block ends it under the same rboTrend check.
          Util.BeginControlUpdate(pltTrendGraph);
          pltTrendGraph.Reset();
          pltTrendGraph.Plot.Palette = new ScottPlot.Drawing.Palette(Defs.STR_GRAPH_COLOR_PALETTE, "Custom");

          pltTrendGraph.Plot.Layout(top: 40, padding: 5);
          // The target dates decide which rows of _dt become trend points. An empty list blanks
          // both plots.
          List<string> lstSinryoDate = Util.GetTargetSinryoDate(false);
          if (lstSinryoDate.Count != 0)
          {
            btnZennenDogetuHikaku.Visible = true;
            btnZenzennenDogetuHikaku.Visible = true;

            lblBlankTrendGraph.Visible = false;
            lblBlankGraph.Visible = false;
            pltTrendGraph.Visible = true;
            pltGraph.Visible = true;
            chkShowHanrei.Visible = true;

            List<string> lstSinryoDate24 = new List<string>();
            List<double> lst査定A = new List<double>();
            List<double> lst査定B = new List<double>();
            List<double> lst査定C = new List<double>();
            List<double> lst査定D = new List<double>();
            // Rows whose column 0 is one of the target dates are kept in _dt order. The break
            // stops a row from being added more than once.
            for (int i = 0; i < _dt.Rows.Count; ++i)
            {
              for (int j = 0; j < lstSinryoDate.Count; ++j)
              {
                if ((string)_dt.Rows[i][0] == lstSinryoDate[j])
                {
                  lstSinryoDate24.Add((string)_dt.Rows[i][0]);
                  lst査定A.Add((long)_dt.Rows[i][1]);
                  lst査定B.Add((long)_dt.Rows[i][2]);
                  lst査定C.Add((long)_dt.Rows[i][3]);
                  lst査定D.Add((long)_dt.Rows[i][4]);
                  break;
                }
              }
            }
            // Points sit at x = 0..n-1, with the date strings as tick labels. LoadUtiwakeDbData
            // reads a tick label back by point index to get the clicked date.
            double[] x = Enumerable.Range(0, lstSinryoDate24.Count).Select(i => (double)i).ToArray();
            pltTrendGraph.Plot.XAxis.ManualTickPositions(x, lstSinryoDate24.ToArray());
            // List order A, B, C, D is the line index that LoadUtiwakeDbData maps to the jiyu
            // letter.
            m_lstSignalPlots = new List<ScatterPlot>();
            m_lstSignalPlots.Add(pltTrendGraph.Plot.AddScatter(x, lst査定A.ToArray()));
            m_lstSignalPlots.Add(pltTrendGraph.Plot.AddScatter(x, lst査定B.ToArray()));
            m_lstSignalPlots.Add(pltTrendGraph.Plot.AddScatter(x, lst査定C.ToArray()));
            m_lstSignalPlots.Add(pltTrendGraph.Plot.AddScatter(x, lst査定D.ToArray()));
            // Labels are assigned only when the checkbox is checked, but the legend below is
            // switched on either way.
            if (chkShowHanrei.Checked)
            {
              m_lstSignalPlots[0].Label = "A査定";
              m_lstSignalPlots[1].Label = "B査定";
              m_lstSignalPlots[2].Label = "C査定";
              m_lstSignalPlots[3].Label = "D査定";
            }

            // Reset removed the previous marker and text, so both are created again here at (0,0)
            // and hidden.
            m_marker = pltTrendGraph.Plot.AddScatter(new double[] { 0 }, new double[] { 0 });
            m_marker.Color = System.Drawing.Color.Red;
            m_marker.MarkerSize = 10;
            m_marker.MarkerShape = ScottPlot.MarkerShape.openCircle;
            m_marker.IsVisible = false;
            m_markerText = pltTrendGraph.Plot.AddText(string.Empty, 0, 0, Util.Pt2Px(12), System.Drawing.Color.Black);
            m_markerText.IsVisible = false;
          }
          else
          {
            // Clearing the click indices makes the LoadUtiwakeDbData call from LoadDbData take its
            // else branch, which hides the description and the Top10 button.
            m_intClickLineIdx = -1;
            m_intClickPtIdx = -1;
            btnZennenDogetuHikaku.Visible = false;
            btnZenzennenDogetuHikaku.Visible = false;

            lblBlankTrendGraph.Location = pltTrendGraph.Location;
            lblBlankTrendGraph.Size = pltTrendGraph.Size;
            lblBlankGraph.Location = pltGraph.Location;
            lblBlankGraph.Size = pltGraph.Size;

            pltTrendGraph.Visible = false;
            pltGraph.Visible = false;
            chkShowHanrei.Visible = false;

            lblBlankTrendGraph.Visible = true;
            lblBlankGraph.Visible = true;
          }

          pltTrendGraph.Plot.Legend(true, Alignment.UpperLeft).FontSize = Util.Pt2Px(12);
          pltTrendGraph.Plot.XAxis.TickLabelStyle(fontName: "メイリオ", rotation: 60, fontSize: Util.Pt2Px(14));
          pltTrendGraph.Plot.YAxis.TickLabelStyle(fontName: "メイリオ", fontSize: Util.Pt2Px(14));
          pltTrendGraph.Refresh(false, false);

          // In trend mode pltGraph gets a single zero-valued pie here. A real breakdown pie
          // replaces it only through DrawTrendUtiwakeGraph.
          pltGraph.Plot.AddPie(new double[] { 0 }).ShowValues = true;

          // Cleared after every trend redraw, including when no dates exist.
          m_intPrevPtIdx = -1;
        }

        pltGraph.Refresh(false,false);
      }
      catch (Exception e)
      {
        // Errors are logged and shown rather than rethrown, so LoadDbData continues after a
        // drawing failure.
        string strMessage = "グラフを描画中にエラーが発生しました。\r\n" + e.Message;
        Log.OutLog(LogType.Error, GetConditionFunc(), strMessage, e);
        MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // Each EndControlUpdate has its own try, so a failure in the first still lets the second
        // run.
        try { Util.EndControlUpdate(pltGraph); } catch { }
        try
        {
          if (rboTrend.Checked)
          {
            Util.EndControlUpdate(pltTrendGraph);
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Draws breakdown rows as a pie of at most 10 slices: column 3 is the count and column 2 the
    /// label. There is no catch here. Exceptions go to the caller, and the finally block still ends
    /// the control update.
    /// </summary>
    private void DrawTrendUtiwakeGraph(DataTable _dt)
    {
      try
      {
        Util.BeginControlUpdate(pltGraph);
        pltGraph.Reset();
        // Zero rows shows the blank label and hides btnTop10Trend.
        int nMaxRows = Math.Min(_dt.Rows.Count, 10);

        if (nMaxRows != 0)
        {
          pltGraph.Visible = true;
          btnTop10Trend.Visible = true;

          List<double> values = new List<double>(nMaxRows);
          List<string> labels = new List<string>(nMaxRows);
          for (int i = 0; i < nMaxRows; ++i)
          {
            values.Add((long)_dt.Rows[i][3]);
            labels.Add((string)_dt.Rows[i][2]);
          }

          lblBlankGraph.Visible = false;

          var pie = pltGraph.Plot.AddPie(values.ToArray());
          pie.SliceFont.Size = Util.Pt2Px(12);
          pie.SliceFont.Color = System.Drawing.Color.Black;
          pie.Label = string.Empty;
          pie.ShowLabels = true;
          double dblMax = values.Sum();

          // The breakdown query returns counts only, so the unit is always 件. The percentage is
          // the share of the shown slices' sum.
          pie.SliceLabels = Enumerable.Range(0, values.Count)
                                .Select(i => string.Format("{0}\n{1:###.#}%({2}件)", Util.TrimPieGraphString(labels[i]), values[i] / dblMax * 100, values[i]))
                                .ToArray()
                                ;

          // Same as in DrawGraph: the untrimmed labels are kept in slice order.
          pltGraph.Tag = labels;
        } 
        else
        {
          lblBlankGraph.Location = pltGraph.Location;
          lblBlankGraph.Size = pltGraph.Size;
          pltGraph.Visible = false;
          btnTop10Trend.Visible = false;
          lblBlankGraph.Visible = true;
        }

        pltGraph.Plot.XAxis.TickLabelStyle(fontName: "メイリオ", fontSize: Util.Pt2Px(18));
        pltGraph.Plot.YAxis.TickLabelStyle(fontName: "メイリオ", fontSize: Util.Pt2Px(18));
        pltGraph.Refresh(false, false);
      }
      finally
      {
        Util.EndControlUpdate(pltGraph);
      }

    }

    /// <summary>
    /// Runs the main query and the points-total query in one DBAccess session, binds the result to
    /// the grid and redraws the charts. The elapsed time is written to the console.
    /// </summary>
    private void LoadDbData()
    {
      try
      {
        Util.BeginControlUpdate(dgvData);

        DateTime startTime = DateTime.Now;

        DataTable dtDatagrid = null;
        // With no date rows, no database access happens. The grid and total are cleared, and
        // DrawGraph receives null and shows its blank state.
        if (m_dtSinryoDate != null && m_dtSinryoDate.Rows.Count != 0)
        {
          using (var db = new DBAccess(Defs.STR_DB_FILENAME))
          {
            var dicParams = CreateSqlParams(true);
            // The first result table becomes the grid's data. CreateSqlParams(true) supplies the
            // parameters shared with the total query.
            dtDatagrid = db.GetData(CreateSelectSql(), dicParams).Tables[0];
            if (!rboTrend.Checked)
            {
              List<string> lstConditions = GetSqlConditions();
              // Sums zogen_tensu under the same extra conditions and parameters. sinryo_kubun
              // rounds kasyo1 down to tens (13 becomes 10, and 5 becomes 0, which is excluded).
              // Rows whose naiyo or hosei_naiyo contains 逓減 are left out.
              var dt = db.GetData(
              $@"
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
    {(lstConditions.Count == 0 ? "" : " AND "+string.Join(" AND ", lstConditions))}
 "
              , dicParams
            ).Tables[0];
              // The long sum is negated as an int for display. A sum of -1200 shows "1200".
              // COALESCE returns 0 when nothing matches.
              lblTensuGokei.Text = dt.Rows.Count != 0 ? (-(int)(long)dt.Rows[0][0]).ToString() : "0";
            }
          }
          // In trend mode the grid has no table and zero rows. SinryokaUtiwake indexes this table
          // by grid row, so the row count must come from the same table.
          dgvData.Tag = !rboTrend.Checked ? dtDatagrid : null;

          dgvData.RowCount = !rboTrend.Checked ? ((DataTable)dgvData.Tag).Rows.Count : 0;
          if (rboRanking.Checked)
          {
            // In ranking mode column 2's width depends on whether more than 10 rows exist.
            dgvData.Columns[2].Width = dgvData.RowCount > 10 ? 443 : 460;
          }
        }
        else
        {
          dgvData.Tag = null;
          dgvData.RowCount = 0;
          lblTensuGokei.Text = string.Empty;
        }

        if (!rboSateiJiyuIchiran.Checked)
        {
          DrawGraph(dtDatagrid);
        }

        if (rboTrend.Checked)
        {
          // Replays the last clicked trend point after a reload. The indices are -1 after a trend
          // redraw with no dates.
          LoadUtiwakeDbData(m_intClickLineIdx, m_intClickPtIdx);
        }

        Console.WriteLine($"==== [DB load] Rows: {dgvData.RowCount}, time: {DateTime.Now - startTime}");
      }
      catch (Exception e)
      {
        // On failure the grid is emptied and the summary plot cleared before the error is logged
        // and shown.
        dgvData.RowCount = 0;
        pltGraph.Reset();

        string strMessage = "データベース情報を取得中にエラーが発生しました。\r\n" + e.Message;
        Log.OutLog(LogType.Error, GetConditionFunc(), strMessage, e);
        MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        try { Util.EndControlUpdate(dgvData); } catch { }
      }
    }

    /// <summary>
    /// Loads the A–D breakdown for one trend point. _intLineIdx selects the series (0..3 for A..D)
    /// and _intPtIdx the date index. Either index being -1, or trend mode being off, hides the
    /// description and the Top10 button.
    /// </summary>
    private void LoadUtiwakeDbData(int _intLineIdx, int _intPtIdx)
    {
      if (rboTrend.Checked && _intLineIdx != -1 && _intPtIdx != -1)
      {
        // Stored so that LoadDbData can replay the same selection after a reload.
        m_intClickLineIdx = _intLineIdx;
        m_intClickPtIdx = _intPtIdx;
        using (var db = new DBAccess(Defs.STR_DB_FILENAME))
        {
          // The date comes from the tick label written by DrawGraph, so the point index must be
          // within the tick count.
          string strSinryoDate = pltTrendGraph.Plot.XAxis.GetTicks()[m_intClickPtIdx].Label;
          string strJiyu = string.Empty;
          // Line indices outside 0..3 leave jiyu empty, which matches no rows because the query
          // requires jiyu != ''.
          if (m_intClickLineIdx == 0)
          {
            strJiyu = "A";
          }
          else if (m_intClickLineIdx == 1)
          {
            strJiyu = "B";
          }
          else if (m_intClickLineIdx == 2)
          {
            strJiyu = "C";
          }
          else if (m_intClickLineIdx == 3)
          {
            strJiyu = "D";
          }
          // The clicked date and jiyu are added as named parameters alongside the usual
          // conditions.
          var conditions = GetSqlConditions(false);
          conditions.Add("if.target_sinryo_date = $target_sinryo_date");
          conditions.Add("sns.jiyu = $jiyu");
          var dicParams = CreateSqlParams(false);
          dicParams.Add("$target_sinryo_date", strSinryoDate);
          dicParams.Add("$jiyu", strJiyu);
          // Groups by naiyo, ranks by count from highest down, and returns at most 50 rows.
          // DrawTrendUtiwakeGraph draws the first 10.
          var dt = db.GetData($@"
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
    {(conditions.Count == 0 ? "" : " AND " + string.Join(" AND ", conditions))}
  GROUP BY
    sns.naiyo        -- 請求内容
  ORDER BY
    kensu DESC,
    ss.sinryo_kubun ASC,
    sns.naiyo ASC
) tbl
LIMIT 50
"             , dicParams
            ).Tables[0];
          lblGraphDescription.Visible = true;
          btnTop10Trend.Visible = true;

          // The tick label must parse as a date with DateTime.Parse, or a FormatException is
          // thrown.
          lblGraphDescription.Text = $"{strJiyu}査定 {DateTime.Parse(strSinryoDate).ToString("yyyy年M月")} 内訳";
          DrawTrendUtiwakeGraph(dt);
        }
      }
      else
      {
        lblGraphDescription.Visible = false;
        btnTop10Trend.Visible = false;
      }
    }

    /// <summary>
    /// Acts only in ranking mode with exactly one grid row selected. The grid row index is used
    /// directly as the index into the table kept in dgvData.Tag. _strJiyu is not read.
    /// </summary>
    private void SinryokaUtiwake(string _strJiyu)
    {
      try
      {
        if (!rboRanking.Checked || dgvData.SelectedRows.Count != 1)
        {
          return;
        }

        // Column 2 of the ranking row is the naiyo that the breakdown is filtered on.
        var dr = ((DataTable)dgvData.Tag).Rows[dgvData.SelectedRows[0].Index];
        SinryokaUtiwakeProc((string)dr[2]);
      }
      catch (Exception e)
      {
        string strMessage = "診療科別内訳画面の表示に失敗しました。\r\n" + e.Message;
        Log.OutLog(LogType.Error, ZalnemexFunc.SubForm, strMessage, e);
        MessageBox.Show(this, strMessage, "zalnemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Builds a per-department breakdown for one naiyo, using counts (rboKensu) or summed points
    /// (rboTensu). It then opens the subform or reloads the one already open. If neither radio is
    /// checked, strSql stays null.
    /// </summary>
    private void SinryokaUtiwakeProc(string _strNaiyo)
    {
      var dicParams = CreateSqlParams();
      dicParams.Add("$naiyo", _strNaiyo);
      var conditions = GetSqlConditions();
      conditions.Add("sns.naiyo = $naiyo");

      string strSql = null;
      if (rboKensu.Checked)
      {
        strSql = $@"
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
    {(conditions.Count == 0 ? "" : " AND " + string.Join(" AND ", conditions))}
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
      }
      else if (rboTensu.Checked)
      {
        // Points are summed and sorted ascending, so the most negative total comes first, as the
        // counts query puts the highest count first.
        strSql = $@"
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
    {(conditions.Count == 0 ? "" : " AND " + string.Join(" AND ", conditions))}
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
      }

      // Only one subform exists at a time. The first call creates it, and later calls reload it
      // through LoadDbData and bring it forward.
      if (m_subForm == null)
      {
        m_subForm = new SubForm($"{_strNaiyo} の診療科別内訳", SinryokaUtiwake, SubFormGraphType.診療科内訳, strSql, dicParams, Util.GetTargetSinryoDate(false), rboKensu.Checked, null);
        m_subForm.MouseEnter += cancelTooltip;
        // Clearing the field on close makes the next call create a new subform.
        m_subForm.FormClosed += (ss, ee) =>
        {
          m_subForm = null;
          this.BringToFront();
        };

        // Owning the subform keeps it above this form while both are open.
        m_subForm.Owner = this;
        m_subForm.Show();
      }
      else
      {
        m_subForm.LoadDbData($"{_strNaiyo} の診療科別内訳", SinryokaUtiwake, SubFormGraphType.診療科内訳, strSql, dicParams, Util.GetTargetSinryoDate(false), rboKensu.Checked);
        m_subForm.BringToFront();
      }
    }
  }
}
