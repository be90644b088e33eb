/*
 * Panel that draws a border of BorderColor and BorderWidth along its four client edges on every
 * paint. Resizing forces an immediate repaint so the border follows the new edges. Changing the
 * color or width does not repaint, so the change shows only at the next paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScoreContactReport.controls
{
    public class BorderColoredPanel : Panel
    {
        private Color _borderColor = Color.Black;
        private float _borderWidth = 1.0f;

        public BorderColoredPanel() : base()
        {
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public float BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Right and Bottom lie one past the last pixel, so 1 is subtracted to keep the lines
            // inside the client area.
            int right = this.ClientRectangle.Right - 1;
            int bottom = this.ClientRectangle.Bottom - 1;

            using (Pen pen = new Pen(_borderColor, _borderWidth))
            {
                pen.Alignment = PenAlignment.Inset;
                pen.LineJoin = LineJoin.Bevel;
                pen.StartCap = LineCap.Flat;
                pen.EndCap = LineCap.Flat;

                Graphics g = e.Graphics;
                g.DrawLine(pen, 0, 0, right, 0);       // top
                g.DrawLine(pen, 0, 0, 0, bottom);      // left
                g.DrawLine(pen, right, 0, right, bottom + 1); // right
                g.DrawLine(pen, 0, bottom, right, bottom);    // bottom
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The repaint runs before base handling, so the border is redrawn at the new size
            // straight away.
            this.Refresh(); // 再描画を強制
            base.OnSizeChanged(e);
        }
    }
}
