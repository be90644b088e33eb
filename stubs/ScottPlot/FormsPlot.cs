// Stand-in for ScottPlot 4's WinForms chart control, written for this project:
// the control itself. It keeps a Plot and paints it with System.Drawing; no zoom, pan or menu.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScottPlot
{
    public enum MarkerShape { filledCircle, openCircle }

    public enum LineStyle { Solid }

    public enum Alignment { UpperLeft, UpperRight }

    public class FormsPlot : UserControl
    {
        /// <summary>最後に見たマウス位置（コントロール座標）</summary>
        Point m_ptMouse;

        public Plot Plot { get; private set; } = new Plot();

        /// <summary>ズーム等の設定。値は受け付けるだけ</summary>
        public WinForms.Configuration Configuration { get; } = new WinForms.Configuration();

        /// <summary>右クリックされた時</summary>
        public event EventHandler RightClicked;

        public FormsPlot()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            // The default right-click handler is empty here, so no menu opens, unlike ScottPlot 4,
            // whose default handler shows a context menu.
            RightClicked += DefaultRightClickEvent;
        }

        /// <summary>既定の右クリック処理（この代替品にはメニューがないので何もしない）</summary>
        public void DefaultRightClickEvent(object sender, EventArgs e)
        {
        }

        /// <summary>全てのグラフ要素と設定を破棄する</summary>
        public void Reset()
        {
            Plot = new Plot();
            Invalidate();
        }

        public void Refresh(bool lowQuality, bool skipIfCurrentlyRendering)
        {
            Invalidate();
            Update();
        }

        public void Render(bool lowQuality, bool skipIfCurrentlyRendering)
        {
            Refresh(lowQuality, skipIfCurrentlyRendering);
        }

        /// <summary>マウス位置をデータ座標で返す</summary>
        public (double x, double y) GetMouseCoordinates()
        {
            return (Plot.XAxis.ToCoordinate(m_ptMouse.X), Plot.YAxis.ToCoordinate(m_ptMouse.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            m_ptMouse = e.Location;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) RightClicked?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Plot.Draw(e.Graphics, ClientSize);
        }
    }
}

namespace ScottPlot.WinForms
{
    /// <summary>FormsPlot の操作設定</summary>
    public class Configuration
    {
        /// <summary>
        /// These settings are only stored; this stub has no mouse zoom or pan, unlike ScottPlot 4,
        /// which applies them.
        /// </summary>
        public bool Zoom { get; set; } = true;
        public bool ScrollWheelZoom { get; set; } = true;
        public bool Pan { get; set; } = true;
        public bool DoubleClickBenchmark { get; set; } = true;
    }
}
