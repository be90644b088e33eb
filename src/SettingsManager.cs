/*
 * Keeps the user's settings in settings.xml in the working directory: the licence key, the
 * department master that maps raw department names (Before) to display names (After), and the
 * filter settings of FilterSettingsForm. A missing file loads as empty defaults.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ScoreContactReport
{
    /// <summary>
    /// 診療科マスタの項目
    /// </summary>
    public class SinryokaMasterItem
    {
        /// <summary>
        /// 変換前の診療科名称
        /// </summary>
        public string Before { get; set; }

        /// <summary>
        /// 変換後の診療科名称
        /// </summary>
        public string After { get; set; }
    }

    /// <summary>
    /// 設定
    /// </summary>
    public class Settings
    {
        public string Key { get; set; }
        public List<SinryokaMasterItem> SinryokaMaster { get; set; } = new List<SinryokaMasterItem>();
        public bool ExcludeZeroKensu { get; set; }
        public bool ExcludeZeroTensu { get; set; }
        public bool ExcludeTeigen { get; set; }
        public bool ExcludeKaten { get; set; }
        public List<string> ExclusionItems { get; set; } = new List<string>();
    }

    /// <summary>
    /// 設定ファイルの読み書き
    /// </summary>
    public static class SettingsManager
    {
        private const string STR_SETTINGS_FILENAME = "settings.xml";

        /// <summary>
        /// 設定を読み込む。ファイルがなければ既定値
        /// </summary>
        public static Settings Load()
        {
            if (!File.Exists(STR_SETTINGS_FILENAME))
            {
                return new Settings();
            }
            using (var fs = new FileStream(STR_SETTINGS_FILENAME, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(fs);
            }
        }

        /// <summary>
        /// 設定を保存する
        /// </summary>
        /// <param name="_setting">設定</param>
        /// <param name="_bolSaveKey">ライセンスキーも保存するか。false なら保存済みのキーを残す</param>
        public static void Save(Settings _setting, bool _bolSaveKey)
        {
            if (!_bolSaveKey)
            {
                _setting.Key = Load().Key;
            }
            using (var fs = new FileStream(STR_SETTINGS_FILENAME, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new XmlSerializer(typeof(Settings)).Serialize(fs, _setting);
            }
        }
    }
}
