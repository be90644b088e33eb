/*
 * Subclasses DataGridView only to turn on its protected DoubleBuffered property, so the list grid
 * repaints through an off-screen buffer.
 */
namespace ScoreContactReport.controls
{
    using System.Windows.Forms;

    /// <summary>
    /// ダブルバッファドグリッドビュー
    /// </summary>
    public class DoubleBufferedDataGridView : DataGridView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleBufferedDataGridView"/> class.
        /// </summary>
        public DoubleBufferedDataGridView()
            : base()
        {
            this.DoubleBuffered = true;
        }
    }
}
