/*
 * Checks the smaller parts of the application: saving and reloading filter settings, display names
 * for enum values, parsing import file names into a type and month, the log viewer reading the log
 * file, and the bordered panel's drawing. Private controls are reached by reflection. Each test
 * runs in TestEnv's own temporary folder, so files saved in one test never reach another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ScoreContactReport.controls;
using Xunit;

namespace ScoreContactReport.Tests
{
    public class SettingsTests : TestEnv
    {
        /// <summary>
        /// Same lookup as in the main-screen tests: private instance fields of the runtime type
        /// only.
        /// </summary>
        private static T Field<T>(object _obj, string _strName)
        {
            return (T)_obj.GetType().GetField(_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_obj);
        }

        [Fact]
        public void FilterSettingsSurviveSaveAndReopen()
        {
            // The first screen saves two exclusions and one item. A second, fresh screen must load
            // them back, with the item's surrounding spaces trimmed.
            using (var form = new FilterSettingsForm())
            {
                form.Show();
                Field<CheckBox>(form, "chkExcludeZeroKen").Checked = true;
                Field<CheckBox>(form, "chkExcludeKaten").Checked = true;
                Field<TextBox>(form, "txtKoumokumei").Text = " 初診料 ";
                Field<Button>(form, "btnAdd").PerformClick();
                Field<Button>(form, "btnSave").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            using (var form = new FilterSettingsForm())
            {
                form.Show();
                Assert.True(Field<CheckBox>(form, "chkExcludeZeroKen").Checked);
                // The unchecked option must come back unchecked, so the reload cannot simply set
                // every box.
                Assert.False(Field<CheckBox>(form, "chkExcludeZeroTen").Checked);
                Assert.True(Field<CheckBox>(form, "chkExcludeKaten").Checked);
                var items = Field<ListView>(form, "lvKoumokumei").Items;
                Assert.Single(items);
                Assert.Equal("初診料", items[0].SubItems[1].Text);
                form.Close();
            }
        }

        [Fact]
        public void EveryLoggedFunctionAndSubFormGraphHasItsLabel()
        {
            // Loops over every declared value, so an enum member added without a name fails here.
            foreach (ZalnemexFunc func in Enum.GetValues(typeof(ZalnemexFunc)))
            {
                Assert.False(string.IsNullOrEmpty(func.GetName()));
            }
            Assert.Equal("ファイル取込", ZalnemexFunc.ImportFile_Niji.GetName());
            Assert.Equal("エラー", LogType.Error.GetName());
            foreach (SubFormGraphType type in Enum.GetValues(typeof(SubFormGraphType)))
            {
                Assert.False(string.IsNullOrEmpty(type.GetName()));
            }
            // The default value, numeric zero, must be なし.
            Assert.Equal(SubFormGraphType.なし, default(SubFormGraphType));
        }

        [Theory]
        [InlineData("二次査定_医科_社保_202611.csv", -1, "2026年11月社保・医科")]
        [InlineData("二次査定_DPC_国保_50811.csv", -4, "2026年11月国保・DPC")]
        public void NijiFileNameGivesTypeAndMonth(string _strName, int _intType, string _strDisp)
        {
            // The expected type code and display text come from the file name alone; the folder
            // part of the path never shows in the display.
            var inf = new ExecuteImportInfo("/tmp/" + _strName, false);
            Assert.Equal(_intType, inf.FileType);
            Assert.Equal(_strDisp, inf.ImportTargetDisp);
        }

        [Fact]
        public void OtherFileNamesHaveNoMonth()
        {
            // A seven-digit month part yields no display date.
            Assert.Null(new ExecuteImportInfo("二次査定_医科_社保_2026111.csv", false).DispSinryoDate);
        }

        [Fact]
        public void LogForm_ListsEveryRecordNewestFirst()
        {
            // 空のログファイルは0行
            File.WriteAllText("zalnemex.log", "");
            using (var form = new LogForm())
            {
                form.Show();
                Assert.Equal(0, Field<ListView>(form, "lvLogs").VirtualListSize);
            }

            // Data に null 値をもつ例外も記録される
            Log.OutLog(LogType.Info, ZalnemexFunc.ImportFile_Niji, "取込");
            var ex = new Exception("失敗");
            ex.Data.Add("キー", null);
            // Two records are written in order, and the viewer lists the later error first. A null
            // value in the exception's Data is shown as an empty bracket pair.
            Log.OutLog(LogType.Error, ZalnemexFunc.Syukei, "集計エラー", ex);
            using (var form = new LogForm())
            {
                form.Show();
                var lv = Field<ListView>(form, "lvLogs");
                Assert.Equal(2, lv.VirtualListSize);
                Assert.Equal("集計エラー", lv.Items[0].SubItems[3].Text);
                Assert.Contains("キー: []", Field<List<string[]>>(form, "lstLogs")[0][4]);
            }
        }

        [Fact]
        public void BorderColoredPanel_DrawsItsBorderOnTheEdges()
        {
            using (var pnl = new BorderColoredPanel { Size = new Size(20, 10), BorderColor = Color.Red, BackColor = Color.White })
            using (var bmp = new Bitmap(20, 10))
            {
                // One pixel at the middle of each edge, plus one just inside the left edge, shows
                // a border exactly one pixel wide.
                pnl.DrawToBitmap(bmp, new Rectangle(0, 0, 20, 10));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(19, 5).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 9).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(1, 5).ToArgb());
            }
        }
    }
}
