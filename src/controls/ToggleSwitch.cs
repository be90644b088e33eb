/*
 * Draws a checkbox as a pill-shaped track with a round knob, which sits at the left when unchecked
 * and at the right when checked. Each colour has a brush that is rebuilt when its property is set
 * and released when the control is disposed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScoreContactReport.controls;

public class ToggleSwitch : CheckBox {
    protected SolidBrush m_foreBrush;
    protected SolidBrush m_backBrush;

    protected Color m_foreColor = Color.FromArgb(0, 150, 136);
    protected Color m_backColor = Color.FromArgb(126, 202, 195);

    public ToggleSwitch() {
        m_foreBrush = new SolidBrush(m_foreColor);
        m_backBrush = new SolidBrush(m_backColor);
        // With these styles set, OnPaint draws the whole control in place of the standard checkbox
        // glyph.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        // Padding.All is the inset of the track in OnPaint.
        Padding = new Padding(6);
    }

    protected override void Dispose(bool disposing) {
        m_foreBrush.Dispose();
        m_backBrush.Dispose();
        base.Dispose(disposing);
    }

    protected override void OnPaint(PaintEventArgs e) {
        try {
            OnPaintBackground(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var graphicsPath = new System.Drawing.Drawing2D.GraphicsPath()) {
                int margin = Padding.All;
                // Example: with Height 30 and margin 6, size is 18, so the end arcs start at x 6
                // and at Width minus 24.
                int size = (Height - 2 * margin);
                graphicsPath.AddArc(margin, margin, size, size, 90, 180);
                graphicsPath.AddArc(Width - size - margin, margin, size, size, -90, 180);
                graphicsPath.CloseFigure();
                e.Graphics.FillPath(m_backBrush, graphicsPath);
                // Example: with Height 30 the knob is 29 pixels wide, placed at x 0 or at Width
                // minus 30.
                size = (Height - 1);
                Rectangle knobBounds = (Checked ?
                            new Rectangle((Width - size - 1), 0, size, size)
                            : new Rectangle(0, 0, size, size));
                e.Graphics.FillEllipse(m_foreBrush, knobBounds);
            }
        }
        catch { }
    }

    public Color ToggleForeColor {
        set {
            m_foreColor = value;
            // The old brush is disposed before it is replaced, and Invalidate repaints the control
            // with the new colour.
            m_foreBrush.Dispose();
            m_foreBrush = new SolidBrush(m_foreColor);
            this.Invalidate();
        }
        get { return m_foreColor; }
    }

    public Color ToggleBackColor {
        set {
            m_backColor = value;
            m_backBrush.Dispose();
            m_backBrush = new SolidBrush(m_backColor);
            this.Invalidate();
        }
        get { return m_backColor; }
    }
}
