using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ScoreContactReport.Tests
{
    public class SettingsTests : TestEnv
    {
        private static T Field<T>(object _obj, string _strName)
        {
            return (T)_obj.GetType().GetField(_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_obj);
        }

        [Fact]
        public void FilterSettingsSurviveSaveAndReopen()
        {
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
            Assert.Equal(SubFormGraphType.なし, default(SubFormGraphType));
        }

        [Theory]
        [InlineData("二次査定_医科_社保_202611.csv", -1, "2026年11月社保・医科")]
        [InlineData("二次査定_DPC_国保_50811.csv", -4, "2026年11月国保・DPC")]
        public void NijiFileNameGivesTypeAndMonth(string _strName, int _intType, string _strDisp)
        {
            var inf = new ExecuteImportInfo("/tmp/" + _strName, false);
            Assert.Equal(_intType, inf.FileType);
            Assert.Equal(_strDisp, inf.ImportTargetDisp);
        }

        [Fact]
        public void OtherFileNamesHaveNoMonth()
        {
            Assert.Null(new ExecuteImportInfo("二次査定_医科_社保_2026111.csv", false).DispSinryoDate);
        }
    }
}
