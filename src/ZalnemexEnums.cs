/*
 * The enums that Log.GetName and SubFormGraphTypeExt.GetName turn into their Japanese labels. The
 * numeric values index Log's label arrays, so the member order follows those arrays.
 */
namespace ScoreContactReport
{
    /// <summary>
    /// ログ分類(情報, 警告, エラー, デバッグ)
    /// </summary>
    public enum LogType
    {
        Info,
        Warning,
        Error,
        Debug,
    }

    /// <summary>
    /// ログ対象機能
    /// </summary>
    public enum ZalnemexFunc
    {
        General,            // 全般
        Syukei,             // 集計
        Ranking,            // ランキング
        SateiJiyuIchiran,   // 査定事由一覧
        TrendGraph,         // トレンドグラフ
        ImportFile_Niji,    // ファイル取込
        FilterSettings,     // 設定
        SaveCsv,            // CSVファイル保存
        CopyImage,          // 表とグラフを保存(コピー)
        SaveImage,          // 表とグラフを保存(ファイル)
        SubForm,            // サブ画面
        KanjaIchiran = SateiJiyuIchiran,    // 患者一覧は査定事由の一覧
    }

    /// <summary>
    /// サブ画面のグラフ種別
    /// </summary>
    public enum SubFormGraphType
    {
        なし,
        診療科内訳,
        上位10件トレンド,
        行為別トレンドグラフ,
        診療科別行為トレンドグラフ,
        前年同月比較,
        前々年同月比較,
    }
}
