// Stand-in for ScottPlot 4's WinForms chart control, written for this project:
// the plot (plottables, axes, ticks, legend, palette) and its layout and drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ScottPlot.Plottable;
using ScottPlot.Renderable;
using ScottPlot.Ticks;

namespace ScottPlot
{
    public class Plot
    {
        readonly List<IPlottable> m_lstPlottables = new List<IPlottable>();
        readonly Legend m_legend = new Legend();
        int m_intNextColor = 0;
        float m_fltTop = 10;
        float m_fltPadding = 5;
        double? m_dblXMin, m_dblXMax, m_dblYMin, m_dblYMax;

        public Drawing.Palette Palette { get; set; } = new Drawing.Palette(new string[] {
            "#1f77b4", "#ff7f0e", "#2ca02c", "#d62728", "#9467bd",
            "#8c564b", "#e377c2", "#7f7f7f", "#bcbd22", "#17becf" }, "Default");

        public Axis XAxis { get; } = new Axis(true);
        public Axis YAxis { get; } = new Axis(false);

        /// <summary>
        /// lineStyle is ignored here, while ScottPlot 4 draws the line in the given style; since
        /// Solid is the only value of this stub's LineStyle, every line comes out solid as it would
        /// there.
        /// </summary>
        public ScatterPlot AddScatter(double[] xs, double[] ys, float lineWidth = 1, MarkerShape markerShape = MarkerShape.filledCircle, LineStyle lineStyle = LineStyle.Solid)
        {
            return Add(new ScatterPlot(xs, ys, NextColor(), lineWidth, markerShape));
        }

        public BarPlot AddBar(double[] values)
        {
            return Add(new BarPlot(values, NextColor()));
        }

        public PiePlot AddPie(double[] values)
        {
            return Add(new PiePlot(values, Palette));
        }

        public Text AddText(string label, double x, double y, float size, Color color)
        {
            return Add(new Text(label, x, y, size, color));
        }

        /// <summary>追加した順のグラフ要素</summary>
        public IPlottable[] GetPlottables()
        {
            return m_lstPlottables.ToArray();
        }

        public Legend Legend(bool enable, Alignment location)
        {
            m_legend.m_bolEnabled = enable;
            m_legend.m_location = location;
            return m_legend;
        }

        /// <summary>上余白（凡例用）と周囲の余白をピクセルで指定する</summary>
        public void Layout(float? top = null, float? padding = null)
        {
            if (top.HasValue) m_fltTop = top.Value;
            if (padding.HasValue) m_fltPadding = padding.Value;
        }

        /// <summary>指定した軸範囲だけ自動範囲を上書きする</summary>
        public void SetAxisLimits(double? xMin = null, double? xMax = null, double? yMin = null, double? yMax = null)
        {
            m_dblXMin = xMin ?? m_dblXMin;
            m_dblXMax = xMax ?? m_dblXMax;
            m_dblYMin = yMin ?? m_dblYMin;
            m_dblYMax = yMax ?? m_dblYMax;
        }

        /// <summary>X = 0..n-1 に目盛りラベルを付ける</summary>
        public void XTicks(string[] labels)
        {
            XAxis.ManualTickPositions(Enumerable.Range(0, labels.Length).Select(i => (double)i).ToArray(), labels);
        }

        T Add<T>(T plottable) where T : IPlottable
        {
            m_lstPlottables.Add(plottable);
            return plottable;
        }

        Color NextColor()
        {
            return Palette.GetColor(m_intNextColor++);
        }

        /// <summary>コントロール全体を描画する</summary>
        internal void Draw(Graphics g, Size size)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);
            var lstVisible = m_lstPlottables.Where(p => p.IsVisible).Cast<IDrawable>().ToList();

            // 円グラフだけの時は軸を描かず、コントロールの中央に描く
            if (m_lstPlottables.Count != 0 && m_lstPlottables.All(p => p is PiePlot)) {
                foreach (var p in lstVisible) p.Draw(g, this, size);
                return;
            }

            // 軸範囲：表示中のデータに余白を付け、指定があればそれで上書きする
            double xMin = double.PositiveInfinity, xMax = double.NegativeInfinity;
            double yMin = double.PositiveInfinity, yMax = double.NegativeInfinity;
            foreach (var p in lstVisible) p.ExpandLimits(ref xMin, ref xMax, ref yMin, ref yMax);
            Widen(ref xMin, ref xMax, 0.05);
            Widen(ref yMin, ref yMax, 0.1);
            XAxis.Dims.Min = m_dblXMin ?? xMin;
            XAxis.Dims.Max = m_dblXMax ?? xMax;
            YAxis.Dims.Min = m_dblYMin ?? yMin;
            YAxis.Dims.Max = m_dblYMax ?? yMax;

            // 余白：Y目盛りの幅と（回転した）X目盛りの高さを測ってデータ領域を決める
            float top = m_fltPadding + m_fltTop;
            float right = m_fltPadding + 10;
            YAxis.Layout(top, size.Height - top - 60);
            float left = m_fltPadding + YAxis.MeasureLabels(g) + 8;
            XAxis.Layout(left, size.Width - left - right);
            float bottom = m_fltPadding + XAxis.MeasureLabels(g) + 8;
            YAxis.Layout(top, size.Height - top - bottom);
            if (XAxis.Dims.DataSizePx <= 0 || YAxis.Dims.DataSizePx <= 0) return;
            var rectData = new RectangleF(left, top, XAxis.Dims.DataSizePx, YAxis.Dims.DataSizePx);

            // 目盛り線と目盛りラベル
            using (var penGrid = new Pen(Color.FromArgb(230, 230, 230))) {
                foreach (var t in YAxis.VisibleTicks()) g.DrawLine(penGrid, rectData.Left, YAxis.ToPixel(t.Position), rectData.Right, YAxis.ToPixel(t.Position));
                foreach (var t in XAxis.VisibleTicks()) g.DrawLine(penGrid, XAxis.ToPixel(t.Position), rectData.Top, XAxis.ToPixel(t.Position), rectData.Bottom);
            }
            YAxis.DrawLabels(g, rectData);
            XAxis.DrawLabels(g, rectData);

            // グラフ要素を追加した順に描く
            var state = g.Save();
            g.SetClip(rectData);
            foreach (var p in lstVisible) p.Draw(g, this, size);
            g.Restore(state);
            g.DrawRectangle(Pens.Black, rectData.X, rectData.Y, rectData.Width, rectData.Height);

            if (m_legend.m_bolEnabled) m_legend.Draw(g, rectData, lstVisible);
        }

        static void Widen(ref double min, ref double max, double margin)
        {
            if (double.IsInfinity(min) || double.IsInfinity(max)) {
                min = -10;
                max = 10;
                return;
            }
            if (max == min) {
                double d = (max == 0) ? 1 : Math.Abs(max) * 0.1;
                min -= d;
                max += d;
            }
            double pad = (max - min) * margin;
            min -= pad;
            max += pad;
        }
    }
}

namespace ScottPlot.Renderable
{
    /// <summary>データ座標とピクセルの対応</summary>
    public class AxisDims
    {
        internal double Min, Max;
        internal float DataOffsetPx, DataSizePx;

        public double PxPerUnit { get { return DataSizePx / (Max - Min); } }
    }

    public class Axis
    {
        readonly bool m_bolIsX;
        string m_strFontName = FontFamily.GenericSansSerif.Name;
        float m_fltFontSize = 12;
        float m_fltRotation = 0;
        Tick[] m_aryManualTicks = null;
        Tick[] m_aryTicks = new Tick[0];

        public AxisDims Dims { get; } = new AxisDims();

        internal Axis(bool _bolIsX)
        {
            m_bolIsX = _bolIsX;
        }

        public void TickLabelStyle(string fontName = null, float? fontSize = null, float? rotation = null)
        {
            m_strFontName = fontName ?? m_strFontName;
            m_fltFontSize = fontSize ?? m_fltFontSize;
            m_fltRotation = rotation ?? m_fltRotation;
        }

        /// <summary>目盛り位置とラベルを固定する</summary>
        public void ManualTickPositions(double[] positions, string[] labels)
        {
            m_aryManualTicks = positions.Select((x, i) => new Tick(x, labels[i])).ToArray();
            m_aryTicks = m_aryManualTicks;
        }

        /// <summary>目盛り（固定したものはその順、無ければ最後に描いたもの）</summary>
        public Tick[] GetTicks()
        {
            return m_aryTicks;
        }

        internal float ToPixel(double value)
        {
            float px = (float)((value - Dims.Min) * Dims.PxPerUnit);
            return m_bolIsX ? Dims.DataOffsetPx + px : Dims.DataOffsetPx + Dims.DataSizePx - px;
        }

        internal double ToCoordinate(float pixel)
        {
            float px = m_bolIsX ? pixel - Dims.DataOffsetPx : Dims.DataOffsetPx + Dims.DataSizePx - pixel;
            return Dims.Min + px / Dims.PxPerUnit;
        }

        /// <summary>データ領域の位置と大きさを決め、自動目盛りを作り直す</summary>
        internal void Layout(float offset, float size)
        {
            Dims.DataOffsetPx = offset;
            Dims.DataSizePx = size;
            m_aryTicks = m_aryManualTicks ?? AutoTicks(Dims.Min, Dims.Max, size / (m_bolIsX ? 90f : 50f));
        }

        /// <summary>1, 2, 5 × 10^n の刻みで目盛りを作る</summary>
        static Tick[] AutoTicks(double min, double max, float count)
        {
            if (!(max > min) || !(count >= 1)) return new Tick[0];
            double raw = (max - min) / count;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = new[] { 1, 2, 5, 10 }.Select(m => m * mag).First(s => s >= raw);
            var lst = new List<Tick>();
            for (long k = (long)Math.Ceiling(min / step); k * step <= max; k++) {
                double v = Math.Round(k * step, 10);
                lst.Add(new Tick(v, v.ToString()));
            }
            return lst.ToArray();
        }

        internal IEnumerable<Tick> VisibleTicks()
        {
            double lo = Math.Min(Dims.Min, Dims.Max), hi = Math.Max(Dims.Min, Dims.Max);
            return m_aryTicks.Where(t => lo <= t.Position && t.Position <= hi);
        }

        /// <summary>目盛りラベルが軸から張り出す大きさ（Xは高さ、Yは幅）</summary>
        internal float MeasureLabels(Graphics g)
        {
            float max = 0;
            using (var font = new Font(m_strFontName, m_fltFontSize, GraphicsUnit.Pixel)) {
                double rad = m_fltRotation * Math.PI / 180;
                foreach (var t in VisibleTicks()) {
                    SizeF sz = g.MeasureString(t.Label, font);
                    float ext = m_bolIsX ? (float)(sz.Width * Math.Abs(Math.Sin(rad)) + sz.Height * Math.Abs(Math.Cos(rad))) : sz.Width;
                    max = Math.Max(max, ext);
                }
            }
            return max;
        }

        internal void DrawLabels(Graphics g, RectangleF rectData)
        {
            using (var font = new Font(m_strFontName, m_fltFontSize, GraphicsUnit.Pixel))
            using (var sf = new StringFormat()) {
                foreach (var t in VisibleTicks()) {
                    float px = ToPixel(t.Position);
                    if (!m_bolIsX) {
                        g.DrawLine(Pens.Black, rectData.Left - 4, px, rectData.Left, px);
                        sf.Alignment = StringAlignment.Far;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(t.Label, font, Brushes.Black, rectData.Left - 5, px, sf);
                    } else {
                        g.DrawLine(Pens.Black, px, rectData.Bottom, px, rectData.Bottom + 4);
                        var state = g.Save();
                        g.TranslateTransform(px, rectData.Bottom + 5);
                        if (m_fltRotation == 0) {
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Near;
                        } else {
                            // 回転した文字列は末尾が目盛りに来るように左下へ伸ばす
                            g.RotateTransform(-m_fltRotation);
                            sf.Alignment = StringAlignment.Far;
                            sf.LineAlignment = StringAlignment.Center;
                        }
                        g.DrawString(t.Label, font, Brushes.Black, 0, 0, sf);
                        g.Restore(state);
                    }
                }
            }
        }
    }

    public class Legend
    {
        internal bool m_bolEnabled = false;
        internal Alignment m_location = Alignment.UpperRight;

        public float FontSize { get; set; } = 12;

        /// <summary>ラベルのある要素を追加順に並べ、データ領域の角に描く</summary>
        internal void Draw(Graphics g, RectangleF rectData, List<IDrawable> lstVisible)
        {
            var lstItems = lstVisible.Where(p => p.LegendLabel != null).ToList();
            if (lstItems.Count == 0) return;
            using (var font = new Font(FontFamily.GenericSansSerif, FontSize, GraphicsUnit.Pixel)) {
                float lineH = font.GetHeight(g) + 2;
                float textW = lstItems.Max(p => g.MeasureString(p.LegendLabel, font).Width);
                var rect = new RectangleF(0, rectData.Top + 5, 6 + 24 + 4 + textW + 6, lineH * lstItems.Count + 8);
                rect.X = (m_location == Alignment.UpperLeft) ? rectData.Left + 5 : rectData.Right - 5 - rect.Width;
                g.FillRectangle(Brushes.White, rect);
                g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
                for (int i = 0; i < lstItems.Count; i++) {
                    float y = rect.Top + 4 + lineH * i;
                    lstItems[i].DrawSwatch(g, new RectangleF(rect.Left + 6, y + 2, 24, lineH - 4));
                    g.DrawString(lstItems[i].LegendLabel, font, Brushes.Black, rect.Left + 34, y);
                }
            }
        }
    }
}

namespace ScottPlot.Ticks
{
    public class Tick
    {
        internal readonly double Position;

        public string Label { get; }

        internal Tick(double position, string label)
        {
            Position = position;
            Label = label;
        }
    }
}

namespace ScottPlot.Drawing
{
    public class Palette
    {
        readonly Color[] m_aryColors;

        public Palette(string[] hexColors, string name)
        {
            m_aryColors = hexColors.Select(s => ColorTranslator.FromHtml(s)).ToArray();
        }

        internal Color GetColor(int index)
        {
            return m_aryColors[index % m_aryColors.Length];
        }
    }

    /// <summary>文字の大きさ（ピクセル）と色</summary>
    public class Font
    {
        public float Size { get; set; } = 12;
        public Color Color { get; set; } = Color.Black;

        internal System.Drawing.Font Create()
        {
            return new System.Drawing.Font(FontFamily.GenericSansSerif, Size, GraphicsUnit.Pixel);
        }
    }
}
