/*
 * Static GDI+ helpers for painting nodes. They convert between integer and float rectangles and
 * points, find a rectangle's centre, and strip padding from a rectangle. They also draw outlines
 * and gradient fills onto a Graphics supplied by the caller. The methods hold no shared state, and
 * each takes its bounds, colours and orientation on every call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace App.TreeNodes
{
    internal class DrawingHelpers
    {
        public DrawingHelpers()
        {
        }

        /// <summary>
        /// Casting truncates each field toward zero instead of rounding: X 2.7 becomes 2, -1.5
        /// becomes -1, and a width of 9.9 becomes 9.
        /// </summary>
        public static Rectangle ToRectangle(RectangleF rect)
        {
            return new Rectangle
            {
                X = (int)rect.X,
                Y = (int)rect.Y,
                Width = (int)rect.Width,
                Height = (int)rect.Height
            };
        }

        public static RectangleF ToRectangleF(Rectangle rect)
        {
            return new RectangleF
            {
                X = rect.X,
                Y = rect.Y,
                Width = rect.Width,
                Height = rect.Height
            };
        }

        public static Point ToPoint(PointF point)
        {
            return new Point((int)point.X, (int)point.Y);
        }

        /// <summary>
        /// Offsets the location by half the size, so location (10,20) with size 30x40 gives
        /// (25,40).
        /// </summary>
        public static PointF GetCenter(RectangleF rect)
        {
            PointF center = rect.Location;
            center.X += rect.Width / 2f;
            center.Y += rect.Height / 2f;
            return center;
        }

        public static void DrawRoundedRectangle(Graphics graphics, RectangleF bounds, float radius, Color color)
        {
            Pen pen = new Pen(color);
            // Small radii skip the path and draw a plain rectangle, with its bounds truncated to
            // integers through ToRectangle.
            if (radius <= 2f)
            {
                graphics.DrawRectangle(pen, ToRectangle(bounds));
            }
            else
            {
                // The radius is the width and height of each corner arc's ellipse box, and it is
                // capped one below the floored width and height. For bounds 10x6 and radius 8,
                // min(8, 9) is 8, then min(8, 5) gives 5.
                radius = (float)Math.Min(radius, Math.Floor(bounds.Width) - 1);
                radius = (float)Math.Min(radius, Math.Floor(bounds.Height) - 1);
                GraphicsPath path = new GraphicsPath();
                // Corner arcs are added clockwise from the top-left, each sweeping 90 degrees, and
                // CloseAllFigures joins them with the straight edges.
                path.AddArc(bounds.X, bounds.Y, radius, radius, 180.0f, 90.0f);
                path.AddArc(bounds.Right - radius, bounds.Y, radius, radius, 270.0f, 90.0f);
                path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0.0f, 90.0f);
                path.AddArc(bounds.X, bounds.Bottom - radius, radius, radius, 90.0f, 90.0f);
                path.CloseAllFigures();
                graphics.DrawPath(pen, path);
            }
        }

        public static void FillGradientRectangle(Graphics graphics, RectangleF bounds, System.Windows.Forms.Orientation orientation, Color startColor, Color endColor)
        {
            RectangleF area = bounds;
            // Horizontal gives a 90-degree gradient, running top to bottom. Vertical, or any other
            // value, leaves 0 degrees, running left to right.
            float angle = 0.0f;
            if (orientation == System.Windows.Forms.Orientation.Horizontal)
                angle = 90.0f;
            if (orientation == System.Windows.Forms.Orientation.Vertical)
                angle = 0.0f;
            // A rectangle with zero or negative width or height is skipped, because the brush
            // needs a non-empty area.
            if (area.Height > 0 && area.Width > 0)
            {
                LinearGradientBrush brush = new LinearGradientBrush(area, startColor, endColor, angle);
                graphics.FillRectangle(brush, area);
                brush.Dispose();
            }
        }

        public static void FillTriColorGradient(Graphics graphics, RectangleF bounds, System.Windows.Forms.Orientation orientation, Color startColor, Color middleColor, Color endColor)
        {
            RectangleF firstHalf = bounds;
            RectangleF secondHalf = bounds;
            // Horizontal splits the bounds into top and bottom halves with a 270-degree angle, so
            // the colours run upward. The bottom half goes from start to middle, and the top half
            // from middle to end.
            float angle = 90.0f;
            if (orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                angle = 270.0f;
                firstHalf.Height = firstHalf.Height / 2;
                secondHalf.Height = bounds.Height - firstHalf.Height;
                secondHalf.Y = secondHalf.Y + firstHalf.Height;
            }
            if (orientation == System.Windows.Forms.Orientation.Vertical)
            {
                angle = 0.0f;
                // Vertical splits the bounds into left and right parts. For width 10 at X 0, the
                // part from 0 to 5 runs start to middle, and the part from 5 to 10 runs middle to
                // end.
                firstHalf.Width = firstHalf.Width / 2;
                secondHalf.Width = bounds.Width - firstHalf.Width;
                firstHalf.X = secondHalf.Right;
            }
            // Both brushes are built only when the first part has a positive width and height.
            if (firstHalf.Height > 0 && firstHalf.Width > 0)
            {
                LinearGradientBrush secondBrush = new LinearGradientBrush(secondHalf, startColor, middleColor, angle);
                LinearGradientBrush firstBrush = new LinearGradientBrush(firstHalf, middleColor, endColor, angle);
                graphics.FillRectangle(firstBrush, firstHalf);
                graphics.FillRectangle(secondBrush, secondHalf);
                firstBrush.Dispose();
                secondBrush.Dispose();
            }
            // One-pixel lines are drawn along the top edge of each half, in the colour that half
            // reaches there. The upper half gets the end colour and the lower half gets the middle
            // colour.
            if (orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                Pen middlePen = new Pen(middleColor, 1.0f);
                Pen endPen = new Pen(endColor, 1.0f);
                graphics.DrawLine(endPen, firstHalf.Left, firstHalf.Top, firstHalf.Right - 1, firstHalf.Top);
                graphics.DrawLine(middlePen, secondHalf.Left, secondHalf.Top, secondHalf.Right - 1, secondHalf.Top);
                middlePen.Dispose();
                endPen.Dispose();
            }
            // Lines mark the start colour at the left edge, the middle colour at the seam and the
            // end colour at the right edge. Each line stops one pixel short of the bottom.
            if (orientation == System.Windows.Forms.Orientation.Vertical)
            {
                Pen startPen = new Pen(startColor, 1.0f);
                Pen middlePen = new Pen(middleColor, 1.0f);
                Pen endPen = new Pen(endColor, 1.0f);
                graphics.DrawLine(startPen, secondHalf.Left, secondHalf.Top, secondHalf.Left, secondHalf.Bottom - 1);
                graphics.DrawLine(middlePen, secondHalf.Right, secondHalf.Top, secondHalf.Right, secondHalf.Bottom - 1);
                graphics.DrawLine(endPen, firstHalf.Right, firstHalf.Top, firstHalf.Right, firstHalf.Bottom - 1);
                startPen.Dispose();
                middlePen.Dispose();
                endPen.Dispose();
            }
        }

        /// <summary>
        /// Rectangle is a value type, so only the returned copy changes. For example, (0,0,100,50)
        /// with padding 5 on every side gives (5,5,90,40). Padding larger than the size yields a
        /// negative width or height.
        /// </summary>
        public static Rectangle ApplyPadding(Rectangle rect, Padding padding)
        {
            rect.X = rect.X + padding.Left;
            rect.Width = rect.Width - (padding.Left + padding.Right);
            rect.Y = rect.Y + padding.Top;
            rect.Height = rect.Height - (padding.Top + padding.Bottom);
            return rect;
        }
    }
}
