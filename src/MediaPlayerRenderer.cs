/*
 * Paints the highlight and toolbar background for the SandBar toolbar and menu renderer, on top of
 * the Office 2003 look it inherits. Menu and button highlights are translucent fills of the
 * inherited HighlightBorderColor, with an alpha chosen from the item's state. The toolbar
 * background is painted in two layers. A horizontal background gradient covers the whole client
 * area, and non-menu bars then get a five-stop gradient band. The band's corners are painted over
 * with the same background brush, which gives them a clipped look.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TD.SandBar;

namespace Syndication_Studio
{
    /// <summary>
    /// Replicates the interface in Windows Media Player 9
    /// </summary>
    public class MediaPlayerRenderer : Office2003Renderer
    {
        /// <summary>
        /// Disabled items get no highlight at all. Enabled items get HighlightBorderColor at alpha
        /// 80 of 255, so the menu text and background show through.
        /// </summary>
        public override void DrawMenuItemHighlight(System.Drawing.Graphics graphics, TD.SandBar.MenuButtonItem item, System.Drawing.Rectangle bounds)
        {
            // Set the Alpha to something transparen
            if (item.Enabled == true)
            {
                System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(80, this.HighlightBorderColor));
                graphics.FillRectangle(b, bounds);
                b.Dispose();
            }
        }

        /// <summary>
        /// Checks run in order, so Selected wins over HotLight. For example, Selected|HotLight uses
        /// alpha 120, HotLight alone uses 80, and any other non-default state, such as Pushed, uses
        /// 50. Default draws nothing.
        /// </summary>
        public override void DrawButtonHighlight(Graphics graphics, Rectangle bounds, DrawItemState state, bool dropDown)
        {
            // Draw a highlight box around a ToolbarItem
            if (state == DrawItemState.Default) return;
            SolidBrush b;
            if ((state & DrawItemState.Selected) == DrawItemState.Selected)
            {
                b = new SolidBrush(Color.FromArgb(120, this.HighlightBorderColor));
            }
            else if ((state & DrawItemState.HotLight) == DrawItemState.HotLight)
            {
                b = new SolidBrush(Color.FromArgb(80, this.HighlightBorderColor));
            }
            else
            {
                b = new SolidBrush(Color.FromArgb(50, this.HighlightBorderColor));
            }

            graphics.FillRectangle(b, bounds);
            b.Dispose();
        }

#region DrawToolbarBackground

        public override void DrawToolBarBackground(TD.SandBar.ToolBar toolbar, Graphics graphics, Rectangle bounds, bool vertical)
        {
            Color startColor, endColor, mid1Color, mid2Color, bottomColor;
            System.Drawing.Drawing2D.LinearGradientBrush b;
            System.Drawing.Drawing2D.LinearGradientBrush b2;
            System.Drawing.Drawing2D.ColorBlend b3;

            // The two points turn the left and right ends of bounds from screen coordinates into
            // toolbar client coordinates. The background gradient therefore runs across the width
            // of bounds, not the width of the whole control.
            Point point1 = toolbar.PointToClient(new Point(bounds.X, bounds.Y));
            Point point2 = toolbar.PointToClient(new Point(bounds.Right, bounds.Y));

            //Draw a background
            b2 = new LinearGradientBrush(point1, point2, this.BackgroundGradientColor1, this.BackgroundGradientColor2);
            // Draw the background
            graphics.FillRectangle(b2, toolbar.ClientRectangle);

            // Menu bars stop after the background fill. Only other toolbars get the band, the
            // border line and the corners.
            if (!(toolbar is MenuBar))
            {
                startColor = this.ToolBarGradientColor1;
                endColor = this.ToolBarGradientColor2;
                mid1Color = InterpolateColors(startColor, endColor, 0.4f);
                mid2Color = InterpolateColors(startColor, endColor, 0.8f);

                // Draw Toolbar background
                bounds = toolbar.ClientRectangle;
                if (vertical) bounds.Inflate(-1, 0);
                else
                {
                    // Inflate(0, -1) moves Y down 1 and cuts Height by 2, and the +1 adds back one
                    // row. The net effect trims only the top row, so the bottom edge stays put.
                    // Vertical bars lose one column on each side instead.
                    bounds.Inflate(0, -1);
                    bounds.Height += 1;
                }

                // The gradient runs across the bar's thickness: top to bottom on horizontal bars,
                // left to right on vertical ones.
                if (vertical) b = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, startColor, endColor, LinearGradientMode.Horizontal);
                else b = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, startColor, endColor, LinearGradientMode.Vertical);

                b3 = new ColorBlend(5);
                b3.Colors = new Color[] { startColor, endColor, endColor, mid1Color, mid2Color };
                // Stops: the colour runs from startColor to endColor at 47%, holds flat to 53%,
                // then moves back toward startColor. It reaches mid1Color (the 0.4
                // InterpolateColors mix) at 75% and mid2Color (the 0.8 mix) at the far edge.
                // Colors and Positions must have the same count.
                b3.Positions = new float[] { 0.0f, 0.47f, 0.53f, 0.75f, 1.0f };
                b.InterpolationColors = b3;
                graphics.FillRectangle(b, bounds);
                b.Dispose();

                if (toolbar.DrawActionsButton)
                {
                    Pen borderPen = new Pen(this.BorderColor);
                    // Vertical bars get the line on the right edge, inset 3 px at each end.
                    // Horizontal bars get it on the last row, from 2 px in on the left to 3 px in
                    // on the right.
                    if (vertical) graphics.DrawLine(borderPen, bounds.Right, bounds.Top + 3, bounds.Right, bounds.Bottom - 3);
                    else graphics.DrawLine(borderPen, bounds.X + 2, bounds.Bottom - 1, bounds.Right - 3, bounds.Bottom - 1);
                    borderPen.Dispose();
                }

                // Draw corners
                Point[] points = new Point[3];

                // Top-right corner
                points = new Point[3] { new Point(bounds.Right - 2, bounds.Top), new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Top + 2) };
                // Each corner is a small triangle filled with b2, the background brush, which
                // hides the band's corner pixels. This is why b2 is only disposed after all four
                // corners are drawn.
                graphics.FillPolygon(b2, points);

                // Bottom-right corner
                points = new Point[3] { new Point(bounds.Right - 3, bounds.Bottom), new Point(bounds.Right, bounds.Bottom), new Point(bounds.Right, bounds.Bottom - 3) };
                graphics.FillPolygon(b2, points);

                // Top-left corner
                points = new Point[3] { new Point(bounds.X, bounds.Y), new Point(bounds.X + 2, bounds.Y), new Point(bounds.X, bounds.Y + 2) };
                graphics.FillPolygon(b2, points);

                // Bottom-left corner
                points = new Point[3] { new Point(bounds.X, bounds.Bottom - 3), new Point(bounds.X + 2, bounds.Bottom), new Point(bounds.X, bounds.Bottom) };
                graphics.FillPolygon(b2, points);
            }
            // b2 is disposed outside the if, so both menu bars and toolbars free it.
            b2.Dispose();
        }
#endregion

    }
}
