// Stand-in for ScottPlot 4's WinForms chart control, written for this project:
// the plottables (scatter, bar, pie, text), each drawn with System.Drawing from its own data.
using System;
using System.Drawing;
using System.Linq;

namespace ScottPlot.Plottable
{
    public interface IPlottable
    {
        bool IsVisible { get; set; }
    }

    /// <summary>Plot が描画に使う内部の取り決め</summary>
    internal interface IDrawable
    {
        /// <summary>凡例に載せる名前（載せない時は null）</summary>
        string LegendLabel { get; }
        void ExpandLimits(ref double xMin, ref double xMax, ref double yMin, ref double yMax);
        void Draw(Graphics g, Plot plt, Size sizeControl);
        void DrawSwatch(Graphics g, RectangleF rect);
    }

    public class ScatterPlot : IPlottable, IDrawable
    {
        readonly float m_fltLineWidth;

        public double[] Xs { get; }
        public double[] Ys { get; }
        public string Label { get; set; }
        public Color Color { get; set; }
        public float MarkerSize { get; set; } = 5;
        public MarkerShape MarkerShape { get; set; }
        public bool IsVisible { get; set; } = true;

        internal ScatterPlot(double[] xs, double[] ys, Color color, float lineWidth, MarkerShape markerShape)
        {
            Xs = xs;
            Ys = ys;
            Color = color;
            m_fltLineWidth = lineWidth;
            MarkerShape = markerShape;
        }

        /// <summary>一番近い点。X方向の距離は xyRatio 倍して画面上の距離に揃える</summary>
        public (double x, double y, int index) GetPointNearest(double x, double y, double xyRatio = 1)
        {
            int idx = -1;
            double minDist = double.PositiveInfinity;
            for (int i = 0; i < Xs.Length; i++) {
                double dx = (Xs[i] - x) * xyRatio;
                double dy = Ys[i] - y;
                double dist = dx * dx + dy * dy;
                if (dist < minDist) {
                    minDist = dist;
                    idx = i;
                }
            }
            return (idx < 0) ? (double.NaN, double.NaN, -1) : (Xs[idx], Ys[idx], idx);
        }

        string IDrawable.LegendLabel { get { return Label; } }

        void IDrawable.ExpandLimits(ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
            for (int i = 0; i < Xs.Length; i++) {
                xMin = Math.Min(xMin, Xs[i]);
                xMax = Math.Max(xMax, Xs[i]);
                yMin = Math.Min(yMin, Ys[i]);
                yMax = Math.Max(yMax, Ys[i]);
            }
        }

        void IDrawable.Draw(Graphics g, Plot plt, Size sizeControl)
        {
            PointF[] pts = Xs.Select((x, i) => new PointF(plt.XAxis.ToPixel(x), plt.YAxis.ToPixel(Ys[i]))).ToArray();
            using (var pen = new Pen(Color, m_fltLineWidth)) {
                if (pts.Length >= 2) g.DrawLines(pen, pts);
            }
            foreach (var pt in pts) DrawMarker(g, pt);
        }

        void IDrawable.DrawSwatch(Graphics g, RectangleF rect)
        {
            float y = rect.Top + rect.Height / 2;
            using (var pen = new Pen(Color, m_fltLineWidth)) {
                g.DrawLine(pen, rect.Left, y, rect.Right, y);
            }
            DrawMarker(g, new PointF(rect.Left + rect.Width / 2, y));
        }

        void DrawMarker(Graphics g, PointF pt)
        {
            var rect = new RectangleF(pt.X - MarkerSize / 2, pt.Y - MarkerSize / 2, MarkerSize, MarkerSize);
            if (MarkerShape == MarkerShape.openCircle) {
                using (var pen = new Pen(Color, 2)) g.DrawEllipse(pen, rect);
            } else {
                using (var brush = new SolidBrush(Color)) g.FillEllipse(brush, rect);
            }
        }
    }

    /// <summary>X = 0..n-1 に 0 から値まで立つ棒</summary>
    public class BarPlot : IPlottable, IDrawable
    {
        const double BAR_WIDTH = 0.8;
        readonly double[] m_aryValues;
        readonly Color m_color;

        public string Label { get; set; }
        public bool ShowValuesAboveBars { get; set; }
        public Drawing.Font Font { get; } = new Drawing.Font();
        public bool IsVisible { get; set; } = true;

        internal BarPlot(double[] values, Color color)
        {
            m_aryValues = values;
            m_color = color;
        }

        string IDrawable.LegendLabel { get { return Label; } }

        void IDrawable.ExpandLimits(ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
            xMin = Math.Min(xMin, -BAR_WIDTH / 2);
            xMax = Math.Max(xMax, m_aryValues.Length - 1 + BAR_WIDTH / 2);
            yMin = Math.Min(yMin, Math.Min(0, m_aryValues.DefaultIfEmpty(0).Min()));
            yMax = Math.Max(yMax, Math.Max(0, m_aryValues.DefaultIfEmpty(0).Max()));
        }

        void IDrawable.Draw(Graphics g, Plot plt, Size sizeControl)
        {
            using (var brush = new SolidBrush(m_color))
            using (var font = Font.Create())
            using (var brushText = new SolidBrush(Font.Color))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far }) {
                for (int i = 0; i < m_aryValues.Length; i++) {
                    float left = plt.XAxis.ToPixel(i - BAR_WIDTH / 2);
                    float right = plt.XAxis.ToPixel(i + BAR_WIDTH / 2);
                    float y0 = plt.YAxis.ToPixel(0);
                    float y1 = plt.YAxis.ToPixel(m_aryValues[i]);
                    g.FillRectangle(brush, left, Math.Min(y0, y1), right - left, Math.Abs(y1 - y0));
                    if (ShowValuesAboveBars) g.DrawString(m_aryValues[i].ToString(), font, brushText, (left + right) / 2, Math.Min(y0, y1) - 2, sf);
                }
            }
        }

        void IDrawable.DrawSwatch(Graphics g, RectangleF rect)
        {
            using (var brush = new SolidBrush(m_color)) g.FillRectangle(brush, rect.Left + 4, rect.Top, rect.Width - 8, rect.Height);
        }
    }

    /// <summary>
    /// コントロール中央、半径 (min(幅, 高さ) - 54) / 2 の円グラフ。12時から時計回りに、
    /// 各スライスは 360 / 合計 × 値 度（Util.GetPieGraphValueIndex と同じ形）。
    /// </summary>
    public class PiePlot : IPlottable, IDrawable
    {
        readonly Drawing.Palette m_palette;

        public double[] Values { get; }
        public string[] SliceLabels { get; set; }
        public Drawing.Font SliceFont { get; } = new Drawing.Font();
        public bool ShowLabels { get; set; }
        public bool ShowValues { get; set; }
        public string Label { get; set; }
        public bool IsVisible { get; set; } = true;

        internal PiePlot(double[] values, Drawing.Palette palette)
        {
            Values = values;
            m_palette = palette;
        }

        /// <summary>
        /// A pie adds no legend entries here, unlike ScottPlot 4, whose pie lists one legend item
        /// per slice label.
        /// </summary>
        string IDrawable.LegendLabel { get { return null; } }

        void IDrawable.ExpandLimits(ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
        }

        void IDrawable.Draw(Graphics g, Plot plt, Size sizeControl)
        {
            var ptCenter = new Point(sizeControl.Width / 2, sizeControl.Height / 2);
            var r = (Math.Min(sizeControl.Width, sizeControl.Height) - 54) / 2;
            double sum = Values.Sum();
            // 合計 0 では角度が決まらないので何も描かない
            if (r <= 0 || sum == 0 || double.IsNaN(sum)) return;

            var rect = new Rectangle(ptCenter.X - r, ptCenter.Y - r, r * 2, r * 2);
            double start = -90;
            using (var font = SliceFont.Create())
            using (var brushText = new SolidBrush(SliceFont.Color))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center }) {
                for (int i = 0; i < Values.Length; i++) {
                    double sweep = 360 / sum * Values[i];
                    using (var brush = new SolidBrush(m_palette.GetColor(i))) g.FillPie(brush, rect, (float)start, (float)sweep);
                    g.DrawPie(Pens.White, rect, (float)start, (float)sweep);

                    string str = string.Join("\n", new[] {
                        (ShowLabels && SliceLabels != null && i < SliceLabels.Length) ? SliceLabels[i] : null,
                        ShowValues ? Values[i].ToString() : null }.Where(s => s != null));
                    if (str.Length != 0 && sweep != 0) {
                        double rad = (start + sweep / 2) * Math.PI / 180;
                        SizeF sz = g.MeasureString(str, font);
                        var rectText = new RectangleF((float)(ptCenter.X + r * 0.65 * Math.Cos(rad)) - sz.Width / 2, (float)(ptCenter.Y + r * 0.65 * Math.Sin(rad)) - sz.Height / 2, sz.Width, sz.Height);
                        g.DrawString(str, font, brushText, rectText, sf);
                    }
                    start += sweep;
                }
            }
        }

        void IDrawable.DrawSwatch(Graphics g, RectangleF rect)
        {
        }
    }

    /// <summary>データ座標 (X, Y) の右上に書く文字列</summary>
    public class Text : IPlottable, IDrawable
    {
        readonly float m_fltSize;
        readonly Color m_color;

        public string Label { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public bool IsVisible { get; set; } = true;

        internal Text(string label, double x, double y, float size, Color color)
        {
            Label = label;
            X = x;
            Y = y;
            m_fltSize = size;
            m_color = color;
        }

        string IDrawable.LegendLabel { get { return null; } }

        void IDrawable.ExpandLimits(ref double xMin, ref double xMax, ref double yMin, ref double yMax)
        {
        }

        void IDrawable.Draw(Graphics g, Plot plt, Size sizeControl)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, m_fltSize, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(m_color))
            using (var sf = new StringFormat { LineAlignment = StringAlignment.Far }) {
                g.DrawString(Label, font, brush, plt.XAxis.ToPixel(X) + 2, plt.YAxis.ToPixel(Y) - 2, sf);
            }
        }

        void IDrawable.DrawSwatch(Graphics g, RectangleF rect)
        {
        }
    }
}
