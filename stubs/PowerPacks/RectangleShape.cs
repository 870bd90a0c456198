// Stand-in for Microsoft.VisualBasic.PowerPacks.RectangleShape (Visual Basic PowerPacks, not served
// by any registry): the outline of a rectangle at Location with Size.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class RectangleShape : Shape
    {
        public Point Location { get; set; }
        public Size Size { get; set; }

        internal override void Draw(Graphics graphics, Pen pen)
        {
            graphics.DrawRectangle(pen, new Rectangle(Location, Size));
        }
    }
}
