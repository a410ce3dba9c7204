// Stand-in for System.Windows.Forms.DataVisualization, which Mono does not implement (adding a ChartArea throws
// NotImplementedException) and no NuGet package serves for net48. This Chart paints plainly: per chart area its
// axes (Minimum/Maximum, Crossing), ticks, labels or custom labels, enabled grid lines, titles, and each series as
// a polyline of its points.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// A series with no color set is drawn in this one color; the library instead gives each
        /// such series the next color of its palette.
        /// </summary>
        static readonly Color DefaultSeriesColor = Color.FromArgb(65, 140, 240);

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas.Changed = Invalidate;
            Series.Changed = Invalidate;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int n = ChartAreas.Count;
            for (int i = 0; i < n; i++)
            {
                int top = ClientSize.Height * i / n;
                PaintArea(e.Graphics, ChartAreas[i], new Rectangle(0, top, ClientSize.Width, ClientSize.Height * (i + 1) / n - top));
            }
        }

        List<Series> SeriesOf(ChartArea area)
        {
            var list = new List<Series>();
            foreach (Series s in Series)
            {
                bool known = false;
                foreach (ChartArea a in ChartAreas) known |= a.Name == s.ChartArea;
                if (s.ChartArea == area.Name || (!known && area == ChartAreas[0])) list.Add(s);
            }
            return list;
        }

        static void Range(Axis axis, List<Series> series, bool x, out double min, out double max)
        {
            double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
            foreach (Series s in series)
                foreach (DataPoint p in s.Points)
                {
                    double v = x ? p.XValue : p.YValues[0];
                    lo = Math.Min(lo, v); hi = Math.Max(hi, v);
                }
            if (double.IsInfinity(lo)) { lo = 0; hi = 1; }
            min = double.IsNaN(axis.Minimum) ? lo : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? hi : axis.Maximum;
            if (!(max > min)) max = min + 1;
        }

        static IEnumerable<double> Steps(double min, double max, double interval, double offset)
        {
            // An interval that is zero, negative or NaN splits the range into four equal steps, so
            // 0..10 gives 0, 2.5, 5, 7.5 and 10; the library instead picks rounded intervals.
            if (!(interval > 0)) interval = (max - min) / 4;
            for (int k = 0; k <= 1000; k++)
            {
                double v = min + (double.IsNaN(offset) ? 0 : offset) + k * interval;
                if (v > max + interval * 1e-9) yield break;
                yield return Math.Round(v, 10);
            }
        }

        static double Pick(double own, double axis) { return own > 0 ? own : axis; }

        void PaintArea(Graphics g, ChartArea area, Rectangle r)
        {
            var plot = new Rectangle(r.X + 70, r.Y + 25, r.Width - 95, r.Height - 80);
            if (plot.Width <= 0 || plot.Height <= 0) return;
            List<Series> series = SeriesOf(area);
            Axis ax = area.AxisX, ay = area.AxisY;
            Range(ax, series, true, out double x0, out double x1);
            Range(ay, series, false, out double y0, out double y1);
            Func<double, float> px = v => (float)(plot.Left + (v - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = v => (float)(plot.Bottom - (v - y0) / (y1 - y0) * plot.Height);
            float axisY = py(Math.Max(y0, Math.Min(y1, double.IsNaN(ay.Crossing) ? y0 : ay.Crossing)));
            float axisX = px(Math.Max(x0, Math.Min(x1, double.IsNaN(ax.Crossing) ? x0 : ax.Crossing)));
            double ix = Pick(ax.Interval, ax.MajorTickMark.Interval), iy = Pick(ay.Interval, ay.MajorTickMark.Interval);

            using (var grid = new Pen(Color.Gray))
            {
                if (ax.MajorGrid.Enabled)
                {
                    grid.DashStyle = ax.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                    foreach (double v in Steps(x0, x1, Pick(ax.MajorGrid.Interval, ix), ax.IntervalOffset))
                        g.DrawLine(grid, px(v), plot.Top, px(v), plot.Bottom);
                }
                if (ay.MajorGrid.Enabled)
                {
                    grid.DashStyle = ay.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                    foreach (double v in Steps(y0, y1, Pick(ay.MajorGrid.Interval, iy), ay.IntervalOffset))
                        g.DrawLine(grid, plot.Left, py(v), plot.Right, py(v));
                }
            }

            using (var brush = new SolidBrush(ForeColor))
            {
                g.DrawLine(Pens.Black, plot.Left, axisY, plot.Right, axisY);
                g.DrawLine(Pens.Black, axisX, plot.Top, axisX, plot.Bottom);
                float h = Font.GetHeight(g);
                var below = new StringFormat { Alignment = StringAlignment.Center };
                var left = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                foreach (double v in Steps(x0, x1, Pick(ax.MajorTickMark.Interval, ix), ax.IntervalOffset))
                    g.DrawLine(Pens.Black, px(v), axisY, px(v), axisY + 4);
                foreach (double v in Steps(y0, y1, Pick(ay.MajorTickMark.Interval, iy), ay.IntervalOffset))
                    g.DrawLine(Pens.Black, axisX - 4, py(v), axisX, py(v));
                if (ax.CustomLabels.Count == 0)
                    foreach (double v in Steps(x0, x1, ix, ax.IntervalOffset))
                        g.DrawString(v.ToString("G6"), Font, brush, px(v), axisY + 5, below);
                foreach (CustomLabel l in ax.CustomLabels)
                    using (var b = new SolidBrush(l.ForeColor))
                        g.DrawString(l.Text, Font, b, px((l.FromPosition + l.ToPosition) / 2), axisY + 5 + l.RowIndex * h, below);
                if (ay.CustomLabels.Count == 0)
                    foreach (double v in Steps(y0, y1, iy, ay.IntervalOffset))
                        g.DrawString(v.ToString("G6"), Font, brush, axisX - 5, py(v), left);
                foreach (CustomLabel l in ay.CustomLabels)
                    using (var b = new SolidBrush(l.ForeColor))
                        g.DrawString(l.Text, Font, b, axisX - 5 - l.RowIndex * 60, py((l.FromPosition + l.ToPosition) / 2), left);
                g.DrawString(ax.Title, Font, brush, new RectangleF(plot.Left, plot.Bottom + 2 * h + 6, plot.Width, h + 4),
                    new StringFormat { Alignment = ax.TitleAlignment });
                // The Y axis title is drawn as plain horizontal text at the area's top left
                // corner, while the library draws it rotated along the axis.
                g.DrawString(ay.Title, Font, brush, r.X + 4, r.Y + 4);
            }

            GraphicsState state = g.Save();
            g.SetClip(Rectangle.Inflate(plot, 2, 2));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Series s in series)
            {
                if (s.Points.Count < 2) continue;
                var pts = new PointF[s.Points.Count];
                for (int i = 0; i < pts.Length; i++) pts[i] = new PointF(px(s.Points[i].XValue), py(s.Points[i].YValues[0]));
                using (var pen = new Pen(s.Color.IsEmpty ? DefaultSeriesColor : s.Color, s.BorderWidth))
                    g.DrawLines(pen, pts);
            }
            g.Restore(state);
        }
    }
}
