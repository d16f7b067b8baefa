using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace TelviLix
{
    /// <summary>
    /// Draws a curve inside Padding: axes, a dashed grid of DrawingConstants.Columms divisions
    /// each way with their scale values, the units, and the polyline through DataSource. X runs
    /// to the next power of ten at or above the largest X (100 for percent, 10 for volts) and Y
    /// to the largest Y.
    /// </summary>
    public class DrawPolyLine : FrameworkElement
    {
        public PointCollection DataSource { get; set; }
        public string XUnit { get; set; }
        public string YUnit { get; set; }
        public Pen AxisPen { get; set; }
        public Pen DashPen { get; set; }
        public Pen PolyPen { get; set; }
        public Brush TextColor { get; set; }
        public Thickness Padding { get; set; }

        public DrawPolyLine()
        {
            // Its hosts size to their content, so the element brings its own size: a 383 x 230
            // plot from (50, 20), the edges gridCLCurve_MouseMove reads back.
            Width = 453;
            Height = 270;
            Padding = new Thickness(50, 20, 20, 20);
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
        }

        /// <summary>
        /// DataSource in this element's pixels, same count and order, as OnRender draws it.
        /// </summary>
        public PointCollection GetCurvePoints()
        {
            PointCollection drawPoints = new PointCollection();
            if (DataSource == null)
                return drawPoints;

            Rect plot = GetPlotRect();
            GetScale(out double dXMax, out double dYMax);
            foreach (Point point in DataSource)
            {
                drawPoints.Add(new Point(plot.Left + point.X / dXMax * plot.Width, plot.Bottom - point.Y / dYMax * plot.Height));
            }
            return drawPoints;
        }

        protected override void OnRender(DrawingContext dc)
        {
            Rect plot = GetPlotRect();
            GetScale(out double dXMax, out double dYMax);
            int iDivs = DrawingConstants.Columms;

            // A transparent fill lets the whole element take the mouse.
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(new Point(0, 0), new Point(Width, Height)));

            Pen dashPen = DashPen.Clone();
            dashPen.DashStyle = DashStyles.Dash;
            GuidelineSet guidelines = new GuidelineSet();
            for (int i = 0; i <= iDivs; i++)
            {
                guidelines.GuidelinesX.Add(plot.Left + plot.Width * i / iDivs + DrawingConstants.HalfOfPenThickness);
                guidelines.GuidelinesY.Add(plot.Bottom - plot.Height * i / iDivs + DrawingConstants.HalfOfPenThickness);
            }
            dc.PushGuidelineSet(guidelines);
            for (int i = 0; i <= iDivs; i++)
            {
                double x = plot.Left + plot.Width * i / iDivs;
                double y = plot.Bottom - plot.Height * i / iDivs;
                if (i > 0)
                {
                    dc.DrawLine(dashPen, new Point(x, plot.Top), new Point(x, plot.Bottom));
                    dc.DrawLine(dashPen, new Point(plot.Left, y), new Point(plot.Right, y));
                }
                DrawText(dc, (dXMax * i / iDivs).ToString("0.##"), new Point(x, plot.Bottom + 2), 0.5, 0);
                DrawText(dc, (dYMax * i / iDivs).ToString("0.##"), new Point(plot.Left - 3, y), 1, 0.5);
            }
            dc.DrawLine(AxisPen, new Point(plot.Left, plot.Top), new Point(plot.Left, plot.Bottom));
            dc.DrawLine(AxisPen, new Point(plot.Left, plot.Bottom), new Point(plot.Right, plot.Bottom));
            dc.Pop();

            DrawText(dc, XUnit, new Point(plot.Right + 3, plot.Bottom + 2), 0, 0);
            DrawText(dc, YUnit, new Point(plot.Left + 3, plot.Top), 0, 1);

            PointCollection drawPoints = GetCurvePoints();
            for (int i = 1; i < drawPoints.Count; i++)
            {
                dc.DrawLine(PolyPen, drawPoints[i - 1], drawPoints[i]);
            }
        }

        private Rect GetPlotRect()
        {
            return new Rect(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
        }

        /// <summary>
        /// Full-scale X and Y; 1 stands in for an empty or all-zero axis.
        /// </summary>
        private void GetScale(out double dXMax, out double dYMax)
        {
            dXMax = 0;
            dYMax = 0;
            if (DataSource != null)
            {
                foreach (Point point in DataSource)
                {
                    dXMax = Math.Max(dXMax, point.X);
                    dYMax = Math.Max(dYMax, point.Y);
                }
            }
            dXMax = (dXMax > 0) ? Math.Pow(10, Math.Ceiling(Math.Log10(dXMax))) : 1;
            if (dYMax <= 0)
                dYMax = 1;
        }

        /// <summary>
        /// dAlignX/dAlignY are the fractions of the text's width/height placed before the point.
        /// </summary>
        private void DrawText(DrawingContext dc, string strText, Point point, double dAlignX, double dAlignY)
        {
            FormattedText text = new FormattedText(strText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), 10, TextColor, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            dc.DrawText(text, new Point(point.X - text.Width * dAlignX, point.Y - text.Height * dAlignY));
        }
    }

    /// <summary>
    /// The 8215 closed-loop curve element; gridCLCurve_MouseMove only constructs it.
    /// </summary>
    public class NormalDrawingElement8215ClsLp
    {
    }
}
