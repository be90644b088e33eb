/*
 * The cell template of the import screen's warning column; each row holds the warning image or a
 * 1×1 bitmap.
 */
namespace ScoreContactReport.controls
{
    using System.Windows.Forms;

    /// <summary>
    /// 警告画像セル
    /// </summary>
    public class DataGridViewImageCellEx : DataGridViewImageCell
    {
    }
}
