/*
 * The button column of the import screen's per-month delete buttons.
 */
namespace ScoreContactReport.controls
{
    using System.Windows.Forms;

    /// <summary>
    /// 削除ボタン列
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
    }
}
