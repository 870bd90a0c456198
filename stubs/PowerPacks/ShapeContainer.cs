// Stand-in for Microsoft.VisualBasic.PowerPacks.ShapeContainer (Visual Basic PowerPacks, not served
// by any registry): a control, behind its parent's other controls, that paints its shapes.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : Control
    {
        public List<Shape> Shapes { get; } = new List<Shape>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var shape in Shapes)
                using (var pen = new Pen(shape.BorderColor))
                    shape.Draw(e.Graphics, pen);
        }
    }
}
