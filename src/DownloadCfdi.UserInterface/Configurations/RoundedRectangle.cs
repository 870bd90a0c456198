/*
 * Builds closed GraphicsPath outlines of rectangles whose selected corners are rounded with
 * quarter-circle arcs. The path runs clockwise from the top-left corner. Each corner is either an
 * arc or two straight segments through the square corner point, and straight edge lines join the
 * corners. The shorter overloads fill in defaults, all corners and then a radius of 5, and pass
 * them down to the six-argument Create.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DownloadCfdi.UserInterface.Configurations
{
    public abstract class RoundedRectangle
    {
        #region Enumerators

        /// <summary>
        /// Each corner is a distinct bit, so corners combine with | and are tested with &amp;; All
        /// equals 15.
        /// </summary>
        public enum RectangleCorners
        {
            None = 0,

            TopLeft = 1,

            TopRight = 2,

            BottomLeft = 4,

            BottomRight = 8,

            All = TopLeft | TopRight | BottomLeft | BottomRight,
        }

        #endregion
        #region Methods

        public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
        {
            int xw = x + width;
            int yh = y + height;
            int xwr = xw - radius;
            int yhr = yh - radius;
            int xr = x + radius;
            int yr = y + radius;
            // Each arc is cut from a square of side 2*radius; with x=0, width=100 and radius=10,
            // the top-right arc box starts at xwr2=80 and spans 80..100.
            int r2 = radius * 2;
            int xwr2 = xw - r2;
            int yhr2 = yh - r2;

            GraphicsPath ret = new GraphicsPath();
            ret.StartFigure();

            if ((corners & RectangleCorners.TopLeft) == RectangleCorners.TopLeft)
            {
                // Sweeps 90 degrees from 180 (left side) to 270 (top), ending at (xr, y) where the
                // top edge line begins.
                ret.AddArc(x, y, r2, r2, 180, 90);
            }
            else
            {
                // A square corner goes from (x, yr) up to (x, y) and across to (xr, y), so the
                // path meets the same points an arc would.
                ret.AddLine(x, yr, x, y);
                ret.AddLine(x, y, xr, y);
            }

            ret.AddLine(xr, y, xwr, y);
            if ((corners & RectangleCorners.TopRight) == RectangleCorners.TopRight)
            {
                ret.AddArc(xwr2, y, r2, r2, 270, 90);
            }
            else
            {

                ret.AddLine(xwr, y, xw, y);
                ret.AddLine(xw, y, xw, yr);
            }

            ret.AddLine(xw, yr, xw, yhr);
            if ((corners & RectangleCorners.BottomRight) == RectangleCorners.BottomRight)
            {
                ret.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            }
            else
            {
                ret.AddLine(xw, yhr, xw, yh);
                ret.AddLine(xw, yh, xwr, yh);
            }

            ret.AddLine(xwr, yh, xr, yh);
            if ((corners & RectangleCorners.BottomLeft) == RectangleCorners.BottomLeft)
            {
                ret.AddArc(x, yhr2, r2, r2, 90, 90);
            }
            else
            {

                ret.AddLine(xr, yh, x, yh);
                ret.AddLine(x, yh, x, yhr);
            }

            ret.AddLine(x, yhr, x, yr);
            // Joins the last point (x, yr) back to the figure's start, giving a closed outline for
            // filling or clipping.
            ret.CloseFigure();
            // The caller owns the returned path and should dispose it, since GraphicsPath holds
            // unmanaged resources.
            return ret;
        }

        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }

        public static GraphicsPath Create(int x, int y, int width, int height, int radius)
        {
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }

        public static GraphicsPath Create(Rectangle rect, int radius)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }

        public static GraphicsPath Create(int x, int y, int width, int height)
        {
            return Create(x, y, width, height, 5);
        }

        public static GraphicsPath Create(Rectangle rect)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }

        #endregion
    }
}
