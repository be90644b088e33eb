/*
 * Fills the database with one fixed sample through the real import screen, opens the main screen
 * on it, and checks each view's grid, totals and graphs. Private controls and handlers are reached
 * by reflection. Every test starts from OpenWithSample, so every expected number comes from the
 * same seven rows: four in last month's medical social-insurance file, two in last month's DPC
 * national-insurance file, and one from thirteen months ago. Controls are changed directly and
 * read back at once, so each assertion expects the form to have refreshed by the time the setter
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ScottPlot;
using ScottPlot.Plottable;
using Xunit;

namespace ScoreContactReport.Tests
{
    /// <summary>
    /// 主画面(MainForm)の4つの表示とサブ画面を、取込画面から取り込んだ小さな見本で確かめる
    /// </summary>
    public class MainFormTests : TestEnv
    {
        /// <summary>
        /// Month labels in the yyyy/MM form used by the date cells and the axis ticks. M25 is a
        /// year before the oldest sample file and holds no rows.
        /// </summary>
        private static readonly string M1 = Samples.Month(1).ToString("yyyy/MM");
        private static readonly string M13 = Samples.Month(13).ToString("yyyy/MM");
        private static readonly string M25 = Samples.Month(25).ToString("yyyy/MM");

        /// <summary>
        /// 先月の医科・社保(内科)とDPC・国保(整形外科)、13か月前の医科・社保(内科)を取り込んだ主画面を開く
        /// </summary>
        private static MainForm OpenWithSample()
        {
            // Seven rows in three files. The tens digit of the Kasyo1 code picks the category (1,
            // 2 and 6 here). The points are signed deductions, so their absolute values add up to
            // the 125 the aggregate view shows.
            Samples.Import(
                Samples.WriteCsv(Samples.FileName("医科", "社保", Samples.Month(1)),
                    Samples.Row("12", -30, "A", "再診料", "外来"),
                    Samples.Row("21", -20, "B", "投薬X", "入院", _strName: "佐藤花子"),
                    Samples.Row("21", -10, "B", "投薬X", "入院", _strName: "佐藤花子"),
                    Samples.Row("21", -6, "C", "投薬X")),
                Samples.WriteCsv(Samples.FileName("DPC", "国保", Samples.Month(1)),
                    Samples.Row("64", -50, "D", "検査Y", "入院", "02", "整形外科", "鈴木一郎"),
                    Samples.Row("21", -4, "B", "投薬X", "外来", "02", "整形外科", "鈴木一郎")),
                Samples.WriteCsv(Samples.FileName("医科", "社保", Samples.Month(13)),
                    Samples.Row("12", -5, "A", "再診料")));
            // Importing first means the form opens on a filled database. Show plus DoEvents lets
            // Load and the first refresh finish before any control is touched.
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Looks up a private instance field on the object's runtime type, so a private field
        /// declared on a base class is not found. A misspelled name makes GetField return null, and
        /// the cast fails with NullReferenceException.
        /// </summary>
        private static T Field<T>(object _obj, string _strName)
        {
            return (T)_obj.GetType().GetField(_strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_obj);
        }

        /// <summary>
        /// Runs a private handler or loader without real mouse input. Any exception it throws
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(object _obj, string _strName, params object[] _args)
        {
            _obj.GetType().GetMethod(_strName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_obj, _args);
        }

        /// <summary>
        /// Only ever sets Checked to true. The group's other buttons clear themselves, which is how
        /// switching views and conditions is simulated.
        /// </summary>
        private static void Check(MainForm _form, string _strRadio)
        {
            Field<RadioButton>(_form, _strRadio).Checked = true;
        }

        private static DataGridView Grid(MainForm _form) => Field<DataGridView>(_form, "dgvData");

        /// <summary>グリッドの1行の表示値(仮想モードなので CellValueNeeded が返す値)</summary>
        private static string[] Row(MainForm _form, int _intRow)
        {
            // The grid is virtual, so reading Value asks CellValueNeeded for each cell.
            // Convert.ToString turns a null value into an empty string.
            return Grid(_form).Rows[_intRow].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }

        private static string Cell(MainForm _form, int _intRow, string _strColumn)
        {
            return Convert.ToString(Grid(_form).Rows[_intRow].Cells[_strColumn].Value);
        }

        private static string TensuGokei(MainForm _form) => Field<Label>(_form, "lblTensuGokei").Text;

        /// <summary>
        /// The X-axis tick labels, used to see which months a trend graph plots.
        /// </summary>
        private static string[] Ticks(FormsPlot _plt) => _plt.Plot.XAxis.GetTicks().Select(t => t.Label).ToArray();

        [Fact]
        public void Syukei_ShowsCountsOrPointsPerSinryoKubunAndJiyu()
        {
            using (var form = OpenWithSample())
            {
                // In count mode, a category sits at row Kasyo1 tens digit minus one (12 goes to
                // row 0, 64 to row 5). The middle columns are reasons A to D and the last column
                // is their sum.
                Assert.Equal(9, Grid(form).RowCount);
                Assert.Equal(new[] { "診察", "2", "0", "0", "0", "2" }, Row(form, 0));
                Assert.Equal(new[] { "投薬", "0", "3", "1", "0", "4" }, Row(form, 1));
                Assert.Equal(new[] { "検査", "0", "0", "0", "1", "1" }, Row(form, 5));
                // 125 = 30+20+10+6 + 50+4 + 5, the absolute deductions of all seven rows.
                Assert.Equal("125", TensuGokei(form));

                // In points mode, row 0 holds 30+5 = 35 under A. Row 1 holds 20+10+4 = 34 under B
                // plus 6 under C.
                Check(form, "rboTensu");
                Assert.Equal(new[] { "診察", "35", "0", "0", "0", "35" }, Row(form, 0));
                Assert.Equal(new[] { "投薬", "0", "34", "6", "0", "40" }, Row(form, 1));
            }
        }

        [Fact]
        public void Ranking_ListsSeikyuNaiyoByCountOrPoints()
        {
            using (var form = OpenWithSample())
            {
                Check(form, "rboRanking");
                // One row per distinct content, ranked by count: 投薬X has four rows worth 40, 再診料
                // two rows worth 35, and 検査Y one row worth 50.
                Assert.Equal(3, Grid(form).RowCount);
                Assert.Equal(new[] { "1", "投薬", "投薬X", "4", "40" }, Row(form, 0));
                Assert.Equal(new[] { "2", "診察", "再診料", "2", "35" }, Row(form, 1));
                Assert.Equal(new[] { "3", "検査", "検査Y", "1", "50" }, Row(form, 2));

                // Ranking by points moves 検査Y, worth 50, to the top.
                Check(form, "rboTensu");
                Assert.Equal(new[] { "1", "検査", "検査Y", "1", "50" }, Row(form, 0));
                Assert.Equal("点数の上位10件", Field<Label>(form, "lblGraphDescription").Text);
            }
        }

        [Fact]
        public void SateiJiyuIchiran_ListsRowsFilteredByKanjaNameAndSateiKoumoku()
        {
            using (var form = OpenWithSample())
            {
                Check(form, "rboSateiJiyuIchiran");
                // All seven imported rows are listed while no filter is set.
                Assert.Equal(7, Grid(form).RowCount);

                // Part of a name is enough to match; here it leaves the two last-month B rows.
                Field<TextBox>(form, "txtKanjaName").Text = "佐藤";
                Assert.Equal(2, Grid(form).RowCount);
                Assert.Equal(M1, Cell(form, 0, "clmSinryoDate"));
                Assert.Equal("医科", Cell(form, 0, "clmSantei"));
                Assert.Equal("社保", Cell(form, 0, "clmHoken"));
                Assert.Equal("入院", Cell(form, 0, "clmNyugai"));
                Assert.Equal("佐藤花子", Cell(form, 0, "clmKanjaName"));
                Assert.Equal("投薬", Cell(form, 0, "clmSinryoKubun"));
                Assert.Equal("B:過剰", Cell(form, 0, "clmJiyu"));
                Assert.Equal("20", Cell(form, 0, "clmTensu"));
                Assert.Equal("投薬X", Cell(form, 0, "clmSateiKoumoku"));

                // 査定項目を選んでも患者名は残る
                Field<ComboBox>(form, "cmbAssessmentItems").SelectedItem = "投薬X";
                Assert.Equal("佐藤", Field<TextBox>(form, "txtKanjaName").Text);
                Assert.Equal(2, Grid(form).RowCount);

                // Clearing the name and picking 検査Y leaves only the DPC national-insurance row.
                Field<TextBox>(form, "txtKanjaName").Text = "";
                Field<ComboBox>(form, "cmbAssessmentItems").SelectedItem = "検査Y";
                Assert.Equal(1, Grid(form).RowCount);
                Assert.Equal(new[] { "DPC", "国保", "整形外科", "鈴木一郎", "検査", "D:不必要", "50" },
                    new[] { "clmSantei", "clmHoken", "clmSinryokaName", "clmKanjaName", "clmSinryoKubun", "clmJiyu", "clmTensu" }.Select(c => Cell(form, 0, c)).ToArray());
            }
        }

        [Fact]
        public void Trend_DrawsMonthlyCountsPerJiyu()
        {
            using (var form = OpenWithSample())
            {
                // 他の表示の条件パネルは隠れる
                Check(form, "rboRanking");
                // Each view's own condition panel must be hidden again once the trend view is
                // chosen after it.
                Check(form, "rboTrend");
                Assert.False(Field<Panel>(form, "pnlRankingConditions").Visible);
                Check(form, "rboSateiJiyuIchiran");
                Check(form, "rboTrend");
                Assert.False(Field<Panel>(form, "pnlAssessmentContentsConditions").Visible);
                // One line per reason, A to D in order. The X axis holds only the two months that
                // have data, oldest first.
                var lines = Field<List<ScatterPlot>>(form, "m_lstSignalPlots");
                Assert.Equal(new[] { M13, M1 }, Ticks(Field<FormsPlot>(form, "pltTrendGraph")));
                // A has one row in each month. B has 3, and C and D have 1 each, all of them last
                // month.
                Assert.Equal(new double[] { 1, 1 }, lines[0].Ys);
                Assert.Equal(new double[] { 0, 3 }, lines[1].Ys);
                Assert.Equal(new double[] { 0, 1 }, lines[2].Ys);
                Assert.Equal(new double[] { 0, 1 }, lines[3].Ys);
            }
        }

        [Fact]
        public void Conditions_NarrowTheResult()
        {
            using (var form = OpenWithSample())
            {
                // Inpatient only: 20+10+50 = 80.
                Check(form, "rboNyugaiNyuin");
                Assert.Equal("80", TensuGokei(form));
                Check(form, "rboNyugaiAll");

                // National insurance only, which is the DPC file: 50+4 = 54.
                Check(form, "rboHokenKokuho");
                Assert.Equal("54", TensuGokei(form));
                Check(form, "rboHokenAll");

                var cmbSinryoka = Field<ComboBox>(form, "cmbSinryokaCode");
                // Department 内科 covers every row except the two DPC ones: 30+20+10+6+5 = 71.
                cmbSinryoka.SelectedItem = cmbSinryoka.Items.Cast<ConditionsItem>().Single(i => i.Disp == "内科");
                Assert.Equal("71", TensuGokei(form));
                // Index 0 removes the department filter, as the next total of 120 shows.
                cmbSinryoka.SelectedIndex = 0;

                var cmbFrom = Field<ComboBox>(form, "cmbSinryoDateFrom");
                // Starting from last month drops the 5-point row from thirteen months ago: 125 − 5
                // = 120.
                cmbFrom.SelectedItem = cmbFrom.Items.Cast<ConditionsItem>().Single(i => i.Disp == M1);
                Assert.Equal("120", TensuGokei(form));
            }
        }

        [Fact]
        public void TrendPoint_ShowsBreakdownAndOpensTop10Trend()
        {
            using (var form = OpenWithSample())
            {
                Check(form, "rboTrend");
                // B査定の先月
                Call(form, "LoadUtiwakeDbData", 1, 1);
                var plt = Field<FormsPlot>(form, "pltGraph");
                // All three last-month B rows are 投薬X. The pie's label list is carried on the
                // plot's Tag.
                Assert.Equal(new double[] { 3 }, ((PiePlot)plt.Plot.GetPlottables()[0]).Values);
                Assert.Equal(new[] { "投薬X" }, (List<string>)plt.Tag);
                Assert.Equal($"B査定 {Samples.Month(1):yyyy年M月} 内訳", Field<Label>(form, "lblGraphDescription").Text);

                // The sub screen opens on the same reason B and plots 投薬X over the same two
                // months, 0 then 3.
                Field<Button>(form, "btnTop10Trend").PerformClick();
                var sub = Field<SubForm>(form, "m_subForm");
                Assert.Equal(SubFormGraphType.上位10件トレンド, sub.GraphType);
                Assert.True(Field<RadioButton>(sub, "rboJiyuB").Checked);
                Assert.Equal(new[] { M13, M1 }, Ticks(Field<FormsPlot>(sub, "pltGraph")));
                Assert.Equal(new[] { "投薬X" }, Field<List<string>>(sub, "m_lstLabels"));
                Assert.Equal(new double[] { 0, 3 }, Field<List<ScatterPlot>>(sub, "m_lstSignalPlots")[0].Ys);

                // サブ画面で事由を替えると作り直す
                Field<RadioButton>(sub, "rboJiyuA").Checked = true;
                Assert.Equal(new[] { "再診料" }, Field<List<string>>(sub, "m_lstLabels"));
                Assert.Equal(new double[] { 1, 1 }, Field<List<ScatterPlot>>(sub, "m_lstSignalPlots")[0].Ys);
            }
        }

        [Fact]
        public void ZennenDogetuHikaku_OpensTheSameMonthsAYearEarlier()
        {
            using (var form = OpenWithSample())
            {
                Check(form, "rboTrend");
                // For this sample the two-years-back comparison is disabled. The one-year
                // comparison shifts each month back a year: M13 becomes M25 and M1 becomes M13.
                Assert.False(Field<Button>(form, "btnZenzennenDogetuHikaku").Enabled);
                Field<Button>(form, "btnZennenDogetuHikaku").PerformClick();

                var sub = Field<SubForm>(form, "m_subForm");
                Assert.Equal(SubFormGraphType.前年同月比較, sub.GraphType);
                var dic = (Dictionary<string, object>)typeof(SubForm).GetProperty("m_dicCurrent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sub);
                Assert.Equal(new object[] { M25, M13 }, new[] { dic["$target_sinryo_date1"], dic["$target_sinryo_date2"] });
                // Within that range only thirteen months ago has data: the single A row.
                Assert.Equal(new[] { M13 }, Ticks(Field<FormsPlot>(sub, "pltGraph")));
                Assert.Equal(new double[] { 1 }, Field<List<ScatterPlot>>(sub, "m_lstSignalPlots")[0].Ys);

                // サブ画面の点の内訳は主画面の条件で引く
                Call(sub, "LoadUtiwakeDbData", 0, 0);
                var pltSub = Field<FormsPlot>(sub, "pltSubGraph");
                Assert.Equal(new double[] { 1 }, ((PiePlot)pltSub.Plot.GetPlottables()[0]).Values);
                Assert.Equal(new[] { "再診料" }, (List<string>)pltSub.Tag);
            }
        }

        [Fact]
        public void RankingRowDoubleClick_OpensSinryokaUtiwake()
        {
            using (var form = OpenWithSample())
            {
                Check(form, "rboRanking");
                Grid(form).Rows[0].Selected = true;
                // Row 0 of the count ranking is 投薬X. Selected is set first because a direct
                // handler call skips the click that would select the row.
                Call(form, "dgvData_CellDoubleClick", Grid(form), new DataGridViewCellEventArgs(0, 0));

                var sub = Field<SubForm>(form, "m_subForm");
                Assert.Equal(SubFormGraphType.診療科内訳, sub.GraphType);
                Assert.Equal("投薬X の診療科別内訳", sub.Text);
                var plt = Field<FormsPlot>(sub, "pltGraph");
                // By department, 投薬X has three 内科 rows and one 整形外科 row.
                Assert.Equal(new double[] { 3, 1 }, ((PiePlot)plt.Plot.GetPlottables()[0]).Values);
                Assert.Equal(new[] { "内科", "整形外科" }, (List<string>)plt.Tag);

                // 点数でも主画面の条件(社保)で絞る
                Check(form, "rboTensu");
                Check(form, "rboHokenSyaho");
                Grid(form).Rows[0].Selected = true;
                // Social-insurance points put 投薬X (36) above 再診料 (35), so row 0 is still the same
                // content.
                Assert.Equal("投薬X", Cell(form, 0, "clmSeikyuKomokuMei"));
                Call(form, "dgvData_CellDoubleClick", Grid(form), new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(new double[] { -36 }, ((PiePlot)Field<FormsPlot>(sub, "pltGraph").Plot.GetPlottables()[0]).Values);
            }
        }
    }
}
