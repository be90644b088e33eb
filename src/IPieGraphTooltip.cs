using System.Drawing;

namespace ScoreContactReport;

/// <summary>
/// Util.ShowPieGraphTooltipThread から遅延後に呼ばれるツールチップ表示先
/// </summary>
public interface IPieGraphTooltip {
    void ShowPieGraphTooltip(Point _pt);
}
